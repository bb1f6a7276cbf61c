// Stands in for the Unity engine: objects, components and scripts of a scene.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
#pragma warning disable 660, 661
	public class Object
	{
		public virtual string name { get; set; }
		internal bool destroyed;

		// A destroyed object compares equal to null and is false, as in the engine.
		public static implicit operator bool (Object o) { return (object)o != null && !o.destroyed; }
		public static bool operator == (Object a, Object b) { return (bool)a == (bool)b && (!a || (object)a == b); }
		public static bool operator != (Object a, Object b) { return !(a == b); }

		public static void Destroy (Object obj, float t = 0) { Host.Later(2, t, null, null, null, obj); }
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		bool active = true;

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Host.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }
		internal bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		/// <summary>
		/// Only the flag changes; unlike Unity, no OnEnable or OnDisable runs.
		/// </summary>
		public void SetActive (bool value) { active = value; }

		public static GameObject Find (string name)
		{
			return Host.objects.Find(o => o.name == name && o.activeInHierarchy);
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T> () where T : Component
		{
			foreach (Component c in components) if (c is T) return (T)c;
			return null;
		}

		public T GetComponentInChildren<T> () where T : Component
		{
			T found = GetComponent<T>();
			// Inactive children are searched too, where Unity's default skips inactive objects.
			foreach (Transform child in transform) if (found == null) found = child.gameObject.GetComponentInChildren<T>();
			return found;
		}

		public Animation animation { get { return GetComponent<Animation>(); } }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } }
		public Animation animation { get { return gameObject.GetComponent<Animation>(); } }
		public Rigidbody rigidbody { get { return gameObject.GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T> () where T : Component { return gameObject.GetComponentInChildren<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void Invoke (string methodName, float time) { Host.Later(0, time, this, methodName, null, null); }

		public bool IsInvoking (string methodName) { return Host.Invoking(this, methodName); }

		public void StartCoroutine (IEnumerator routine) { Host.Resume(this, routine); }

		public static void print (object message) { Debug.Log(message); }

		// Calls the script's own method of that name, private ones too; false where it has none.
		internal bool Call (string method)
		{
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return false;
			m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
			return true;
		}
	}

	public class Transform : Component
	{
		/// <summary>
		/// World position with no local space: unlike Unity, children do not move with their
		/// parent.
		/// </summary>
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

		public Vector3 TransformDirection (float x, float y, float z) { return rotation * new Vector3(x, y, z); }

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}

		/// <summary>
		/// Matches direct children by exact name only; Unity also reads a name containing '/' as a
		/// path.
		/// </summary>
		public Transform Find (string name) { return children.Find(c => c.name == name); }

		public List<Transform>.Enumerator GetEnumerator () { return children.GetEnumerator(); }
	}
}
