/*
 * A tabbed browser whose monitor pages are refreshed from an application monitor every two
 * seconds. A timer on the UI thread either starts a background query or, when a newer result has
 * arrived, hands it to every registered page and then to onMonitorUpdate. The background run finds
 * the monitor, lets every page see it and add to the query, and stores the answer in a volatile
 * field that the timer reads. isMonitorQueryInProgress keeps at most one query running at a time.
 */
#pragma warning disable 109
using System;
namespace com.renvonix.ui
{
	public abstract class MonitoringBrowser : com.renvonix.ui.StandardTabbedBrowser, java.lang.Runnable
	{
		/// <summary>
		/// Timer period in milliseconds.
		/// </summary>
		private const int MONITOR_TIMER_INTERVAL = 2000;
		
		private readonly com.ms.wfc.app.Timer monitorUpdateTimer;
		/// <summary>
		/// Pages registered through addCustomMonitorPage, each used as an IMonitorViewer.
		/// </summary>
		private readonly com.fenvovio.jgl.Array monitors;
		private bool isMonitoringEnabled;
		private com.renvonix.utils.IApplicationMonitor monitor;
		/// <summary>
		/// Sequence of the last update delivered to the pages; starts at -1 and is sent with each
		/// query.
		/// </summary>
		private long lastProcessedMonitorUpdateSequence;
		/// <summary>
		/// Set by the timer before it hands run to a thread and cleared in run's finally block, so
		/// a failed query does not block later ones.
		/// </summary>
		private volatile bool isMonitorQueryInProgress;
		/// <summary>
		/// Written by the query thread and read by the timer handler.
		/// </summary>
		private volatile com.renvonix.utils.MonitorUpdate latestMonitorUpdate;
		
		public MonitoringBrowser() : base(1)
		{
			monitorUpdateTimer = new com.ms.wfc.app.Timer();
			
			monitors = new com.fenvovio.jgl.Array();
			
			lastProcessedMonitorUpdateSequence = - 1;
		}
		
		public abstract com.renvonix.net.PeerEndPoint getMonitoredPeerEndPoint();

        public virtual void run()
        {
            try
            {
                // Ends once a query succeeds. If the monitor was already known, a failure clears
                // it and a second pass looks it up again; if it had to be looked up on this run,
                // the loop stops after the first pass either way, so there are at most two passes.
                for (bool firstTimeThrough = true, needsMonitor = false, queriedMonitor = false; !queriedMonitor && (firstTimeThrough || !needsMonitor); firstTimeThrough = false)
                {
                    try
                    {
                        if (monitor == null)
                        {
                            needsMonitor = true;
                            com.renvonix.net.PeerEndPoint monitoredPeerEndPoint = getMonitoredPeerEndPoint();
                            if (monitoredPeerEndPoint != null)
                            {
                                // The null endpoint selects the local ApplicationMonitor
                                // singleton; any other endpoint is looked up by the name
                                // "ApplicationMonitor" through the Orb.
                                monitor = monitoredPeerEndPoint.Equals(com.renvonix.net.PeerEndPoint.NULL_PEER_END_POINT) ? com.renvonix.utils.ApplicationMonitor.getSingleton() : (com.renvonix.utils.IApplicationMonitor)com.renvonix.net.Orb.getSingleton().lookup(monitoredPeerEndPoint, "ApplicationMonitor");
                            }
                        }

                        if (monitor != null)
                        {
                            for (int i = 0; i < monitors.size(); i++)
                            {
                                com.renvonix.ui.IMonitorViewer monitorViewer = (com.renvonix.ui.IMonitorViewer)monitors.at(i);
                                // A failure in one viewer is reported and skipped so the others
                                // still run.
                                try
                                {
                                    monitorViewer.noteMonitor(monitor);
                                }
                                catch (System.Exception e)
                                {
                                    java.lang.Throwable e1 = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
                                    com.renvonix.utils.ApplicationContext.report(e1, false, false);
                                }
                            }
                            // One shared query object gathers every page's extra requests before
                            // the single query.
                            com.renvonix.utils.MonitorExtendedQueryInfo extendedInfo = new com.renvonix.utils.MonitorExtendedQueryInfo();
                            for (int i = 0; i < monitors.size(); i++)
                            {
                                com.renvonix.ui.IMonitorViewer monitorViewer = (com.renvonix.ui.IMonitorViewer)monitors.at(i);
                                try
                                {
                                    monitorViewer.addExtendedQueryInfo(extendedInfo);
                                }
                                catch (System.Exception e)
                                {
                                    java.lang.Throwable e1 = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
                                    com.renvonix.utils.ApplicationContext.report(e1, false, false);
                                }
                            }
                            // Sends the last processed sequence and publishes the result for the
                            // timer to pick up.
                            latestMonitorUpdate = monitor.queryMonitors(lastProcessedMonitorUpdateSequence, extendedInfo);
                            queriedMonitor = true;
                        }
                    }
                    catch (System.Exception throwable)
                    {
                        java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(throwable);
                        com.renvonix.utils.ApplicationContext.report(t, false, false);
                        // Dropping the monitor forces a fresh lookup on the next pass or run.
                        monitor = null;
                    }
                }
            }
            finally
            {
                isMonitorQueryInProgress = false;
            }
        }

