/*
 * Drives moving obstacles, their animations and their sounds from trigger events on this object.
 * OnTriggerEnter enables animators, plays sounds and, for enemies, bulls and hay, picks a random
 * walk or run speed. OnTriggerStay then steps tagged objects along their local z on each call
 * while the game is not over. OnTriggerExit returns them to idle animations and clears the
 * once-flags. The speed fields are shared by every object of a kind, so the latest roll applies to
 * all of that kind still inside the trigger.
 */
using UnityEngine;

public class ObstaclesManager : MonoBehaviour
{
    //sound
    public AudioSource treefall;

    //animations control variables
    private Vector3 tractorPos;
    /// <summary>
    /// Hay step per OnTriggerStay call, rolled between 0.1 and 0.2 on hay entry; it stays 0 until
    /// the first hay enters.
    /// </summary>
    private float range0;
    /// <summary>
    /// Bull step: 0.11 when the walk clip was chosen, 0.2 for run.
    /// </summary>
    private float range1;
    /// <summary>
    /// Shared by Enemy1 and Enemy2: 0.05 for walk, 0.15 for run.
    /// </summary>
    private float range2;
    /// <summary>
    /// Once-flags let only the first object of each kind that enters roll a clip and speed. The
    /// flag is restored when one of that kind exits.
    /// </summary>
    private bool OnceTrE1 = true;
    private bool OnceTrE2 = true;
    private bool OnceTrB = true;


    //Use: is for Continuous animations and run logic
    void OnTriggerStay(Collider other)
    {
        // GetComponent<Collider>() on a collider finds a collider on the same GameObject, so the
        // tag checks read other's own tag.
        Collider collider = other.GetComponent<Collider>();
        if (collider.gameObject.tag == "FFSeller" && !ObstacleDetection.isGameOver)
        {
            // Translate works in local space, and the step is applied per trigger-stay call rather
            // than per second.
            other.transform.Translate(0, 0, 0.05f);
        }
        if (collider.gameObject.tag == "Hay" && !ObstacleDetection.isGameOver)
        {
            // Hay and Tractor steps are scaled by Time.timeScale; the other tags move by a fixed
            // amount per call.
            other.transform.Translate(0, 0, range0 * Time.timeScale);
        }
        //Tractor has two different resources running logic 
        if (collider.gameObject.tag == "Tractor" && !ObstacleDetection.isGameOver)
        {
            other.transform.Translate(0, 0, 0.1f * Time.timeScale);

        }
        //Enemies
        if (collider.gameObject.tag == "Enemy1" && !ObstacleDetection.isGameOver)
        {
            other.transform.Translate(0, 0, range2);
        }
        if (collider.gameObject.tag == "Enemy2" && !ObstacleDetection.isGameOver)
        {
            other.transform.Translate(0, 0, range2);
        }
        if (collider.gameObject.tag == "Bull" && !ObstacleDetection.isGameOver)
        {
            other.transform.Translate(0, 0, range1);
        }
        if (collider.gameObject.tag == "FlyWalker" && !ObstacleDetection.isGameOver)
        {
            // A negative z moves FlyWalker objects backward along their local axis; FlyWalker1
            // moves twice as far per call.
            other.transform.Translate(0, 0, -0.1f);
        }
        if (collider.gameObject.tag == "FlyWalker1" && !ObstacleDetection.isGameOver)
        {
            other.transform.Translate(0, 0, -0.2f);
        }
    }

