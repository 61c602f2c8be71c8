/*
 * Awake fills a pool with inactive copies of each environment prefab, aipool_number rounds of
 * them, parented to this object and listed in CurrentPrefabs. It also resets shared static state.
 * Finally it stores the last child of this object's last child in the static finalgameobj.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class EnvironmentGenerator : MonoBehaviour
{
	public List<GameObject> EnvironmentPrefabs;

	public List<GameObject> CurrentPrefabs;

	public List<GameObject> FinishedPrefab;

	public GameObject defaultgameobject;

	public GameObject lastgameobject;

	public GameObject updategameobj;

	public GameObject checkgmobj;

	private GameObject preobj;

	public static bool lst;

	public static bool middle;

	private int i;

	public static int totalenvironment_pieces;

	private Raycaster raycst;

	public static float TotalZlen;

	public static float updatepos;

	public static GameObject firstgameobj;

	public static GameObject finalgameobj;

	private GameObject source;

	public static bool fsttime;

	public int aipool_number;

	private bool firsttime;

	public static float parent_pos;

	private bool activateprefab;

	private void Awake()
	{
		fsttime = true;
		totalenvironment_pieces = 1;
		lastgameobject = defaultgameobject;
		// With three prefabs A, B and C and aipool_number 2, this creates six pieces in the order
		// A, B, C, A, B, C.
		for (int i = 0; i < aipool_number; i++)
		{
			for (int j = 0; j < EnvironmentPrefabs.Count; j++)
			{
				GameObject piece = Object.Instantiate(EnvironmentPrefabs[j]);
				piece.transform.parent = transform;
				CurrentPrefabs.Add(piece);
				piece.SetActive(false);
			}
		}
		// When any pieces were pooled, the last child is the last pooled piece. This object and
		// that child must each have at least one child.
		source = transform.GetChild(transform.childCount - 1).gameObject;
		finalgameobj = source.transform.GetChild(source.transform.childCount - 1).gameObject;
	}
}
