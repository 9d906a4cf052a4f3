using UnityEngine;

namespace Example
{
	/// <summary>
	/// Helpers that keep the scene builders short: objects, texts, colliders, animations, templates.
	/// </summary>
	public static class Build
	{
		public static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, bool active = true)
		{
			GameObject go = new GameObject(name);
			if (parent != null)
				go.transform.parent = parent.transform;
			go.transform.localPosition = new Vector3(x, y, z);
			go.SetActive(active);
			return go;
		}

		/// <summary>
		/// An inactive object kept out of the scene's lifecycle, for Instantiate and the pools.
		/// </summary>
		public static GameObject Template(string name)
		{
			return Obj(name, null, 0, 0, 0, false);
		}

		public static TextMesh Text(string name, GameObject parent, string text = "", bool active = true)
		{
			TextMesh mesh = Obj(name, parent, 0, 0, 0, active).AddComponent<TextMesh>();
			mesh.text = text;
			return mesh;
		}

		public static BoxCollider Box(GameObject go, Vector3 center, Vector3 size)
		{
			BoxCollider box = go.AddComponent<BoxCollider>();
			box.center = center;
			box.size = size;
			return box;
		}

		public static Animation Clips(GameObject go, params string[] names)
		{
			Animation animation = go.AddComponent<Animation>();
			foreach (string name in names)
				animation.AddClip(new AnimationClip(), name);
			return animation;
		}

		public static GameObject[] Many(string prefix, int count, GameObject parent)
		{
			GameObject[] objects = new GameObject[count];
			for (int i = 0; i < count; i++)
				objects[i] = Obj(prefix + (i + 1), parent, i * 2, 0, 0);
			return objects;
		}

		public static T[] Repeat<T>(T item, int count)
		{
			T[] items = new T[count];
			for (int i = 0; i < count; i++)
				items[i] = item;
			return items;
		}

		/// <summary>
		/// Sets a public field by name, as the inspector would.
		/// </summary>
		public static void Set(object target, string field, object value)
		{
			target.GetType().GetField(field).SetValue(target, value);
		}
	}
}
