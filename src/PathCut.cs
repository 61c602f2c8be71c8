using UnityEngine;

/// <summary>
/// Turns the box colliders on or off on every object tagged TrainPathCutCollider.
/// </summary>
public class PathCut : MonoBehaviour
{
    //Important variables
    GameObject[] cutPath;

    //Use: is to enable the path cut
    public void PathCutEnable()
    {
        // The search is repeated on each call. FindGameObjectsWithTag returns only active objects,
        // so inactive ones keep their collider state.
        cutPath = GameObject.FindGameObjectsWithTag("TrainPathCutCollider");
        foreach (GameObject pc in cutPath)
        {
            pc.gameObject.GetComponent<BoxCollider>().enabled = true;
        }
    }
    //Use: is to disable the path cut
    public void PathCutDisable()
    {
        cutPath = GameObject.FindGameObjectsWithTag("TrainPathCutCollider");
        foreach (GameObject pc in cutPath)
        {
            pc.gameObject.GetComponent<BoxCollider>().enabled = false;
        }
    }
}
