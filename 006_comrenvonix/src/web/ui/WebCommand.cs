/*
 * Base class for commands that page links trigger. Subclasses must implement execute, and they
 * inherit defaults they may override: no text, always available and not an online type.
 */
using System;
using com.ms.vjsharp.cor;
namespace com.renvonix.web.ui
{
	public abstract class WebCommand
	{
		public abstract void execute(WebControlEvent @event);

		public virtual String getText()
		{
			// OfflineWebCommandWrapper puts this text into its offline message, so with this
			// default that message gets null.
			return null;
		}

		/// <summary>
		/// WebPageControl checks this before running a matched command. An unavailable command
		/// still counts as handled there.
		/// </summary>
		public virtual Boolean isAvailable()
		{
			return true;
		}

		public virtual Boolean isOnlineType()
		{
			return false;
		}

		public WebCommand()
		{
		}

		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
