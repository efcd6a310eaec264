/*
 * Integer codes 0 to 4 for termination causes; 0 stands for an unknown cause.
 */
namespace com.renvonix.net
{
	[ComExtensions.JavaInterface]
	public interface TerminationReason
	{
		public const int UNKNOWN = 0;

		public const int EXCEPTION = 1;

		public const int CONNECTED_ANOTHER_LOCATION = 2;

		public const int CLOSED_BY_ADMINISTRATOR = 3;

		public const int USER_CANCELED = 4;
	}
}
