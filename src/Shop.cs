/// <summary>
/// Flag of the item shop tab, cleared by the character and level shop tabs.
/// </summary>
public class Shop
{
	public static bool isItemShop = false;
}
