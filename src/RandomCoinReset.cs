/*
 * On every enable, moves the object back to positionArray[0], which must exist.
 */
using UnityEngine;

public class RandomCoinReset : MonoBehaviour
{
    public Vector3[] positionArray;
    void OnEnable()
    {
        gameObject.transform.localPosition = positionArray[0];
    }
}
