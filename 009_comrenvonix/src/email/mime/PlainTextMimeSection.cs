/*
 * A text section whose content is written under the text/plain MIME type.
 */
using System;


namespace com.renvonix.email.mime {
   
   public class PlainTextMimeSection : TextMimeSection {
      
      public PlainTextMimeSection(String text) : base(text) {
      }
      
      public override String getMimeType() {
         String mimeType = "text/plain";
         
         return mimeType;
      }
   }
}
