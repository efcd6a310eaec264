/*
 * Builds RTF text out of formatted text runs. Callers create TextMarkup runs and pass each one to
 * TextInfo.add. add records the run, puts its font and charset in a font table and its color in a
 * color table, and sets the run's color index. getAsRTF then writes the RTF header, the two tables
 * and the body, where each run gets its font and size words followed by its own toRTF output.
 * TextStream is the character cursor toRTF reads the run text through, and the outer class also
 * holds alignment and stacking constants and two static string helpers.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.wfc.app;
using com.ms.wfc.util;
using com.ms.win32;
using java.lang;
using com.fenvovio.jgl;
namespace com.renvonix.utils
{
    public sealed partial class StringHelper
    {
        [com.ms.vjsharp.cor.JavaFlags(41)]
        public partial class TextMarkup
        {
            private string textData;
            /// <summary>
            /// Written after \fs unchanged; RTF reads \fs in half-points, so 24 gives 12-point
            /// text.
            /// </summary>
            public readonly int fontSize;
            public readonly string fontName;
            public readonly bool bold;
            public readonly bool italics;
            public readonly bool underline;
            public readonly int verticalOffset;
            public readonly int charSet;
            /// <summary>
            /// Packed 0xRRGGBB value, split by getRed, getGreen and getBlue.
            /// </summary>
            public readonly int color;
            /// <summary>
            /// Number written after \cf. It starts at 1, the black entry TextInfo seeds first in
            /// its color table, and TextInfo.add changes it only for runs with a nonzero color.
            /// </summary>
            public int colorIndex;
            public TextMarkup(string textData, int fontSize, string fontName, bool bold, bool italics, bool underline, int charSet, int color) : this(textData, fontSize, fontName, bold, italics, underline, 0, charSet, color)
            {
            }
            public TextMarkup(string textData, int fontSize, string fontName, bool bold, bool italics, bool underline, int verticalOffset, int charSet, int color)
            {
                this.colorIndex = 1;
                this.textData = textData;
                this.fontSize = fontSize;
                this.fontName = fontName;
                this.bold = bold;
                this.italics = italics;
                this.underline = underline;
                this.charSet = charSet;
                this.color = color;
                this.verticalOffset = verticalOffset;
            }
            /// <summary>
            /// True only for a nonzero color, so pure black 0x000000 counts as no color and keeps
            /// colorIndex 1.
            /// </summary>
            public virtual bool hasColor()
            {
                int result;
                if (this.color == 0)
                {
                    result = 0;
                }
                else
                {
                    result = 1;
                }
                return (result != 0);
            }
            public virtual int getRed()
            {
                // The third byte of color is red; for example 0x336699 gives 51.
                return ((this.color >> 16) & 255);
            }
            public virtual int getGreen()
            {
                // Second byte: 0x336699 gives 102.
                return ((this.color >> 8) & 255);
            }
            public virtual int getBlue()
            {
                // Low byte: 0x336699 gives 153.
                return (this.color & 255);
            }
            public virtual void setColorIndex(int colorIndex)
            {
                this.colorIndex = colorIndex;
            }
            /// <summary>
            /// Writes the opening control words, then the text, then the closing words collected in
            /// closingWords, so bold, italics, underline and offset end with this run.
            /// </summary>
            public virtual string toRTF(int codepage)
            {
                StringHelper.TextStream textStream = new StringHelper.TextStream(this.textData);
                java.lang.StringBuffer stringBuffer = new java.lang.StringBuffer();
                java.lang.StringBuffer closingWords = new java.lang.StringBuffer();
                if (this.bold)
                {
                    stringBuffer.append("\\b");
                    closingWords.append("\\b0");
                }
                if (this.italics)
                {
                    stringBuffer.append("\\i");
                    closingWords.append("\\i0");
                }
                if (this.underline)
                {
                    stringBuffer.append("\\ul");
                    closingWords.append("\\ulnone");
                }
                if (this.verticalOffset != 0)
                {
                    stringBuffer.append(((this.verticalOffset <= 0) ? "\\dn" : "\\up") + java.lang.Math.abs(this.verticalOffset) + " ");
                    closingWords.append("\\up0 ");
                }
                // The color word always follows the style words and ends with a space, so the
                // first text char cannot run into the last control word.
                stringBuffer.append("\\cf" + this.colorIndex);
                stringBuffer.append(" ");
                while (textStream.hasMoreChar())
                {
                    char c = textStream.getChar();
                    // Each newline in the run text becomes a paragraph break in the output.
                    if (c == '\n')
                    {
                        stringBuffer.append("\n\r\\par ");
                    }
                    else
                    {
                        // The sbyte cast keeps only the low byte of c for the Win32 lead-byte test
                        // in the given codepage. A lead byte with a char after it is written
                        // together with that char as two \' escapes, while a lead byte at the very
                        // end goes to the plain branch. Ø is kept out of this test.
                        if (c != 'Ø' && Kernel32.IsDBCSLeadByteEx(codepage, (sbyte)c) && textStream.hasMoreChar())
                        {
                            char c2 = textStream.getChar();
                            stringBuffer.append("\\'");
                            stringBuffer.append(Utils.intToHex(c, 2));
                            stringBuffer.append("\\'");
                            stringBuffer.append(Utils.intToHex(c2, 2));
                        }
                        else
                        {
                            // Backslashes and braces are escaped with a backslash; other chars
                            // are appended as they stand.
                            if (c == '\\' || c == '{' || c == '}')
                            {
                                stringBuffer.append('\\');
                            }
                            stringBuffer.append(c);
                        }
                    }
                }
                // Closing words come after the text so styles switched on here do not carry into
                // the next run; color needs no reset because every run writes its own \cf.
                stringBuffer.append(closingWords.ToString());
                return stringBuffer.ToString();
            }
            [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), com.ms.vjsharp.cor.JavaFlags(4227077)]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            [com.ms.vjsharp.cor.JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }
        [com.ms.vjsharp.cor.JavaFlags(41)]
        public class TextInfo
        {
            /// <summary>
            /// Pairs of font name and charset. A pair's position in the list is its \f number, and
            /// index 0 is the default font set up in the constructor.
            /// </summary>
            private com.fenvovio.jgl.Array fonts;
            /// <summary>
            /// Pairs of packed color and its \red\green\blue text. Position p in this list is
            /// written as \cf(p+1), because the color table opens with an empty auto entry.
            /// </summary>
            private com.fenvovio.jgl.Array colors;
            private com.fenvovio.jgl.Array textMarkups;
            private int alignment;
            private int codepage;
            private int stackingCode;
            /// <summary>
            /// Copies only alignment and codepage; the new object starts with fresh font and color
            /// tables, no runs and stacking code 0.
            /// </summary>
            public TextInfo(StringHelper.TextInfo copy) : this(copy.alignment, copy.codepage)
            {
            }
            public TextInfo(int alignment, int codepage)
            {
                this.fonts = new com.fenvovio.jgl.Array();
                this.colors = new com.fenvovio.jgl.Array();
                this.textMarkups = new com.fenvovio.jgl.Array();
                this.stackingCode = 0;
                this.alignment = alignment;
                this.codepage = codepage;
                // Seeds font 0, which \deff0 in getAsRTF names as the default, with the charset
                // RichTextHelper gives for the codepage.
                this.fonts.add(new com.fenvovio.jgl.Pair("Arial Unicode MS", new java.lang.Integer(RichTextHelper.getCharSetForCodepage(codepage))));
                // Seeds black as the first listed color, which is \cf1, the value colorIndex
                // starts at.
                this.colors.add(new com.fenvovio.jgl.Pair(new java.lang.Integer(0), "\\red0\\green0\\blue0"));
            }
            public virtual void add(StringHelper.TextMarkup textMarkup)
            {
                // The contains check keeps each font pair in the table only once, while every run
                // is kept in call order, the order getAsRTF writes runs in.
                com.fenvovio.jgl.Pair pair = new com.fenvovio.jgl.Pair(textMarkup.fontName, new java.lang.Integer(textMarkup.charSet));
                if (!this.fonts.contains(pair))
                {
                    this.fonts.add(pair);
                }
                this.textMarkups.add(textMarkup);
                if (textMarkup.hasColor())
                {
                    string str = "\\red" + textMarkup.getRed() + "\\green" + textMarkup.getGreen() + "\\blue" + textMarkup.getBlue();
                    com.fenvovio.jgl.Pair colorPair = new com.fenvovio.jgl.Pair(new java.lang.Integer(textMarkup.color), str);
                    // Example: with only the seeded black in the list, a first run colored
                    // 0x336699 is not found, is stored at index 1 and gets colorIndex 2. If
                    // indexOf finds an equal pair, its existing index is reused instead.
                    int index = this.colors.indexOf(colorPair);
                    if (index == -1)
                    {
                        index = this.colors.size();
                        this.colors.add(colorPair);
                    }
                    textMarkup.setColorIndex(index + 1);
                }
            }
            public virtual string getAsRTF()
            {
                java.lang.StringBuffer stringBuffer = new java.lang.StringBuffer();
                // The output has the form
                // {\rtf1\ansi\ansicpg<codepage>\deff0\deflang<lang>{\fonttbl...}{\colortbl
                // ;...}\viewkind4...\par}. The braces round the font table are added here because
                // generateFontTable returns it without them.
                stringBuffer.append("{\\rtf1\\ansi\\ansicpg");
                stringBuffer.append(this.codepage);
                stringBuffer.append("\\deff0\\deflang");
                stringBuffer.append(RichTextHelper.getLangForCodepage(this.codepage));
                stringBuffer.append("{");
                stringBuffer.append(this.generateFontTable());
                stringBuffer.append("}");
                stringBuffer.append(this.generateColorTable());
                stringBuffer.append(this.generateViewkind());
                stringBuffer.append("}");
                return stringBuffer.ToString();
            }
            public virtual string getAsMtext(double baseTextHeight)
            {
                return "";
            }
            public virtual int getStackingCode()
            {
                return this.stackingCode;
            }
            public virtual com.fenvovio.jgl.Sequence getTextMarkups()
            {
                // Returns the live list, so runs added through it skip the font and color
                // bookkeeping of add.
                return this.textMarkups;
            }
            public virtual void setStackingCode(int stackingCode)
            {
                this.stackingCode = stackingCode;
            }
            private string generateColorTable()
            {
                // With only black and 0x336699 listed, this yields {\colortbl
                // ;\red0\green0\blue0;\red51\green102\blue153;}.
                java.lang.StringBuffer stringBuffer = new java.lang.StringBuffer("{\\colortbl ;");
                for (int i = 0; i < this.colors.size(); i++)
                {
                    com.fenvovio.jgl.Pair pair = (com.fenvovio.jgl.Pair)this.colors.at(i);
                    string colorEntry = (string)pair.second;
                    stringBuffer.append(colorEntry);
                    stringBuffer.append(";");
                }
                stringBuffer.append("}");
                return stringBuffer.ToString();
            }
            private string generateFontTable()
            {
                // Each entry reads {\f<i>\fnil\fcharset<charset> <name>;}, so the i written is the
                // same list position getFontIndex returns.
                java.lang.StringBuffer stringBuffer = new java.lang.StringBuffer("\\fonttbl");
                for (int i = 0; i < this.fonts.size(); i++)
                {
                    com.fenvovio.jgl.Pair pair = (com.fenvovio.jgl.Pair)this.fonts.at(i);
                    string tableFontName = (string)pair.first;
                    stringBuffer.append("{\\f");
                    stringBuffer.append(i);
                    stringBuffer.append("\\fnil\\fcharset");
                    stringBuffer.append(((java.lang.Integer)pair.second).intValue());
                    stringBuffer.append(" ");
                    stringBuffer.append(tableFontName);
                    stringBuffer.append(";}");
                }
                return stringBuffer.ToString();
            }
            private string generateViewkind()
            {
                java.lang.StringBuffer stringBuffer = new java.lang.StringBuffer();
                string str = "";
                // Alignment values follow CENTER (2) and RIGHT (1); any other value, LEFT
                // included, writes no justification word.
                if (this.alignment == 2)
                {
                    str = "\\qc";
                }
                else
                {
                    if (this.alignment == 1)
                    {
                        str = "\\qr";
                    }
                }
                stringBuffer.append("\\viewkind4\\uc1\\lang");
                stringBuffer.append(RichTextHelper.getLangForCodepage(this.codepage));
                stringBuffer.append("\\pard");
                stringBuffer.append(str);
                // Sets color 1 before the runs; each run then sets its own \cf.
                stringBuffer.append("\\cf1");
                // Each run is written as \f<font>\fs<size> and a space, followed by its toRTF
                // text.
                for (int i = 0; i < this.textMarkups.size(); i++)
                {
                    StringHelper.TextMarkup markup = (StringHelper.TextMarkup)this.textMarkups.at(i);
                    int fontIndex = this.getFontIndex(markup.fontName);
                    int fontSize = markup.fontSize;
                    stringBuffer.append("\\f");
                    stringBuffer.append(fontIndex);
                    stringBuffer.append("\\fs");
                    stringBuffer.append(fontSize);
                    stringBuffer.append(" ");
                    stringBuffer.append(markup.toRTF(this.codepage));
                }
                stringBuffer.append("\\par");
                return stringBuffer.ToString();
            }
            /// <summary>
            /// Matches by name only and returns the first hit, so a name added twice with different
            /// charsets always maps to its first entry; an unknown name falls back to font 0.
            /// </summary>
            private int getFontIndex(string fontName)
            {
                for (int i = 0; i < this.fonts.size(); i++)
                {
                    if (StringImpl.equals(fontName, ((com.fenvovio.jgl.Pair)this.fonts.at(i)).first))
                    {
                        return i;
                    }
                }
                return 0;
            }
            [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), com.ms.vjsharp.cor.JavaFlags(4227077)]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            [com.ms.vjsharp.cor.JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }
        [com.ms.vjsharp.cor.JavaFlags(41)]
        public class TextStream
        {
            private string text;
            /// <summary>
            /// Next position to read; starts at 0.
            /// </summary>
            private int __index;
            public TextStream(string text)
            {
                this.text = text;
            }
            /// <summary>
            /// Returns the char at the cursor and advances it. It throws a RuntimeException when
            /// the cursor is outside the text, including after unGetChar has moved it below 0.
            /// </summary>
            public virtual char getChar()
            {
                char result;
                if (this.__index < StringImpl.length(this.text) && this.__index >= 0)
                {
                    result = StringImpl.charAt(this.text, this.__index++);
                }
                else
                {
                    throw new java.lang.RuntimeException("index out of bound in getChar () index;  " + this.__index + " for textStream   " + this.text);
                }
                return result;
            }
            public virtual bool hasMoreChar()
            {
                // Checks only the upper bound; a cursor below 0 still reports more chars.
                return this.__index < StringImpl.length(this.text);
            }
            /// <summary>
            /// Steps back one char with no bounds check.
            /// </summary>
            public virtual void unGetChar()
            {
                this.__index--;
            }
            [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), com.ms.vjsharp.cor.JavaFlags(4227077)]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            [com.ms.vjsharp.cor.JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }
        public const int RTF_FORMAT = 0;
        public const int MTEXT_FORMAT = 1;
        /// <summary>
        /// Alignment codes as generateViewkind reads them.
        /// </summary>
        public const int CENTER = 2;
        public const int RIGHT = 1;
        public const int LEFT = 0;
        /// <summary>
        /// Stacking codes; TextInfo only stores the value given to setStackingCode and returns it.
        /// </summary>
        public const int STACKED_NORMAL = 0;
        public const int STACKED_OVER = 1;
        public const int STACKED_UNDER = 2;
        /// <summary>
        /// Private constructor, so the class is used through its static members and nested types.
        /// </summary>
        private StringHelper()
        {
        }
        /// <summary>
        /// Replaces every occurrence by splitting at the first match and recursing on the text
        /// after it, so inserted text is never rescanned and the recursion depth equals the number
        /// of matches. Example: ("a.b.c", ".", "-") gives "a-" plus the result for "b.c", which is
        /// "b-c".
        /// </summary>
        public static string stringReplace(string source, string stringToBeReplaced, string replaceWithString)
        {
            int position;
            string result;
            if ((position = StringImpl.indexOf(source, stringToBeReplaced)) >= 0)
            {
                string head = StringImpl.substring(source, 0, position);
                string tail = StringHelper.stringReplace(StringImpl.substring(source, position + StringImpl.length(stringToBeReplaced), StringImpl.length(source)), stringToBeReplaced, replaceWithString);
                result = new java.lang.StringBuffer().append(head).append(replaceWithString).append(tail).ToString();
            }
            else
            {
                result = source;
            }
            return result;
        }
        /// <summary>
        /// True once any char other than a space or \n is found; tabs and \r count as content, and
        /// an empty string gives false.
        /// </summary>
        public static bool containsCharacters(string inputString)
        {
            bool hasContent = false;
            java.lang.StringBuffer stringBuffer = new java.lang.StringBuffer(inputString);
            for (int i = 0; i < stringBuffer.length(); i++)
            {
                char c = stringBuffer.charAt(i);
                if (c != ' ' && c != '\n')
                {
                    hasContent = true;
                    break;
                }
            }
            return hasContent;
        }
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), com.ms.vjsharp.cor.JavaFlags(4227077)]
        public object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override string ToString()
        {
            return ObjectImpl.jloToString(this);
        }
    }
}
