/*
 * A text section labelled text/html; the constructor's string is stored and written unchanged.
 */
using System;


namespace com.renvonix.email.mime {
   
   public class RtfMimeSection : TextMimeSection {
      
      public RtfMimeSection(String rtfConvertedToHTML) : base(rtfConvertedToHTML) {
      }
      
      public override String getMimeType() {
         String mimeType = "text/html";
         
         return mimeType;
      }
   }
}
