/*
 * Writes an email as MIME text to an SmtpPipe: header lines first, then the body section. The body
 * starts with its own Content-type header and then the blank line that ends the header block.
 * Author, recipient lists, reply-to and subject come from the inherited AddressableMessage
 * accessors; only the body is held here.
 */
using System;
using java.util;
using com.renvonix.email.smtp;
using com.ms.vjsharp.cor;
using StringBuffer = java.lang.StringBuffer;


namespace com.renvonix.email.mime {
   public class MimeEmail : AddressableMessage {
      /// <summary>
      /// May stay null; write then sends the headers alone.
      /// </summary>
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
         // Headers must come before the body, because the body's Content-type line is the last
         // header and its blank line closes the header block.
         this.writeHeaders(smtpPipe);
         if (this.body != null)
            this.body.write(smtpPipe);
      }
      
      
      // All the entities share one header line, separated by commas; no entity, no line.
      private void writeAddressLine(SmtpPipe smtpPipe, String header, Enumeration entities) {
         StringBuffer line = null;
         // The header name goes in only before the first entity, and each later entity gets ", "
         // in front, so entities a and b give "To: a, b".
         while (entities.hasMoreElements()) {
            if (line == null)
               line = new StringBuffer().append(header).append(' ');
            else
               line.append(',').append(' ');
            line.append((Entity)entities.nextElement());
         }
         if (line != null)
            smtpPipe.writeDataLine(line.ToString());
      }
      
      [JavaFlags(4)]
      
      [JavaThrownExceptions("1;java/io/IOException;")]
      
      public virtual void writeHeaders(SmtpPipe smtpPipe) {
         // From and Reply-To are written only when set, while Subject is always written;
         // MIME-Version comes last so the body's Content-type line follows it directly.
         if (this.getAuthor() != null)
            smtpPipe.writeDataLine(new StringBuffer().append("From:").append(' ').append(this.getAuthor()).ToString());
         this.writeAddressLine(smtpPipe, "To:", this.recipients());
         this.writeAddressLine(smtpPipe, "cc:", this.copyRecipients());
         if (this.getReplyTo() != null)
            smtpPipe.writeDataLine(new StringBuffer().append("Reply-To:").append(' ').append(this.getReplyTo()).ToString());
         smtpPipe.writeDataLine(new StringBuffer().append("Subject:").append(' ').append(this.getSubject()).ToString());
         smtpPipe.writeDataLine("MIME-Version: 1.0");
      }
   }
}
