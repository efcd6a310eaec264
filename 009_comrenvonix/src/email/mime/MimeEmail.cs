using System;
using java.util;
using com.renvonix.email.smtp;
using com.ms.vjsharp.cor;
using StringBuffer = java.lang.StringBuffer;


namespace com.renvonix.email.mime {
   /// <summary>
   /// Headers come from the inherited sender, recipient, copy and reply-to values; the body
   /// supplies its own content-type and content.
   /// </summary>
   public class MimeEmail : AddressableMessage {
      private IMimeSection body;
      
      public MimeEmail() {
      }
      
      public virtual IMimeSection getBody() {
         IMimeSection iMimeSection1 = this.body;
         
         return iMimeSection1;
      }
      
      public virtual void setBody(IMimeSection body) {
         this.body = body;
      }
      
      
      [JavaThrownExceptions("1;java/io/IOException;")]
      
      public virtual void write(SmtpPipe smtpPipe) {
         // Headers must go first so the body's Content-type line lands in the header block before
         // its blank separator line.
         this.writeHeaders(smtpPipe);
         // With no body the message ends right after the MIME-Version header.
         if (this.body != null)
            this.body.write(smtpPipe);
      }
      
      
      [JavaFlags(4)]
      
      [JavaThrownExceptions("1;java/io/IOException;")]
      
      public virtual void writeHeaders(SmtpPipe smtpPipe) {
         // From and Reply-To are left out when null; Subject is always written, even when null.
         if (this.getAuthor() != null)
            smtpPipe.writeDataLine(new StringBuffer().append("From:").append(' ').append((Object) this.getAuthor()).ToString());
         Enumeration enumeration1 = this.recipients();
         // All recipients share one To line, separated by commas.
         StringBuffer toLine = null;
         while (enumeration1.hasMoreElements()) {
            Entity recipient = (Entity) enumeration1.nextElement();
            if (toLine == null)
               toLine = new StringBuffer().append("To:").append(' ');
            else
               toLine.append(',').append(' ');
            toLine.append((Object) recipient);
         }
         if (toLine != null)
            smtpPipe.writeDataLine(toLine.ToString());
         Enumeration enumeration2 = this.copyRecipients();
         while (enumeration2.hasMoreElements()) {
            Entity copyRecipient = (Entity) enumeration2.nextElement();
            smtpPipe.writeDataLine(new StringBuffer().append("cc:").append(' ').append((Object) copyRecipient).ToString());
         }
         if (this.getReplyTo() != null)
            smtpPipe.writeDataLine(new StringBuffer().append("Reply-To:").append(' ').append((Object) this.getReplyTo()).ToString());
         smtpPipe.writeDataLine(new StringBuffer().append("Subject:").append(' ').append(this.getSubject()).ToString());
         // Always last, so whatever the body writes next directly follows the version header.
         smtpPipe.writeDataLine("MIME-Version: 1.0");
      }
   }
}
