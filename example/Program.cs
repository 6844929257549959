// The host: stands in for the Unity editor and player. It starts in HomeScene and runs one typed command a line.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Engine.Load calls sceneBuilder, so this must be set before Main's first Load, or invoking
	/// the null delegate would throw.
	/// </summary>
	static Program() { Engine.sceneBuilder = Scenes.Build; }

	public static void Main()
	{
		Engine.Load("HomeScene");
		string line;
		while ((line = Console.ReadLine()) != null) Run(line);
	}

	/// <summary>
	/// Searches every registered object, inactive ones included, unlike GameObject.Find; the first
	/// object with that name wins.
	/// </summary>
	public static GameObject Named(string name) { return Engine.objects.Find(o => o.name == name); }

	public static void Run(string line)
	{
		// Null separators split on any whitespace, and empty entries are dropped, so extra spaces
		// between words are harmless.
		string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0 || w[0].StartsWith("#")) return;
		// Missing words throw IndexOutOfRangeException and unparsable numbers throw
		// FormatException; both print the usage line, and any other exception leaves Run.
		try
		{
			switch (w[0])
			{
				case "key":
					KeyCode key;
					if (!Enum.TryParse(w[1], out key)) { Console.WriteLine("unknown key " + w[1]); return; }
					// An optional count holds the key for that many frames: "key Space 3" runs
					// three frames, and a count of 0 or less runs none.
					for (int i = w.Length > 2 ? int.Parse(w[2]) : 1; i > 0; i--) Engine.Frame(key);
					break;
				case "wait":
					// Seconds become frames at 60 per second, rounded: "wait 0.1" gives 6 frames,
					// and "wait 2.4" gives 144 even though 2.4 * 60 is not exact in floating
					// point. No keys are held during these frames.
					for (int i = (int)Math.Round(double.Parse(w[1], CultureInfo.InvariantCulture) * 60); i > 0; i--) Engine.Frame();
					break;
				case "touch": case "part":
					GameObject a = Object(w[1]), b = Object(w[2]);
					if (a == null || b == null) return;
					if (w[0] == "touch") Engine.Touch(a, b); else Engine.Part(a, b);
					break;
				case "call": case "show":
					GameObject target = Object(w[1]);
					if (target == null) return;
					if (w[0] == "show") Show(target); else target.SendMessage(w[2]);
					break;
				case "scene":
					Engine.Load(w[1]);
					break;
				default:
					Console.WriteLine("unknown command " + w[0]);
					break;
			}
		}
		catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException)
		{
			Console.WriteLine("usage: key NAME [FRAMES] | wait SECONDS | touch A B | part A B | call NAME METHOD | show NAME | scene NAME");
		}
	}

	static GameObject Object(string name)
	{
		GameObject found = Named(name);
		if (found == null) Console.WriteLine("no object " + name);
		return found;
	}

	static void Show(GameObject o)
	{
		Console.WriteLine(o.name + " active " + o.activeSelf + " position " + o.transform.position);
		foreach (Component c in o.GetComponents<Component>())
		{
			// DeclaredOnly keeps inherited fields such as Behaviour.enabled out of the list;
			// enabled is printed separately on the next line.
			string fields = string.Join(", ", c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
				.Select(f => f.Name + " " + Text(f.GetValue(c))));
			Console.WriteLine("  " + c.GetType().Name + (c is Behaviour ? " enabled " + ((Behaviour)c).enabled : "") + ": " + fields);
		}
	}

	static string Text(object value)
	{
		if (value == null) return "null";
		// Unity objects print as their names and collections as bracketed, space-separated lists
		// built recursively; strings are excluded because they are IEnumerable of char.
		if (value is UnityEngine.Object) return ((UnityEngine.Object)value).name;
		if (value is IEnumerable && !(value is string)) return "[" + string.Join(" ", ((IEnumerable)value).Cast<object>().Select(Text)) + "]";
		return Convert.ToString(value, CultureInfo.InvariantCulture);
	}
}
