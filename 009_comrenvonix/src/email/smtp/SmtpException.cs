/*
 * An exception for SMTP failures that carries a numeric status code with its message. The message
 * string, and the flag saying whether it is a resource ID, go straight to LException.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.renvonix.executive.locale;


namespace com.renvonix.email.smtp {
   
   public class SmtpException : LException {
      public readonly int status;
      
      public SmtpException(int status, String messageOrResourceID, bool isResourceID) : base(messageOrResourceID, isResourceID) {
         this.status = status;
      }
      
      [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
      
      [JavaFlags(4227077)]
      
      public override Object MemberwiseClone() {
         ObjectImpl.clone(this);
         Object copy = base.MemberwiseClone();
         
         return copy;
      }
   }
}
