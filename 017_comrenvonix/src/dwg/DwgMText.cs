/*
 * Converts MText strings into three forms. getPlainTextLines splits on backslashes and strips
 * format codes, giving one plain string per paragraph. getAsRichTextStrings uses convertToTextInfo
 * and processMtextGroup to turn brace groups into formatted markup runs. createGDTAnnotation uses
 * setField to fill a tolerance annotation. Static helpers map between alignment flags and attach
 * points 1 to 9, and from code page ids to code page numbers. hangingBrace and emptyLine carry
 * state between getPlainTextLines and its helpers.
 */
using com.renvonix.engineering;
using com.renvonix.utils;
using com.fenvovio.jgl;
using com.ms.vjsharp.lang;


namespace com.renvonix.dwg
{
	public partial class DwgMText
	{
		
		private static DwgColorConverter colorConverter;
		
		private string mText;
		/// <summary>
		/// Base text height: \H codes ending in x scale it, and dividing by 0.35277777777777775
		/// gives the size, so the default 5.08 gives 14 (14.4 plus 0.5, truncated).
		/// </summary>
		private double fontSize = 5.08;
		/// <summary>
		/// A vertical flag (16, 32 or 64) plus a horizontal code in the low four bits, as
		/// getTextAlignment builds it; convertToTextInfo reads only the low bits.
		/// </summary>
		private int alignment = 32;
		/// <summary>
		/// Characters per line for wrap; 0 leaves the text unwrapped.
		/// </summary>
		private int widthWrap = 0;
		/// <summary>
		/// Starts at 1 and is only raised by wrap, once for each line feed it keeps or adds.
		/// </summary>
		private int noOfLines = 1;
		/// <summary>
		/// Set when a new line starts empty; getPlainTextLines drops that line if the flag is still
		/// set after the last token.
		/// </summary>
		private bool emptyLine;
		/// <summary>
		/// Set when a font code's opening brace was removed from the plain text, so that the next
		/// '}' met is removed too.
		/// </summary>
		private bool hangingBrace;
		/// <summary>
		/// Filled by setField with datum frames keyed 0 to 5.
		/// </summary>
		private Sequence datumFrames;
		/// <summary>MText drawing direction: left to right.</summary>
		public const int ACM_TEXT_DIR_L_TO_R = 1;
		private const string DELIMITER = "\\";
		private const string DOUBLE_SLASH = "\\\\";
		private const string DOUBLE_SLASH_PROXY = "\\/";
		private const string OPEN_BRACE = "{";
		private const string CLOSE_BRACE = "}";
		private const string FONT_SPECIFIC_DELIMITER = "|";
		private const string SEMICOLON = ";";
		private const string BEGIN_UNDERLINE = "\\L";
		private const string END_UNDERLINE = "\\l";
		private const string BEGIN_OVERLINE = "\\O";
		private const string END_OVERLINE = "\\o";
		private const string NON_BREAKING_SPACE = "\\~";
		private const int MAXIMUM_LINE_COUNT = 25;
		private const char LINEFEED = '\n';
		private const char CARRIAGE_RETURN = '\r';
		/// <summary>
		/// The values 0, 1 and 2 match the stages setField's pieceIndex passes through: diameter
		/// mark, tolerance text, material condition.
		/// </summary>
		private const int DIAMETER_CHECK = 0;
		private const int TEXT_CHECK = 1;
		private const int MC_CHECK = 2;
		
		public DwgMText(string newMText, double baseFontSize, int alignment)
		{
			this.mText = newMText;
			this.fontSize = baseFontSize;
			this.alignment = alignment;
		}

