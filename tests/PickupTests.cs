/*
 * Xunit facts that drive a run through named actions and frame steps. They check how coins, gems,
 * distance and timed power-ups change the static score fields, the mode flags and the stored
 * values. Each fact seeds stored keys first, then starts the run, acts and steps frames, so each
 * stored value it reads back is the seeded value plus what the run added. The PowerUp helper
 * activates a power-up by tag before a fact hits it. Several facts set mode flags such as is2xMode
 * or isVehicleMode directly, to test their effect without a pickup.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Pickups and power-ups.</summary>
public class PickupTests : RunTest
{
    /// <summary>
    /// Takes the first entry with the given tag from the PowerUps array of the RandomPowerUps on
    /// the object named PowerUps, and activates it so a hit can reach it; a tag with no match makes
    /// Array.Find return null, and the SetActive call then throws.
    /// </summary>
    static GameObject PowerUp(string tag)
    {
        var pickup = System.Array.Find(Get<RandomPowerUps>("PowerUps").PowerUps, p => p.tag == tag);
        pickup.SetActive(true);
        return pickup;
    }

    [Fact]
    public void CoinsAndGemsAddToTheRunAndTheTotals()
    {
        // Seeded totals give a worked check: one coin takes totalCoinScore from 100 to 101 and
        // Coins5000 from 7 to 8.
        Store("totalCoinScore", 100);
        Store("Coins5000", 7);
        StartRun();
        var coin = GameObject.Find("Coin1");
        Act("hit Coin1");
        Assert.False(coin.activeSelf);
        Assert.Equal(1, CoinDetection.currentCoinsScore);
        Assert.True(CoinDetection.isCoinCollected);
        Assert.Equal(101, ObstacleDetection.totalCoinScore);
        Assert.Equal(101, Stored("totalCoinScore"));
        Assert.Equal(8, Stored("Coins5000"));
        // With is2xMode set, one more coin adds 2, taking the run score from 1 to 3 and Coins5000
        // from 8 to 10.
        CollectableItems.is2xMode = true;
        Act("hit Coin2");
        Assert.Equal(3, CoinDetection.currentCoinsScore);
        Assert.Equal(10, Stored("Coins5000"));
        Act("hit Gem");
        Assert.Equal(1, CoinDetection.currentGemScore);
        Assert.Equal(1, ObstacleDetection.totalGemsScore);
        Assert.Equal(1, Stored("totalGemsScore"));
    }

    [Fact]
    public void DistanceGrowsWithTheTrackOnlyWhileRunning()
    {
        // Before the start click the score stays 0 even after 30 frames, so distance counts only
        // once the run has started.
        Load(3);
        Engine.Frames(30);
        Assert.Equal(0f, CoinDetection.currentScore);
        Act("click GameplayUIManager.StartGame");
        Engine.Frames(99);
        Assert.Equal(20f, CoinDetection.currentScore, 3);
        // Vehicle mode adds 8 over 10 frames, 0.8 a frame, taking the score from 20 to 28.
        CollectableItems.isVehicleMode = true;
        Engine.Frames(10);
        Assert.Equal(28f, CoinDetection.currentScore, 3);
    }

    [Fact]
    public void PowerUpsTurnTheirModeOnForTenSeconds()
    {
        StartRun();
        var doubler = PowerUp("2x");
        Act("hit 2x");
        Assert.False(doubler.activeSelf);
        Assert.True(CollectableItems.is2xMode);
        Assert.Equal(1, CoinDetection.powerUpsCounter);
        Assert.Equal(1, Stored("PowerCount"));
        Assert.Null(GameObject.Find("PowerUps"));
        // 605 frames step past the mode's span; the flag read right after shows it has been
        // switched off again.
        Engine.Frames(605);
        Assert.False(CollectableItems.is2xMode);

        // The stored PowerCount carries over into the second run, so the RajiniMode pickup takes
        // it from 1 to 2.
        StartRun();
        PowerUp("RajiniMode");
        Act("hit RajiniMode");
        Assert.True(CollectableItems.isRajiniMode);
        Engine.Frames(610);
        Assert.False(CollectableItems.isRajiniMode);
        Assert.Equal(2, Stored("PowerCount"));
    }

    [Fact]
    public void VehicleModeMovesTheCameraAndShowsTheVehicle()
    {
        // Character 4 gets the Vehicle1 texture on its vehicle material; the camera sits at (0, 3,
        // -5) while vehicle mode lasts and returns to (0, 3, -3) once it lapses, each checked 150
        // frames after the change so the camera has time to settle.
        Store("selectedCharacter", 4);
        StartRun();
        Assert.Equal("Vehicle1", GameObject.Find("Modi").GetComponent<CharacterSelected>().vmMaterial.mainTexture.name);
        PowerUp("Vehicle");
        Act("hit Vehicle");
        Assert.True(CollectableItems.isVehicleMode);
        Assert.NotNull(GameObject.Find("Car"));
        Assert.Null(GameObject.Find("Skate"));
        Engine.Frames(150);
        Assert.True(Vector3.Distance(GameObject.Find("Main Camera").transform.position, new Vector3(0, 3, -5)) < 0.01f);
        Engine.Frames(480);
        Assert.False(CollectableItems.isVehicleMode);
        Assert.Null(GameObject.Find("Car"));
        Engine.Frames(150);
        Assert.True(Vector3.Distance(GameObject.Find("Main Camera").transform.position, new Vector3(0, 3, -3)) < 0.01f);
    }

    [Fact]
    public void MagnetPullsATileCoinOnceItComesInReach()
    {
        StartRun();
        // The nearest coin by z is the one the magnet reaches first; its start z lets the test
        // check that it moved 80 units back with the track in 399 frames.
        var coin = GameObject.FindGameObjectsWithTag("coin").OrderBy(c => c.transform.position.z).First().transform;
        var bag = GameObject.FindGameObjectWithTag("bag").transform;
        float z = coin.position.z;
        PowerUp("Magnet");
        var loose = PowerUp("2x");
        // Unparenting the 2x pickup takes it out of the PowerUps group, so its inactive state
        // after the magnet hit shows the magnet hides loose power-ups itself, not only through the
        // group going away.
        loose.transform.parent = null;
        Act("hit Magnet");
        Assert.True(MagnetizedCoin.isMagnetizedCoin);
        Assert.Null(GameObject.Find("PowerUps"));
        Assert.False(loose.activeSelf);
        Assert.NotNull(GameObject.Find("MagnetMeter"));
        Engine.Frames(399);
        Assert.Equal(z - 80f, coin.position.z, 2);
        Assert.InRange(Get<Image>("MagnetMeter").fillAmount, 0.3f, 0.4f);
        Engine.Frames(150);
        Assert.True(Vector3.Distance(coin.position, bag.position) < 5f);
        // 60 more frames end the magnet; the meter object is gone, but its Image is reset to a
        // full 1 for the next magnet.
        Engine.Frames(60);
        Assert.False(MagnetizedCoin.isMagnetizedCoin);
        Assert.Null(GameObject.Find("MagnetMeter"));
        Assert.Equal(1f, GameObject.Find("Modi").GetComponent<MagnetizedCoin>().meter.GetComponent<Image>().fillAmount);
    }

    [Fact]
    public void TenTileCoinsLetARunSetANewBestRun()
    {
        Store("highRun", 0);
        StartRun();
        foreach (var coin in new[] { "Coin1", "Coin2", "Coin3" })
            for (int tile = 0; tile < 4 && CoinDetection.currentCoinsScore < 10; tile++) Act("hit " + coin);
        Assert.Equal(10, CoinDetection.currentCoinsScore);
        // Hitting the barrier ends the run; the best run, read back through
        // CryptograpicEncryption, must equal the run's distance score, which is above the seeded
        // 0.
        Act("hit Obstacles_Barrier_Avoid");
        Assert.Equal(CoinDetection.currentScore, CryptograpicEncryption.GetFloat("highRun"));
        Assert.True(CoinDetection.currentScore > 0);
    }
}
