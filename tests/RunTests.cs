/*
 * Xunit facts that start runs, send key presses, swipes, hits and clicks, and step frames. They
 * check lane changes, jumps, slides, train running, animator states, sounds and the camera path.
 * Assertions read the animator's current state through Modi and the static flags on Gameplay,
 * PlayerControllerScript, Animationevent, SlomoTrigger and CoinDetection, so each step depends on
 * the flags the previous actions left. Mission counters such as Jump20, Jump50 and Dodge25 are
 * seeded and read back from storage, and the stored isMSet1 value picks which of them moves.
 */
using UnityEngine;
using Xunit;

/// <summary>Start, controls, movement, animation states and events, camera.</summary>
public class RunTests : RunTest
{
    /// <summary>
    /// The Gameplay on GameplayManager, fetched anew on each read so that it follows a reloaded
    /// scene.
    /// </summary>
    static Gameplay Gameplay => Get<Gameplay>("GameplayManager");

    [Fact]
    public void StartButtonHidesTheStartScreenAndRuns()
    {
        Load(3);
        Assert.NotNull(GameObject.Find("StartScreen"));
        Engine.Frame();
        // The first frame after loading leaves the player in IDLE; the start click moves both the
        // animator and Gameplay's state to run.
        Assert.Equal(RajiniStates.IDLE, Gameplay.currentState);
        Act("click GameplayUIManager.StartGame");
        Assert.Null(GameObject.Find("StartScreen"));
        Assert.True(GameplayUIManager.isStart);
        Assert.Equal("Run", Modi.currentState);
        Assert.Equal(RajiniStates.RUN, Gameplay.currentState);
        // The 10-frame wait before the right press matters: the next fact shows that a right press
        // straight after the start is ignored.
        Engine.Frames(10);
        Act("RightArrow");
        Engine.Frames(30);
        Assert.Equal(1, PlayerControllerScript.laneIndex);
    }

    [Fact]
    public void RightMovesWaitForTheFalseStart()
    {
        Load(3);
        Act("click GameplayUIManager.StartGame");
        // A right press straight after the start leaves the lane at 0, while a left press moves to
        // -1, so only right moves wait for the false start.
        Act("RightArrow");
        Assert.Equal(0, PlayerControllerScript.laneIndex);
        Act("LeftArrow");
        Assert.Equal(-1, PlayerControllerScript.laneIndex);
    }

    [Fact]
    public void UpJumpsAndCountsJumpMissions()
    {
        // isMSet1 set to 2 makes a jump count toward Jump20; set later to 7, a jump counts toward
        // Jump50, taking it from 299 to 300 while Jump20 stays at 1.
        Store("isMSet1", 2);
        StartRun();
        Act("UpArrow");
        Assert.StartsWith("Jump", Modi.currentState);
        Assert.True(Get<AudioSource>("LRSound").isPlaying);
        Assert.Equal(1, Stored("Jump20"));
        Engine.Frames(5);
        Assert.True(Animationevent.isJumping);
        // A left press while isJumping is set must not start the LeftNew2 move; after 60 frames
        // the jump has ended, and a left swipe does start it.
        Act("LeftArrow");
        Assert.NotEqual("LeftNew2", Modi.currentState);
        Engine.Frames(60);
        Assert.Equal("Run", Modi.currentState);
        Assert.False(Animationevent.isJumping);
        Act("swipe left");
        Assert.Equal("LeftNew2", Modi.currentState);

        Store("isMSet1", 7);
        Store("Jump50", 299);
        Engine.Frames(30);
        Act("swipe up");
        Assert.Equal(300, Stored("Jump50"));
        Assert.Equal(1, Stored("Jump20"));
    }

    [Fact]
    public void WaterMakesTheWaterJump()
    {
        StartRun();
        CoinDetection.isWaterJump = true;
        Act("UpArrow");
        Assert.Equal("ShivajiJump6", Modi.currentState);
    }

    [Fact]
    public void SlidesAndJumpsChainIntoEachOther()
    {
        StartRun();
        // A slide picks one of two slide states; an up press cuts it into Jump1, and a down swipe
        // during that jump goes into ShivajiSlide2.
        Act("DownArrow");
        Assert.Contains(Modi.currentState, new[] { "ShivajiSlide1", "ShivajiSlide3" });
        Assert.True(Get<AudioSource>("SlideSound").isPlaying);
        Assert.True(Animationevent.isSliding);
        Act("UpArrow");
        Assert.Equal("Jump1", Modi.currentState);
        Engine.Frames(5);
        Act("swipe down");
        Assert.Equal("ShivajiSlide2", Modi.currentState);
    }