		/// <summary>
		/// Attach points run 1 to 9 in rows of three. Vertical 16 gives 1 to 3, 32 gives 4 to 6 and
		/// anything else 7 to 9. Within a row, horizontal 2 picks the middle, 1 the last and
		/// anything else the first, so (32, 1) gives 6.
		/// </summary>
		public static int getAttachPoint(int verticalAlignment, int horizontalAlignment)
		{
			int attachPoint;
			if (verticalAlignment == 16)
			{
				if (horizontalAlignment == 2)
				{
					attachPoint = 2;
					return attachPoint;
				}
				if (horizontalAlignment == 1)
				{
					attachPoint = 3;
					return attachPoint;
				}
				attachPoint = 1;
				return attachPoint;
			}
			if (verticalAlignment == 32)
			{
				if (horizontalAlignment == 2)
				{
					attachPoint = 5;
					return attachPoint;
				}
				if (horizontalAlignment == 1)
				{
					attachPoint = 6;
					return attachPoint;
				}
				attachPoint = 4;
				return attachPoint;
			}
			if (horizontalAlignment == 2)
			{
				attachPoint = 8;
				return attachPoint;
			}
			if (horizontalAlignment == 1)
			{
				attachPoint = 9;
				return attachPoint;
			}
			attachPoint = 7;
			return attachPoint;
		}

		/// <summary>
		/// Inverse of getAttachPoint: the vertical flag plus the horizontal code, so 6 gives 32 + 1
		/// = 33 and 8 gives 64 + 2 = 66. Unknown attach points fall back to 32, the field default.
		/// </summary>
		public static int getTextAlignment(int attachPt)
		{
			int textAlignment;
			switch (attachPt)
			{
			case 1:
				textAlignment = 16;
				return textAlignment;
			
			case 2:
				textAlignment = 18;
				return textAlignment;
			
			case 3:
				textAlignment = 17;
				return textAlignment;
			
			case 4:
				textAlignment = 32;
				return textAlignment;
			
			case 5:
				textAlignment = 34;
				return textAlignment;
			
			case 6:
				textAlignment = 33;
				return textAlignment;
			
			case 7:
				textAlignment = 64;
                return textAlignment;

			case 8:
				textAlignment = 66;
                return textAlignment;

			case 9:
				textAlignment = 65;
                return textAlignment;

			default:
                textAlignment = 32;
                return textAlignment;
			}
		}

		/// <summary>
		/// Ids 1 to 5 map to fixed code page numbers and 0 stays 0; any other id is returned
		/// unchanged, so 7 gives 7.
		/// </summary>
		public static int getCodePageNumber(int codePageId)
		{
			int codePage;
			switch (codePageId)
			{
			case 0:
				codePage = 0;
				return codePage;
			
			case 1:
				codePage = 932;
				return codePage;
			
			case 2:
				codePage = 950;
				return codePage;
			
			case 3:
				codePage = 949;
				return codePage;
			
			case 4:
				codePage = 1361;
				return codePage;
			
			case 5:
				codePage = 936;
				return codePage;
			}
			codePage = codePageId;
			return codePage;
		}

		public virtual int getNoOfLines()
		{
			int _noOfLines;
			_noOfLines = this.noOfLines;
			return _noOfLines;
		}

