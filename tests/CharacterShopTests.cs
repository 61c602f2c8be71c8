/*
 * Drives the menu scene's character and level shops through typed clicks, then checks the stored
 * gem total, the ownership keys, the selected character and level, and the labels and buttons each
 * purchase updates. Each test seeds preferences with Store before Load(1), so the shop reads them
 * in its first frame; a value stored after loading, like the 40 gems before the last Kabali click,
 * is still seen by the next click.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Character shop and level shop.</summary>
public class CharacterShopTests : GameTest
{
    [Fact]
    public void BuyRobo1SpendsGemsUnlocksAndSelects()
    {
        // 30 − 25 leaves the 5 asserted below, so Robo1 costs 25 gems; buying it also makes it
        // selected character 1 and resets the level to 0.
        Store("totalGemsScore", 30);
        Load(1);
        Assert.Equal("30", TextOf("CharacterGemsCounter"));
        Act("click CharacterShop.BuyRobo1");
        Assert.Equal(5, Stored("totalGemsScore"));
        Assert.True(CryptograpicEncryption.HasKey("Robo1"));
        Assert.Equal(1, Stored("selectedCharacter"));
        Assert.Equal(0, Stored("selectedLevel"));
        Assert.Equal("5", TextOf("CharacterGemsCounter"));
        Assert.Equal("Owned", TextOf("Robo1ButtonText"));
        Assert.False(Get<Button>("Robo1BuyButton").interactable);
        Assert.True(Get<AudioSource>("BuySound").isPlaying);
    }

    [Fact]
    public void TooFewGemsBuyNothing()
    {
        // 24 is one short of Robo1's 25 and Kabali costs more still, so both clicks leave the
        // total untouched and play the click sound instead of the buy sound.
        Store("totalGemsScore", 24);
        Load(1);
        Act("click CharacterShop.BuyRobo1");
        Act("click CharacterShop.BuyKabali");
        Assert.Equal(24, Stored("totalGemsScore"));
        Assert.False(CryptograpicEncryption.HasKey("Robo1"));
        Assert.True(Get<AudioSource>("ClickButton").isPlaying);
    }

    [Fact]
    public void VillageCharactersNeedTheVillage()
    {
        Store("totalGemsScore", 100);
        Load(1);
        // Removes the Village entry that loading writes (see LevelShopOwnsTheVillageAndShowsGems),
        // so the first Shivaji click meets a locked village and only shows the popup.
        PlayerPrefs.DeleteKey("Village");
        Act("click CharacterShop.BuyShivaji");
        Assert.Equal(100, Stored("totalGemsScore"));
        Assert.NotNull(GameObject.Find("VillageNeededPopup"));

        Act("click LevelShop.BuyVillage");
        Act("click CharacterShop.BuyShivaji");
        // Shivaji's label reads 30 Gems, so the two buys take 65 of the 100 gems and Basha costs
        // the other 35, leaving 35; the last bought, Basha, becomes selection 3.
        Act("click CharacterShop.BuyBasha");
        Assert.Equal(35, Stored("totalGemsScore"));
        Assert.Equal(3, Stored("selectedCharacter"));
        Assert.Equal(1, Stored("selectedLevel"));
        // Kabali fails at 35 gems and succeeds at 40, so its price lies between 36 and 40.
        Act("click CharacterShop.BuyKabali");
        Assert.Equal(35, Stored("totalGemsScore"));
        Store("totalGemsScore", 40);
        Act("click CharacterShop.BuyKabali");
        Assert.Equal(4, Stored("selectedCharacter"));
        Assert.Equal("Owned", TextOf("KabaliValue"));
    }

    [Fact]
    public void CharacterInfoShowsPricesAndWhatCanBeBought()
    {
        // 27 gems cover Robo1's 25 but not Shivaji's 30, which turns one label to Buy and the
        // other to No Gems; the stored Basha key alone marks it owned.
        Store("totalGemsScore", 27);
        Store("Basha", 1);
        Load(1);
        Act("click CharacterShop.CharacterInfo");
        Assert.Equal("25 Gems", TextOf("Robo1Value"));
        Assert.Equal("Buy", TextOf("Robo1ButtonText"));
        Assert.Equal("30 Gems", TextOf("ShivajiValue"));
        Assert.Equal("No Gems", TextOf("ShivajiButtonText"));
        Assert.Equal("Owned", TextOf("BashaValue"));
        Assert.False(Get<Button>("BashaBuyButton").interactable);
    }

    [Fact]
    public void BuyingRobo1CompletesMissionSet4()
    {
        // Tier counter isMSet1 is at 4 with two of set 4's goals done; the Robo1 purchase meets
        // the third, advancing the tier to 5 and writing MSet4Completed.
        Store("totalGemsScore", 25);
        Store("isMSet1", 4);
        Store("isS4M2", 1);
        Store("isS4M3", 1);
        Load(1);
        Act("click CharacterShop.BuyRobo1");
        Assert.Equal(5, Stored("isMSet1"));
        Assert.True(CryptograpicEncryption.HasKey("MSet4Completed"));
    }

    [Fact]
    public void ShopTabsKeepOneFlag()
    {
        Load(1);
        // Sets the item shop flag first, so the click below must clear it.
        Shop.isItemShop = true;
        Act("click CharacterShop.Charactershop");
        Assert.True(CharacterShop.isCharacterShop);
        Assert.False(Shop.isItemShop || LevelShop.isLevelShop);
        Act("click LevelShop.Levelshop");
        Assert.True(LevelShop.isLevelShop);
        Assert.False(CharacterShop.isCharacterShop);
    }

    [Fact]
    public void LevelShopOwnsTheVillageAndShowsGems()
    {
        Store("totalGemsScore", 12);
        Store("selectedCharacter", 3);
        Load(1);
        Assert.Equal("12", TextOf("LevelGemsCounter"));
        Assert.True(CryptograpicEncryption.HasKey("Village"));
        Act("click LevelShop.BuyVillage");
        Assert.Equal(0, Stored("selectedCharacter"));
        Assert.Equal(1, Stored("selectedLevel"));
    }
}
