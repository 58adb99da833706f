/*
 * In-app purchase reward kinds; Gems is the only member, value 0.
 */
namespace Phoenix
{
	public enum InAppReward
	{
		Gems
	}
}
