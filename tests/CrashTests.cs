/*
 * Plays runs and checks what a crash leads to: the death state, the saved best run, a revive paid
 * in gems or by a rewarded video, the tea-break panel when no revive is offered, and the delayed
 * game-over screen, plus falls, train colliders and pausing. StartRun loads the scene, clicks
 * start and runs ten frames; time passes only through Engine.Frames, so every delay is counted in
 * frames, at 60 per second as the FPS test reads.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Crash and game over, revive, pause.</summary>
public class CrashTests : RunTest
{
    /// <summary>
    /// Screens and popups are shown or hidden by scale, one or zero, so the tests read localScale
    /// instead of whether the object exists.
    /// </summary>
    static Vector3 Scale(string name) => GameObject.Find(name).transform.localScale;

    [Fact]
    public void CrashEndsTheRunAndShowsGameOverAfterThreeSeconds()
    {
        // Scene 2 is used instead of the default 3, and the score read after 50 more frames must
        // be exactly what the crash saves as the best run.
        Store("totalGemsScore", 5);
        StartRun(2);
        Engine.Frames(50);
        float score = CoinDetection.currentScore;
        Act("hit Obstacles_Barrier_Avoid");
        Assert.True(ObstacleDetection.isGameOver);
        Assert.False(GameplayUIManager.isStart);
        Assert.Contains(Modi.currentState, new[] { "SivajiDeath1", "SivajiDeath2" });
        Assert.Equal(score, CryptograpicEncryption.GetFloat("highRun"));
        Assert.Equal(score.ToString(), TextOf("HighRunTotal"));
        Assert.Null(GameObject.Find("JumpButton"));
        Assert.False(Get<AudioSource>("ShootSound").isPlaying);
        Assert.Equal(score, CoinDetection.currentScore);
        // 170 frames is under three seconds at 60 per second and 185 is over, so the screen
        // appears near the 180-frame mark.
        Engine.Frames(170);
        Assert.Equal(Vector3.zero, Scale("GameOverScreen"));
        Engine.Frames(15);
        Assert.Equal(Vector3.one, Scale("GameOverScreen"));
        Assert.Null(GameObject.Find("MainUI"));
        Assert.False(Get<AudioSource>("BGM").isPlaying);
    }

    [Fact]
    public void GameOverCountersCountUpToTheRunsTotals()
    {
        StartRun();
        // 200 frames after the crash the gem counter shows its 1 while the coin counter is still
        // climbing; by 400 frames it shows all 40.
        CoinDetection.currentCoinsScore = 40;
        CoinDetection.currentGemScore = 1;
        Act("hit Obstacles_Barrier_Avoid");
        Engine.Frames(200);
        Assert.Equal("1", TextOf("GemsCountGO"));
        Assert.InRange(int.Parse(TextOf("CoinCountGO")), 1, 39);
        Engine.Frames(200);
        Assert.Equal("40", TextOf("CoinCountGO"));
        Assert.Equal(Mathf.CeilToInt(CoinDetection.currentScore).ToString(), TextOf("HighRunCount"));
    }

    [Fact]
    public void BestRunIsReplacedOnlyWithTenCoinsAndABetterScore()
    {
        // Called for its side effect of assigning the key set, which the SetFloat that follows
        // then uses.
        Store("highRun", 0);
        CryptograpicEncryption.SetFloat("highRun", 5f);
        StartRun();
        Engine.Frames(120);
        // Nine coins keep the old best of 5; the second run, just as long but with ten coins,
        // replaces it.
        CoinDetection.currentCoinsScore = 9;
        Act("hit Obstacles_Barrier_Avoid");
        Assert.Equal(5f, CryptograpicEncryption.GetFloat("highRun"));
        Assert.Equal("5", TextOf("HighRunTotal"));

        StartRun();
        Engine.Frames(120);
        CoinDetection.currentCoinsScore = 10;
        Act("hit Obstacles_Barrier_Avoid");
        Assert.Equal(CoinDetection.currentScore, CryptograpicEncryption.GetFloat("highRun"));
    }

    [Fact]
    public void VehicleAndRajiniModesSpareThePlayer()
    {
        StartRun();
        // Either mode absorbs the hit: no game over, the run goes on and the revive popup stays
        // hidden.
        CollectableItems.isRajiniMode = true;
        Act("hit Obstacles_Barrier_Avoid");
        CollectableItems.isRajiniMode = false;
        CollectableItems.isVehicleMode = true;
        Act("hit Obstacles_Village_Ganesha");
        Assert.False(ObstacleDetection.isGameOver);
        Assert.True(GameplayUIManager.isStart);
        Assert.Equal(Vector3.zero, Scale("SaveMePopup"));
    }

    [Fact]
    public void ReviveForGemsThenTheThirdCrashEndsTheRun()
    {
        // With 17 gems the first revive costs 5, leaving 12, and the second costs 10, leaving 2;
        // the third crash offers no revive even with 50 gems, so at most two gem revives fit in
        // one run.
        Store("totalGemsScore", 17);
        StartRun();
        Act("hit Obstacles_Barrier_Avoid");
        Assert.Equal("Modi Again 5x", TextOf("SaveMeButtonText"));
        Assert.Equal("17 Gems Available", TextOf("AvailableGems"));
        Assert.Equal(Vector3.one, Scale("SaveMePopup"));
        Assert.Null(GameObject.Find("PauseBtn"));
        Assert.True(Get<AudioSource>("DeathSound").isPlaying);
        Engine.Frames(70);
        // 70 frames into the offer the ring is about 0.6 full and the countdown reads 2,
        // consistent with a three-second offer: 1 − 70/180 ≈ 0.61.
        Assert.InRange(Get<Image>("Ring").fillAmount, 0.55f, 0.65f);
        Assert.Equal("2", TextOf("Countdown"));
        Act("click SaveMeScript.SaveMeAction");
        Assert.Equal(12, Stored("totalGemsScore"));
        Assert.False(ObstacleDetection.isGameOver);
        Assert.True(GameplayUIManager.isStart && CollectableItems.isRajiniMode);
        Assert.Equal("Run", Modi.currentState);
        Assert.True(CryptograpicEncryption.HasKey("S1M3"));
        // Reviving refills the ring and starts a protected spell: the body stays hidden and Rajini
        // mode holds until the 200 frames below have passed.
        Assert.Equal(1f, Get<Image>("Ring").fillAmount);
        Assert.False(Get<SkinnedMeshRenderer>("ModiBody").enabled);
        Engine.Frames(200);
        Assert.True(Get<SkinnedMeshRenderer>("ModiBody").enabled);
        Assert.False(CollectableItems.isRajiniMode);
        Assert.Equal(Vector3.zero, Scale("GameOverScreen"));
        Assert.NotNull(GameObject.Find("PauseBtn"));

        Act("hit Obstacles_Barrier_Avoid");
        Assert.Equal("Modi Again 10x", TextOf("SaveMeButtonText"));
        Act("click SaveMeScript.SaveMeAction");
        Assert.Equal(2, Stored("totalGemsScore"));
        Engine.Frames(200);

        Store("totalGemsScore", 50);
        Act("hit Obstacles_Barrier_Avoid");
        Assert.Equal(Vector3.zero, Scale("SaveMePopup"));
        Assert.NotNull(GameObject.Find("Panel_ModiTeaBreak"));
        // With no offer, the tea-break panel takes the popup's place, and 65 frames (about a
        // second) later the game-over screen replaces it.
        Engine.Frames(65);
        Assert.Equal(Vector3.one, Scale("GameOverScreen"));
        Assert.Null(GameObject.Find("Panel_ModiTeaBreak"));
    }

    [Fact]
    public void TooFewGemsShowTheTeaBreakAndGameOverAfterASecond()
    {
        // Four gems is one short of the 5 a first revive costs, so the button reads No Gems and
        // the tea break shows at once.
        Store("totalGemsScore", 4);
        StartRun();
        Act("hit Obstacles_Barrier_Avoid");
        Assert.Equal("No Gems", TextOf("SaveMeButtonText"));
        Assert.NotNull(GameObject.Find("Panel_ModiTeaBreak"));
        Assert.Equal(Vector3.zero, Scale("SaveMePopup"));
        Engine.Frames(65);
        Assert.Equal(Vector3.one, Scale("GameOverScreen"));
    }

    [Fact]
    public void VideoOfferRevivesForFreeWhenTheVideoFinishes()
    {
        // With the network on and fewer than 5 gems, the offer becomes a video, and a free revive
        // follows only once the ad reports finished.
        Store("totalGemsScore", 3);
        StartRun();
        Act("network on");
        Act("hit Obstacles_Barrier_Avoid");
        Assert.Equal("Watch Vedio", TextOf("SaveMeButtonText"));
        Assert.Equal("VideoAd", Get<Image>("GemImage").sprite.name);
        Act("click SaveMeScript.SaveMeAction");
        Assert.Contains("Ad shown: rewardedVideo", log.ToString());
        // By 210 frames the offer has timed out and game over is set while the ad plays; finishing
        // the ad still revives and leaves the 3 gems unspent.
        Engine.Frames(210);
        Assert.True(ObstacleDetection.isGameOver);
        Act("ad finished");
        Assert.False(ObstacleDetection.isGameOver);
        Assert.True(GameplayUIManager.isStart && CollectableItems.isRajiniMode);
        Assert.Equal(3, Stored("totalGemsScore"));
        Engine.Frames(60);
        Assert.Equal("Run", Modi.currentState);
        Assert.Equal(Vector3.zero, Scale("GameOverScreen"));
    }

    [Fact]
    public void SkippedVideoEndsInTheGameOverScreen()
    {
        StartRun();
        Act("network on");
        Act("hit Obstacles_Barrier_Avoid");
        Act("click SaveMeScript.SaveMeAction");
        Engine.Frames(210);
        // A skipped ad leaves game over in place and the reward flag unset, so the run ends on the
        // game-over screen.
        Act("ad skipped");
        Engine.Frames(300);
        Assert.Equal(Vector3.one, Scale("GameOverScreen"));
        Assert.Equal(Vector3.zero, Scale("SaveMePopup"));
        Assert.False(Get<AudioSource>("RunSound").isPlaying);
        Assert.False(Get<SaveMeScript>("Modi").IsrewardedCalled);
        Assert.True(ObstacleDetection.isGameOver);
    }

    [Fact]
    public void AnUnansweredOfferOnlineEndsInGameOverAndTheInterstitial()
    {
        StartRun();
        Act("network on");
        Act("hit Obstacles_Barrier_Avoid");
        // With no answer online, by 190 frames the game-over screen is up and the interstitial ad
        // named video has been shown.
        Engine.Frames(190);
        Assert.Equal(Vector3.one, Scale("GameOverScreen"));
        Assert.Contains("Ad shown: video", log.ToString());
    }

    [Fact]
    public void FallsPlayTheFallUnlessInAMode()
    {
        StartRun();
        // In vehicle mode the path-cut collider starts no fall; water outside any mode does, and
        // while falling a barrier hit no longer changes the animator state.
        CollectableItems.isVehicleMode = true;
        Act("hit PathCutCollider");
        Assert.False(SaveMeScript.isRajiniFall);
        CollectableItems.isVehicleMode = false;
        Act("hit Water");
        Assert.True(SaveMeScript.isRajiniFall);
        Assert.Equal("RajiniFall", Modi.currentState);
        Assert.Contains("Fall", log.ToString());
        Assert.True(Get<ParticleSystem>("Splash").isPlaying);
        Act("hit Obstacles_Barrier_Avoid");
        Assert.Equal("RajiniFall", Modi.currentState);
    }

    [Fact]
    public void TrainCollidersSwitchTheTrainOnAndOff()
    {
        StartRun();
        Assert.Null(GameObject.Find("TrainSwitch"));
        // Each switch needs both the enter and the leave of its collider.
        Act("hit onTrainCol");
        Act("leave onTrainCol");
        Assert.NotNull(GameObject.Find("TrainSwitch"));
        Assert.True(SaveMeScript.onTrain);
        Act("hit offTrainCol");
        Act("leave offTrainCol");
        Assert.Null(GameObject.Find("TrainSwitch"));
        Assert.False(SaveMeScript.onTrain);
    }

    [Fact]
    public void SecondReviveInARunCompletesTheMission()
    {
        // MSet2Completed opens the tier holding S3M1; 40 gems pay 5 and then 10, and only the
        // second revive writes the key.
        Store("totalGemsScore", 40);
        Store("MSet2Completed", 1);
        StartRun();
        Act("hit Obstacles_Barrier_Avoid");
        Act("click SaveMeScript.SaveMeAction");
        Assert.False(CryptograpicEncryption.HasKey("S3M1"));
        Engine.Frames(200);
        Act("hit Obstacles_Barrier_Avoid");
        Act("click SaveMeScript.SaveMeAction");
        Assert.True(CryptograpicEncryption.HasKey("S3M1"));
    }

    [Fact]
    public void PauseFreezesTheRunAndResumeGoesOn()
    {
        StartRun();
        // A time scale of zero means thirty frames add nothing to the score; resuming restores the
        // scale and unpauses the audio listener.
        Act("click GamePause.gamePause");
        Assert.NotNull(GameObject.Find("PauseMenu"));
        float score = CoinDetection.currentScore;
        Engine.Frames(30);
        Assert.Equal(score, CoinDetection.currentScore);
        Assert.True(Get<CoinDetection>("Modi").isPaused);
        Assert.Equal(0f, Time.timeScale);
        Assert.True(AudioListener.pause);
        Assert.Equal(0f, AudioListener.volume);
        Act("click GamePause.gameResume");
        Assert.Null(GameObject.Find("PauseMenu"));
        Engine.Frames(30);
        Assert.True(CoinDetection.currentScore > score);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(AudioListener.pause);
    }

    [Fact]
    public void LeavingTheAppPausesARunningGame()
    {
        Load(3);
        // The background pauses only a started run: before StartGame no pause menu appears.
        Act("background");
        Assert.Null(GameObject.Find("PauseMenu"));
        Act("foreground");
        Act("click GameplayUIManager.StartGame");
        Act("background");
        Assert.NotNull(GameObject.Find("PauseMenu"));
        Assert.Equal(0f, Time.timeScale);
        Assert.False(GameplayUIManager.isStart);
    }
}
