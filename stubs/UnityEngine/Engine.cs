// Stand-in for the Unity engine's frame loop, coroutines, touches and level loading; the host
// calls Engine.Frame and names the scene builder that Application.LoadLevel hands on to.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public struct Touch {
		public Vector3 position;
	}

	public static class Input {
		public static Touch[] touches = new Touch[0];
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
	}

	public static class Application {
		public static void LoadLevel(string name) { Engine.level = name; }
	}

	public static class Engine {
		const int FramesPerSecond = 60;
		public static List<GameObject> objects = new List<GameObject>();
		public static Action<string> buildScene;
		internal static string level;
		static int frames;
		static List<Routine> routines = new List<Routine>();
		static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

		class Routine {
			public IEnumerator steps;
			public int dueFrame;
		}

		// Empties the scene, then builds the named one.
		public static void Load(string name) {
			objects.Clear();
			routines.Clear();
			contacts.Clear();
			level = null;
			buildScene(name);
		}

		public static void Frame() {
			List<MonoBehaviour> scripts = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
			foreach(MonoBehaviour script in scripts.Where(s => !s.started))
			{
				script.started = true;
				Call(script, "Start");
			}
			foreach(MonoBehaviour script in scripts)
				Call(script, "Update");
			Collide();
			frames++;
			foreach(Routine routine in routines.Where(r => r.dueFrame <= frames).ToList())
				Step(routine);
			if(level != null)
				Load(level);
		}

		internal static object Call(MonoBehaviour script, string method, params object[] arguments) {
			MethodInfo metodo = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return metodo == null ? null : metodo.Invoke(script, arguments);
		}

		internal static void StartCoroutine(IEnumerator steps) {
			Step(new Routine { steps = steps });
		}

		static void Step(Routine routine) {
			routines.Remove(routine);
			if(!routine.steps.MoveNext())
				return;
			// Every yielded value is read as WaitForSeconds, so "yield return null" fails in this
			// stub, unlike Unity, where it waits one frame.
			routine.dueFrame = frames + (int)Math.Ceiling(((WaitForSeconds)routine.steps.Current).seconds * FramesPerSecond - 0.001f);
			routines.Add(routine);
		}

		// OnCollisionEnter goes to a script on the frame its box first overlaps another collider's.
		static void Collide() {
			// Overlapping boxes get OnCollisionEnter with no Rigidbody needed, unlike Unity, which
			// sends collision messages only when one of the two has a Rigidbody.
			List<Collider> colliders = objects.Select(o => o.GetComponent<Collider>()).Where(c => c != null).ToList();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			foreach(Collider a in colliders)
				foreach(Collider b in colliders.Where(b => b != a && a.Overlaps(b)))
				{
					now.Add((a, b));
					if(!contacts.Contains((a, b)))
						foreach(MonoBehaviour script in a.gameObject.components.OfType<MonoBehaviour>())
							Call(script, "OnCollisionEnter", new Collision { gameObject = b.gameObject });
				}
			contacts = now;
		}
	}
}
