/*
 * Converts RTF text to plain text. RtfToMetafile splits the buffer into lines of text runs, and
 * the text of those runs is concatenated. Input that does not begin with the RTF header is
 * returned unchanged.
 */
namespace com.renvonix.utils{
    using com.ms.vjsharp;
    
    
    public class RtfToPlainText {
        
        private RtfToPlainText() {
        }
        
        public static string decode(string buffer) {
            java.lang.StringBuffer out_buffer;
            RtfToMetafile metafile;
            java.util.Enumeration lines;
            com.renvonix.utils.RtfToMetafile.Line line;
            java.util.Enumeration textRuns;
            com.renvonix.utils.RtfToMetafile.TextRun textRun;
            // Only the leading "{\rtf1" marker is checked, and the check is case-sensitive, so
            // plain text passes straight through.
            if (!(com.ms.vjsharp.lang.StringImpl.startsWith(buffer, "{\\rtf1"))) {
                return buffer;
            }
            out_buffer = new java.lang.StringBuffer();
            metafile = new RtfToMetafile();
            lines = metafile.getLines(buffer).elements();
            while (lines.hasMoreElements()) {
                line = ((com.renvonix.utils.RtfToMetafile.Line)(lines.nextElement()));
                textRuns = line.getTextRuns().elements();
                while (textRuns.hasMoreElements()) {
                    textRun = ((com.renvonix.utils.RtfToMetafile.TextRun)(textRuns.nextElement()));
                    out_buffer.append(textRun.getText());
                }
                // Lines are joined by CRLF with none after the last, so lines "ab" and "c" give
                // "ab\r\nc".
                if (lines.hasMoreElements()) {
                    out_buffer.append("\r\n");
                }
            }
            return out_buffer.ToString();
        }
        
        public virtual object MemberwiseClone() {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        
        public override string ToString() {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }
}