		/// <summary>
		/// Each token's first letter picks the helper that strips that format code, and every
		/// helper returns the index of the line it wrote to. For "abc\Pdef" the tokens are "abc"
		/// and "Pdef", giving the lines "abc" and "def".
		/// </summary>
		public virtual string[] getPlainTextLines()
		{
			int lineIndex = -1;
            string token = "";
            this.emptyLine = false;
            // Capacity covers every possible token, with at least the default line count.
            string[] lines = new string[global::System.Math.Max(DwgMText.MAXIMUM_LINE_COUNT, StringImpl.length(this.mText) + 1)];
			string source = this.mText;
			string formatCode = "";
			if(StringImpl.startsWith(source, DwgMText.DELIMITER))
			{
				lineIndex = 0;
				lines[0] = "";
			}
			// Consecutive backslashes produce no empty tokens, so an escaped backslash leaves
			// nothing in the output.
			java.util.StringTokenizer stringTokenizer = new java.util.StringTokenizer(source, DwgMText.DELIMITER);
            while (stringTokenizer.hasMoreTokens())
            {
                token = stringTokenizer.nextToken();
                // Closes a font group opened in an earlier token; only the first '}' is removed.
                if (this.hangingBrace)
                {
                    int braceIndex = StringImpl.indexOf(token, DwgMText.CLOSE_BRACE);
                    if (braceIndex > -1)
                    {
                        token = new java.lang.StringBuffer().append(StringImpl.substring(token, 0, braceIndex)).append(StringImpl.substring(token, braceIndex + 1)).ToString();
                        this.hangingBrace = false;
                    }
                }
                // Cleared for every token, so only a paragraph break that is the last token counts
                // as a trailing empty line.
                this.emptyLine = false;
                formatCode = ((StringImpl.length(token) > 0) ? StringImpl.substring(token, 0, 1) : "");
                if (StringImpl.equals(formatCode, "P") || lineIndex < 0)
                {
                    lineIndex = this.processNewlineInformation(lines, token, lineIndex);
                }
                else if (StringImpl.equals(formatCode, "W") || StringImpl.equals(formatCode, "H"))
                {
                    lineIndex = this.extractFontSizeInformation(lines, token, lineIndex);
                }
                else if (StringImpl.equals(formatCode, "M") || StringImpl.equals(formatCode, "U"))
                {
                    lineIndex = this.extractCharacterInformation(lines, token, lineIndex);
                }
                else if (StringImpl.equals(formatCode, "f"))
                {
                    lineIndex = this.extractFontInformation(lines, token, lineIndex, true);
                }
                else if (StringImpl.equals(formatCode, "S") || StringImpl.equals(formatCode, "T") || StringImpl.equals(formatCode, "Q") || StringImpl.equals(formatCode, "A"))
                {
                    lineIndex = this.extractMiscellaneousInformation(lines, token, lineIndex);
                }
                else
                {
                    // Tokens with any other first character are appended whole, code letter
                    // included.
                    lines[lineIndex] = StringImpl.concat(lines[lineIndex], token);
                }
            }
            // Drops a final empty paragraph, such as the one left by text ending in "\P".
            if (this.emptyLine)
            {
                lineIndex--;
            }
            // With no tokens, as for an empty MText, lineIndex stays -1 and an empty array is
            // returned.
            string[] plainLines = new string[lineIndex + 1];
			java.lang.System.arraycopy(lines, 0, plainLines, 0, lineIndex + 1);
			return plainLines;

		}

		/// <summary>
		/// Each paragraph with at least one markup becomes a pair of its RTF text and its stacking
		/// code. Paragraphs without markups are left out, such as the empty one left by a trailing
		/// \P.
		/// </summary>
		public virtual Sequence getAsRichTextStrings(int codepage)
		{
			Sequence convertToTextInfo = this.convertToTextInfo(codepage);
			Sequence sequence = new com.fenvovio.jgl.Array();
			ForwardIterator forwardIterator = convertToTextInfo.start();
			while (forwardIterator.hasMoreElements())
			{
				com.renvonix.utils.StringHelper.TextInfo textInfo = (com.renvonix.utils.StringHelper.TextInfo)forwardIterator.nextElement();
				if (textInfo.getTextMarkups().size() != 0)
				{
					sequence.add(new Pair(textInfo.getAsRTF(), new java.lang.Integer(textInfo.getStackingCode())));
				}
			}
			return sequence;
		}

		public virtual void setWidthWrap(int noOfCharactersPerLine)
		{
			this.widthWrap = noOfCharactersPerLine;
		}

		/// <summary>
		/// Splits the MText at each unescaped '}' into groups for processMtextGroup. A '{' is
		/// dropped without starting a group, so "ab{\Lc}d" yields the groups "ab\Lc" and "d". Text
		/// after the last '}' is processed as a final group.
		/// </summary>
		private Sequence convertToTextInfo(int codepage)
		{
			int horizontalAlignment = 0;
            // Bit 2 is tested before bit 1, so alignment 34 gives 2, 33 gives 1, and a low nibble
            // of 3 gives 2.
            if ((this.alignment & 15 & 2) > 0)
            {
                horizontalAlignment = 2;
            }
            else if ((this.alignment & 15 & 1) > 0)
            {
                horizontalAlignment = 1;
            }
            Array textInfos = new com.fenvovio.jgl.Array();
			com.renvonix.utils.StringHelper.TextInfo textInfo = new com.renvonix.utils.StringHelper.TextInfo(horizontalAlignment, codepage);
			textInfos.@add(textInfo);
			java.lang.StringBuffer stringBuffer = new java.lang.StringBuffer();
			com.renvonix.utils.StringHelper.TextStream textStream = new com.renvonix.utils.StringHelper.TextStream(this.mText);
			while (textStream.hasMoreChar())
			{
				char @char = textStream.getChar();
				switch (@char)
				{
				case '{':
					break;
				case '}':
					this.processMtextGroup(textInfos, stringBuffer, codepage);
					stringBuffer = new java.lang.StringBuffer();
					break;
				// A backslash and the character after it are copied as a pair, so an escaped brace
				// never opens or closes a group.
				case '\\':
					stringBuffer.append(@char);
					stringBuffer.append(textStream.getChar());
					break;
				default:
					stringBuffer.append(@char);
					break;
				}
			}
			this.processMtextGroup(textInfos, stringBuffer, codepage);
			return textInfos;
		}

