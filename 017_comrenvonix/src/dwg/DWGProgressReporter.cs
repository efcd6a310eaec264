/*
 * Forwards DwgProgressReporter calls to a busy indicator. When built with a context key, start,
 * stop and updateProgress go to BusyBodyManager for that key; without a key they go to the static
 * BusyBody. Call setLimit before start, because start passes the stored limit.
 */
using DWGUTILSLib;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.renvonix.dwg
{
	[JavaInterfaces("1;DWGUTILSLib/DwgProgressReporter;")]
	[JavaFlags(32)]
	public class DWGProgressReporter : DwgProgressReporter
	{
		private IBusyBodyContextObject key;
		/// <summary>
		/// Widened from the int given to setLimit; stays 0 until setLimit is called.
		/// </summary>
		private long limit;
		
		[JavaFlags(0)]
		public DWGProgressReporter(IBusyBodyContextObject key)
		{
			this.key = key;
		}

		[JavaFlags(0)]
		public DWGProgressReporter()
		{
		}

		public virtual void setLimit(int limit)
		{
			this.limit = limit;
		}

		public virtual void start()
		{
			if (this.key != null)
			{
				BusyBodyManager.start(this.key, this.limit);
				return;
			}
			BusyBody.start(this.limit);
		}

		public virtual void stop()
		{
			if (this.key != null)
			{
				BusyBodyManager.stop(this.key);
				return;
			}
			BusyBody.stop();
		}

		public virtual void updateProgress()
		{
			if (this.key != null)
			{
				BusyBodyManager.consume(this.key);
				return;
			}
			BusyBody.consume();
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
