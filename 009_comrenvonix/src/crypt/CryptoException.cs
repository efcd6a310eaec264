/*
 * Exception raised by the crypt code, built either from a message or resource ID, with a flag
 * telling which it is, or from a wrapped throwable.
 */
using com.renvonix.executive.locale;
using com.ms.dll;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using System;
using System.Runtime;
namespace com.renvonix.crypt {
    public class CryptoException : com.renvonix.executive.locale.LRuntimeException {
        public CryptoException(System.String messageOrResourceID, bool isResourceID)
            : base(messageOrResourceID, isResourceID) {
        }
		[JavaFlags(0)]
		public CryptoException(java.lang.Throwable innerException)
            : base(innerException) {
        }
    }
}
