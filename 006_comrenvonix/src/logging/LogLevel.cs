namespace com.renvonix.logging
{
	/// <summary>
	/// The log levels that the tray icon's key shortcuts choose, from the fewest messages (ERROR) to
	/// all of them (VERBOSE), as ApplicationContext.setLogLevel numbers them.
	/// </summary>
	public sealed class LogLevel
	{
		public const int ERROR = com.renvonix.utils.ApplicationContext.LOG_LEVEL_ADVISORY;

		public const int WARNING = com.renvonix.utils.ApplicationContext.LOG_LEVEL_TRACE;

		public const int LOG = com.renvonix.utils.ApplicationContext.LOG_LEVEL_DEBUG;

		public const int VERBOSE = com.renvonix.utils.ApplicationContext.LOG_LEVEL_VERBOSE;
	}
}
