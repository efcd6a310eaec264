/*
 * Common base for single-string MIME parts: holds the text and writes it after a Content-type
 * header built from the subclass's getMimeType.
 */
using System;
using com.renvonix.email.smtp;
using com.ms.vjsharp.cor;
using StringBuffer = java.lang.StringBuffer;


namespace com.renvonix.email.mime {
   
   public abstract class TextMimeSection : MimeSection {
      private String text;
      
      public TextMimeSection(String text) {
         this.text = text;
      }
      
      public virtual String getText() {
         String textValue = this.text;
         
         return textValue;
      }
      
      public virtual void setText(String text) {
         this.text = text;
      }
      
      [JavaThrownExceptions("1;java/io/IOException;")]
      
      public override void write(SmtpPipe smtpPipe) {
         // The blank line ends this part's headers; the whole text then goes out in one
         // writeDataLine call.
         smtpPipe.writeDataLine(new StringBuffer().append("Content-type:").append(' ').append(this.getMimeType()).ToString());
         smtpPipe.writeDataLine();
         smtpPipe.writeDataLine(this.text);
      }
   }
}
