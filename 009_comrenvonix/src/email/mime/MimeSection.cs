/*
 * Base for MIME body parts: each subclass gives its MIME type and writes its own header and
 * content to an SmtpPipe, so MimeEmail and MultiPartMimeSection can write any part the same way.
 */
using System;
using com.renvonix.email.smtp;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;


namespace com.renvonix.email.mime {
   [JavaInterfaces("1;com/renvonix/email/mime/IMimeSection;")]
   
   public abstract class MimeSection : IMimeSection {
      
      public MimeSection() {
      }
      
      public abstract String getMimeType();
      
      [JavaThrownExceptions("1;java/io/IOException;")]
      
      public abstract void write(SmtpPipe smtpPipe);
      
      [JavaFlags(4227077)]
      
      [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
      
      public virtual Object MemberwiseClone() {
         // Calls ObjectImpl.clone before taking the shallow CLR copy, which is what is returned.
         ObjectImpl.clone(this);
         Object shallowCopy = base.MemberwiseClone();
         
         return shallowCopy;
      }
      
      [JavaFlags(4227073)]
      
      public override String ToString() {
         String description = ObjectImpl.jloToString(this);
         
         return description;
      }
   }
}
