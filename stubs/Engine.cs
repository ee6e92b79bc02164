// Stand-in for the Unity engine's player loop and 2D physics step, for the host: lays scenes in,
// keeps prefabs out and runs one frame at a time. Contacts are not detected; the host reports
// them with SendMessage("OnTriggerEnter2D", collider) or SendMessage("OnCollisionEnter2D", collision).
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Timer
		{
			public MonoBehaviour owner;
			public string method;
			public IEnumerator routine;
			public float due;
			public float rate;
		}

		static readonly List<GameObject> scene = new List<GameObject> ();
		internal static readonly HashSet<GameObject> destroyed = new HashSet<GameObject> ();
		internal static readonly List<Timer> timers = new List<Timer> ();
		internal static bool levelLoading;

		internal static void Join (GameObject go)
		{
			scene.Add (go);
			foreach (Transform child in go.transform.children)
				Join (child.gameObject);
		}

		// Keeps an object the host holds for copying out of the running scene.
		public static GameObject Prefab (GameObject go)
		{
			scene.Remove (go);
			foreach (Transform child in go.transform.children)
				Prefab (child.gameObject);
			return go;
		}

		internal static IEnumerable<GameObject> Live ()
		{
			return scene.Where (go => go.activeInHierarchy);
		}

		internal static void Call (object target, string methodName, params object[] args)
		{
			MethodInfo method = target.GetType ().GetMethod (methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance,
				null, args.Select (a => a.GetType ()).ToArray (), null);
			if (method != null)
				method.Invoke (target, args);
		}

		internal static void Resume (Timer coroutine)
		{
			if (!coroutine.routine.MoveNext ())
				return;
			var wait = coroutine.routine.Current as WaitForSeconds;
			coroutine.due = Time.time + (wait == null ? 0 : wait.seconds);
			timers.Add (coroutine);
		}

		// One frame: Start, then Update, then due Invokes and coroutines, then physics, then destruction.
		public static void Frame (float step)
		{
			Time.deltaTime = step * Time.timeScale;
			Time.time += Time.deltaTime;
			Input.NextFrame ();
			List<GameObject> live = Live ().ToList ();
			foreach (MonoBehaviour script in live.SelectMany (go => go.GetComponents<MonoBehaviour> ()).ToList ())
				if (script.enabled && !script.started) {
					script.started = true;
					Call (script, "Start");
				}
			foreach (MonoBehaviour script in live.SelectMany (go => go.GetComponents<MonoBehaviour> ()).ToList ())
				if (script.enabled && script.started && script.gameObject.activeInHierarchy)
					Call (script, "Update");
			foreach (Timer timer in timers.ToList ())
				if (timers.Contains (timer) && timer.due <= Time.time) {
					timers.Remove (timer);
					if (timer.routine != null)
						Resume (timer);
					else {
						if (timer.rate > 0) {
							timer.due += timer.rate;
							timers.Add (timer);
						}
						Call (timer.owner, timer.method);
					}
				}
			foreach (Rigidbody2D body in Live ().SelectMany (go => go.GetComponents<Rigidbody2D> ()))
				if (!body.isKinematic) {
					body.velocity.y -= 9.81f * Time.deltaTime;
					body.transform.position += body.velocity * Time.deltaTime;
				}
			foreach (GameObject go in levelLoading ? scene.ToList () : destroyed.ToList ())
				Remove (go);
			destroyed.Clear ();
			levelLoading = false;
		}

		static void Remove (GameObject go)
		{
			scene.Remove (go);
			timers.RemoveAll (t => t.owner.gameObject == go);
			foreach (Transform child in go.transform.children)
				Remove (child.gameObject);
		}

		// Clears the scene and the engine's state, prefs included, as at a fresh install.
		public static void Reset ()
		{
			scene.Clear ();
			destroyed.Clear ();
			timers.Clear ();
			levelLoading = false;
			Time.timeScale = 1;
			Time.time = 0;
			Input.mouseHeld = false;
			Input.NextFrame ();
			PlayerPrefs.DeleteAll ();
			AudioListener.volume = 1;
			Application.loadedLevelName = null;
			Application.openedURL = null;
			Application.quitRequested = false;
			Advertisements.Advertisement.shown = 0;
			AdBuddizBinding.Reset ();
		}
	}
}
