/*
 * An unchangeable record of why a logon failed: a reason code and, for the EXCEPTION code, a
 * message.
 */
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.renvonix.client
{
	public sealed class LogonFailure
	{
		#region Enumeration

		/// <summary>
		/// Values for the reason field. Nothing in this class checks that reason is one of them.
		/// </summary>
		public const int PASSWORD_REQUIRED	= 1;
		public const int INVALID_LOGON		= 2;
		public const int ALREADY_SIGNED_IN	= 3;
		public const int EXCEPTION			= 4;
		
		#endregion  

		#region Member variables

		public readonly int reason;
		/// <summary>
		/// May be null for reasons other than EXCEPTION.
		/// </summary>
		public readonly string exceptionMessage;

		#endregion

		#region Constructor
		[JavaFlags(0)]
		public LogonFailure(int reason, string exceptionMessage)
		{
			this.reason = reason;
			this.exceptionMessage = exceptionMessage;
		}
		#endregion

		#region Synthesized

		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public object MemberwiseClone()
		{
			object tempObject5;
			ObjectImpl.clone(this);
			tempObject5 = base.MemberwiseClone();
			return tempObject5;
		}

		[JavaFlags(4227073)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}
        #endregion
    }
}