		/// <summary>
		/// Adds one brace group of the MText to the last paragraph of textInfos as text markups.
		/// "\\fName|b1|i1;" sets the font, "\\Hn;" the height ("nx" times the base height),
		/// "\\L" and "\\l" underline on and off, "\\P" starts a new paragraph, "\\~" is a space,
		/// an escaped "\\", "{" or "}" is that character; other codes are skipped up to their ';'.
		/// </summary>
		private void processMtextGroup(Array textInfos, java.lang.StringBuffer group, int codepage)
		{
			string text = group.ToString();
			string fontName = "Arial";
			bool bold = false;
			bool italics = false;
			bool underline = false;
			// These defaults are reset for every group, so formatting set inside a group ends at
			// its '}'.
			double height = this.fontSize;
			System.Text.StringBuilder run = new System.Text.StringBuilder();
			int i = 0;
			// Runs one step past the end and treats that position like a code, so the last run is
			// flushed.
			while (i <= text.Length)
			{
				char ch = (i < text.Length) ? text[i] : '\\';
				char code = (i + 1 < text.Length) ? text[i + 1] : '\0';
				// Only codes that change font, height, underline or paragraph end a run; other
				// text and escapes such as \~ join the current run.
				bool endsRun = (i == text.Length) || (ch == '\\' && "fFHLlP".IndexOf(code) >= 0);
				if (endsRun && run.Length > 0)
				{
					// Size from the current height, rounded by adding 0.5 and truncating, and
					// never below 1.
					int size = com.ms.vjsharp.util.Utilities.doubleToInt(height / 0.35277777777777775 + 0.5);
					((com.renvonix.utils.StringHelper.TextInfo) textInfos.back()).add(new com.renvonix.utils.StringHelper.TextMarkup(run.ToString(), (size == 0) ? 1 : size, fontName, bold, italics, underline, 0, 0));
					run.Length = 0;
				}
				if (i == text.Length)
				{
					break;
				}
				if (ch != '\\')
				{
					run.Append(ch);
					i++;
					continue;
				}
				int end = text.IndexOf(';', i);
				switch (code)
				{
					case 'f':
					case 'F':
						// The fields between the code and ';' are split on '|': "\fArial|b1|i0;"
						// sets font Arial with bold on and italics off. Flags are looked for only
						// after the name.
						string[] font = text.Substring(i + 2, ((end < 0) ? text.Length : end) - i - 2).Split('|');
						fontName = font[0];
						bold = System.Array.IndexOf(font, "b1") > 0;
						italics = System.Array.IndexOf(font, "i1") > 0;
						i = (end < 0) ? text.Length : end + 1;
						break;
					case 'H':
						// "\H2x;" multiplies the base height by 2, while "\H3;" sets 3 directly; a
						// value that does not parse leaves the height unchanged.
						string value = text.Substring(i + 2, ((end < 0) ? text.Length : end) - i - 2);
						double number;
						if (double.TryParse(value.TrimEnd('x', 'X'), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out number))
						{
							height = value.EndsWith("x") || value.EndsWith("X") ? this.fontSize * number : number;
						}
						i = (end < 0) ? text.Length : end + 1;
						break;
					case 'L':
					case 'l':
						underline = (code == 'L');
						i += 2;
						break;
					case 'P':
						// The run before the code was already flushed into the old paragraph,
						// because P ends runs; the new paragraph is built from the old one.
						textInfos.add(new com.renvonix.utils.StringHelper.TextInfo((com.renvonix.utils.StringHelper.TextInfo) textInfos.back()));
						i += 2;
						break;
					case '~':
						run.Append(' ');
						i += 2;
						break;
					case '\\':
					case '{':
					case '}':
						run.Append(code);
						i += 2;
						break;
					default:
						// A code with no ';' after it skips the rest of the group.
						i = (end < 0) ? text.Length : end + 1;
						break;
				}
			}
		}

