/*
 * Shop item kinds: Building, value 0, or Gems, value 1.
 */
namespace Phoenix
{
	public enum ShopItemType
	{
		Building,
		Gems
	}
}
