/*
 * Gives each test class one way to feed commands to Program and collect what they print. Parallel
 * runs are turned off because the tests share the console and Time.timeScale.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the example as typed commands and reads the objects it built.
public abstract class Session
{
	protected Session() { Time.timeScale = 1f; }

	protected static string Run(params string[] lines)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			foreach (string line in lines) Program.Run(line);
		}
		finally
		{
			// Restored in finally so that a command that throws cannot leave later output
			// captured.
			Console.SetOut(console);
		}
		return output.ToString();
	}

	/// <summary>
	/// Matches whole trimmed lines only, so a trailing carriage return still counts and longer
	/// lines holding the text do not.
	/// </summary>
	protected static int Count(string output, string line) { return output.Split('\n').Count(l => l.Trim() == line); }

	protected static GameObject Named(string name) { return Program.Named(name); }

	protected static T Get<T>(string name) where T : Component { return Named(name).GetComponent<T>(); }
}
