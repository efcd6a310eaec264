/*
 * Holds login options as a bit set with one bit per constant, so several options can travel
 * together in one int.
 */
using System;
using com.ms.vjsharp.lang;
namespace com.renvonix.security
{
	[System.Serializable]
	public class AuthenticationOptions
	{
		/// <summary>
		/// Each value is a distinct power of two; combine them with bitwise OR.
		/// </summary>
		public const int REMOVE_EXISTING_SESSIONS = 1;
		public const int CHANGE_PASSWORD = 2;
		public const int RESET_PASSWORD = 4;
		public const int LINK_PASSPORT = 8;
		public const int RECONNECT_NOTICE = 16;
		private const long serialVersionUID = 6735197519098119071L;
		private int options;
		public AuthenticationOptions()
		{
			options = 0;
		}
		public virtual bool getOption(int option)
		{
			int u;
			// Any overlap counts: a mask of several bits gives true if at least one of those bits
			// is set.
			if ((options & option) == 0)
			{
				u = 0;
			}
			else
			{
				u = 1;
			}
			return u != 0;
		}
		public virtual void setOption(int option, bool enabled)
		{
			if (enabled)
			{
				options |= option;
			}
			else
			{
				// option ^ -1 is the bitwise complement, so only the given bits are cleared. For
				// example, options 5 with option 4 gives 5 & ~4 = 1.
				options &= option ^ -1;
			}
		}
		/// <exception cref="java.lang.CloneNotSupportedException"></exception>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		public virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}

}
