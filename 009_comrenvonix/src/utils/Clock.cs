/*
 * Sends a periodic tick to observers: the constructor starts a Timer with this clock as its
 * listener, and each timeTriggered call counts the tick and runs noteChanges. terminate stops the
 * timer.
 */
using com.ms.util;
using System;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;

namespace com.renvonix.utils
{
    [JavaInterfaces("1;com/ms/util/TimerListener;")]
    public class Clock : ExtendedObservable, TimerListener
    {
        private readonly Timer timer;
        private long ticCount;
        private bool notifying;
        public Clock(long ticInterval) : base(1)
        {
            timer = new Timer(this, ticInterval, true);
timer.start();
        }
        public virtual void timeTriggered(TimerEvent @event)
        {
            ticCount++;
notifying = true;
try 
{
	// notifying is true for the length of this call, so isNotifying shows whether code is running
	// inside a tick; exceptions are reported, not rethrown to the timer.
	noteChanges();
}
catch (System.Exception e)
{
	java.lang.Throwable error = ThrowableWrapper.wrapThrowable(e);
	ApplicationContext.report(error, false, false);
}
finally 
{
	// The finally block clears the flag even if noteChanges or the report throws.
	notifying = false;
}
        }
        public virtual long getTicCount()
        {
            long result = ticCount;
return result;
        }
        public virtual bool isNotifying()
        {
            bool result = notifying;
return result;
        }
        public virtual void terminate()
        {
            timer.stop();
        }
    }
}