    [Fact]
    public void SlomoTriggerMakesTheNextSlideSlowMotion()
    {
        StartRun();
        // The slomo trigger arms isSliding2, so the next slide is ShivajiSlide2 with a time scale
        // under 0.2; 150 frames later the time scale is back at 1.
        Act("hit SlomoTrigger");
        Assert.True(Gameplay.isSliding2);
        Act("DownArrow");
        Assert.Equal("ShivajiSlide2", Modi.currentState);
        Assert.True(SlomoTrigger.clerp);
        Assert.True(Time.timeScale < 0.2f);
        Engine.Frames(150);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void DodgesCountAndTrainSwitchesMoveOntoTheTrain()
    {
        Store("isMSet1", 5);
        Store("Dodge25", 30);
        StartRun();
        // With isMSet1 at 5, these two lane changes take Dodge25 from the seeded 30 to 32.
        Act("RightArrow");
        Engine.Frames(10);
        Act("LeftArrow");
        Assert.Equal(32, Stored("Dodge25"));
        Engine.Frames(10);
        Act("LeftArrow");
        Engine.Frames(10);
        // After the train switch is hit, a left move goes onto the train (TrainLeft state,
        // isRunningOnTrain set, lane -1); a right move 30 frames later leaves it, and 10 frames
        // after that the switch flag is clear.
        Act("hit TrainSwitchX");
        Assert.True(CoinDetection.isTrainSwitch);
        Act("LeftArrow");
        Assert.StartsWith("TrainLeft", Modi.currentState);
        Assert.True(Gameplay.isRunningOnTrain);
        Assert.Equal(-1, PlayerControllerScript.laneIndex);
        Engine.Frames(30);
        Act("RightArrow");
        Assert.Equal("RightNew2", Modi.currentState);
        Assert.False(Gameplay.isRunningOnTrain);
        Engine.Frames(10);
        Assert.False(CoinDetection.isTrainSwitch);
    }

    [Fact]
    public void LanesStopAtTheEdgeWithoutOvershoot()
    {
        StartRun();
        // Lanes run from -1 to 1 with 2 units between them: two lefts from 0 stop at -1 and x -2,
        // and three rights stop at 1 and x 2.
        Act("LeftArrow");
        Act("LeftArrow");
        Assert.Equal(-1, PlayerControllerScript.laneIndex);
        Engine.Frames(20);
        Assert.Equal(-2f, Position.x);
        Act("RightArrow");
        Act("RightArrow");
        Act("RightArrow");
        Assert.Equal(1, PlayerControllerScript.laneIndex);
        Engine.Frames(30);
        Assert.Equal(2f, Position.x);
    }

    [Fact]
    public void JumpRisesToItsHeightAndGravityBringsItDown()
    {
        StartRun();
        // At a set speed of 6, the jump peaks between 1.2 and 1.5 units, is back at y 0 after 60
        // frames, and covers 5 to 7 units of z.
        Get<PlayerControllerScript>("Modi").playerSpeed = 6f;
        float z = Position.z;
        Act("UpArrow");
        float top = 0;
        for (int i = 0; i < 60; i++) { Engine.Frame(); top = System.Math.Max(top, Position.y); }
        Assert.InRange(top, 1.2f, 1.5f);
        Assert.Equal(0f, Position.y);
        Assert.InRange(Position.z - z, 5f, 7f);
    }

    [Fact]
    public void FallingBelowTheGroundLocksInput()
    {
        StartRun();
        // Below y -1.5 a left press is ignored, and the player keeps falling.
        GameObject.Find("Modi").transform.position = new Vector3(0, -1.5f, 0);
        Engine.Frame();
        Act("LeftArrow");
        Assert.Equal(0, PlayerControllerScript.laneIndex);
        Assert.True(Position.y < -1.5f);
    }

    [Fact]
    public void OnTheTrainThePlayerStaysPut()
    {
        StartRun();
        Get<PlayerControllerScript>("Modi").playerSpeed = 6f;
        // With isRunningOnTrain set, 10 frames at speed 6 leave the position unchanged.
        Gameplay.isRunningOnTrain = true;
        var before = Position;
        Engine.Frames(10);
        Assert.Equal(before, Position);
    }

    [Fact]
    public void StateBehavioursFollowTheAnimator()
    {
        Load(3);
        Engine.Frame();
        // IdleType is picked from 0 to 2 on the first frame.
        Assert.InRange(Modi.GetInteger("IdleType"), 0, 2);
        Act("click GameplayUIManager.StartGame");
        Assert.True(Get<AudioSource>("RunSound").isPlaying);
        Assert.Equal(10f, RajiniStateBehavior.RLValue);
        Get<Gameplay>("GameplayManager").isSliding2 = true;
        // fixedDeltaTime is set to 0.001 and isSliding2 to true so that entering Jump3 can be seen
        // to reset them: fixedDeltaTime back to 0.02 and isSliding2 cleared, with the run sound
        // stopped, RajiniLeft consumed and RLValue down from 10 to 8.
        Time.fixedDeltaTime = 0.001f;
        Modi.SetTrigger("Jump3");
        Modi.SetTrigger("RajiniLeft");
        Engine.Frame();
        Assert.False(Get<AudioSource>("RunSound").isPlaying);
        Assert.False(Gameplay.isSliding2);
        Assert.False(Modi.IsTriggerSet("RajiniLeft"));
        Assert.Equal(0.02f, Time.fixedDeltaTime);
        Assert.Equal(RajiniStates.JUMP3, Gameplay.currentState);
        Assert.Equal(8f, RajiniStateBehavior.RLValue, 4);

        // Playing ShivajiSlide2 sets isSliding at once; 50 frames later it is clear, and the
        // slow-motion sweep is either finished or never started.
        Modi.Play("ShivajiSlide2");
        Assert.True(Animationevent.isSliding);
        Engine.Frames(50);
        Assert.False(Animationevent.isSliding);
        Assert.True(SlomoTrigger.clerpFinish || !SlomoTrigger.clerp);
        // ControllerOFFSlide sets isSlideDeath and ControllerON clears it, called here directly.
        Get<Animationevent>("Modi").ControllerOFFSlide();
        Assert.True(Animationevent.isSlideDeath);
        Get<Animationevent>("Modi").ControllerON();
        Assert.False(Animationevent.isSlideDeath);
    }

    [Fact]
    public void CameraFollowsBehindAndSweepsToTheSlideView()
    {
        StartRun();
        var camera = GameObject.Find("Main Camera").transform;
        // 120 frames let the camera settle behind the player at (0, 3, -3); clerp sweeps it to
        // near (2, 1, 2) in 60 frames, and one frame with clerpFinish clears both flags before the
        // camera goes back.
        Engine.Frames(120);
        Assert.True(Vector3.Distance(camera.position, new Vector3(0, 3, -3)) < 0.01f);

        SlomoTrigger.clerp = true;
        Engine.Frames(60);
        Assert.True(Vector3.Distance(camera.position, new Vector3(2, 1, 2)) < 0.1f);
        SlomoTrigger.clerpFinish = true;
        Engine.Frame();
        Assert.False(SlomoTrigger.clerp || SlomoTrigger.clerpFinish);
        Engine.Frames(120);
        Assert.True(Vector3.Distance(camera.position, new Vector3(0, 3, -3)) < 0.01f);
    }

    [Fact]
    public void VehicleCameraDependsOnTheCharacter()
    {
        // The vehicle camera offset follows the stored character: 3 gives (0, 3, -5) and 1 gives
        // (0, 9.6, -10.7); UpdateCameraPosition is called after each change so that the new
        // character is read.
        Store("selectedCharacter", 3);
        StartRun();
        var camera = GameObject.Find("Main Camera");
        CollectableItems.isVehicleMode = true;
        camera.GetComponent<CameraController>().UpdateCameraPosition();
        Engine.Frames(150);
        Assert.True(Vector3.Distance(camera.transform.position, new Vector3(0, 3, -5)) < 0.01f);
        Store("selectedCharacter", 1);
        camera.GetComponent<CameraController>().UpdateCameraPosition();
        Engine.Frames(150);
        Assert.True(Vector3.Distance(camera.transform.position, new Vector3(0, 9.6f, -10.7f)) < 0.01f);
    }
}
