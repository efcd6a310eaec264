/*
 * Converts an RTF string to HTML and includes a small editor-and-preview harness that shows the
 * result. encode walks the buffer with one shared cursor, position. Braces push and pop a
 * StackedFormat that carries the group's parsing mode. A backslash hands control to parseKeyword,
 * which finds the control word in symbolTable and calls the bound handler with its numeric
 * parameter. Other text is written out, used as a font name or dropped, depending on the mode.
 * Handlers change instance state (current font, colors, code page, open-tag flags) or append tags
 * to the shared result buffer, and each run of text is wrapped in its own FONT element built from
 * that state.
 */
using com.ms.wfc.html;
using com.renvonix.executive.locale;
using com.renvonix.os;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.ms.wfc.io;
using com.ms.wfc.util;
using com.fenvovio.jgl;

namespace com.renvonix.utils {
    public partial class RtfToHTML {
        /// <summary>
        /// Parsing modes kept in StackedFormat.mode. encode prints plain text only in NORMAL_MODE
        /// and reads it as a font name only in DEFINE_FONT_MODE; text seen in any other mode is
        /// dropped.
        /// </summary>
        private const int NORMAL_MODE = 0;
        private const int FONT_TABLE_MODE = 1;
        private const int DEFINE_FONT_MODE = 2;
        private const int COLOR_TABLE_MODE = 3;
        private const int DEFINE_COLOR_MODE = 4;
        private const int STYLE_TABLE_MODE = 5;
        private const int DEFINE_STYLE_MODE = 6;
        private const int HEX_MODE = 7;
        private const int BIN_MODE = 8;
        /// <summary>
        /// Bit values combined in formatFlags to record which HTML tags are open, so closeAllFlags
        /// can close them; for example, bold plus underline is 1 | 4 = 5.
        /// </summary>
        private const int BOLD = 1;
        private const int ITALICS = 2;
        private const int UNDERLINE = 4;
        private const int STRIKETHROUGH = 8;
        private const int CENTER = 16;
        /// <summary>
        /// Bitmask of the BOLD, ITALICS, UNDERLINE, STRIKETHROUGH and CENTER tags that have been
        /// opened and not closed again.
        /// </summary>
        private long formatFlags;
        /// <summary>
        /// Maps a control word, written without its backslash, to the SymbolProcessor that handles
        /// it; buildSymbolTable fills it in the constructor.
        /// </summary>
        private HashMap symbolTable;
        /// <summary>
        /// Font ids from the font table (as java.lang.Long) mapped to their Font; popState adds an
        /// entry when a font definition group closes.
        /// </summary>
        private HashMap fonts;
        private HashMap styleTable;
        private HashMap fileTable;

