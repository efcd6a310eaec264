/*
 * Wraps a WFC timer so a predicate is called with a stored parameter after each delay interval, or
 * just once, until stopped. startTimer hooks the handler and starts ticking. stopTimer unhooks the
 * handler and forgets the callback and parameter. A tick that finds no callback stops the timer
 * itself.
 */
using System;
namespace com.renvonix.utils
{
	public sealed class DelayTimer
	{
		private int delay;
		private bool fireOnlyOnce;
		private bool timerIsOn;
		private com.ms.wfc.app.Timer timer;
		private com.ms.wfc.core.EventHandler timerHandler;
		private com.fenvovio.jgl.UnaryPredicate callback;
		private object parameter;
		
		public DelayTimer(int delay, bool fireOnlyOnce)
		{
			timer = new com.ms.wfc.app.Timer();
			// The handler is bound to onTimer by name, so that method's name must match this
			// string.
			timerHandler = new com.ms.wfc.core.EventHandler(this, "onTimer");
			this.delay = delay;
			this.fireOnlyOnce = fireOnlyOnce;
			timerIsOn = false;
		}
		
		public bool isTimerOn()
		{
			return timerIsOn;
		}
		
		/// <summary>
		/// The new delay takes effect at the next startTimer, since the interval is set only there.
		/// </summary>
		public void setDelay(int delay)
		{
			this.delay = delay;
		}
		
		public void startTimer(com.fenvovio.jgl.UnaryPredicate callback, object parameter)
		{
			this.callback = callback;
			this.parameter = parameter;
			timer.addOnTimer(timerHandler);
			timer.setInterval(delay);
			timer.start();
			timerIsOn = true;
		}
		
		public void stopTimer()
		{
			timer.stop();
			timer.removeOnTimer(timerHandler);
			callback = null;
			parameter = null;
			timerIsOn = false;
		}
		
		private void onTimer(object sender, com.ms.wfc.core.Event @event)
		{
			if (callback != null)
			{
				callback.execute(parameter);
				// With fireOnlyOnce set, the timer stops right after the first callback run.
				if (fireOnlyOnce)
				{
					stopTimer();
				}
			}
			else
			{
				stopTimer();
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags((uint)4227077), com.ms.vjsharp.cor.JavaThrownExceptions(@"1;java/lang/CloneNotSupportedException;")]
		public object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[com.ms.vjsharp.cor.JavaFlags((uint)4227073)]
		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