        public override void dispose()
        {
            monitorUpdateTimer.dispose();
            base.dispose();
        }
		
		public virtual void  addCustomMonitorPage(com.renvonix.ui.MonitoringBrowserPage monitorPage, com.renvonix.ui.CommandMap pageCommandMap, System.Object[] pageMenu)
		{
			monitors.add(monitorPage);
			
			addTabPage(monitorPage, pageCommandMap, pageMenu);
		}
		
		public virtual void  addLogMonitorTabPage(bool showSaveButton)
		{
			addCustomMonitorPage(new com.renvonix.ui.LogPage(), null, null);
		}
		
		public virtual void  addPerformanceMonitorTabPage()
		{
			addCustomMonitorPage(new com.renvonix.ui.PerformanceViewer(), null, null);
		}
		
		public virtual void  enableMonitoring(bool isMonitoringEnabled)
		{
			com.renvonix.ui.MonitoringBrowser enclosingInstance = this;
			this.isMonitoringEnabled = isMonitoringEnabled;
			// Disabling stops the timer; enabling starts it at the two-second interval and runs
			// one tick at once instead of waiting for the first.
			if (monitorUpdateTimer.getEnabled() && !isMonitoringEnabled)
			{
				monitorUpdateTimer.setEnabled(false);
			}
			else if (!monitorUpdateTimer.getEnabled())
			{
				if (isMonitoringEnabled)
				{
					monitorUpdateTimer.setInterval(MONITOR_TIMER_INTERVAL);
					
					monitorUpdateTimer.addOnTimer(new com.ms.wfc.core.EventHandler(this, "onMonitorUpdateTimer"));
					
					monitorUpdateTimer.setEnabled(true);
					
					enclosingInstance.onMonitorUpdateTimer(null, null);
				}
			}
		}
		
		public virtual void  onMonitorUpdate(com.renvonix.utils.MonitorUpdate monitorUpdate)
		{
		}
		
		private void  onMonitorUpdateTimer(System.Object sender, com.ms.wfc.core.Event event_Renamed)
		{
			if (!isMonitorQueryInProgress)
			{
				// A new query starts when nothing has arrived yet or the latest result was already
				// delivered; otherwise that result is delivered. Example: last processed 5 and
				// latest 6 update the pages and record 6, and the next tick sees 6 equal to 6 and
				// starts a query.
				if (latestMonitorUpdate == null || latestMonitorUpdate.sequence == lastProcessedMonitorUpdateSequence)
				{
					isMonitorQueryInProgress = true;
					com.renvonix.utils.ApplicationContext tempAux7 = com.renvonix.utils.ApplicationContext.getSingleton();
					// Hands this Runnable to ApplicationContext under the name "Monitor Update",
					// which runs the query away from this handler.
					com.renvonix.utils.ApplicationContext.assignThreadTo(this, "Monitor Update");
				}
				else
				{
					for (int i = 0; i < monitors.size(); i++)
					{
						com.renvonix.ui.IMonitorViewer monitorViewer = (com.renvonix.ui.IMonitorViewer)monitors.at(i);
						try
						{
							monitorViewer.update(latestMonitorUpdate);
						}
						catch (System.Exception e)
						{
							java.lang.Throwable e1 = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
							com.renvonix.utils.ApplicationContext.report(e1, false, false);
						}
					}
					onMonitorUpdate(latestMonitorUpdate);
					
					// Recorded after delivery, so the next tick starts a new query.
					lastProcessedMonitorUpdateSequence = latestMonitorUpdate.sequence;
				}
			}
		}
		
		/// <summary>
		/// Menu adapter whose commands come from this browser's command map by resource ID.
		/// </summary>
		private class MonitorMenuCommandAdapter : com.renvonix.ui.MenuCommandAdapter
		{
			private int shortcut;
			private MonitoringBrowser enclosingInstance;
			public MonitorMenuCommandAdapter(MonitoringBrowser enclosingInstance, System.String resourceID) : this(enclosingInstance, resourceID, null)
			{
				this.enclosingInstance = enclosingInstance;
			}
			public MonitorMenuCommandAdapter(MonitoringBrowser enclosingInstance, System.String resourceID, MonitoringBrowser.MonitorMenuCommandAdapter[] subAdapters) : base()
			{
				this.enclosingInstance = enclosingInstance;
				initialize(resourceID, subAdapters);
			}
			public override int getShortcut(System.String resourceID)
			{
				return shortcut;
			}
			public override com.renvonix.ui.MenuCommand newCommand(System.String resourceID)
			{
				return enclosingInstance.getCommandMap().getCommand(enclosingInstance, resourceID);
			}
		}
	}
}