    // Use: is for particle,animator and sound 
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "SlideTree")
        {
            // The animator is switched on before the trigger is set, and the tree-fall clip plays
            // for both tree kinds.
            other.gameObject.GetComponent<Animator>().enabled = true;
            other.GetComponent<Animator>().SetTrigger("TreeSlide");
            treefall.Play();
        }
        if (other.GetComponent<Collider>().gameObject.tag == "JumpTree")
        {
            other.gameObject.GetComponent<Animator>().enabled = true;
            other.GetComponent<Animator>().SetTrigger("TreeJump");
            treefall.Play();
        }
        if (other.GetComponent<Collider>().gameObject.name == "Obstacles_Fruitstall")
        {
            // The fruit stall's sound source is the first child of the collider's parent.
            other.transform.parent.gameObject.transform.GetChild(0).gameObject.GetComponent<AudioSource>().Play();
        }
        if (other.GetComponent<Collider>().gameObject.tag == "Water")
        {
            // Water uses the second child for its sound, unlike the first-child sources of
            // TrainSwitchX and Tractor.
            other.transform.GetChild(1).gameObject.GetComponent<AudioSource>().Play();
        }
        if (other.GetComponent<Collider>().gameObject.tag == "TrainSwitchX")
        {
            other.transform.GetChild(0).gameObject.GetComponent<AudioSource>().Play();
        }
        if (other.GetComponent<Collider>().gameObject.tag == "Tractor")
        {
            other.transform.GetChild(0).gameObject.GetComponent<AudioSource>().Play();
        }
        if (other.GetComponent<Collider>().gameObject.tag == "FFSeller")
        {
            other.gameObject.GetComponent<Animator>().enabled = true;
            other.GetComponent<Animator>().Play("FruitSeller_FemaleAnimations");
        }
        if (other.GetComponent<Collider>().gameObject.tag == "Hay")
        {
            other.gameObject.GetComponent<Animator>().enabled = true;
            other.GetComponent<Animator>().Play("Village_Obstacle_Hay_Animations");
            if (!ObstacleDetection.isGameOver)
            {
                // The hay speed is rerolled on each hay entry while the game is running, changing
                // the step for every hay still inside.
                range0 = Random.Range(0.1f, 0.2f);
            }
        }
        if (other.GetComponent<Collider>().gameObject.tag == "BaseShooter")
        {
            other.gameObject.GetComponent<Animator>().enabled = true;
            other.GetComponent<Animator>().Play("BaseShooterIdle");
        }

        if (other.GetComponent<Collider>().gameObject.tag == "WeightDropper")
        {
            // This plays on the existing animator without enabling it first.
            other.GetComponent<Animator>().Play("WeightDropper_Idle");
        }
        if (other.GetComponent<Collider>().gameObject.tag == "Octopus")
        {
            // The Octopus animator sits on the collider's parent.
            other.transform.parent.GetComponent<Animator>().Play("OctopusIdle");
        }
        if (other.GetComponent<Collider>().gameObject.tag == "FlyWalker")
        {
            other.gameObject.GetComponent<Animator>().enabled = true;
            other.GetComponent<Animator>().Play("FlyWalker_Walk");
        }
        if (other.GetComponent<Collider>().gameObject.tag == "FlyWalker1")
        {
            other.gameObject.GetComponent<Animator>().enabled = true;
            other.GetComponent<Animator>().Play("FlyWalker_Flying");
        }
        if (other.GetComponent<Collider>().gameObject.tag == "Enemy1") 
        {
            other.gameObject.GetComponent<Animator>().enabled = true;
                // For example, rand 0 plays EnemyWalk with a step of 0.05, and rand 1 plays
                // EnemyRun with 0.15. Later Enemy1 entries keep the current speed until an exit
                // resets the flag.
                if (OnceTrE1 == true)
                {
                    int rand = Random.Range(0, 2);
                    if (rand == 0)
                    {
                        other.GetComponent<Animator>().Play("EnemyWalk", 0);
                        range2 = 0.05f;
                    }
                    else
                    {
                        other.GetComponent<Animator>().Play("EnemyRun", 0);
                        range2 = 0.15f;
                    }
                    OnceTrE1 = false; 
                }
        }
        if (other.GetComponent<Collider>().gameObject.tag == "Enemy2") 
        {
            other.gameObject.GetComponent<Animator>().enabled = true;
            if (OnceTrE2 == true)
            {
                int rand = Random.Range(0, 2);
                if (rand == 0)
                {
                    other.GetComponent<Animator>().Play("EnemyWalk", 0);
                    range2 = 0.05f;
                }
                else
                {
                    other.GetComponent<Animator>().Play("EnemyRun", 0);
                    range2 = 0.15f;
                }
                OnceTrE2 = false;
            }
        }
        if (other.GetComponent<Collider>().gameObject.tag == "Bull") 
        {
            other.gameObject.GetComponent<Animator>().enabled = true;
            // The bull sound plays on every entry, even when the once-flag skips the clip and
            // speed roll.
            other.transform.GetChild(0).gameObject.GetComponent<AudioSource>().Play();
            if (OnceTrB == true)
            {
                int rand = Random.Range(0, 2);
                if (rand == 0)
                {
                    other.GetComponent<Animator>().Play("Bull_Walk", 0);
                    range1 = 0.11f;
                }
                else
                {
                    other.GetComponent<Animator>().Play("Bull_Run", 0);
                    range1 = 0.2f;
                }
                OnceTrB = false;
            }
        }
    }


    // Use: when a player exit from collider triggers certain objects animators
    void OnTriggerExit(Collider other)
    {
        if (other.GetComponent<Collider>().gameObject.tag == "SlideTree")
        {
            other.GetComponent<Animator>().SetTrigger("TreeSlideIdle");
        }
        if (other.GetComponent<Collider>().gameObject.tag == "JumpTree")
        {
            other.GetComponent<Animator>().SetTrigger("TreeJumpIdle");
        }
        if (other.GetComponent<Collider>().gameObject.tag == "Tractor")
        {
            // The tractor animator is turned off on exit; no branch in this class turns it back
            // on.
            other.gameObject.GetComponent<Animator>().enabled = false;
        }
        if (other.GetComponent<Collider>().gameObject.tag == "Enemy1") 
        {
            other.GetComponent<Animator>().Play("EnemyIdle",0);
            // Clearing the flag lets the next Enemy1 that enters roll a fresh clip and speed.
            OnceTrE1 = true;
        }
        if (other.GetComponent<Collider>().gameObject.tag == "Enemy2") 
        {
            other.GetComponent<Animator>().Play("EnemyIdle", 0);
            OnceTrE2 = true;
        }
        if (other.GetComponent<Collider>().gameObject.tag == "Bull") 
        {
            other.GetComponent<Animator>().Play("Bull_Idle", 0);
            OnceTrB = true;
        }
        if (other.GetComponent<Collider>().gameObject.tag == "FFSeller")
        {
            other.GetComponent<Animator>().Play("Obstacle_FruitSeller_Female Idle_Animations");
        }
        if (other.GetComponent<Collider>().gameObject.tag == "Hay")
        {
            other.GetComponent<Animator>().Play("Village_Obstacle_Hay_Idle_Animations");
        }
        if (other.GetComponent<Collider>().gameObject.tag == "VillageTile")
        {
            // Village tiles are deactivated as they leave this trigger.
            other.gameObject.SetActive(false);
        }
    }
}
