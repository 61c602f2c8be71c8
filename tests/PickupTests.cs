using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>J24 pickups and power-ups.</summary>
public class PickupTests : RunTest
{
    static GameObject PowerUp(string tag)
    {
        var pickup = System.Array.Find(Get<RandomPowerUps>("PowerUps").PowerUps, p => p.tag == tag);
        pickup.SetActive(true);
        return pickup;
    }

    [Fact]
    public void CoinsAndGemsAddToTheRunAndTheTotals()
    {
        Store("totalCoinScore", 100);
        Store("Coins5000", 7);
        StartRun();
        Act("hit Coin1");
        Assert.Null(GameObject.Find("Coin1"));
        Assert.Equal(1, CoinDetection.currentCoinsScore);
        Assert.True(CoinDetection.isCoinCollected);
        Assert.Equal(101, ObstacleDetection.totalCoinScore);
        Assert.Equal(101, Stored("totalCoinScore"));
        Assert.Equal(8, Stored("Coins5000"));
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
        Load(3);
        Engine.Frames(30);
        Assert.Equal(0f, CoinDetection.currentScore);
        Act("click GameplayUIManager.StartGame");
        Engine.Frames(99);
        Assert.Equal(20f, CoinDetection.currentScore, 3);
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
        Engine.Frames(605);
        Assert.False(CollectableItems.is2xMode);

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
        Engine.Frames(150);
        Assert.True(Vector3.Distance(GameObject.Find("Main Camera").transform.position, new Vector3(0, 3, -3)) < 0.01f);
    }

    [Fact]
    public void MagnetPullsNearCoinsUntilItsMeterRunsOut()
    {
        StartRun();
        PowerUp("Magnet");
        var near = GameObject.Find("Coin1").transform;
        var far = GameObject.Find("Coin3").transform;
        near.position = new Vector3(0, 1, 10);
        far.position = new Vector3(0, 1, 30);
        var loose = PowerUp("2x");
        loose.transform.parent = null;
        Act("hit Magnet");
        Assert.True(MagnetizedCoin.isMagnetizedCoin);
        Assert.Null(GameObject.Find("PowerUps"));
        Assert.False(loose.activeSelf);
        Assert.NotNull(GameObject.Find("MagnetMeter"));
        Engine.Frames(20);
        Assert.True(near.position.z < 7f);
        Assert.Equal(30f, far.position.z);
        Assert.InRange(Get<Image>("MagnetMeter").fillAmount, 0.9f, 0.99f);
        Engine.Frames(600);
        Assert.False(MagnetizedCoin.isMagnetizedCoin);
        Assert.Null(GameObject.Find("MagnetMeter"));
        Assert.Equal(1f, GameObject.Find("Modi").GetComponent<MagnetizedCoin>().meter.GetComponent<Image>().fillAmount);
    }
}
