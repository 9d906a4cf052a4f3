// Stand-in for the Unity engine (UnityEngine): GameObject, its components, activation and the finds,
// which see active objects only, as in Unity.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;

		public string tag = "Untagged";

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name)
		{
			this.name = name;
			all.Add(this);
			transform = (Transform)AddComponent(typeof(Transform), false);
		}

		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (active == value)
				return;
			bool was = activeInHierarchy;
			active = value;
			if (Engine.loading)
				return;
			if (!was && activeInHierarchy)
				Engine.Activate(this);
			else if (was && !activeInHierarchy)
				Engine.Deactivate(this);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T), true);
		}

		internal Component AddComponent(Type type, bool wake)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.owner = this;
			components.Add(c);
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null)
			{
				Engine.behaviours.Add(mb);
				if (wake && !Engine.loading && activeInHierarchy)
					Engine.Wake(mb);
			}
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
			{
				if (c is T)
					return (T)c;
			}
			return null;
		}

		public T[] GetComponents<T>() where T : Component
		{
			List<T> found = new List<T>();
			foreach (Component c in components)
			{
				if (c is T)
					found.Add((T)c);
			}
			return found.ToArray();
		}

		/// <summary>
		/// Calls the named method on every script of this object; Unity logs when none has it.
		/// </summary>
		public void SendMessage(string methodName)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
			{
				MethodInfo m = c is MonoBehaviour ? Engine.FindMethod(c.GetType(), methodName) : null;
				if (m != null)
				{
					received = true;
					Engine.Call((MonoBehaviour)c, m);
				}
			}
			if (!received)
				Debug.Log("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name)
		{
			// Compares the whole name only; Unity's Find also accepts a slash-separated path
			// through the hierarchy, which this stub never matches.
			return First(go => go.name == name);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			// Never throws in this stub; Unity throws for a tag that is not defined in the
			// project.
			return First(go => go.tag == tag);
		}

		public static GameObject FindWithTag(string tag)
		{
			return FindGameObjectWithTag(tag);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return all.FindAll(go => go.activeInHierarchy && go.tag == tag).ToArray();
		}

		static GameObject First(Predicate<GameObject> match)
		{
			return all.Find(go => go.activeInHierarchy && match(go));
		}
	}
}
