using com.renvonix.utils;

namespace com.renvonix.ui
{
	/// <summary>
	/// Summary description for IMonitorViewer.
	/// </summary>
	public interface IMonitorViewer
	{
		/// <summary>
		/// Monitor data is delivered through these update calls.
		/// </summary>
		void addExtendedQueryInfo(MonitorExtendedQueryInfo extended);
	
		void noteMonitor(IApplicationMonitor monitor);
	
		void update(MonitorUpdate monitorUpdate);
	}
}
