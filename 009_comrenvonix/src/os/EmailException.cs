namespace com.renvonix.os
{
	using com.renvonix.executive.locale;
	using System;
	using System.Runtime.CompilerServices;
	using com.ms.com;
	using com.ms.vjsharp.cor;
	using com.ms.vjsharp.lang;
	using com.ms.vjsharp.util;

	/// <summary>
	/// Carries a numeric error code alongside the localized message from LException. The code is
	/// fixed at construction and is set the same way by all three constructors.
	/// </summary>
	public class EmailException : com.renvonix.executive.locale.LException
	{
		public readonly int errorCode;

		/// <summary>
		/// Error codes besides MAPI's return codes; they share MAPI's numbering, where 2 is a
		/// general failure.
		/// </summary>
		public sealed class ErrorType
		{
			public const int SEND_FAILED = 2;
		}

		/// <summary>
		/// The isResourceID argument decides whether the text is used as a literal message or as a
		/// resource key.
		/// </summary>
		public EmailException(int errorCode, String messageOrResourceID, bool isResourceID) : base(messageOrResourceID, isResourceID)
		{
			this.errorCode = errorCode;
		}

		public EmailException(int errorCode, java.lang.Throwable exception) : base(exception)
		{
			this.errorCode = errorCode;
		}

		public EmailException(int errorCode, String resourceID, Object positionalArgument) : base(resourceID, positionalArgument)
		{
			this.errorCode = errorCode;
		}

		[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public override Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
