/*
 * Base for browser tab pages that show monitor data; a subclass implements the IMonitorViewer
 * calls that MonitoringBrowser makes: noteMonitor and addExtendedQueryInfo before each query, and
 * update when a result arrives.
 */
#pragma warning disable 109
namespace com.renvonix.ui
{
	public abstract class MonitoringBrowserPage : com.renvonix.ui.StandardTabbedBrowserPage, com.renvonix.ui.IMonitorViewer
	{
		
		public MonitoringBrowserPage() : base()
		{
		}
		
		public abstract void  addExtendedQueryInfo(com.renvonix.utils.MonitorExtendedQueryInfo extended);
		public abstract void  noteMonitor(com.renvonix.utils.IApplicationMonitor monitor);
		public abstract void  update(com.renvonix.utils.MonitorUpdate monitorUpdate);
	}
}
