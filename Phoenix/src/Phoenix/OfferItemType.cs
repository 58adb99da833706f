/*
 * Offer labels; None is zero, then BestOffer, MostPopular and Free30.
 */
namespace Phoenix
{
	public enum OfferItemType
	{
		None,
		BestOffer,
		MostPopular,
		Free30
	}
}
