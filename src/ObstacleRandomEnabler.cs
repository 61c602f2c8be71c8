/*
 * Each time the object is enabled, shows or hides its first two children together, with even odds.
 */
using UnityEngine;

public class ObstacleRandomEnabler : MonoBehaviour
{

    private int randEnabler;
    private bool StartOnce = true;
    // Use this for initialization
    private void OnEnable()
    {
        // StartOnce is never cleared in this class, so the roll happens on every enable.
        if (StartOnce == true)
        {
            // The int overload excludes the maximum, so this yields 0 or 1.
            randEnabler = Random.Range(0, 2);

            if (randEnabler == 1)
            {
                gameObject.transform.GetChild(0).gameObject.SetActive(true);
                gameObject.transform.GetChild(1).gameObject.SetActive(true);
            }
            else
            {
                gameObject.transform.GetChild(0).gameObject.SetActive(false);
                gameObject.transform.GetChild(1).gameObject.SetActive(false);
            }
        }
    }
}
