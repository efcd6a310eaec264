/*
 * Counts signalled events so that threads can block until one occurs. signalEvent advances a
 * counter and wakes every waiter on the instance's monitor. A waiter takes a marker from
 * getEventMarker and passes it to waitForEvent, so an event signalled between the two calls is not
 * missed. waitOnce waits on that monitor, and is called only from the synchronized waitForEvent
 * overloads, which hold it.
 */
using System.Runtime.CompilerServices;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.renvonix.utils
{
	public partial class EventNotifier
	{
		public EventNotifier(bool isInterruptable)
		{
			this.isInterruptable = isInterruptable;
		}

		public EventNotifier() : this(false)
		{
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual int getEventMarker()
		{
			return counter;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void signalEvent()
		{
			// When the old value was int.MaxValue, the increment wraps to int.MinValue and the
			// counter is then set to 0. The counter therefore stays non-negative, and -1 remains
			// free as the timeout result.
			int outerInstance = counter++;
			if (outerInstance == int.MaxValue)
			{
				counter = 0;
			}
			global::com.ms.vjsharp.lang.ObjectImpl.notifyAll(this);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual int waitForEvent()
		{
			// Uses the current counter, so only events signalled after this call end the wait.
			return waitForEvent(counter);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual int waitForEvent(long timeout)
		{
			return waitForEvent(counter, timeout);
		}

		/// <summary>
		/// Waits until an event is signalled after the given marker and returns the new marker.
		/// An interrupt ends the wait with InterruptedException when the notifier is interruptable
		/// and is otherwise ignored.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual int waitForEvent(int eventMarker)
		{
			while (counter == eventMarker)
			{
				waitOnce(0L);
			}
			return counter;
		}

		/// <summary>
		/// As waitForEvent(int), but gives up after timeout milliseconds and then returns -1.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual int waitForEvent(int eventMarker, long timeout)
		{
			// The deadline is fixed once, so an early wake does not extend the total wait: with a
			// timeout of 500, a wake at 200 waits only the remaining 300.
			long deadline = java.lang.System.currentTimeMillis() + timeout;
			while (counter == eventMarker)
			{
				long remaining = deadline - java.lang.System.currentTimeMillis();
				if (remaining <= 0L)
				{
					return -1;
				}
				waitOnce(remaining);
			}
			return counter;
		}

		private void waitOnce(long timeout)
		{
			try
			{
				// A timeout of 0 waits with no limit.
				if (timeout > 0L)
					global::com.ms.vjsharp.lang.ObjectImpl.wait(this, timeout);
				else
					global::com.ms.vjsharp.lang.ObjectImpl.wait(this);
			}
			catch (java.lang.InterruptedException)
			{
				// A non-interruptable notifier ignores the interrupt, and the caller's loop waits
				// again.
				if (isInterruptable)
					throw;
			}
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public new virtual object MemberwiseClone()
		{
			global::com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}

		private readonly bool isInterruptable;

		private int counter;
	}

}
