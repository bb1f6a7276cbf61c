// Stands in for the Unity engine: the host's side, which steps frames as the engine's player loop does.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public static class Host
	{
		// A call waiting for its game time: 0 an Invoke, 1 a coroutine, 2 a destroy.
		class Pending { public int kind; public float at; public MonoBehaviour script; public string method; public IEnumerator routine; public Object doomed; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Pending> pending = new List<Pending>();
		static float time;
		internal static (float x, float y)? click;

		internal static void Later (int kind, float delay, MonoBehaviour script, string method, IEnumerator routine, Object doomed)
		{
			pending.Add(new Pending { kind = kind, at = time + delay, script = script, method = method, routine = routine, doomed = doomed });
		}

		internal static bool Invoking (MonoBehaviour script, string method)
		{
			return pending.Any(p => p.kind == 0 && p.script == script && p.method == method);
		}

		// Runs a coroutine to its next yield.
		internal static void Resume (MonoBehaviour script, IEnumerator routine)
		{
			if (!routine.MoveNext()) return;
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			Later(1, wait != null ? wait.seconds : 0, script, null, routine, null);
		}

		static MonoBehaviour[] Scripts ()
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();
		}

		static bool Runs (MonoBehaviour s) { return s && s.started && s.enabled && s.gameObject.activeInHierarchy; }

		// One frame: Start, Update, due Invoke calls, coroutines and destroys, then the OnGUI pass.
		public static void Step (float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			time += Time.deltaTime;
			foreach (MonoBehaviour s in Scripts())
				if (s && !s.started && s.enabled && s.gameObject.activeInHierarchy) { s.started = true; s.Call("Start"); }
			foreach (MonoBehaviour s in Scripts()) if (Runs(s)) s.Call("Update");
			List<Pending> due = pending.Where(p => p.at <= time).OrderBy(p => p.kind).ThenBy(p => p.at).ToList();
			pending.RemoveAll(due.Contains);
			foreach (Pending p in due)
			{
				if (p.kind == 0 && p.script && !p.script.Call(p.method))
					Debug.LogError("Invoke: " + p.script.GetType().Name + " has no method " + p.method);
				if (p.kind == 1 && p.script && p.script.gameObject.activeInHierarchy) Resume(p.script, p.routine);
				if (p.kind == 2 && p.doomed) Kill(p.doomed);
			}
			GUI.drawn.Clear();
			foreach (MonoBehaviour s in Scripts()) if (Runs(s)) s.Call("OnGUI");
			click = null;
		}

		static void Kill (Object doomed)
		{
			doomed.destroyed = true;
			if (!(doomed is GameObject o)) return;
			objects.Remove(o);
			foreach (Component c in o.components) c.destroyed = true;
			foreach (Transform child in o.transform) Kill(child.gameObject);
		}

		// A click at screen pixels, y from the top, for the next OnGUI pass.
		public static void Click (float x, float y) { click = (x, y); }

		// A fresh scene, clock, PlayerPrefs and loaded level.
		public static void Reset ()
		{
			objects.Clear();
			pending.Clear();
			time = 0;
			Time.timeScale = 1;
			PlayerPrefs.saved.Clear();
			Application.loadedLevel = 0;
			Handheld.activityIndicatorStarts = 0;
			click = null;
		}
	}
}
