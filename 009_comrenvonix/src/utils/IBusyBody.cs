/*
 * Remote progress tracker that starts with either a maximum unit count or a list of percent
 * increments, consumes units, reports the percent consumed, shows progress and secondary text, and
 * can be stopped, reset or terminated. Cancellation can be allowed, set, queried and watched
 * through callbacks, and consumeInternal declares UserCanceledOperationException.
 */
namespace com.renvonix.utils
{
	[ComExtensions.JavaInterface]
	public interface IBusyBody : com.renvonix.net.IRemote
	{
		void addOnCancelCallback(com.fenvovio.jgl.BinaryFunction function);

		[ComExtensions.JavaThrownExceptions("1;com/renvonix/utils/UserCanceledOperationException;")]
		void consumeInternal(long units);

		bool getCanceledInternal();

		int getPercentConsumedInternal();

		void removeOnCancelCallback(com.fenvovio.jgl.BinaryFunction function);

		void resetInternal();

		void setAllowCancelInternal(bool allowCancel);

		void setCanceledInternal();

		void setProgressTextInternal(string text);

		void setSecondaryTextInternal(string text);

		void startInternal(long maxUnits);

		void startInternal(int[] percentIncrements);

		void stopInternal();

		void terminateInternal();
	}
}
