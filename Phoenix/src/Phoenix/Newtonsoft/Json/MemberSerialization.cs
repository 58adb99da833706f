/*
 * Member selection for serialization: OptOut, the zero default, or OptIn.
 */
namespace Phoenix.Newtonsoft.Json
{
	public enum MemberSerialization
	{
		OptOut,
		OptIn
	}
}