		/// <summary>
		/// The annotation of an AutoCAD tolerance frame. A text without field separators ("%%v")
		/// names a datum; otherwise each line ("^J") is a row of the frame, and its fields are the
		/// symbol, the two tolerances and the datums (keys 0 to 5 in the first row, 10 to 15 in
		/// the second, see setField).
		/// </summary>
		public virtual Annotation createGDTAnnotation(AnnotationOptions annotationOptions, EntityHeaderProperties headerProperties)
		{
			if (StringImpl.indexOf(this.mText, "%%v") < 0)
			{
				return new DatumAnnotation(annotationOptions, headerProperties);
			}
			GDTAnnotation annotation = new GDTAnnotation(annotationOptions, new UnitOptions(), headerProperties);
			string[] rows = this.mText.Split(new string[] { "^J" }, System.StringSplitOptions.None);
			// Only two rows and six fields per row are read. The key is row * 10 + field, so the
			// third field of the second row is key 12. Empty fields are skipped, and their setters
			// are not called.
			for (int row = 0; row < rows.Length && row < 2; row++)
			{
				string[] fields = rows[row].Split(new string[] { "%%v" }, System.StringSplitOptions.None);
				for (int field = 0; field < fields.Length && field < 6; field++)
				{
					if (fields[field].Length > 0)
					{
						setField(fields[field], row * 10 + field, annotation);
					}
				}
			}
			return annotation;
		}

		/// <summary>
		/// Each digit is added and the total multiplied by 10, and the final division undoes the
		/// last multiplication: "42x" goes 4, 40, 44, 440 and then returns 44 after dividing. The
		/// first non-digit is pushed back for the caller.
		/// </summary>
		private int getNumber(com.renvonix.utils.StringHelper.TextStream textStream)
		{
			int number = 0;
			char @char;
			while (java.lang.Character.isDigit(@char = textStream.getChar()))
			{
				number += @char - '0';
				number *= 10;
			}
			number /= 10;
			textStream.unGetChar();
			return number;
		}

		/// <summary>
		/// Same conversion as processMtextGroup, applied to the base height after scaling: scale 2
		/// on the default 5.08 gives 28.8, plus 0.5, truncated to 29.
		/// </summary>
		private int getFontSizeAsPoints(double scale)
		{
			int doubleToInt = com.ms.vjsharp.util.Utilities.doubleToInt(this.fontSize * scale / 0.35277777777777775 + 0.5);
			if (doubleToInt == 0)
			{
				doubleToInt = 1;
			}
			return doubleToInt;
		}

		/// <summary>
		/// Drops a font code up to its ';' and appends the rest of the token. For "{\fArial;Hi}"
		/// the tokens are "{" and "fArial;Hi}". The '{' already on the line is removed and
		/// hangingBrace is set, then the '}' here is removed, leaving "Hi". A token without ';' is
		/// appended whole.
		/// </summary>
		private int extractFontInformation(string[] lines, string thisLineText, int currentLineIndex, bool examineFont)
		{
			int semicolonIndex = StringImpl.indexOf(thisLineText, DwgMText.SEMICOLON);
            if (semicolonIndex > -1)
            {
                if (examineFont)
                {
                    string fontSpec = StringImpl.substring(thisLineText, 1, semicolonIndex);
                    java.util.StringTokenizer stringTokenizer = new java.util.StringTokenizer(fontSpec, DwgMText.FONT_SPECIFIC_DELIMITER);
                    if (stringTokenizer.hasMoreTokens())
                    {
                        string fontName = stringTokenizer.nextToken();
                    }
                }
                thisLineText = StringImpl.substring(thisLineText, semicolonIndex + 1);
                if (StringImpl.length(lines[currentLineIndex]) > 0 && StringImpl.endsWith(lines[currentLineIndex], DwgMText.OPEN_BRACE))
                {
                    lines[currentLineIndex] = StringImpl.substring(lines[currentLineIndex], 0, StringImpl.length(lines[currentLineIndex]) - 1);
                    this.hangingBrace = true;
                }
                else if (currentLineIndex > 0 && StringImpl.length(lines[currentLineIndex - 1]) > 0 && StringImpl.endsWith(lines[currentLineIndex - 1], DwgMText.OPEN_BRACE))
                {
                    lines[currentLineIndex - 1] = StringImpl.substring(lines[currentLineIndex - 1], 0, StringImpl.length(lines[currentLineIndex - 1]) - 1);
                    this.hangingBrace = true;
                }
                if (this.hangingBrace)
                {
                    int braceIndex = StringImpl.indexOf(thisLineText, DwgMText.CLOSE_BRACE);
                    if (braceIndex > -1)
                    {
                        thisLineText = new java.lang.StringBuffer().append(StringImpl.substring(thisLineText, 0, braceIndex)).append(StringImpl.substring(thisLineText, braceIndex + 1)).ToString();
                        this.hangingBrace = false;
                    }
                }
            }
            lines[currentLineIndex] = StringImpl.concat(lines[currentLineIndex], thisLineText);
            return currentLineIndex;
		}

