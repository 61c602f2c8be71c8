using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Inactive clones of one prefab: Spawn activates a free one, Destroy puts it back.
/// </summary>
public class ObjectPool
{
	List<GameObject> pooledObjects = new List<GameObject>();

	public ObjectPool(GameObject prefab, int size, Action<GameObject> onCreate)
	{
		for (int i = 0; i < size; i++)
		{
			GameObject go = UnityEngine.Object.Instantiate(prefab);
			go.SetActive(false);
			onCreate(go);
			pooledObjects.Add(go);
		}
	}

	/// <summary>
	/// Returns null when every object is in use.
	/// </summary>
	public GameObject Spawn(Vector3 position, Quaternion rotation)
	{
		foreach (GameObject go in pooledObjects)
		{
			if (!go.activeSelf)
			{
				go.transform.position = position;
				go.transform.rotation = rotation;
				go.SetActive(true);
				return go;
			}
		}
		return null;
	}

	public void Destroy(GameObject go)
	{
		go.SetActive(false);
	}

	public void Reset()
	{
		foreach (GameObject go in pooledObjects)
		{
			go.SetActive(false);
		}
	}

	public void Clear()
	{
		pooledObjects.Clear();
	}
}
