/*
 * Remote file source: beginTransfer returns an int, and getSegment fetches numbered segments and
 * reports completion through its Out parameter.
 */
namespace com.renvonix.net
{
	[ComExtensions.JavaInterface]
	public interface IRemoteFileAgent : IRemote
	{
		int beginTransfer();

		sbyte[] getSegment(int callerID, int sequenceNumber, Out isCompleteOut);
	}
}
