using UnityEngine;
using Xunit;

public class CharacterShopTests : GameTest
{
    [Fact]
    public void BuyRobo1SpendsGemsUnlocksAndSelects()
    {
        Store("totalGemsScore", 30);
        Load(1);
        Act("click CharacterShop.BuyRobo1");
        Assert.Equal(5, Stored("totalGemsScore"));
        Assert.True(CryptograpicEncryption.HasKey("Robo1"));
        Assert.Equal(1, Stored("selectedCharacter"));
        Assert.Equal("5", TextOf("CharacterGemsCounter"));
        Assert.Equal("Owned", TextOf("Robo1ButtonText"));
    }
}
