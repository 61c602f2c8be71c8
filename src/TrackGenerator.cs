using System;
using UnityEngine;

/// <summary>
/// Lays the endless track while isTrack is set (LoadSceneManager.GenTrack): the first tile at
/// this object, then each next one a tile's length behind the last, as soon as the last has moved
/// up by that length, from a random pool that still has a free tile. BlockScript moves the tiles
/// and sends them back to their pools.
/// </summary>
public class TrackGenerator : MonoBehaviour
{
	public static bool isTrack = false;

	public float tileLength = 100f;
	// Tiles are laid up to this far beyond the first tile's place.
	public float layAhead = 300f;

	GameObject lastTile;

	void Awake()
	{
		isTrack = false;
	}

	void Update()
	{
		while (isTrack)
		{
			Vector3 next = lastTile == null ? transform.position : lastTile.transform.position + new Vector3(0, 0, tileLength);
			if (next.z > transform.position.z + layAhead)
			{
				return;
			}
			GameObject tile = SpawnAny(next);
			if (tile == null)
			{
				return;
			}
			lastTile = tile;
		}
	}

	GameObject SpawnAny(Vector3 position)
	{
		int count = Enum.GetValues(typeof(PoolType)).Length;
		int first = UnityEngine.Random.Range(0, count);
		for (int i = 0; i < count; i++)
		{
			GameObject tile = ObjectPoolManager.Instance.Spawn((PoolType)((first + i) % count), position);
			if (tile != null)
			{
				return tile;
			}
		}
		return null;
	}
}
