// Stand-in for the Unity engine's objects (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): a scene of named, tagged objects with components, copied,
// destroyed and looked up as Unity does. Not Unity; Engine.cs runs its frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static GameObject Instantiate (GameObject original)
		{
			var map = new Dictionary<Object, Object> ();
			GameObject copy = original.CopyTree (null, map);
			foreach (var pair in map)
				if (pair.Key is Component)
					CopyFields (pair.Key, pair.Value, map);
			Engine.Join (copy);
			return copy;
		}

		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = Instantiate (original);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		// Public fields are what the inspector holds; references into the copied tree point at the copies.
		static void CopyFields (Object from, Object to, Dictionary<Object, Object> map)
		{
			// Only public fields are copied, unlike Unity, which also copies private fields marked
			// SerializeField.
			foreach (FieldInfo field in from.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance)) {
				object value = field.GetValue (from);
				if (value is Object && map.ContainsKey ((Object)value))
					value = map [(Object)value];
				else if (value is Object[]) {
					var array = (Array)((Array)value).Clone ();
					for (int i = 0; i < array.Length; i++)
						if (array.GetValue (i) is Object && map.ContainsKey ((Object)array.GetValue (i)))
							array.SetValue (map [(Object)array.GetValue (i)], i);
					value = array;
				}
				field.SetValue (to, value);
			}
		}

		public static void Destroy (Object obj)
		{
			// Only GameObjects: destroying a component here throws an invalid cast, unlike Unity,
			// which removes just that component.
			Engine.destroyed.Add ((GameObject)obj);
		}

		public static T FindObjectOfType<T> ()
		{
			return FindObjectsOfType<T> ().FirstOrDefault ();
		}

		public static T[] FindObjectsOfType<T> ()
		{
			return Engine.Live ().SelectMany (go => go.GetComponents<T> ()).ToArray ();
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component> ();
		bool active = true;

		public GameObject (string name)
		{
			this.name = name;
			AddComponent<Transform> ();
			Engine.Join (this);
		}

		GameObject (string name, bool active)
		{
			this.name = name;
			this.active = active;
		}

		public Transform transform { get { return (Transform)components [0]; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value)
		{
			// Only sets the flag, unlike Unity, which also calls OnEnable or OnDisable on the
			// object's scripts.
			active = value;
		}

		public T AddComponent<T> () where T : Component, new()
		{
			return (T)Add (new T ());
		}

		Component Add (Component component)
		{
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> ()
		{
			return GetComponents<T> ().FirstOrDefault ();
		}

		internal IEnumerable<T> GetComponents<T> ()
		{
			return components.OfType<T> ();
		}

		public T GetComponentInParent<T> ()
		{
			for (Transform t = transform; t != null; t = t.parent)
				if (t.gameObject.GetComponent<T> () != null)
					return t.gameObject.GetComponent<T> ();
			return default (T);
		}

		public void SendMessage (string methodName, params object[] args)
		{
			// A method no script has is skipped silently, unlike Unity, which by default logs an
			// error when nothing receives the message.
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour> ().ToList ())
				Engine.Call (script, methodName, args);
		}

		public static GameObject Find (string name)
		{
			return Engine.Live ().FirstOrDefault (go => go.name == name);
		}

		public static GameObject FindWithTag (string tag)
		{
			// An undefined tag gives null here, unlike Unity, which throws.
			return Engine.Live ().FirstOrDefault (go => go.tag == tag);
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			return FindWithTag (tag);
		}

		internal GameObject CopyTree (Transform parent, Dictionary<Object, Object> map)
		{
			// The copy keeps the original's name, unlike Unity, which appends (Clone).
			var copy = new GameObject (name, active) { tag = tag };
			map [this] = copy;
			foreach (Component component in components)
				map [component] = copy.Add ((Component)Activator.CreateInstance (component.GetType ()));
			copy.transform.parent = parent;
			foreach (Transform child in transform.children)
				child.gameObject.CopyTree (copy.transform, map);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}

		public T GetComponentInParent<T> ()
		{
			return gameObject.GetComponentInParent<T> ();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void Invoke (string methodName, float time)
		{
			InvokeRepeating (methodName, time, 0);
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate)
		{
			Engine.timers.Add (new Engine.Timer { owner = this, method = methodName, due = Time.time + time, rate = repeatRate });
		}

		public void CancelInvoke (string methodName)
		{
			Engine.timers.RemoveAll (t => t.owner == this && t.method == methodName);
		}

		public void StartCoroutine (IEnumerator routine)
		{
			Engine.Resume (new Engine.Timer { owner = this, routine = routine });
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform> ();
		Transform parentTransform;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		public Quaternion rotation;

		// Children follow their parent's position; the parent's rotation and scale are left out.
		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null)
					parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null)
					value.children.Add (this);
			}
		}
	}
}
