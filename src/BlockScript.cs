using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Script to Handle the blocks that are spawned in the game
/// </summary>
public class BlockScript : MonoBehaviour 
{
	#region Variables
	//Variables
	float speed;

	public PoolType poolType;
	#endregion

    /// <summary>
    /// Moves the block toward the player only once the run has started.
    /// </summary>
    void Update () 
    {
        if (GameplayUIManager.isStart) 
		{
			if(CollectableItems.isVehicleMode)
			{
				// Speed is per second through deltaTime, which scales with timeScale, so slow motion
				// slows the world; vehicle mode is four times faster, e.g. -0.8 against -0.2 a frame
				// at 60 fps.
				speed = -48f * Time.deltaTime;
			}
			else
			{
				speed = -12f * Time.deltaTime;
			}
			transform.Translate (0, 0, speed);
            // Past z -600 the block goes back to its pool of type poolType instead of being
            // destroyed.
            if (transform.position.z < -600) 
			{
				ObjectPoolManager.Instance.Destroy (poolType, gameObject);
            }
        }
    }
}
