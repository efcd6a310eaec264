using System;
using com.ms.vjsharp.cor;
namespace com.renvonix.web.ui
{
	/// <summary>
	/// Base for actions started from links in a WebPageControl; only execute has to be supplied.
	/// </summary>
	public abstract class WebCommand
	{
		public abstract void execute(WebControlEvent @event);

		/// <summary>
		/// Text used in the offline notice shown by OfflineWebCommandWrapper; null by default.
		/// </summary>
		public virtual String getText()
		{
			String result = null;
			return result;
		}

		/// <summary>
		/// WebPageControl checks this before running a command; a false result still cancels the
		/// navigation.
		/// </summary>
		public virtual Boolean isAvailable()
		{
			Boolean result = true;
			return result;
		}

		public virtual Boolean isOnlineType()
		{
			Boolean result = false;
			return result;
		}

		public WebCommand()
		{
		}

		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			Object result = base.MemberwiseClone();
			return result;
		}

		[JavaFlags(4227073)]
		public override String ToString()
		{
			String result = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			return result;
		}
	}
}
