/*
 * Currency kinds: one hard currency, value 0, and four soft ones.
 */
namespace Phoenix
{
	public enum CurrencyType
	{
		Hard1,
		Soft1,
		Soft2,
		Soft3,
		Soft4
	}
}
