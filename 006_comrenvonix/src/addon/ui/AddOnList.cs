/*
 * A flat list view that raises its own navigate event after the default window procedure has
 * handled message codes 256 and 257. Handlers are chained as a multicast delegate and invoked with
 * an empty event.
 */
using System;
using com.ms.wfc.core;
using com.ms.wfc.app;
using com.renvonix.ui;
using EventHandler = com.ms.wfc.core.EventHandler;

namespace com.renvonix.addon.ui
{
	public class AddOnList:FlatListView
	{
		private EventHandler onNavigate;
		
		public AddOnList():base()
		{
		}
		
		public virtual void  addOnNavigate(EventHandler handler)
		{
			onNavigate = (EventHandler) com.ms.lang.Delegate.combine(onNavigate, handler);
		}
		
		public virtual void  removeOnNaviate(EventHandler handler)
		{
			onNavigate = (EventHandler) com.ms.lang.Delegate.remove(onNavigate, handler);
		}
		
		override
		public void  defWndProc(Message message)
		{
			// The base procedure runs first, so navigate handlers see the list after it has
			// applied the message.
			base.defWndProc(message);
			switch (message.msg)
			{
				
				case 256:
					onNavigate.invoke(this, Event.EMPTY);
					break;
				
				case 257:
					onNavigate.invoke(this, Event.EMPTY);
					break;

			}
		}
		
		public class ClassInfo:FlatListView.ClassInfo
		{
			public ClassInfo()
			{
			}
		}
	}
}
