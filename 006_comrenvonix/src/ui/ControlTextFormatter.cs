/*
 * Turns byte counts into localized size strings and flattens text for display in controls.
 * getKBStringFromBytes always reports whole kilobytes with digit grouping. getStringFromBytes
 * chooses bytes, kilobytes or megabytes by size, with up to two decimals. removeTabsAndNewlines
 * drops leading whitespace and replaces line breaks and tabs with spaces.
 */
using com.renvonix.executive.locale;
using com.ms.vjsharp.lang;

namespace com.renvonix.ui
{
    public class ControlTextFormatter
    {
        private const long KILOBYTES_LONG = 1024L;
        private const double KILOBYTES_DOUBLE = 1024.0;

        /// <summary>Gets the kilobyte string from bytes.</summary>
        /// <remarks>Gets the kilobyte string from bytes.
        /// This method will always retturn data in kilobyte quantities.
        /// </remarks>
        /// <param name="bytes"></param>
        public static string getKBStringFromBytes(long bytes)
        {
            // Integer division truncates, so 2500000 bytes gives 2441 kilobytes and anything under
            // 1024 bytes gives 0.
            long kilobytes = bytes / KILOBYTES_LONG;
            java.text.DecimalFormat format = new java.text.DecimalFormat();
            format.setMaximumFractionDigits(0);
            format.setGroupingSize(3);
            format.setGroupingUsed(true);
            return LString.getLocalizedString("DLG_FORMATTING_KILOBYTE_EXT", format.format(kilobytes));
        }

        /// <summary>
        /// Gets the string from bytes.
        /// </summary>
        /// <remarks>Gets the string from bytes.</remarks>
        /// <param name="bytes"></param>
        public static string getStringFromBytes(long bytes)
        {
            // Below 1024 the count is passed raw as a Long, with no DecimalFormat applied.
            if (bytes < KILOBYTES_LONG)
            {
                return LString.getLocalizedString("DLG_FORMATTING_BYTE_EXT", new java.lang.Long(bytes));
            }
            java.text.DecimalFormat b = new java.text.DecimalFormat();
            b.setMaximumFractionDigits(2);
            // Double division keeps the fraction, so 1536 bytes gives 1.5 kilobytes; values up to
            // just under 1048576 bytes stay in kilobytes.
            double kilobytes = bytes / KILOBYTES_DOUBLE;
            if (kilobytes < KILOBYTES_DOUBLE)
            {
                return LString.getLocalizedString("DLG_FORMATTING_KILOBYTE_EXT", b.format(kilobytes));
            }
            // Megabytes is the largest unit, so 3145728 bytes gives 3072 kilobytes, which prints
            // as 3 megabytes.
            return LString.getLocalizedString("DLG_FORMATTING_MEGABYTE_EXT", b.format(kilobytes / KILOBYTES_DOUBLE));
        }

        /// <summary>Gets rid of any tabs or unsightly linebreaks in the text</summary>
        public static string removeTabsAndNewlines(string text)
        {
            java.lang.StringBuffer buf = new java.lang.StringBuffer();
            int length = text.Length;
            int i;
            // Skips leading whitespace; i carries into the next loop, and trailing whitespace is
            // kept.
            for (i = 0; i < length; i++)
            {
                if (!java.lang.Character.isWhitespace(text[i]))
                {
                    break;
                }
            }
            for (; i < length; i++)
            {
                // Dropping carriage returns makes "\r\n" yield a single space, not two.
                if (text[i] == '\r')
                {
                    continue;
                }
                if (text[i] == '\n')
                {
                    buf.append(' ');
                    continue;
                }
                if (text[i] == '\t')
                {
                    buf.append(' ');
                }
                else
                {
                    buf.append(text[i]);
                }
            }
            return buf.ToString();
        }
    }
}
