/*
 * Holds compile-time constants for prices, upgrade steps and loot amounts. As const fields they
 * are used without any instance of this component.
 */
using UnityEngine;

public class ItemsDataConstants : MonoBehaviour
{
	public const int coinsValueToBuyGems = 50;

	public const float Level1TimeAllPower = 10f;

	public const int Robo1GemsValue = 25;

	public const int ShivajiGemsValue = 30;

	public const int BashaGemsValue = 35;

	public const int KabaliGemsValue = 40;

	public const int VillageGemsValue = 100;

	/// <summary>
	/// Each upgrade level adds 5, so LevelN equals 5 times N, from 5 at level 1 to 50 at level 10.
	/// </summary>
	public const int Level1Upgrades = 5;

	public const int Level2Upgrades = 10;

	public const int Level3Upgrades = 15;

	public const int Level4Upgrades = 20;

	public const int Level5Upgrades = 25;

	public const int Level6Upgrades = 30;

	public const int Level7Upgrades = 35;

	public const int Level8Upgrades = 40;

	public const int Level9Upgrades = 45;

	public const int Level10Upgrades = 50;

	/// <summary>
	/// Coin loot values step by 50, from 50 to 250, while gem loot is 1, 2, 3, 5 or 7.
	/// </summary>
	public const int lootCoin50 = 50;

	public const int lootCoin100 = 100;

	public const int lootCoin150 = 150;

	public const int lootCoin200 = 200;

	public const int lootCoin250 = 250;

	public const int lootGems1 = 1;

	public const int lootGems2 = 2;

	public const int lootGems3 = 3;

	public const int lootGems5 = 5;

	public const int lootGems7 = 7;
}