		/// <summary>
		/// Drops everything up to and including the first ';', so "A1;text" adds "text"; without a
		/// ';', the whole token is kept, code letter included.
		/// </summary>
		private int extractMiscellaneousInformation(string[] lines, string thisLineText, int currentLineIndex)
		{
			int semicolonIndex = StringImpl.indexOf(thisLineText, DwgMText.SEMICOLON);
            if (semicolonIndex > -1)
            {
                thisLineText = StringImpl.substring(thisLineText, semicolonIndex + 1);
            }
            lines[currentLineIndex] = StringImpl.concat(lines[currentLineIndex], thisLineText);
            return currentLineIndex;
		}

		/// <summary>
		/// Handles the token like extractMiscellaneousInformation: "H2.5x;abc" adds "abc".
		/// </summary>
		private int extractFontSizeInformation(string[] lines, string thisLineText, int currentLineIndex)
		{
			int semicolonIndex = StringImpl.indexOf(thisLineText, DwgMText.SEMICOLON);
            if (semicolonIndex > -1)
            {
                thisLineText = StringImpl.substring(thisLineText, semicolonIndex + 1);
            }
            lines[currentLineIndex] = StringImpl.concat(lines[currentLineIndex], thisLineText);
            return currentLineIndex;
		}

		/// <summary>
		/// For a token like "U+1234rest", the letter, the '+' and four characters are dropped and
		/// "rest" is appended; the code itself is not turned into a character. Tokens of five
		/// characters or fewer are kept whole.
		/// </summary>
		private int extractCharacterInformation(string[] lines, string thisLineText, int currentLineIndex)
		{
			if (StringImpl.length(thisLineText) > 5 && StringImpl.equals(StringImpl.substring(thisLineText, 1, 2), "+"))
			{
				thisLineText = StringImpl.substring(thisLineText, 6);
			}
            lines[currentLineIndex] = StringImpl.concat(lines[currentLineIndex], thisLineText);
            return currentLineIndex;
		}

		private int processNewlineInformation(string[] lines, string thisLineText, int currentLineIndex)
		{
			if (currentLineIndex >= 0)
			{
				thisLineText = StringImpl.substring(thisLineText, 1);
			}
			string lineText = thisLineText;
			int previousLineIndex = currentLineIndex;
			currentLineIndex = previousLineIndex + 1;
			lines[currentLineIndex] = lineText;
			if (StringImpl.length(thisLineText) == 0)
			{
				this.emptyLine = true;
			}
			return currentLineIndex;
		}

