/*
 * Extends java.util.Observable so that observers can unregister while they are being notified.
 * While noteChanges is notifying, deleteObserver only queues the observer, and noteChanges removes
 * the queued observers after notifyObservers returns.
 */
namespace com.renvonix.utils
{
	using System;
	using java.util;
	using com.fenvovio.jgl;
	
	[Serializable]
	public class Notable : java.util.Observable
	{
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public  bool notifyingObservers;
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public com.fenvovio.jgl.Array deferedDeletedObservers;

		[com.ms.vjsharp.cor.JavaFlags(17)]
		public void  noteChanges()
		{
			noteChanges(null);
		}
		
		public virtual void  noteChanges(System.Object argument)
		{
			// Observable notifies only when its changed flag is set, so this call must come before
			// notifyObservers.
			setChanged();
			notifyingObservers = true;
			notifyObservers(argument);
			notifyingObservers = false;
			
			// Removals queued during the notification are applied now, and the queue is dropped so
			// the next round starts without one.
			if (deferedDeletedObservers != null)
			{
				java.util.Enumeration en = deferedDeletedObservers.elements();
				while (en.hasMoreElements())
				{
					java.util.Observer o = en.nextElement() as java.util.Observer;
					deleteObserver(o);
				}
				deferedDeletedObservers.clear();
				deferedDeletedObservers = null;
			}
		}
		
		public override void deleteObserver(java.util.Observer o)
		{
			// During a notification, removal is queued rather than done, so the observer list does
			// not change while it is being walked.
			if (notifyingObservers)
			{
				if (deferedDeletedObservers == null)
				{
					deferedDeletedObservers = new com.fenvovio.jgl.Array();
				}
				deferedDeletedObservers.add(o);
			}
			else
			{
				base.deleteObserver(o);
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void  onDeserializingChild()
		{
		}
		
		public Notable()
		{
			notifyingObservers = false;
			deferedDeletedObservers = null;
		}
	}
}
