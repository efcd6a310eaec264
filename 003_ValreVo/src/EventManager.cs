using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
	public delegate void ADApplicationEventHandler();
	public delegate void ADSessionEventHandler(IADSession pSession);
	public delegate void ADSessionChangeEventHandler(IADSession pSession, ref System.Array pModifiedItems, ref System.Array changeType);

	/// <summary>
	/// The event source that IADRoot.EventManager hands out. A caller subscribes to its events,
	/// which are named after the methods of _IADEventsCallback (the COM source interface, so
	/// COM clients connect through connection points). The automation part derives from it and
	/// raises the events through the fire...Internal methods; terminateInternal drops every
	/// subscriber, after which nothing more is raised.
	/// </summary>
	[ComVisible(true), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces(typeof(_IADEventsCallback))]
	[Description("Event manager for registering automation event callbacks")]
	public class EventManager
	{
		public event ADApplicationEventHandler OnInitialize;
		public event ADApplicationEventHandler OnTerminate;
		public event ADSessionEventHandler OnSessionOpen;
		public event ADSessionEventHandler OnSessionClose;
		public event ADSessionChangeEventHandler OnSessionChange;
		public event ADSessionEventHandler OnModelLoadComplete;

		protected void fireOnInitializeInternal()
		{
			ADApplicationEventHandler handler = OnInitialize;
			if (handler != null) handler();
		}

		protected void fireOnTerminateInternal()
		{
			ADApplicationEventHandler handler = OnTerminate;
			if (handler != null) handler();
		}

		protected void fireOnSessionOpenInternal(IADSession session)
		{
			ADSessionEventHandler handler = OnSessionOpen;
			if (handler != null) handler(session);
		}

		protected void fireOnSessionCloseInternal(IADSession session)
		{
			ADSessionEventHandler handler = OnSessionClose;
			if (handler != null) handler(session);
		}

		/// <summary>
		/// items and changeTypes are parallel: changeTypes[i] says how items[i] changed.
		/// </summary>
		protected void fireOnSessionChangeInternal(IADSession session, object[] items, int[] changeTypes)
		{
			ADSessionChangeEventHandler handler = OnSessionChange;
			if (handler != null)
			{
				System.Array pModifiedItems = items;
				System.Array changeType = changeTypes;
				handler(session, ref pModifiedItems, ref changeType);
			}
		}

		protected void fireOnSessionLoadCompleteInternal(IADSession session)
		{
			ADSessionEventHandler handler = OnModelLoadComplete;
			if (handler != null) handler(session);
		}

		protected void terminateInternal()
		{
			OnInitialize = null;
			OnTerminate = null;
			OnSessionOpen = null;
			OnSessionClose = null;
			OnSessionChange = null;
			OnModelLoadComplete = null;
		}
	}
}
