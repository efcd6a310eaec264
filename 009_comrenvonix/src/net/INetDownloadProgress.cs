/*
 * Progress callback that receives a running total write count as a long.
 */
namespace com.renvonix.net
{
	[ComExtensions.JavaInterface]
	public interface INetDownloadProgress
	{
		void updateCurrentProgress(long totalWriteCount);
	}
}
