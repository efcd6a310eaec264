// Stand-in for WFC (com.ms.wfc.app), written for this project: a timer over System.Windows.Forms.Timer,
// ticking on the UI thread.
namespace com.ms.wfc.app
{
	public class Timer : global::com.ms.wfc.core.Component
	{
		private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();

		private global::com.ms.wfc.core.EventHandler timerHandler;

		public Timer()
		{
			timer.Tick += (s, e) => onTimer(global::com.ms.wfc.core.Event.EMPTY);
		}

		public virtual int getInterval()
		{
			return timer.Interval;
		}

		public virtual void setInterval(int value)
		{
			timer.Interval = value;
		}

		public virtual bool getEnabled()
		{
			return timer.Enabled;
		}

		public virtual void setEnabled(bool value)
		{
			timer.Enabled = value;
		}

		public virtual void start()
		{
			timer.Start();
		}

		public virtual void stop()
		{
			timer.Stop();
		}

		public virtual void addOnTimer(global::com.ms.wfc.core.EventHandler value)
		{
			timerHandler = (global::com.ms.wfc.core.EventHandler)global::com.ms.lang.Delegate.combine(timerHandler, value);
		}

		public virtual void removeOnTimer(global::com.ms.wfc.core.EventHandler value)
		{
			timerHandler = (global::com.ms.wfc.core.EventHandler)global::com.ms.lang.Delegate.remove(timerHandler, value);
		}

		public virtual void onTimer(global::com.ms.wfc.core.Event e)
		{
			if (timerHandler != null)
			{
				timerHandler.invoke(this, e);
			}
		}

		public override void dispose()
		{
			timer.Dispose();
		}
	}
}
