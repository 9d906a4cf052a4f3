// Replacement for the ObjectPool helper (pooling of prefab copies), written from the game's calls.
// Pools live on an object of the scene, so a pool does not outlive its scene.
using System.Collections.Generic;
using UnityEngine;

public sealed class ObjectPool : MonoBehaviour
{
	static ObjectPool instance;
	readonly Dictionary<GameObject, List<GameObject>> pooled = new Dictionary<GameObject, List<GameObject>>();
	readonly Dictionary<GameObject, GameObject> spawned = new Dictionary<GameObject, GameObject>();

	static ObjectPool Instance
	{
		get
		{
			if (instance == null)
				instance = new GameObject("ObjectPool").AddComponent<ObjectPool>();
			return instance;
		}
	}

	/// <summary>
	/// Makes initialPoolSize inactive copies of the prefab; a second call for the same prefab adds
	/// nothing.
	/// </summary>
	public static void CreatePool<T>(T prefab, int initialPoolSize) where T : Component
	{
		GameObject key = prefab.gameObject;
		if (Instance.pooled.ContainsKey(key))
			return;
		List<GameObject> list = new List<GameObject>();
		instance.pooled[key] = list;
		for (int i = 0; i < initialPoolSize; i++)
		{
			GameObject copy = Instantiate(key);
			copy.SetActive(false);
			list.Add(copy);
		}
	}

	public static T Spawn<T>(T prefab, Vector3 position) where T : Component
	{
		return Spawn(prefab, position, Quaternion.identity);
	}

	/// <summary>
	/// Takes an inactive copy, or makes one, places it and activates it.
	/// </summary>
	public static T Spawn<T>(T prefab, Vector3 position, Quaternion rotation) where T : Component
	{
		GameObject key = prefab.gameObject;
		List<GameObject> list;
		if (!Instance.pooled.TryGetValue(key, out list))
			instance.pooled[key] = list = new List<GameObject>();
		GameObject copy;
		if (list.Count > 0)
		{
			copy = list[list.Count - 1];
			list.RemoveAt(list.Count - 1);
		}
		else
		{
			copy = Instantiate(key);
		}
		instance.spawned[copy] = key;
		copy.transform.position = position;
		copy.transform.rotation = rotation;
		copy.SetActive(true);
		return copy.GetComponent<T>();
	}

	/// <summary>
	/// Deactivates the object and returns it to the pool it was spawned from; an object that no pool
	/// spawned is destroyed.
	/// </summary>
	public static void Recycle<T>(T obj) where T : Component
	{
		GameObject copy = obj.gameObject;
		GameObject key;
		if (!Instance.spawned.TryGetValue(copy, out key))
		{
			Destroy(copy);
			return;
		}
		instance.spawned.Remove(copy);
		copy.SetActive(false);
		instance.pooled[key].Add(copy);
	}
}

public static class ObjectPoolExtensions
{
	public static void CreatePool<T>(this T prefab) where T : Component { ObjectPool.CreatePool(prefab, 0); }
	public static T Spawn<T>(this T prefab, Vector3 position) where T : Component { return ObjectPool.Spawn(prefab, position); }
	public static T Spawn<T>(this T prefab, Vector3 position, Quaternion rotation) where T : Component { return ObjectPool.Spawn(prefab, position, rotation); }
	public static void Recycle<T>(this T obj) where T : Component { ObjectPool.Recycle(obj); }
}
