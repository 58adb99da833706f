/*
 * Reader interface with Process and Execute steps that return bool, and a Close method.
 */
namespace ZenbeRio
{
	#region IXMPPDataReader
	public interface IXMPPDataReader
	{
		bool Process();
		bool Execute();
		void Close();
	}
	#endregion
}
