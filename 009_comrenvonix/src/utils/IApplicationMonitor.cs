/*
 * Remote monitor that is queried for updates after a sequence number and for system info, and
 * whose log level can be set.
 */
namespace com.renvonix.utils
{
	[ComExtensions.JavaInterface]
	public interface IApplicationMonitor : com.renvonix.net.IRemote
	{
		MonitorUpdate queryMonitors(long lastSequence, MonitorExtendedQueryInfo extended);

		SystemInfo querySystemInfo();

		void setLogLevel(int logLevel);
	}
}