		/// <summary>
		/// Splits a field on its "{\F...;x}" groups and steps pieceIndex through its stages: 0
		/// reads a diameter mark "n", 1 collects tolerance text, and 2 reads a material condition.
		/// For "{\Ff;n}0.5{\Ff;m}", status becomes true, value "0.5" and materialCondition 1. The
		/// key then picks the annotation setters that receive these values.
		/// </summary>
		private void setField(string toleranceString, int key, GDTAnnotation annotation)
		{
			bool status = false;
			int materialCondition = 0;
			string value = "";
			int pieceIndex = 0;
			string piece = "";
			int fontStart = -1;
			string remaining = toleranceString;
            while ((remaining != null) && ((fontStart = StringImpl.indexOf(remaining, "{\\F")) > -1))
            {
                if (fontStart > 0)
                {
                    piece = StringImpl.substring(remaining, 0, fontStart);
                    remaining = StringImpl.substring(remaining, fontStart);
                    // Text before the first group means there is no diameter mark, so the stage
                    // moves on to tolerance text.
                    if (pieceIndex == 0)
                    {
                        pieceIndex++;
                    }
                }
                else if (fontStart == 0)
                {
                    int semicolonIndex = StringImpl.indexOf(remaining, DwgMText.SEMICOLON, fontStart + 3);
                    int closeBraceIndex = (semicolonIndex == -1) ? -1 : StringImpl.indexOf(remaining, DwgMText.CLOSE_BRACE, semicolonIndex);
                    if (semicolonIndex > -1 && closeBraceIndex > -1)
                    {
                        piece = StringImpl.substring(remaining, semicolonIndex + 1, closeBraceIndex);
                        // A first group other than "n" skips the diameter stage, and "m", "l" or
                        // "s" go straight to the material condition.
                        if (pieceIndex == 0 && !StringImpl.equals(piece, "n"))
                        {
                            pieceIndex++;
                            if (StringImpl.equals(piece, "m") || StringImpl.equals(piece, "l") || StringImpl.equals(piece, "s"))
                            {
                                pieceIndex++;
                            }
                        }
                        remaining = StringImpl.substring(remaining, closeBraceIndex + 1);
                    }
                }
                switch (pieceIndex)
                {
                    case 0:
                        {
                            int diametrical;
                            if (fontStart == 0 && StringImpl.equals(piece, "n"))
                            {
                                diametrical = 1;
                            }
                            else
                            {
                                diametrical = 0;
                            }
                            status = (diametrical != 0);
                            break;
                        }
                    case 1:
                        value = StringImpl.concat(value, piece);
                        break;
                    case 2:
                        materialCondition = this.findMC(piece);
                        break;
                }
                pieceIndex++;
            }
            // Text after the last group, or the whole field if it has no group, is added to the
            // tolerance unless a material condition was reached; plain "A" gives the value "A".
            if (pieceIndex < 2 && remaining != null)
            {
                value = StringImpl.concat(value, remaining);
            }
            switch (key)
            {
                case 0:
                    annotation.setSymbolPatternIndex(GDTAnnotation.getSymbolIndexForString(value));
                    break;
                case 1:
                    annotation.setTolerance1Pattern(value);
                    annotation.setPatternDiametrical(status);
                    annotation.setTolMCIndex1Pattern(materialCondition);
                    break;
                case 2:
                    annotation.setTolerance2Pattern(value);
                    annotation.setPattern2Diametrical(status);
                    annotation.setTolMCIndex2Pattern(materialCondition);
                    break;
                case 10:
                    annotation.setSymbolRelativeIndex(GDTAnnotation.getSymbolIndexForString(value));
                    break;
                case 11:
                    annotation.setTolerance1Relative(value);
                    annotation.setDiametrical(status);
                    annotation.setTolMCIndex1Relative(materialCondition);
                    break;
                case 12:
                    annotation.setTolerance2Relative(value);
                    annotation.setRelative2Diametrical(status);
                    annotation.setTolMCIndex2Relative(materialCondition);
                    break;
                default:
                    switch (key)
                    {
                        case 3:
                        case 4:
                        case 5:
                        case 13:
                        case 14:
                        case 15:
                        {
                            DatumFrame datumFrame = new DatumFrame();
                            if (value == null || StringImpl.length(value) == 0)
                            {
                                datumFrame.clearDatums();
                            }
                            else
                            {
                                datumFrame.setDatums(this.getDatums(value));
                                datumFrame.setMCIndex(materialCondition);
                            }
                            // Keys 3 to 5 keep their number, and 13 to 15 become 0 to 2.
                            this.datumFrames.put((key <= 10) ? key : (key - 13), datumFrame);
                            break;
                        }
                        case 20:
                            // Only material condition 4, which findMC gives for "p", marks the
                            // annotation as projected.
                            annotation.setProjected(materialCondition == 4 ? true : false);
                            annotation.setProjectionHeight(value);
                            break;
                    }
                    break;
            }
        }

