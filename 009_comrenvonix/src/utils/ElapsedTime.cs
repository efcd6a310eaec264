/*
 * Measures wall-clock milliseconds between start and stop, and a new instance is already running.
 */
namespace com.renvonix.utils
{
	public class ElapsedTime
	{
		private long startTime;
		private long stopTime;
		private bool running;
		public ElapsedTime()
		{
			start();
		}
		
		public virtual long getInterval()
		{
			// While running this stays 0, because start sets stopTime equal to startTime and only
			// stop moves it.
			return stopTime - startTime;
		}
		
		public virtual bool isRunning()
		{
			return running;
		}
		
		public virtual void start()
		{
			startTime = java.lang.System.currentTimeMillis();
			stopTime = startTime;
			running = true;
		}
		
		public virtual void stop()
		{
			if (running)
			{
				stopTime = java.lang.System.currentTimeMillis();
				running = false;
			}
		}
		
		public override string ToString()
		{
			// Converting to text stops the timer as a side effect. For example, 2500 ms prints as
			// "2s (2500)" because seconds use integer division.
			this.stop();
			return new java.lang.StringBuffer().append(this.getInterval() / 1000).append("s (").append(this.getInterval()).append(")").ToString();
		}
		
		[com.ms.vjsharp.cor.JavaFlags((uint)4227077), com.ms.vjsharp.cor.JavaThrownExceptions(@"1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
