/*
 * Checks the menu scene's loadout browsers, mission progress, mission panels and lootbox by
 * seeding preferences, loading scene 1 and clicking through Act. Goals are met by setting run
 * statics or stored counters and then running a frame, after which the checks see the progress.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Loadout, mission progress, mission list, lootbox.</summary>
public class LoadoutTests : GameTest
{
    static bool StartEnabled => Get<Button>("StartButton").interactable;

    [Fact]
    public void LockedCharactersShowTheLockAndDisableStart()
    {
        // Only Modi is owned at first: browsing to the locked Modi 2.0 shows the lock and disables
        // start, but selectedCharacter stays 0.
        Load(1);
        Assert.Equal("Modi", TextOf("CharName"));
        Act("click Loadout.NextCharacter");
        Assert.Equal("Modi 2.0", TextOf("CharName"));
        Assert.NotNull(GameObject.Find("CharLock"));
        Assert.False(StartEnabled);
        Assert.Equal("Dress1", GameObject.Find("Loadout").GetComponent<Loadout>().ModiBodyMat.mainTexture.name);
        Assert.Equal(0, Stored("selectedCharacter"));
        Act("click Loadout.SwitchSifi");
        Assert.Equal(0, Stored("selectedCharacter"));
        // SwitchSifi leaves the selection at 0, while SwitchVillage sets it to 1.
        Act("click Loadout.SwitchVillage");
        Assert.Equal(1, Stored("selectedCharacter"));

        Act("click Loadout.PreviousCharacter");
        Assert.Equal("Modi", TextOf("CharName"));
        Assert.Null(GameObject.Find("CharLock"));
        Assert.True(StartEnabled);
        Assert.False(Get<Button>("CharPre").interactable);
    }

    [Fact]
    public void OwnedCharacterIsSavedWhenBrowsed()
    {
        // With Robo1 owned, browsing to it saves selection 1; browsing on through locked
        // characters up to Kabali, where next is disabled, keeps the saved 1.
        Store("Robo1", 1);
        Load(1);
        Act("click Loadout.NextCharacter");
        Assert.Equal(1, Stored("selectedCharacter"));
        Assert.True(StartEnabled);
        for (int i = 0; i < 4; i++) Act("click Loadout.NextCharacter");
        Assert.Equal("Kabali", TextOf("CharName"));
        Assert.False(Get<Button>("CharNext").interactable);
        Assert.Equal(1, Stored("selectedCharacter"));
    }

    [Fact]
    public void LevelsSwitchAndTheRunStarts()
    {
        Load(1);
        // Level browsing saves as it goes, SiFi 0 and Village 1, and browsing characters
        // afterwards leaves the chosen level alone.
        Act("click Loadout.PreviousLevel");
        Assert.Equal("SiFi", TextOf("LevelName"));
        Assert.Equal(0, Stored("selectedLevel"));
        Assert.False(Get<Button>("LevelPre").interactable);
        Act("click Loadout.NextLevel");
        Assert.Equal("Village", TextOf("LevelName"));
        Assert.Equal(1, Stored("selectedLevel"));
        Act("click Loadout.PreviousLevel");
        Act("click Loadout.NextCharacter");
        Act("click Loadout.PreviousCharacter");
        Assert.Equal("SiFi", TextOf("LevelName"));
        Assert.Equal(0, Stored("selectedLevel"));
        Act("click Loadout.NextLevel");
        Act("click Loadout.RunWithLoadout");
        Assert.NotNull(GameObject.Find("LoadoutLoadingText"));
        // 70 frames after the loading text appears, the run scene 3 is active.
        Engine.Frames(70);
        Assert.Equal(3, UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void MissionGoalShowsItsBannerForThreeSeconds()
    {
        Load(1);
        // A 2000 m score completes S1M1 on the next frame; the banner is still up at 175 frames
        // and gone by 185, about three seconds, and one goal alone writes no tier counter.
        CoinDetection.currentScore = 2000;
        Engine.Frame();
        Assert.True(CryptograpicEncryption.HasKey("isS1M1"));
        Assert.Equal("Reach 2000m in one Run", TextOf("MissionCompletedText"));
        Engine.Frames(175);
        Assert.NotNull(GameObject.Find("MissionCompleted"));
        Engine.Frames(10);
        Assert.Null(GameObject.Find("MissionCompleted"));
        Assert.False(CryptograpicEncryption.HasKey("isMSet1"));
    }

    [Fact]
    public void AllThreeGoalsAdvanceTheTier()
    {
        // The stored S1M3 and Coins5000 values plus a 2000 m score complete tier 1 in one frame,
        // advancing to 2 and deleting Coins5000; the totals and Jump20 set next complete tier 2
        // the same way.
        Store("Coins5000", 250);
        Store("S1M3", 1);
        Load(1);
        CoinDetection.currentScore = 2000;
        Engine.Frame();
        Assert.Equal(2, Stored("isMSet1"));
        Assert.True(CryptograpicEncryption.HasKey("MSet1Completed"));
        Assert.False(PlayerPrefs.HasKey("Coins5000"));
        CoinDetection.currentCoinsScore = 200;
        CoinDetection.currentGemScore = 2;
        Store("Jump20", 100);
        Engine.Frame();
        Assert.Equal(3, Stored("isMSet1"));
    }

    [Fact]
    public void CurrentMissionPanelShowsTheTier()
    {
        // At tier 5 with Dodge25 at 12, the third goal reads 200/12, the first is open and the
        // second, flagged by isS5M2, is done.
        Store("isMSet1", 5);
        Store("Dodge25", 12);
        Store("isS5M2", 1);
        Load(1);
        Assert.Equal("Mission 5", TextOf("SetNumber"));
        Assert.Equal("Dodge 200/12 Barriers", TextOf("CurrentMission3Text"));
        Assert.Equal("open", Get<Image>("CurrentMission1").sprite.name);
        Assert.Equal("done", Get<Image>("CurrentMission2").sprite.name);
    }

    [Fact]
    public void AllTiersDoneHidesThePanel()
    {
        // Past the last tier, the current mission panel is removed.
        Store("MSet7Completed", 1);
        Store("isMSet1", 8);
        Load(1);
        Assert.Null(GameObject.Find("CurrentMissionSet"));
    }

    [Fact]
    public void MissionListShowsOpenDoneAndLocked()
    {
        // M1 to M3 form tier 1, and M4 onward stays locked until MSet1Completed; AssignedMission
        // redraws the list so flags stored after loading show.
        Store("isS1M1", 1);
        Load(1);
        Assert.Equal("done", Get<Image>("M1").sprite.name);
        Assert.Equal("open", Get<Image>("M2").sprite.name);
        Assert.Equal("locked", Get<Image>("M4").sprite.name);
        Assert.Equal("locked", Get<Image>("M21").sprite.name);
        Store("MSet1Completed", 1);
        Store("isS2M1", 1);
        Act("click MissionLoadout.AssignedMission");
        Assert.Equal("done", Get<Image>("M4").sprite.name);
        Assert.Equal("open", Get<Image>("M5").sprite.name);
        Assert.Equal("locked", Get<Image>("M7").sprite.name);
        Act("click MissionLoadout.ShowMissionScreen");
        Assert.Equal(Vector3.one, GameObject.Find("MissionsLoadout").transform.localScale);
    }

    [Fact]
    public void LootboxAddsTheRewardItShows()
    {
        Load(1);
        // The box gives either coins or gems, so the test reads whichever label exists; with
        // totals starting empty, the stored total equals the shown amount and is still stored
        // after Engine.Reset.
        Act("click Lootbox.LootBoxGenerator");
        var coins = GameObject.Find("CoinsLoot");
        var label = coins != null ? TextOf("CoinsLootText") : TextOf("GemsLootText");
        var gained = coins != null ? Stored("totalCoinScore") : Stored("totalGemsScore");
        Assert.Equal(gained + "x", label);
        Act("click Lootbox.LootboxPlay");
        Assert.Equal("BoxOpen", Get<Animator>("Lootbox3D").currentState);
        Act("click Lootbox.LootboxParticle");
        Assert.NotNull(GameObject.Find("LootParticle"));
        Act("click Lootbox.LootBoxClose");
        Assert.Equal("Lootbox Not Available", TextOf("LootboxText"));
        Engine.Reset();
        Assert.Equal(gained, Stored(coins != null ? "totalCoinScore" : "totalGemsScore"));
    }

    [Fact]
    public void ClaimsOpenOnceTheirMissionIsDone()
    {
        // Only M2 is done, so only its claim is open; claiming closes it, and after a reload it
        // stays closed, so the claim is saved.
        Store("isS1M2", 1);
        Load(1);
        Assert.True(Get<Button>("M2Claim").interactable);
        Assert.False(Get<Button>("M1Claim").interactable);
        Act("click Lootbox.Rewards M2Claim");
        Assert.False(Get<Button>("M2Claim").interactable);
        Load(1);
        Assert.False(Get<Button>("M2Claim").interactable);
    }
}