        /// <summary>
        /// Colors in the order the color table lists them, so a \cf or \cb parameter is an index
        /// into this list.
        /// </summary>
        private com.fenvovio.jgl.Array colors;
        /// <summary>
        /// Formats saved by pushState; the front holds the format of the enclosing group.
        /// </summary>
        private DList formatStack;
        private SList lineBuffers;
        private int defaultFontIndex;
        /// <summary>
        /// Read cursor into buffer, shared by every parse method; each method leaves it at the next
        /// character that encode should read.
        /// </summary>
        private int position;
        private int groupCount;
        private int[] rowHeights;
        private java.lang.StringBuffer result;
        private Font currentFont;
        private Font previousFont;
        /// <summary>
        /// Id of the font being defined, set by \f inside the font table and used as the key when
        /// popState stores the font.
        /// </summary>
        private long currentID;
        private Color currentColor;
        private Color currentBackColor;
        private StackedFormat currentFormat;
        private string buffer;
        private int bufferLength;
        private int fontOffset;
        private long unicodeSkipCount;
        private int maxWidth;
        /// <summary>
        /// Multiplier applied by fontSize to every \fs value.
        /// </summary>
        private float zoom;
        /// <summary>
        /// When not null, replaces any color chosen by \cf; encode sets it on each call.
        /// </summary>
        private Color overrideTextColor;
        private int maxHeightInLine;
        /// <summary>
        /// Code page used to decode \' bytes; 0 means 1252 is used.
        /// </summary>
        private int codepage;
        private string tempFontName;
        /// <summary>
        /// The symbol table is built last, because the SymbolProcessor objects bind to this
        /// instance's methods by name.
        /// </summary>
        public RtfToHTML () {
            formatFlags = 0;
            symbolTable = new HashMap();
            fonts = new HashMap();
            styleTable = new HashMap();
            fileTable = new HashMap();

            colors = new com.fenvovio.jgl.Array();
            formatStack = new DList();
            lineBuffers = new SList();
            rowHeights = new int[1];
            result = new java.lang.StringBuffer();
            currentFont = Font.DEFAULT_GUI;
            currentColor = Color.WINDOWTEXT;
            currentBackColor = Color.WINDOW;
            unicodeSkipCount = 1;
            zoom = 1;
            maxHeightInLine = 0;
            codepage = 0;
            tempFontName = null;
            buildSymbolTable();
        }
        /// <summary>
        /// Converts with no override color and closes any tags left open at the end.
        /// </summary>
        public virtual string encode(string buffer) {
            return encode(buffer, null, true);
        }
        /// <summary>
        /// Converts the whole buffer: braces open and close groups, a backslash starts a keyword,
        /// the text of a font definition names the font, and other text in normal mode is written
        /// out. With closeOpenTags, the tags still open at the end are closed.
        /// </summary>
        public virtual string encode(string buffer, Color overrideTextColor, bool closeOpenTags) {
            // The parse methods read buffer, bufferLength and position directly, so all three must
            // be set before the loop starts.
            this.buffer = buffer;
            this.bufferLength = buffer.Length;
            this.overrideTextColor = overrideTextColor;
            position = 0;
            currentFormat = new StackedFormat(this);
            while (position < bufferLength) {
                char ch = buffer[position++];
                switch (ch) {
                    case '{':
                        pushState();
                        break;
                    case '}':
                        popState();
                        break;
                    case '\\':
                        parseKeyword();
                        break;
                    case '\r':
                    case '\n':
                        break;
                    default:
                        // printString consumes the whole run of text up to the next brace or
                        // keyword, so the loop does not handle one character at a time here.
                        if (currentFormat.mode == NORMAL_MODE) {
                            printString();
                        } else if (currentFormat.mode == DEFINE_FONT_MODE) {
                            defineFontName();
                        }
                        break;
                }
            }
            // Closing tags are appended after all the text; flags are not cleared afterwards.
            if (closeOpenTags) closeAllFlags();
            return result.ToString();
        }
        /// <summary>
        /// Reads a font definition's name up to its ';' and gives the font being defined that face.
        /// </summary>
        private void defineFontName() {
            // encode has already consumed the first character of the name, so the cursor steps
            // back to include it.
            position--;
            int start = position;
            // The name ends at ';', or at '}' or '\' when the ';' is missing; the '}' or '\' is
            // left for encode to handle.
            while (position < bufferLength && buffer[position] != ';' && buffer[position] != '}' && buffer[position] != '\\') {
                position++;
            }
            tempFontName = buffer.Substring(start, position - start).Trim();
            // Only the ';' is consumed. For example, "Arial;}" gives the name "Arial" and leaves
            // the cursor on '}', whose popState then stores the font under currentID.
            if (position < bufferLength && buffer[position] == ';') position++;
            // A blank name keeps the font that \f reset to Font.DEFAULT_GUI. Otherwise only the
            // face changes, and size, weight and style are copied from the current font.
            if (tempFontName.Length > 0) {
                currentFont = new Font(tempFontName, currentFont.getSize(), currentFont.getUnits(), currentFont.getWeight(), currentFont.getItalic(), currentFont.getUnderline(), currentFont.getStrikeout());
            }
        }
        /// <summary>
        /// Reads the two hex digits of a \' escape; in normal text the byte is written as its
        /// character in the current code page (1252 when none is set).
        /// </summary>
        private void getHexCodes() {
            // parseKeyword leaves the cursor on the first digit after \'. Fewer than two hex
            // digits before the end of the buffer raises InvalidHexException.
            if (position + 1 >= bufferLength || !System.Uri.IsHexDigit(buffer[position]) || !System.Uri.IsHexDigit(buffer[position + 1])) { throw new InvalidHexException(this); }
            // High digit times 16 plus low digit; for example, \'41 gives 4 * 16 + 1 = 65.
            int value = getHexValue(buffer[position]) * 16 + getHexValue(buffer[position + 1]);
            position += 2;
            // The two digits are consumed in every mode, so escapes inside tables are skipped
            // without output.
            if (currentFormat.mode != NORMAL_MODE) return;
            string decodedText;
            try {
                // The single byte is decoded with the code page set by \fcpg or \lang.
                decodedText = System.Text.Encoding.GetEncoding(codepage == 0 ? 1252 : codepage).GetString(new byte[] { (byte)value });
            } catch (System.Exception) {
                // A code page that the runtime does not know leaves the byte as its Latin-1 character.
                decodedText = ((char)value).ToString();
            }
            // The decoded character goes through escapeHtml, so a byte that decodes to '<' or '&'
            // cannot start markup.
            renderString(escapeHtml(decodedText));
        }
        /// <summary>
        /// Opening a group saves the current format and starts a copy of it, so a nested group
        /// inherits its parent's mode; for example, a font entry's own braces inside \fonttbl begin
        /// in FONT_TABLE_MODE.
        /// </summary>
        private void pushState() {
            formatStack.pushFront(currentFormat);
            currentFormat = new StackedFormat(this, currentFormat);
            groupCount++;
        }
        /// <summary>
        /// Restores the enclosing group's format. Only the mode and textFormat live on the stack:
        /// currentFont, the colors and formatFlags are instance fields and keep their values when a
        /// group closes.
        /// </summary>
        private void popState() {
            if (currentFormat == null) { throw new StackUnderflowException(this); }
            switch (currentFormat.mode) {
                case FONT_TABLE_MODE:
                    currentFormat = (StackedFormat)formatStack.popFront();
                    groupCount--;
                    // This runs after the pop, so font() sees the enclosing group's mode (normally
                    // NORMAL_MODE) and looks the default id up among the fonts just defined.
                    font(defaultFontIndex, true);
                    break;
                case DEFINE_FONT_MODE:
                    // A font definition is stored only when its group closes, keyed by the id from
                    // its \f.
                    fonts.add(new java.lang.Long(currentID), currentFont);
                    currentFormat = (StackedFormat)formatStack.popFront();
                    groupCount--;
                    break;
                case COLOR_TABLE_MODE:
                    currentFormat = (StackedFormat)formatStack.popFront();
                    groupCount--;
                    break;
                case DEFINE_COLOR_MODE:
                    currentFormat = (StackedFormat)formatStack.popFront();
                    groupCount--;
                    break;
                case STYLE_TABLE_MODE:
                    currentFormat = (StackedFormat)formatStack.popFront();
                    groupCount--;
                    break;
                case DEFINE_STYLE_MODE:
                    currentFormat = (StackedFormat)formatStack.popFront();
                    groupCount--;
                    break;
                case HEX_MODE:
                    currentFormat = (StackedFormat)formatStack.popFront();
                    groupCount--;
                    break;
                case BIN_MODE:
                    currentFormat = (StackedFormat)formatStack.popFront();
                    groupCount--;
                    break;
                default:
                    currentFormat = (StackedFormat)formatStack.popFront();
                    groupCount--;
                    break;
            }
        }
        /// <summary>
        /// Appends a closing tag for each flag still set, in the fixed order B, I, U, S, CENTER,
        /// whatever order they were opened in.
        /// </summary>
        private void closeAllFlags() {
            if (getFlag(BOLD)) result.append("</B>");
            if (getFlag(ITALICS)) result.append("</I>");
            if (getFlag(UNDERLINE)) result.append("</U>");
            if (getFlag(STRIKETHROUGH)) result.append("</S>");
            if (getFlag(CENTER)) result.append("</CENTER>");
        }
        /// <summary>
        /// Collects a run of plain text and renders it as one FONT element. CR and LF are dropped,
        /// and the run ends at '{', '}' or a single backslash.
        /// </summary>
        private void printString() {
            string output = "";
            // encode has already advanced past the first character of the run, so the run starts
            // at position - 1.
            char ch = buffer[position-1];
            while (position-1 < bufferLength) {
                switch (ch) {
                    case '\\':
                        // A lone backslash starts a keyword. The cursor is moved back onto it so
                        // that encode reads it next and calls parseKeyword.
                        if (position >= bufferLength || buffer[position] != ch) {
                            position -= 1;
                            renderString(escapeHtml(output));
                            return;
                        }
                        // A doubled backslash is kept as two backslashes in the text, and the
                        // cursor skips the second one.
                        output += ch+""+ch;
                        position++;
                        break;
                    case '{':
                        // Braces end the run and are left for encode, which pushes or pops the
                        // group state.
                        position -= 1;
                        renderString(escapeHtml(output));
                        return;
                    case '}':
                        position -= 1;
                        renderString(escapeHtml(output));
                        return;
                    case '\r':
                        break;
                    case '\n':
                        break;
                    default:
                        output += ch;
                        break;
                }
                // Reads the next character, then advances, keeping the invariant that ch is
                // buffer[position - 1].
                if (position < bufferLength) {
                    ch = buffer[position];
                }
                position++;
            }
        }
        /// <summary>
        /// Replaces &amp;, &lt;, &gt; and " with HTML entities; every other character, including
        /// the apostrophe, is copied unchanged.
        /// </summary>
        private static string escapeHtml(string s) {
            System.Text.StringBuilder sb = new System.Text.StringBuilder(s.Length);
            foreach (char c in s) {
                switch (c) {
                    case '&': sb.Append("&amp;"); break;
                    case '<': sb.Append("&lt;"); break;
                    case '>': sb.Append("&gt;"); break;
                    case '"': sb.Append("&quot;"); break;
                    default: sb.Append(c); break;
                }
            }
            return sb.ToString();
        }
        /// <summary>
        /// Wraps already-escaped text in a FONT element built from the current font face, text
        /// color and background color.
        /// </summary>
        private void renderString(string output) {
            // The point size is mapped onto the HTML font sizes 1 to 7 in the branches below.
            float size = currentFont.getSize(8);
            // Mapping: below 6 gives 1, below 8 gives 2, above 18 gives 7, above 16 gives 5, above
            // 12 gives 4, and everything else gives 3. For example, \fs28 at zoom 1 is 14 points,
            // which gives SIZE=4. No size maps to 6.
            int relSize = 3;
            if (size < 6) { relSize = 1;
            } else if (size < 8) { relSize = 2;
            } else if (size > 18) { relSize = 7;
            } else if (size > 16) { relSize = 5;
            } else if (size > 12) { relSize = 4;
            } else if (size > 11) { relSize = 3;
            }
            // Colors are turned into color ints and formatted by Utils.intToHex with width 6. The
            // face name is escaped because it comes from the RTF text.
            result.append("<FONT FACE=\""+escapeHtml(currentFont.getName())+"\""+
                          " COLOR=#"+Utils.intToHex(ColorScheme.convertWFCColorToColorInt(currentColor),6)+
                          " BGCOLOR=#"+Utils.intToHex(ColorScheme.convertWFCColorToColorInt(currentBackColor),6)+
                          " SIZE="+relSize+">");
            result.append(output);
            result.append("</FONT>");
        }
        /// <summary>
        /// Reads the control word after a backslash, along with its optional signed numeric
        /// parameter, and dispatches it. A backslash at the end of the buffer raises
        /// EndOfStringException.
        /// </summary>
        private void parseKeyword() {
            bool hasParam = false;
            bool negParam = false;
            long param = 0;
            string keyword = "";
            if (position >= bufferLength) { throw new EndOfStringException(this); }
            char ch = buffer[position++];
            // A non-letter such as ', {, }, \ or a newline is a one-character control symbol. It
            // takes no parameter, and no space after it is consumed.
            if (!char.IsLetter(ch)) {
                keyword += ch;
            } else {
                while (char.IsLetter(ch)) {
                    keyword += ch;
                    ch = buffer[position++];
                }
                // The letter loop reads one character past the word, so the cursor steps back onto
                // it.
                position--;
                if (ch == '-') {
                    negParam = true;
                    position++;
                    if (position == buffer.Length) { throw new EndOfStringException(this); }
                    ch = buffer[position];
                }
                if (char.IsDigit(ch)) {
                    hasParam = true;
                    param = parseNumeric();
                    if (negParam) param = -param;
                }
                // One space after a control word is a delimiter rather than text. For example,
                // "\fs24 Hi" leaves the cursor on 'H' with param 24.
                if (buffer[position] == ' ') position++;
            }
            translateKeyword(keyword, param, hasParam);
        }
        /// <summary>
        /// Control words missing from symbolTable are ignored, as is their parameter; the text and
        /// groups after them are parsed as usual.
        /// </summary>
        private void translateKeyword(string keyword, long param, bool useParam) {
            object o = symbolTable.get(keyword);
            if (o == null) {
                return;
            }
            ((SymbolProcessor)o).invoke(param, useParam);
        }
        /// <summary>
        /// Binds a keyword to one of this class's methods by name. CreateDelegate requires the
        /// named method to take (long, bool) and return void, or binding fails when the table is
        /// built.
        /// </summary>
        private sealed class SymbolProcessor : com.ms.lang.Delegate {
            internal delegate void Handler(long param, bool useParam);
            public SymbolProcessor(object target, string method)
                : base(target, method, "()V") { }
            public void invoke(long param, bool useParam) { ((Handler)__sysDelegate).Invoke(param, useParam); }
            public override System.Delegate createDelegateHelper(object target, string method) { return System.Delegate.CreateDelegate(typeof(Handler), target, method); }
            /// <summary>
            /// Unboxes the Java Long and Boolean arguments into the long and bool values that
            /// Handler expects.
            /// </summary>
            public override object dynamicInvokeHelper(object[] args) {
                object[] arguments = new object[args.Length];
                Handler handler = (Handler)__sysDelegate;
                arguments[0] = ((java.lang.Long)args[0]).longValue();
                arguments[1] = ((java.lang.Boolean)args[1]).booleanValue();
                return handler.DynamicInvoke(arguments);
            }
        }
        /// <summary>
        /// Target for control words that are read and then ignored; it consumes only the keyword
        /// and its parameter, not the group that follows.
        /// </summary>
        private void skip(long param, bool useParam) {
        }
        /// <summary>
        /// Any numeric parameter, whatever its value, is read as off: \b opens &lt;B&gt; and \b0
        /// appends &lt;/B&gt;. The flag tracks whether the tag is open for closeAllFlags.
        /// </summary>
        private void bold(long param, bool useParam) {
            result.append(useParam ? "</B>" : "<B>");
            setFlag(BOLD, !useParam);
        }
        private void italic(long param, bool useParam) {
            result.append(useParam ? "</I>" : "<I>");
            setFlag(ITALICS, !useParam);
        }
        private void underline(long param, bool useParam) {
            result.append(useParam ? "</U>" : "<U>");
            setFlag(UNDERLINE, !useParam);
        }
        /// <summary>
        /// Always appends &lt;/U&gt; and clears the flag, whether or not underline was on.
        /// </summary>
        private void underlineNone(long param, bool useParam) {
            result.append("</U>");
            setFlag(UNDERLINE, false);
        }
        private void strikeout(long param, bool useParam) {
            result.append(useParam ? "</S>" : "<S>");
            setFlag(STRIKETHROUGH, !useParam);
        }
        private void center(long param, bool useParam) {
            result.append(useParam ? "</CENTER>" : "<CENTER>");
            setFlag(CENTER, !useParam);
        }
        private void left(long param, bool useParam) {
        }
        private void right(long param, bool useParam) {
        }
        private void plain(long param, bool useParam) {
        }
        /// <summary>
        /// What \f means depends on the group's mode: inside the font table it begins a definition,
        /// and elsewhere it selects a defined font.
        /// </summary>
        private void font(long param, bool useParam) {
            switch (currentFormat.mode) {
                // Switching this group to DEFINE_FONT_MODE makes encode read the text that follows
                // as the font name.
                case FONT_TABLE_MODE:
                    currentID = param;
                    currentFont = Font.DEFAULT_GUI;
                    currentFormat.mode = DEFINE_FONT_MODE;
                    break;
                // A second \f in the same definition group starts over with a new id; only the
                // font current at the group's close is stored.
                case DEFINE_FONT_MODE:
                    currentID = param;
                    currentFont = Font.DEFAULT_GUI;
                    break;
                // An id with no stored font leaves the current font unchanged.
                default:
                    object o = fonts.get(new java.lang.Long(param));
                    if (o != null) {
                        // Only the face comes from the stored font. The current size, units,
                        // weight and style are kept, so a \fs set earlier survives a font change.
                        currentFont = new Font((Font)o, currentFont.getSize(), currentFont.getUnits(), currentFont.getWeight(), currentFont.getItalic(), currentFont.getUnderline(), currentFont.getStrikeout());
                    }
                    break;
            }
        }
        /// <summary>
        /// \fs counts half-points, scaled by zoom; for example, \fs24 at zoom 1 gives 24 * 0.5 * 1
        /// = 12.
        /// </summary>
        private void fontSize(long param, bool useParam) {
            if (currentFont != null)
                currentFont = new Font(currentFont,(float)(param * 0.5 * zoom),currentFont.getUnits());
        }
        /// <summary>
        /// Any earlier sub or superscript is undone first, so previousFont always holds the
        /// full-size font to return to.
        /// </summary>
        private void fontSub(long param, bool useParam) {
            fontNoSuperSub(0, false);
            previousFont = currentFont;
            // Shrinks to 0.665 of the size, at weight 300 with no italic, underline or strikeout;
            // for example, 12 points becomes 7.98, which renderString maps to SIZE=2.
            currentFont = new Font(currentFont, currentFont.getSize() * 0.665F, currentFont.getUnits(),300,false,false,false);
        }
        /// <summary>
        /// Works like fontSub with weight 400, and also passes half the font's metric height to
        /// fontOffsetUp.
        /// </summary>
        private void fontSuper(long param, bool useParam) {
            fontNoSuperSub(0, false);
            previousFont = currentFont;
            fontOffsetUp((long)(currentFont.getFontMetrics().height * 0.5), true);
            currentFont = new Font(currentFont, currentFont.getSize() * 0.665F, currentFont.getUnits(),400,false,false,false);
        }
        /// <summary>
        /// Returns to the font saved by fontSub or fontSuper, if any, and forgets it so that a
        /// second call changes nothing.
        /// </summary>
        private void fontNoSuperSub(long param, bool useParam) {
            if (previousFont != null) currentFont = previousFont;
            fontOffsetUp(0, true);
            previousFont = null;
        }
        private void fontOffsetUp(long param, bool useParam) {
        }
        private void fontOffsetDown(long param, bool useParam) {
        }
        /// <summary>
        /// Maps the \fcharset value onto the character set given to Font. Values 1 and 3 become 1,
        /// the listed sets pass through, 179 and 180 become 178, 181 becomes 177, and anything else
        /// becomes 0.
        /// </summary>
        private void fontCharSet(long param, bool useParam) {
            int charset;
            switch ((int)param) {
                case 1:
                case 3:
                    charset = 1;
                    break;
                case 2:
                case 77: // Macintosh
                case 128: // Shift Jis
                case 129: // Hangul
                case 130: // Johab
                case 134: // GB2312
                case 161: // Greek
                case 162: // Turkish
                case 163: // Vietnamese
                case 177: // Hebrew
                case 178: // Arabic
                case 186: // Baltic
                case 204: // Russian
                case 222: // Thai
                case 238: // Eastern European
                case 255: // OEM
                    charset = (int)param;
                    break;
                case 179: // Arabic Traditional
                case 180: // Arabic user
                    charset = 178;
                    break;
                case 181: // Hebrew user
                    charset = 177;
                    break;
                default:
                    charset = 0;
                    break;
            }
            // Only the font's character set changes here; the code page used to decode \' bytes is
            // set separately by \fcpg or \lang.
            currentFont = new Font(currentFont.getName(), currentFont.getSize(), currentFont.getUnits(), currentFont.getWeight(), currentFont.getItalic(), currentFont.getUnderline(), currentFont.getStrikeout(),charset,0);
        }
        private void fontPitch(long param, bool useParam) {
        }
        private void fontPanose(long param, bool useParam) {
        }
        private void fontName(long param, bool useParam) {
        }
        private void fontFamilyDefault(long param, bool useParam) {
        }
        private void fontFamilyRoman(long param, bool useParam) {
        }
        /// <summary>
        /// Sets the code page that getHexCodes decodes with; this is instance state, so it stays in
        /// effect after the group closes.
        /// </summary>
        private void fontCodepage(long param, bool useParam) {
            codepage = (int)param;
        }
        /// <summary>
        /// Marks the current group as the font table; when this group closes, popState selects the
        /// default font.
        /// </summary>
        private void fontTable(long param, bool useParam) {
            currentFormat.mode = FONT_TABLE_MODE;
        }
        /// <summary>
        /// Remembers the default font id for popState and selects that font now if it is already
        /// defined.
        /// </summary>
        private void defaultFont(long param, bool useParam) {
            defaultFontIndex = (int)param;
            // The id is compared with the number of stored fonts before the lookup, so a default
            // id at or above that count is not applied here.
            if (defaultFontIndex < fonts.size()) {
                Font f = (Font)fonts.get(new java.lang.Long(defaultFontIndex));
                if (f != null) {
                    currentFont = f;
                }
            }
        }
        private void bin(long param, bool useParam) {
            currentFormat.mode = BIN_MODE;
        }
        /// <summary>
        /// Looks up the default ANSI code page of the \lang locale id and uses it for later \'
        /// bytes.
        /// </summary>
        private void lang(long param, bool useParam) {
           java.lang.StringBuffer res = new java.lang.StringBuffer(6);
           int i = com.ms.win32.Kernel32.GetLocaleInfo((int)param,0x1004 /* LOCALE_IDEFAULTANSICODEPAGE */,res,6);
           // The locale info is a decimal string. An empty or zero result leaves the current code
           // page unchanged.
           long newcp = res.ToString().Length > 0 ? long.Parse(res.ToString()) : 0;
           if (newcp != 0) fontCodepage(newcp,false);
        }
        private void hex(long param, bool useParam) {
           getHexCodes();
        }
        /// <summary>
        /// Each paragraph mark becomes a line break, with CR LF before it to break lines in the
        /// source.
        /// </summary>
        private void par(long param, bool useParam) {
            result.append("\r\n<BR>");
        }
        private void pard(long param, bool useParam) {
            currentFormat.textFormat=0;
        }
        /// <summary>
        /// Parses the color table directly instead of returning to encode. Each ';' appends the
        /// red, green and blue values collected so far and resets them to 0.
        /// </summary>
        private void colorTable(long param, bool useParam) {
            currentFormat.mode = DEFINE_COLOR_MODE;
            // The cursor is on the first character after \colortbl, usually the ';' that ends
            // entry 0.
            char ch = buffer[position++];
            int red = 0, green = 0, blue = 0;
            // For example, "{\colortbl;\red255\green0\blue0;}" adds (0,0,0) at index 0 and
            // (255,0,0) at index 1, then stops at '}'.
            while (ch != '}' && position < buffer.Length) {
                switch (ch) {
                    case ';':
                        colors.add(new Color(red,green,blue));
                        red = 0;
                        green = 0;
                        blue = 0;
                        break;
                    case '\\':
                        // Component names are matched without regard to case. Any other control
                        // word in the table consumes only its backslash, and its letters fall
                        // through the switch unused.
                        if (string.Equals(buffer.Substring(position,3), "red", System.StringComparison.OrdinalIgnoreCase)) {
                            position += 3;
                            red = (int)parseNumeric();
                        } else if (string.Equals(buffer.Substring(position,5), "green", System.StringComparison.OrdinalIgnoreCase)) {
                            position += 5;
                            green = (int)parseNumeric();
                        } else if (string.Equals(buffer.Substring(position,4), "blue", System.StringComparison.OrdinalIgnoreCase)) {
                            position += 4;
                            blue = (int)parseNumeric();
                        }
                        break;
                }
                ch = buffer[position++];
            }
            // Steps back onto the closing '}' so encode pops the group, whose mode is now
            // DEFINE_COLOR_MODE.
            position--;
        }
        /// <summary>
        /// Reads a run of decimal digits at the cursor and leaves the cursor on the first
        /// non-digit.
        /// </summary>
        private long parseNumeric() {
            long param;
            string digits = "";
            char ch = buffer[position];
            // If there is no digit, the result is 0 and the cursor does not move.
            if (!char.IsDigit(ch)) return 0;
            position++;
            while (char.IsDigit(ch)) {
                digits += ch;
                ch = buffer[position++];
            }
            position--;
            // A digit run too large for a long makes long.Parse throw OverflowException.
            return (param = long.Parse(digits));
        }
        /// <summary>
        /// Selects a text color by its color-table index. The override color, when given, wins over
        /// the table color.
        /// </summary>
        private void foregroundColor(long param, bool useParam) {
            Color c = (Color)colors.at((int)param);
            if (c != null) {
                currentColor = overrideTextColor != null ? overrideTextColor : c;
            }
        }
        private void backgroundColor(long param, bool useParam) {
            Color c = (Color)colors.at((int)param);
            if (c != null) {
                currentBackColor = c;
            }
        }
        private void pict(long param, bool useParam) {
            return;
        }
        private void splat(long param, bool useParam) {
            return;
        }
        /// <summary>
        /// A tab becomes eight non-breaking spaces, because ordinary spaces would collapse in HTML.
        /// </summary>
        private void tab(long param, bool useParam) {
            result.append("&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;");
        }
        /// <summary>
        /// The escaped symbols \\, \{ and \} each render as a separate FONT element holding that
        /// one character.
        /// </summary>
        private void backWhack(long param, bool useParam) {
            renderString("\\");
        }
        private void leftBrace(long param, bool useParam) {
            renderString("{");
        }
        private void rightBrace(long param, bool useParam) {
            renderString("}");
        }
        private void unicode(long param, bool useParam) {
            // RTF stores code points above 32767 as negative 16-bit values, so 65536 is added; for
            // example, -3913 becomes 61623.
            renderString("&#"+(param < 0 ? param + 65536 : param)+";");
            for (long k = 0; k < unicodeSkipCount && position < bufferLength; k++) {
                position += (buffer[position] == '\\' && position + 1 < bufferLength && buffer[position+1] == '\'') ? 4 : 1;
            }
        }
        /// <summary>
        /// Returns a hex digit's value from 0 to 15. '0' falls through to the default, which
        /// getHexCodes relies on after it has checked the digits.
        /// </summary>
        private char getHexValue(char ch) {
            switch (ch) {
                case '1': return (char) 1;
                case '2': return (char) 2;
                case '3': return (char) 3;
                case '4': return (char) 4;
                case '5': return (char) 5;
                case '6': return (char) 6;
                case '7': return (char) 7;
                case '8': return (char) 8;
                case '9': return (char) 9;
                case 'A':
                case 'a': return (char) 10;
                case 'B':
                case 'b': return (char) 11;
                case 'C':
                case 'c': return (char) 12;
                case 'D':
                case 'd': return (char) 13;
                case 'E':
                case 'e': return (char) 14;
                case 'F':
                case 'f': return (char) 15;
                default: return (char) 0;
            }
        }
        private void unicodeStep(long param, bool useParam) {
            unicodeSkipCount = param;
        }
        private void doubleQuote(long param, bool useParam) {
            renderString("\"");
        }
        /// <summary>
        /// True only when every bit of the given flag is set.
        /// </summary>
        private bool getFlag(int flag) {
            return (formatFlags & flag) == flag;
        }
        /// <summary>
        /// Sets or clears the bits of a flag without touching the other bits.
        /// </summary>
        private void setFlag(int flag, bool value) {
            if (value) {
                formatFlags |= flag;
            } else {
                formatFlags &= ~flag;
            }
        }
        /// <summary>
        /// Keys are control words without the backslash and are case-sensitive. The method names
        /// must match this class's (long, bool) handlers exactly.
        /// </summary>
        private void buildSymbolTable() {
            symbolTable.add("panose", new SymbolProcessor(this, "fontPanose"));
            symbolTable.add("fcpg", new SymbolProcessor(this, "fontCodepage"));
            symbolTable.add("fnil", new SymbolProcessor(this, "fontFamilyDefault"));
            symbolTable.add("froman", new SymbolProcessor(this, "fontFamilyRoman"));
            symbolTable.add("f", new SymbolProcessor(this, "font"));
            symbolTable.add("fs", new SymbolProcessor(this, "fontSize"));
            symbolTable.add("fname", new SymbolProcessor(this, "fontName"));
            symbolTable.add("fcharset", new SymbolProcessor(this, "fontCharSet"));
            symbolTable.add("fonttbl", new SymbolProcessor(this, "fontTable"));
            symbolTable.add("colortbl", new SymbolProcessor(this, "colorTable"));
            symbolTable.add("cf", new SymbolProcessor(this, "foregroundColor"));
            symbolTable.add("cb", new SymbolProcessor(this, "backgroundColor"));
            symbolTable.add("par", new SymbolProcessor(this, "par"));
            symbolTable.add("pard", new SymbolProcessor(this, "pard"));
            symbolTable.add("b", new SymbolProcessor(this, "bold"));
            symbolTable.add("ul", new SymbolProcessor(this, "underline"));
            symbolTable.add("ulnone", new SymbolProcessor(this, "underlineNone"));
            symbolTable.add("i", new SymbolProcessor(this, "italic"));
            symbolTable.add("qc", new SymbolProcessor(this, "center"));
            symbolTable.add("ql", new SymbolProcessor(this, "left"));
            symbolTable.add("qr", new SymbolProcessor(this, "right"));
            symbolTable.add("tab", new SymbolProcessor(this, "tab"));
            // Both curly quote words map to the same handler and render a straight double quote.
            symbolTable.add("ldblquote", new SymbolProcessor(this, "doubleQuote"));
            symbolTable.add("rdblquote", new SymbolProcessor(this, "doubleQuote"));
            symbolTable.add("bin", new SymbolProcessor(this, "bin"));
            // The one-character keys here and below are control symbols, which parseKeyword
            // returns without reading a parameter.
            symbolTable.add("'", new SymbolProcessor(this, "hex"));
            symbolTable.add("uc", new SymbolProcessor(this, "unicodeStep"));
            symbolTable.add("u", new SymbolProcessor(this, "unicode"));
            symbolTable.add("{", new SymbolProcessor(this, "leftBrace"));
            symbolTable.add("}", new SymbolProcessor(this, "rightBrace"));
            symbolTable.add("\\", new SymbolProcessor(this, "backWhack"));
            symbolTable.add("lang", new SymbolProcessor(this, "lang"));

            // Lame symbol handling
            symbolTable.add("li", new SymbolProcessor(this, "skip"));
            symbolTable.add("ri", new SymbolProcessor(this, "skip"));
            symbolTable.add("fi", new SymbolProcessor(this, "skip"));
            symbolTable.add("cols", new SymbolProcessor(this, "skip"));
            symbolTable.add("sbknone", new SymbolProcessor(this, "skip"));
            symbolTable.add("sbkcol", new SymbolProcessor(this, "skip"));
            symbolTable.add("sbkeven", new SymbolProcessor(this, "skip"));
            symbolTable.add("sbkodd", new SymbolProcessor(this, "skip"));
            symbolTable.add("sbkpage", new SymbolProcessor(this, "skip"));
            symbolTable.add("pgnx", new SymbolProcessor(this, "skip"));
            symbolTable.add("pgny", new SymbolProcessor(this, "skip"));
            symbolTable.add("pgndec", new SymbolProcessor(this, "skip"));
            symbolTable.add("pgnucrm", new SymbolProcessor(this, "skip"));
            symbolTable.add("pgnlcrm", new SymbolProcessor(this, "skip"));
            symbolTable.add("pgnucltr", new SymbolProcessor(this, "skip"));
            symbolTable.add("pgnlcltr", new SymbolProcessor(this, "skip"));
            symbolTable.add("qj", new SymbolProcessor(this, "skip"));
            symbolTable.add("paperw", new SymbolProcessor(this, "skip"));
            symbolTable.add("paperh", new SymbolProcessor(this, "skip"));
            symbolTable.add("margl", new SymbolProcessor(this, "skip"));
            symbolTable.add("margr", new SymbolProcessor(this, "skip"));
            symbolTable.add("margt", new SymbolProcessor(this, "skip"));
            symbolTable.add("margb", new SymbolProcessor(this, "skip"));
            symbolTable.add("pgnstart", new SymbolProcessor(this, "skip"));
            symbolTable.add("facingp", new SymbolProcessor(this, "skip"));
            symbolTable.add("landscape", new SymbolProcessor(this, "skip"));
            // A backslash followed by a line break is consumed as a control symbol and produces no
            // output.
            symbolTable.add("\n", new SymbolProcessor(this, "skip"));
            symbolTable.add("\r", new SymbolProcessor(this, "skip"));
            // Document stuff
            symbolTable.add("author", new SymbolProcessor(this, "skip"));
            symbolTable.add("buptim", new SymbolProcessor(this, "skip"));
            symbolTable.add("comment", new SymbolProcessor(this, "skip"));
            symbolTable.add("creatim", new SymbolProcessor(this, "skip"));
            symbolTable.add("doccomm", new SymbolProcessor(this, "skip"));
            symbolTable.add("footer", new SymbolProcessor(this, "skip"));
            symbolTable.add("footerf", new SymbolProcessor(this, "skip"));
            symbolTable.add("footerl", new SymbolProcessor(this, "skip"));
            symbolTable.add("footerr", new SymbolProcessor(this, "skip"));
            symbolTable.add("footnote", new SymbolProcessor(this, "skip"));
            symbolTable.add("ftncn", new SymbolProcessor(this, "skip"));
            symbolTable.add("ftnsep", new SymbolProcessor(this, "skip"));
            symbolTable.add("ftnsepc", new SymbolProcessor(this, "skip"));
            symbolTable.add("header", new SymbolProcessor(this, "skip"));
            symbolTable.add("headerf", new SymbolProcessor(this, "skip"));
            symbolTable.add("headerl", new SymbolProcessor(this, "skip"));
            symbolTable.add("headerr", new SymbolProcessor(this, "skip"));
            symbolTable.add("info", new SymbolProcessor(this, "skip"));
            symbolTable.add("keywords", new SymbolProcessor(this, "skip"));
            symbolTable.add("operator", new SymbolProcessor(this, "skip"));
            symbolTable.add("pict", new SymbolProcessor(this, "pict"));
            symbolTable.add("printim", new SymbolProcessor(this, "skip"));
            symbolTable.add("private1", new SymbolProcessor(this, "skip"));
            symbolTable.add("revtim", new SymbolProcessor(this, "skip"));
            symbolTable.add("rxe", new SymbolProcessor(this, "skip"));
            symbolTable.add("stylesheet", new SymbolProcessor(this, "skip"));
            symbolTable.add("subject", new SymbolProcessor(this, "skip"));
            symbolTable.add("tc", new SymbolProcessor(this, "skip"));
            symbolTable.add("title", new SymbolProcessor(this, "skip"));
            symbolTable.add("txe", new SymbolProcessor(this, "skip"));
            symbolTable.add("xe", new SymbolProcessor(this, "skip"));
        }
        /// <summary>
        /// Base of the parser's exceptions. Each subclass passes a fixed message and false to
        /// LRuntimeException.
        /// </summary>
        public class RtfParserException : LRuntimeException {
            public RtfParserException(RtfToHTML outer, string message)
                : base(message,false) {
            }
        }
        public class StackUnderflowException : RtfParserException {
            public StackUnderflowException(RtfToHTML outer)
                : base(outer, "Stack underflow") {
            }
        }
        public class StackOverflowException : RtfParserException {
            public StackOverflowException(RtfToHTML outer)
                : base(outer, "Stack overflow") {
            }
        }
        public class InvalidHexException : RtfParserException {
            public InvalidHexException(RtfToHTML outer)
                : base(outer, "Invalid hex") {
            }
        }
        public class AssertionException : RtfParserException {
            public AssertionException(RtfToHTML outer)
                : base(outer, "Assertion") {
            }
        }
        public class EndOfStringException : RtfParserException {
            public EndOfStringException(RtfToHTML outer)
                : base(outer, "End of string") {
            }
        }
        /// <summary>
        /// Per-group parsing state. pushState copies it into each nested group, and popState brings
        /// back the saved copy.
        /// </summary>
        private class StackedFormat : System.ICloneable {
            public int textFormat;
            public Font font;
            public Color foregroundColor;
            public Color backgroundColor;
            public int mode;
            public StackedFormat(RtfToHTML outer) {
                textFormat = 0;
                mode = NORMAL_MODE;
            }
            /// <summary>
            /// Copying the mode is what lets a group nested inside a table carry on in that table's
            /// mode.
            /// </summary>
            public StackedFormat(RtfToHTML outer, StackedFormat prototype) {
                textFormat = prototype.textFormat;
                font = prototype.font;
                mode = prototype.mode;
                foregroundColor = prototype.foregroundColor;
                backgroundColor = prototype.backgroundColor;
            }
            /// <summary>
            /// A shallow copy; the Font and Color references are shared with the original.
            /// </summary>
            public object Clone() {
                return MemberwiseClone();
            }
        }
        /// <summary>
        /// When a page finishes loading, deletes the file its URL names, which removes the
        /// temporary file PreviewEditor wrote for it.
        /// </summary>
        public class PreviewBox : HTMLControl { // Preview Box
            public override void onDocumentReady(DocumentReadyEvent @event) {
                base.onDocumentReady(@event);
                string message = getURL();
                File.delete(message);
            }
        }
        /// <summary>
        /// RichEdit that re-encodes its RTF on every text change and shows the HTML in the linked
        /// control.
        /// </summary>
        public class PreviewEditor : RichEdit { // Text Editor
            public readonly HTMLControl hc;
            public PreviewEditor(HTMLControl hc) {
                this.hc = hc;
            }
            public override void onTextChanged(Event @event) {
                // Each change writes a new temporary .htm file, which PreviewBox deletes once it
                // has loaded.
                string hName = OSAdapter.getSingleton().getTempFileName(null, "HTMLTemp", ".htm");
                // A new converter for each change means the fonts, colors, flags and result from
                // the previous text are not carried over.
                RtfToHTML rth = new RtfToHTML();
                // All text is forced to blue, and tags left open are not closed.
                string page = rth.encode(getRTF(), Color.BLUE, false);
                System.Console.WriteLine(page);
                // The file is flushed and closed before setURL, so the control loads the complete
                // page.
                File hf = new File(hName, 2);
                hf.writeString(page);
                hf.flush();
                hf.close();
                hc.setURL(hName);
                base.onTextChanged(@event);
            }
        }
        /// <summary>
        /// Test window that puts the editor above the HTML preview.
        /// </summary>
        public class TestForm : Form { // Test Driver
            public readonly HTMLControl hc;
            public readonly RichEdit re;
            public TestForm(RichEdit re, HTMLControl hc) {
                this.re = re;
                this.hc = hc;
            }
            public override void onResize(Event @event) {
                Rectangle r = getClientRect();
                if (r == null) return;
                if (re == null || hc == null)
                    return;
                // An 8-pixel margin on each side (width - 16). The editor takes half the client
                // height minus 12, and the preview gets the same size 8 pixels below the editor's
                // bottom; for example, a 400 by 300 client area gives 384 by 138 for each.
                re.setSize(r.width - 16, (r.height / 2) - 12);
                hc.setSize(re.getSize());
                hc.setLocation(8, re.getBottom() + 8);
            }
        }
    }
}
