/*
 * Bends the environment by shifting a shared _QOffset vector on its materials. A repeating call
 * every 20 seconds picks random bend flags, and FixedUpdate moves the alpha materials' offset
 * toward a limit for each flag that is set. Nothing moves until GameplayUIManager.isStart is true.
 * Start zeroes the offset on both material arrays, but only environmentAlphaMaterials are bent
 * afterwards.
 */
using System.Collections;
using UnityEngine;

public class EnvironmentBender : MonoBehaviour
{
	public Material[] environmentMaterials;

	public Material[] environmentAlphaMaterials;

	public Renderer[] environmentAlphaRenderers;

	private bool startBendLeft;

	private bool startBendRight;

	private bool startUpHill;

	private bool startDownHill;

	public float maxLeftRight;

	public float maxUpDown;

	public Vector2 Offset = Vector2.zero;

	private void Start()
	{
		startBendLeft = false;
		startBendRight = false;
		startUpHill = false;
		startDownHill = false;
		foreach (Material material in environmentAlphaMaterials)
		{
			material.SetVector("_QOffset", new Vector4(0f, 0f, 0f, 0f));
		}
		foreach (Material material in environmentMaterials)
		{
			material.SetVector("_QOffset", new Vector4(0f, 0f, 0f, 0f));
		}
		// RandomEnvironment is run by name: first after 0.5 s, then every 20 s. Its body only sets
		// flags and returns, so no coroutine is started.
		InvokeRepeating("RandomEnvironment", 0.5f, 20f);
	}

	private void FixedUpdate()
	{
		if (!GameplayUIManager.isStart)
		{
			return;
		}
		if (startBendLeft)
		{
			// Only element 0 is read for the limit, so the array needs at least one material and
			// all are assumed to move together. Lerp(0,1,t) is t clamped to 0..1. At a 0.02 s
			// fixed step, x falls by 0.02 per step, so going from 0 to -30 takes 1500 steps, about
			// 30 s.
			if (environmentAlphaMaterials[0].GetVector("_QOffset").x >= -30f)
			{
				foreach (Material material in environmentAlphaMaterials)
				{
					material.SetVector("_QOffset", new Vector2(material.GetVector("_QOffset").x, material.GetVector("_QOffset").y) - new Vector2(Mathf.Lerp(0f, 1f, Time.deltaTime), 0f));
				}
			}
			else
			{
				startBendLeft = false;
			}
		}
		else if (startBendRight && environmentAlphaMaterials[0].GetVector("_QOffset").x <= 30f)
		{
			foreach (Material material in environmentAlphaMaterials)
			{
				material.SetVector("_QOffset", new Vector2(material.GetVector("_QOffset").x, material.GetVector("_QOffset").y) + new Vector2(Mathf.Lerp(0f, 1f, Time.deltaTime), 0f));
			}
		}
		else
		{
			// Reached when a left bend is not active and a right bend is not set or has passed x
			// 30; in that case the right-bend flag is cleared.
			startBendRight = false;
		}
		if (startUpHill)
		{
			// Uphill raises y by one step each tick until y goes above 0. The flag stays set, so
			// nothing moves until the next random pick.
			if (environmentAlphaMaterials[0].GetVector("_QOffset").y <= 0f)
			{
				foreach (Material material in environmentAlphaMaterials)
				{
					material.SetVector("_QOffset", new Vector2(material.GetVector("_QOffset").x, material.GetVector("_QOffset").y) + new Vector2(0f, Mathf.Lerp(0f, 1f, Time.deltaTime)));
				}
			}
		}
		else if (startDownHill && environmentAlphaMaterials[0].GetVector("_QOffset").y >= -10f)
		{
			foreach (Material material in environmentAlphaMaterials)
			{
				material.SetVector("_QOffset", new Vector2(material.GetVector("_QOffset").x, material.GetVector("_QOffset").y) - new Vector2(0f, Mathf.Lerp(0f, 1f, Time.deltaTime)));
			}
		}
	}

	private IEnumerator RandomEnvironment()
	{
		// Integer Range gives 0 to 4, so the default case is never reached. Case 4 stops all
		// bending and leaves the offset where it is.
		switch (Random.Range(0, 5))
		{
		case 0:
			startBendLeft = true;
			startBendRight = false;
			startUpHill = true;
			startDownHill = false;
			break;
		case 1:
			startBendLeft = false;
			startBendRight = true;
			startUpHill = false;
			startDownHill = true;
			break;
		case 2:
			startBendLeft = true;
			startBendRight = false;
			startUpHill = false;
			startDownHill = true;
			break;
		case 3:
			startBendLeft = false;
			startBendRight = true;
			startUpHill = true;
			startDownHill = false;
			break;
		case 4:
			startBendLeft = false;
			startBendRight = false;
			startUpHill = false;
			startDownHill = false;
			break;
		default:
			startBendLeft = false;
			startBendRight = false;
			startUpHill = false;
			startDownHill = false;
			break;
		}
		return null;
	}
}
