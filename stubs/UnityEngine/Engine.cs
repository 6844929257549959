// Stand-in for the Unity player loop and its static services (Input, Time, Application, Debug).
// The host (the example) drives it: it says which keys are held each frame, which objects touch, and builds the scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Job { public MonoBehaviour behaviour; public IEnumerator routine; public double due; public bool invoke, fixedWait, done; }
		class Contact { public GameObject a, b; public bool entered, trigger; }

		internal const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static Action<string> sceneBuilder;
		internal static readonly List<Object> doomed = new List<Object>();
		internal static readonly List<Job> jobs = new List<Job>();
		static readonly List<Contact> contacts = new List<Contact>();
		internal static string pendingLevel;
		static double now;

		public static void Load(string name)
		{
			objects.Clear(); jobs.Clear(); contacts.Clear(); doomed.Clear();
			pendingLevel = null;
			Application.loadedLevelName = name;
			sceneBuilder(name);
		}

		public static void Touch(GameObject a, GameObject b) { contacts.Add(new Contact { a = a, b = b }); }

		public static void Part(GameObject a, GameObject b)
		{
			foreach (Contact c in contacts.Where(c => c.a == a && c.b == b || c.a == b && c.b == a).ToArray())
			{
				contacts.Remove(c);
				if (c.entered && c.trigger) Exchange(c, "OnTriggerExit2D");
			}
		}

		public static void Frame(params KeyCode[] held)
		{
			Input.Next(held);
			// Unlike Unity, every frame lasts exactly 1/60 s scaled by timeScale, so deltaTime is
			// 0 while paused and wait counts map straight to time.
			Time.deltaTime = Time.timeScale / 60f;
			now += Time.deltaTime;
			foreach (MonoBehaviour b in Behaviours().Where(b => !b.awake && b.gameObject.activeInHierarchy).ToArray())
			{
				b.awake = true;
				Call(b, "Awake", null);
			}
			foreach (MonoBehaviour b in Behaviours().Where(b => b.awake && !b.started).ToArray())
				if (b.enabled && b.gameObject.activeInHierarchy)
				{
					b.started = true;
					Call(b, "Start", null);
				}
			if (Time.timeScale > 0)
			{
				// FixedUpdate and physics run once per frame here, not on Unity's separate fixed
				// time step.
				Each("FixedUpdate");
				Physics();
				foreach (Job job in jobs.Where(j => j.fixedWait).ToArray()) Step(job);
			}
			Each("Update");
			foreach (Job job in jobs.Where(j => !j.fixedWait && j.due <= now).ToArray()) Step(job);
			jobs.RemoveAll(j => j.done);
			foreach (Object o in doomed.ToArray())
			{
				if (o is GameObject) Remove((GameObject)o);
				else if (o is Component) Remove((Component)o);
			}
			doomed.Clear();
			contacts.RemoveAll(c => !objects.Contains(c.a) || !objects.Contains(c.b));
			if (pendingLevel != null) Load(pendingLevel);
		}

		static IEnumerable<MonoBehaviour> Behaviours() { return objects.SelectMany(o => o.components.OfType<MonoBehaviour>()); }

		static void Each(string method)
		{
			foreach (MonoBehaviour b in Behaviours().ToArray())
				if (b.started && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) Call(b, method, null);
		}

		static void Physics()
		{
			// Much simpler than Unity's physics: there is no gravity and no shape testing.
			// Contacts exist only when the host declares them, and a solid contact just zeroes
			// vertical velocity once.
			foreach (Rigidbody2D body in objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Rigidbody2D>()).Where(r => r != null))
				body.transform.position += (Vector3)(body.velocity * Time.deltaTime);
			foreach (Contact c in contacts.ToArray())
			{
				Collider2D ca = c.a.GetComponent<Collider2D>(), cb = c.b.GetComponent<Collider2D>();
				if (ca == null || cb == null || !ca.enabled || !cb.enabled || !c.a.activeInHierarchy || !c.b.activeInHierarchy) continue;
				c.trigger = ca.isTrigger || cb.isTrigger;
				if (c.trigger)
				{
					if (!c.entered) Exchange(c, "OnTriggerEnter2D");
					c.entered = true;
					Exchange(c, "OnTriggerStay2D");
				}
				else if (!c.entered)
				{
					c.entered = true;
					c.a.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = c.b }, SendMessageOptions.DontRequireReceiver);
					c.b.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = c.a }, SendMessageOptions.DontRequireReceiver);
					foreach (Rigidbody2D body in new[] { c.a.GetComponent<Rigidbody2D>(), c.b.GetComponent<Rigidbody2D>() }.Where(r => r != null))
						body.velocity.y = 0;
				}
			}
		}

		static void Exchange(Contact c, string message)
		{
			c.a.SendMessage(message, c.b.GetComponent<Collider2D>(), SendMessageOptions.DontRequireReceiver);
			c.b.SendMessage(message, c.a.GetComponent<Collider2D>(), SendMessageOptions.DontRequireReceiver);
		}

		static void Remove(GameObject o)
		{
			foreach (Transform child in o.transform.children.ToArray()) Remove(child.gameObject);
			o.transform.parent = null;
			foreach (Component c in o.components) c.destroyed = true;
			objects.Remove(o);
		}

		static void Remove(Component c)
		{
			c.destroyed = true;
			c.gameObject.components.Remove(c);
		}

		internal static void Run(MonoBehaviour behaviour, IEnumerator routine, bool invoke)
		{
			Job job = new Job { behaviour = behaviour, routine = routine, invoke = invoke };
			jobs.Add(job);
			Step(job);
		}

		static void Step(Job job)
		{
			if (job.done) return;
			if (job.behaviour.destroyed || !job.routine.MoveNext())
			{
				job.done = true;
				return;
			}
			WaitForSeconds wait = job.routine.Current as WaitForSeconds;
			job.fixedWait = job.routine.Current is WaitForFixedUpdate;
			job.due = now + (wait == null ? 0 : wait.seconds);
		}

		// Calls a method of that name, of any access, with the argument if it takes one; false when there is none.
		internal static bool Call(MonoBehaviour behaviour, string methodName, object value)
		{
			MethodInfo method = behaviour.GetType().GetMethod(methodName, Any);
			if (method == null) return false;
			try
			{
				method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new[] { value });
			}
			catch (TargetInvocationException e)
			{
				Debug.Log(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
			}
			return true;
		}
	}

	public static class Input
	{
		static HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();

		internal static void Next(KeyCode[] keys)
		{
			down = new HashSet<KeyCode>(keys.Except(held));
			held = new HashSet<KeyCode>(keys);
		}

		/// <summary>
		/// Unlike Unity, every axis name reads the same raw -1, 0 or 1 from the arrow keys, with no
		/// smoothing.
		/// </summary>
		public static float GetAxis(string axisName) { return (held.Contains(KeyCode.RightArrow) ? 1 : 0) - (held.Contains(KeyCode.LeftArrow) ? 1 : 0); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool anyKeyDown { get { return down.Count > 0; } }
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1f;
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}
}
