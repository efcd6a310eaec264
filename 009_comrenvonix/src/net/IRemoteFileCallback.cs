/*
 * Remote file-transfer callback: a begin call with the file size, a bool-returning call for each
 * segment's progress, and an end call.
 */
namespace com.renvonix.net
{
	[ComExtensions.JavaInterface]
	public interface IRemoteFileCallback : IRemote
	{
		void onBeginTransfer(long fileSize);

		void onEndTransfer();

		bool onSegmentTransfered(long bytesJustTransfered, long totalBytesTransferedSoFar, long fileSize);
	}
}