		/// <summary>
		/// "m", "l", "s" and "p" give 1 to 4; anything else, including "n", gives 0.
		/// </summary>
		private int findMC(string @string)
		{
			int result;
			if (StringImpl.equals(@string, "m"))
			{
				result = 1;
			}
			else if (StringImpl.equals(@string, "l"))
			{
				result = 2;
			}
			else if (StringImpl.equals(@string, "s"))
			{
				result = 3;
			}
			else if (StringImpl.equals(@string, "p"))
			{
				result = 4;
			}
			else
			{
				result = 0;
			}
			return result;
		}

		/// <summary>
		/// Splits on '-', so "A-B-C" gives A, B and C. With no dash, or with a dash only at the
		/// very start, the whole string is one datum. A trailing dash leaves an empty last datum:
		/// "A-" gives A and "".
		/// </summary>
		private Sequence getDatums(string composite)
		{
			int dashIndex = StringImpl.indexOf(composite, "-");
            Sequence result;
			if (dashIndex < 1)
			{
				result = new Array(1, composite);
			}
			else
			{
				Array datums = new com.fenvovio.jgl.Array();
				while (StringImpl.length(composite) > dashIndex)
				{
					datums.@add(StringImpl.substring(composite, 0, dashIndex));
					composite = StringImpl.substring(composite, dashIndex + 1);
					dashIndex = StringImpl.indexOf(composite, "-");
					if (dashIndex == -1)
					{
						break;
					}
				}
				datums.@add(composite);
				result = datums;
			}
			return result;
		}

		private bool isHexDigit(char ch)
		{
			return ch >= '0' && ch <= '9' || (ch >= 'A' && ch <= 'F') || (ch >= 'a' && ch <= 'f');
		}

		/// <summary>
		/// Once a line reaches widthWrap characters, it breaks after the last space and pushes the
		/// partial word back to start the next line. With widthWrap 5, "ab cd ef" becomes "ab \ncd
		/// ef": at 'd' the line is 5 long, so "cd" is pushed back and "ab " is emitted. A line with
		/// no space yet is never broken, so a longer word stays whole.
		/// </summary>
		private string wrap(string textData)
		{
			string result;
			if (this.widthWrap == 0)
			{
				result = textData;
			}
			else
			{
				com.renvonix.utils.StringHelper.TextStream textStream = new com.renvonix.utils.StringHelper.TextStream(textData);
				java.lang.StringBuffer stringBuffer = new java.lang.StringBuffer();
				int lineStart = 0;
				int position = 0;
				int wordLength = 0;
				int spaceCount = 0;
				while (textStream.hasMoreChar())
				{
					char @char = textStream.getChar();
					position++;
					// An existing line feed is kept and restarts the count for the next line.
					if (@char == DwgMText.LINEFEED)
					{
						stringBuffer.append(StringImpl.substring(textData, lineStart, position));
						lineStart = position;
						wordLength = 0;
						spaceCount = 0;
						this.noOfLines++;
					}
					else if (@char == ' ')
					{
						wordLength = 0;
						spaceCount++;
					}
					else
					{
						wordLength++;
					}
					if (position - lineStart >= this.widthWrap && spaceCount > 0)
					{
						// At the end of the text, nothing is pushed back and no line feed is
						// added.
						int pushBackCount = (!textStream.hasMoreChar()) ? 0 : wordLength;
						position -= pushBackCount;
						if (position - lineStart > 0)
						{
							stringBuffer.append(StringImpl.substring(textData, lineStart, position));
						}
						if (textStream.hasMoreChar())
						{
							stringBuffer.append(DwgMText.LINEFEED);
							spaceCount = 0;
							this.noOfLines++;
						}
						for (int i = 0; i < pushBackCount; i++)
						{
							textStream.unGetChar();
						}
						lineStart = position;
						wordLength = 0;
					}
				}
				stringBuffer.append(StringImpl.substring(textData, lineStart, position));
				result = stringBuffer.ToString();
			}
			return result;
		}

		/// <summary>
		/// Passes this to ObjectImpl.clone, then returns the shallow copy made by
		/// Object.MemberwiseClone.
		/// </summary>
		public virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
