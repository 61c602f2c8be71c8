/*
 * Each time this object is enabled, its MeshFilter gets a random mesh from modiboards.
 */
using System;
using UnityEngine;

public class ModiAds : MonoBehaviour
{
    public Mesh[] modiboards;

    void OnEnable()
    {
        // The integer Random.Range excludes its upper bound, so any index is valid; the array must
        // not be empty.
        GetComponent<MeshFilter>().mesh = modiboards[UnityEngine.Random.Range(0, modiboards.Length)];
    }
}
