/*
 * Buff lifetime kinds: Pernament, value 0, or Temporary, value 1.
 */
namespace Phoenix
{
	public enum BuffType
	{
		Pernament,
		Temporary
	}
}
