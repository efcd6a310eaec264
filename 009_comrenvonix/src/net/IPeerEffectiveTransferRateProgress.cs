/*
 * Progress callback for a peer transfer-rate test: onProgress receives one of the STATE codes, 1
 * to 3, with current and total counts, and the STATUS codes, also 1 to 3, are a separate set of
 * result values.
 */
namespace com.renvonix.net
{
	[ComExtensions.JavaInterface]
	public interface IPeerEffectiveTransferRateProgress
	{
		public const int STATE_GETTING_PEER = 1;

		public const int STATE_TESTING = 2;

		public const int STATE_COMPLETE = 3;

		public const int STATUS_SUCCESS = 1;

		public const int STATUS_ERROR_OFFLINE = 2;

		public const int STATUS_ERROR_UNKNOWN = 3;

		void onProgress(int state, int current, int total);
	}
}
