// Stand-in for the J# runtime (com.ms.dll, com.ms.com, com.ms.util), written for this project.
namespace com.ms.util
{
	/// <summary>com.ms.util.Timer: calls its listener's timeTriggered on a worker thread after each period (once, or repeatedly).</summary>
	public class Timer
	{
		private readonly object gate = new object();

		private TimerListener listener;

		private long period;

		private bool repeat;

		private System.Threading.Timer timer;

		public Timer(TimerListener listener, long period, bool repeat)
		{
			this.listener = listener;
			this.period = period;
			this.repeat = repeat;
		}

		public virtual void start()
		{
			lock (gate)
			{
				stop();
				long p = System.Math.Max(1, period);
				timer = new System.Threading.Timer(tick, null, p, repeat ? p : System.Threading.Timeout.Infinite);
			}
		}

		private void tick(object state)
		{
			TimerListener l;
			lock (gate)
			{
				l = listener;
				if (!repeat && timer != null)
				{
					timer.Dispose();
					timer = null;
				}
			}
			if (l != null)
			{
				l.timeTriggered(new TimerEvent(this));
			}
		}

		public virtual void stop()
		{
			lock (gate)
			{
				if (timer != null)
				{
					timer.Dispose();
					timer = null;
				}
			}
		}

		public virtual bool isRunning()
		{
			lock (gate)
			{
				return timer != null;
			}
		}

		public virtual long getPeriod() => period;

		public virtual TimerListener getListener() => listener;

		public virtual void setListener(TimerListener value) => listener = value;
	}
}
