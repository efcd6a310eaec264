/*
 * Exception for HTTP failures that carries an integer errorCode: ERROR_OK when only a message is
 * given, ERROR_CANCEL for a refused login, or a Windows or HTTP status code whose message comes
 * from Wininet.formatMessage.
 */
using System;
using com.ms.vjsharp.cor;

namespace com.renvonix.executive
{
	public class HttpRequestException : java.lang.Exception 
	{
		public const int ERROR_OK = 0;
		public const int ERROR_CANCEL = -1;
		
		public readonly int errorCode;
		
		public HttpRequestException(string message, int errorCode) : base(message) 
		{
			this.errorCode = errorCode;
		}
		
		public HttpRequestException(string message) : this(message, ERROR_OK)
		{
			
		}

		public HttpRequestException(int errorCode) : base(Wininet.formatMessage(errorCode))
		{
			this.errorCode = errorCode;
		}

		[JavaFlags(4227077)]
		public override object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
