/*
 * Moves the player along three lanes with forward running, jumping and gravity through a
 * CharacterController. Update calls Move only while the game has started and is not over, and Move
 * does nothing in vehicle mode. Left, right and up come from arrow keys or SwipeManager swipes.
 * Lane changes are blocked during a train switch, and right moves wait until fs1 has run. The x
 * position slides toward laneIndex times laneWidth without passing it.
 */
using UnityEngine;

public class PlayerControllerScript : MonoBehaviour
{
    //Control constants
    public float playerSpeed;
    public float playerJumpHeight = 1.4f;
    public float changeLaneSpeed;
    public float fallSpeed = 60f;
    public float laneWidth = 2f;

    //Important variables
    public static int laneIndex = 0;
    /// <summary>
    /// Static flags keep their value across scene loads, so they are reset in Awake and Start.
    /// </summary>
    public static bool onLeftLane = true;
    public static bool onRightLane = true;

    private bool userInput = true;
    private CharacterController myCharacterController;
    private Vector3 velocity;
    /// <summary>
    /// Right lane changes stay blocked until fs runs, 0.1 s after fs1 is called.
    /// </summary>
    private bool falseStart = false;
    /// <summary>
    /// Makes the fall check below fire only once.
    /// </summary>
    private bool isFalling;

    private TrackDir td;

    private void Awake()
    {
        onLeftLane = true;
        onRightLane = true;
    }

    //Init
    void Start()
    {
        myCharacterController = GetComponent<CharacterController> ();
        onLeftLane = true;
        onRightLane = true;
    }

    //Use: this is for: calling the player move method per frame
    void Update()
    {
        if (!ObstacleDetection.isGameOver && GameplayUIManager.isStart == true)
        {
            Move();
        }
    }

    //Use: this is for: player move based on user input
    private void Move()
    {
        if (CollectableItems.isVehicleMode == false)
        {
            if (userInput == true && GameplayUIManager.isStart)
            {

                //collider control on left and right lane
                if (laneIndex == 0 || laneIndex == 1)
                    onLeftLane = true;
                if (laneIndex == 0 || laneIndex == -1)
                    onRightLane = true;

                //Player navigation controls pc,mobile
                if (Input.GetKeyDown(KeyCode.LeftArrow) || SwipeManager.IsSwipingLeft() || SwipeManager.IsSwipingDownLeft() || SwipeManager.IsSwipingUpLeft())
                {
                    //is train switch pause movement
                    if (CoinDetection.isTrainSwitch == false)
                    {
                        // laneIndex stays within -1 to 1, since a left move is only taken from 0
                        // or 1.
                        if (laneIndex == 0 || laneIndex == 1)
                            laneIndex--;
                    }
                }
                // right
                else if (Input.GetKeyDown(KeyCode.RightArrow) || SwipeManager.IsSwipingRight() || SwipeManager.IsSwipingDownRight() || SwipeManager.IsSwipingUpRight())
                {
                    if (CoinDetection.isTrainSwitch == false)
                    {
                        if (laneIndex == 0 || laneIndex == -1)
                        {
                            // A right move additionally needs falseStart, so right input before fs
                            // has run is ignored.
                            if (falseStart == true)
                            {
                                laneIndex++;
                            }
                        }
                    }
                }
                else if (myCharacterController.isGrounded)
                {
                    // Forward velocity is reset only when grounded and no lane input came this
                    // frame; in the air, the previous velocity carries over.
                    velocity = Vector3.forward * playerSpeed;
                    // go up
                    if (SwipeManager.IsSwipingUp() || Input.GetKeyDown(KeyCode.UpArrow))
                    {
                        // Uses v = sqrt(2gh): with fallSpeed 60 and height 1.4, sqrt(168) ≈ 12.96
                        // upward.
                        velocity.y = Mathf.Sqrt(2 * fallSpeed * playerJumpHeight);
                    }
                }
            }
            //player fall detection HD ground
            if (transform.position.y < -1f && isFalling == false)
            {
                // Below y = -1, input is switched off; gravity and lane sliding still run each
                // frame.
                isFalling = true;
                userInput = false;
            }

            // Gravity accumulates in velocity every frame, grounded or not.
            velocity.y -= fallSpeed * Time.deltaTime;
            Vector3 deltaMove = velocity * Time.deltaTime;
            // left/right
            float newX = laneIndex * laneWidth;
            // Mathf.Sign returns 1 for zero, so at the target the overshoot branch cancels delta
            // to 0. For example, with target x 2, x at 1.9 and a delta of 0.2, the result would be
            // 2.1. The sign flips, the overshoot is -0.1, and delta becomes 0.1, landing exactly
            // at 2.
            float dir = Mathf.Sign(newX - transform.position.x);
            float delta = changeLaneSpeed * dir * Time.deltaTime;
            if (Mathf.Sign(newX - (transform.position.x + delta)) != dir)
            {
                float overshoot = newX - (transform.position.x + delta);
                delta += overshoot;
            }
            deltaMove.x = delta;
            // While running on a train no move is applied, though velocity.y keeps falling above.
            if (Gameplay.isRunningOnTrain == false)
                myCharacterController.Move(deltaMove);
        }
    }

    //Use: it was for a thumbrule ,is for player handling logics 
    public void fs1()
    {
        // Schedules fs 0.1 s later, which then allows right lane changes.
        Invoke("fs", 0.1f);
    }

    //Use: it was for a thumbrule ,is for player handling logics 
    private void fs()
    {
        falseStart = true;
    }
}
