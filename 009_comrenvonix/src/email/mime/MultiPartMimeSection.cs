/*
 * Writes a multipart/alternative body: a Content-type header carrying a boundary, a blank line,
 * and a note for readers without MIME support. Each added section then follows an opening boundary
 * line, and a closing boundary comes after the last one. Sections are kept in a jgl Array and
 * written in index order, the order they were added. The nested boundary class makes a random
 * token for each write call and writes both boundary forms.
 */
using System;
using com.fenvovio.jgl;
using com.renvonix.email.smtp;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.renvonix.utils;
using StringBuffer = java.lang.StringBuffer;


namespace com.renvonix.email.mime {
   
   public class MultiPartMimeSection : MimeSection {
      /// <summary>
      /// Entries are the IMimeSection objects given to addSection; write skips any null entry.
      /// </summary>
      private Sequence sections;
      
      public MultiPartMimeSection() {
         this.sections = new com.fenvovio.jgl.Array();
      }
      
      public virtual void addSection(IMimeSection mimeSection) {
         ((Container) this.sections).add(mimeSection);
      }
      
      public override String getMimeType() {
         String mimeType = "multipart/alternative";
         
         return mimeType;
      }
      
      [JavaThrownExceptions("1;java/io/IOException;")]
      
      public override void write(SmtpPipe smtpPipe) {
         // A fresh random boundary on each call, so writing the same section twice gives different
         // boundaries.
         MultiPartBoundary multiPartBoundary = new MultiPartBoundary();
         smtpPipe.writeDataLine(new StringBuffer().append("Content-type:").append(' ').append(this.getMimeType()).append("; boundary=").append(multiPartBoundary).ToString());
         smtpPipe.writeDataLine();
         smtpPipe.writeDataLine("This is a MIME message.  If you are reading this text, your email software does not support MIME.");
         int sectionIndex = 0;
         while (sectionIndex < ((Container) this.sections).size()) {
            // The opening boundary is written even when the entry is null, so such a slot becomes
            // a part with no content.
            multiPartBoundary.write(smtpPipe, false);
            Object sectionEntry = this.sections.at(sectionIndex);
            if (sectionEntry != null)
               ((IMimeSection) sectionEntry).write(smtpPipe);
            sectionIndex++;
         }
         // With boundary X and two sections the lines are: Content-type header, blank line, note,
         // --X, part one, --X, part two, --X--.
         multiPartBoundary.write(smtpPipe, true);
      }
      [JavaFlags(42)]
      
      private class MultiPartBoundary {
         private static int BOUNDARY_SIZE = 8;
         private static String BOUNDARY_SEPARATOR = "--";
         private const char REPLACEMENT_CHAR = 'A';
         private String boundary;
         
         public MultiPartBoundary() {
            java.util.Random random1 = new java.util.Random();
            sbyte[] randomBytes = new sbyte[BOUNDARY_SIZE];
            random1.nextBytes(randomBytes);
            // Eight random bytes from java.util.Random are encoded. Every '=' and '/' is then
            // replaced by 'A' so neither can appear in the token, while other characters pass
            // through unchanged.
            this.boundary = Base64.encode(randomBytes);
            this.boundary = StringImpl.replace(this.boundary, '=', 'A');
            this.boundary = StringImpl.replace(this.boundary, '/', 'A');
         }
         
         public override String ToString() {
            String boundaryText = this.boundary;
            
            return boundaryText;
         }
         
         [JavaThrownExceptions("1;java/io/IOException;")]
         
         public virtual void write(SmtpPipe smtpPipe, bool lastBoundary) {
            if (lastBoundary)
               smtpPipe.writeDataLine(new StringBuffer().append(BOUNDARY_SEPARATOR).append(this.boundary).append(BOUNDARY_SEPARATOR).ToString());
            else
               smtpPipe.writeDataLine(new StringBuffer().append(BOUNDARY_SEPARATOR).append(this.boundary).ToString());
         }
         
         [JavaFlags(4227077)]
         
         [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
         
         public virtual Object MemberwiseClone() {
            ObjectImpl.clone(this);
            Object shallowCopy = base.MemberwiseClone();
            
            return shallowCopy;
         }
      }
   }
}
