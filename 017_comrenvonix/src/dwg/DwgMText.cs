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
		private double fontSize = 5.08;
		private int alignment = 32;
		private int widthWrap = 0;
		private int noOfLines = 1;
		private bool emptyLine;
		private bool hangingBrace;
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
		private const int DIAMETER_CHECK = 0;
		private const int TEXT_CHECK = 1;
		private const int MC_CHECK = 2;
		
		public DwgMText(string newMText, double baseFontSize, int alignment)
		{
			this.mText = newMText;
			this.fontSize = baseFontSize;
			this.alignment = alignment;
		}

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

		public virtual string[] getPlainTextLines()
		{
			// -1 means no line has been started yet, so the first token always opens line 0
			// through processNewlineInformation.
			int num = -1;
            string text = "";
            this.emptyLine = false;
            // Capacity covers every possible token, with at least the default line count.
            string[] array = new string[global::System.Math.Max(DwgMText.MAXIMUM_LINE_COUNT, StringImpl.length(this.mText) + 1)];
			string text2 = this.mText;
			string text3 = "";
			// The tokenizer drops a leading delimiter, so a string starting with one is treated as
			// already having an open, empty line 0.
			if(StringImpl.startsWith(text2, DwgMText.DELIMITER))
			{
				num = 0;
				array[0] = "";
			}
			java.util.StringTokenizer stringTokenizer = new java.util.StringTokenizer(text2, DwgMText.DELIMITER);
            while (stringTokenizer.hasMoreTokens())
            {
                text = stringTokenizer.nextToken();
                // A brace left open by a font code is closed by removing the first closing brace
                // in the next tokens.
                if (this.hangingBrace)
                {
                    int num2 = StringImpl.indexOf(text, DwgMText.CLOSE_BRACE);
                    if (num2 > -1)
                    {
                        text = new java.lang.StringBuffer().append(StringImpl.substring(text, 0, num2)).append(StringImpl.substring(text, num2 + 1)).ToString();
                        this.hangingBrace = false;
                    }
                }
                this.emptyLine = false;
                text3 = ((StringImpl.length(text) > 0) ? StringImpl.substring(text, 0, 1) : "");
                // The first character after a backslash selects the format code; unmatched tokens
                // are appended as plain text, so escaped characters lose their backslash.
                if (StringImpl.equals(text3, "P") || num < 0)
                {
                    num = this.processNewlineInformation(array, text, num);
                }
                else if (StringImpl.equals(text3, "W") || StringImpl.equals(text3, "H"))
                {
                    num = this.extractFontSizeInformation(array, text, num);
                }
                else if (StringImpl.equals(text3, "M") || StringImpl.equals(text3, "U"))
                {
                    num = this.extractCharacterInformation(array, text, num);
                }
                else if (StringImpl.equals(text3, "f"))
                {
                    num = this.extractFontInformation(array, text, num, true);
                }
                else if (StringImpl.equals(text3, "S") || StringImpl.equals(text3, "T") || StringImpl.equals(text3, "Q") || StringImpl.equals(text3, "A"))
                {
                    num = this.extractMiscellaneousInformation(array, text, num);
                }
                else
                {
                    array[num] = StringImpl.concat(array[num], text);
                }
            }
            // A trailing empty paragraph is dropped from the result; with -1 lines left this
            // yields an empty array.
            if (this.emptyLine)
            {
                num--;
            }
            string[] array2 = new string[num + 1];
			java.lang.System.arraycopy(array, 0, array2, 0, num + 1);
			return array2;

		}

		public virtual Sequence getAsRichTextStrings(int codepage)
		{
			Sequence convertToTextInfo = this.convertToTextInfo(codepage);
			Sequence sequence = new com.fenvovio.jgl.Array();
			ForwardIterator forwardIterator = ((Container)convertToTextInfo).start();
			while (forwardIterator.hasMoreElements())
			{
				com.renvonix.utils.StringHelper.TextInfo textInfo = (com.renvonix.utils.StringHelper.TextInfo)forwardIterator.nextElement();
				// Groups that collected no markups are left out of the rich text result.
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

		private Sequence convertToTextInfo(int codepage)
		{
			int num = 0;
            // Only the low four bits hold the horizontal part; 2 is tested before 1, e.g. 34 gives
            // 2 and 33 gives 1.
            if ((this.alignment & 15 & 2) > 0)
            {
                num = 2;
            }
            else if ((this.alignment & 15 & 1) > 0)
            {
                num = 1;
            }
            Array array = new com.fenvovio.jgl.Array();
			com.renvonix.utils.StringHelper.TextInfo textInfo = new com.renvonix.utils.StringHelper.TextInfo(num, codepage);
			array.@add(textInfo);
			java.lang.StringBuffer stringBuffer = new java.lang.StringBuffer();
			com.renvonix.utils.StringHelper.TextStream textStream = new com.renvonix.utils.StringHelper.TextStream(this.mText);
			while (textStream.hasMoreChar())
			{
				char @char = textStream.getChar();
				switch (@char)
				{
				// Braces delimit groups: each closing brace flushes the buffered group, and the
				// tail after the last one is flushed at the end.
				case '{':
					break;
				case '}':
					this.processMtextGroup(array, stringBuffer, codepage);
					stringBuffer = new java.lang.StringBuffer();
					break;
				case '\\':
					stringBuffer.append(@char);
					// An escape keeps its following character with it, so an escaped brace is not
					// taken as a group boundary.
					stringBuffer.append(textStream.getChar());
					break;
				default:
					stringBuffer.append(@char);
					break;
				}
			}
			this.processMtextGroup(array, stringBuffer, codepage);
			return array;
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
			double height = this.fontSize;
			System.Text.StringBuilder run = new System.Text.StringBuilder();
			int i = 0;
			while (i <= text.Length)
			{
				char ch = (i < text.Length) ? text[i] : '\\';
				char code = (i + 1 < text.Length) ? text[i + 1] : '\0';
				bool endsRun = (i == text.Length) || (ch == '\\' && "fFHLlP".IndexOf(code) >= 0);
				if (endsRun && run.Length > 0)
				{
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
						string[] font = text.Substring(i + 2, ((end < 0) ? text.Length : end) - i - 2).Split('|');
						fontName = font[0];
						bold = System.Array.IndexOf(font, "b1") > 0;
						italics = System.Array.IndexOf(font, "i1") > 0;
						i = (end < 0) ? text.Length : end + 1;
						break;
					case 'H':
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

		private int getNumber(com.renvonix.utils.StringHelper.TextStream textStream)
		{
			int num = 0;
			char @char;
			while (java.lang.Character.isDigit(@char = textStream.getChar()))
			{
				// Adds then multiplies, then divides once at the end; for "42" this gives
				// (4*10+2)*10/10 = 42.
				num += (int)(@char - '0');
				num *= 10;
			}
			num /= 10;
			// The first non-digit was consumed by the loop and is pushed back for the caller.
			textStream.unGetChar();
			return num;
		}

		private int getFontSizeAsPoints(double scale)
		{
			// Converts millimetres to points (one point is 0.3527 mm) with rounding; e.g. 5.08 at
			// scale 1 gives 14.9, rounded to 15, and never less than 1.
			int doubleToInt = com.ms.vjsharp.util.Utilities.doubleToInt(this.fontSize * scale / 0.35277777777777775 + 0.5);
			if (doubleToInt == 0)
			{
				doubleToInt = 1;
			}
			return doubleToInt;
		}

		private int extractFontInformation(string[] lines, string thisLineText, int currentLineIndex, bool examineFont)
		{
			int num = StringImpl.indexOf(thisLineText, DwgMText.SEMICOLON);
            if (num > -1)
            {
                if (examineFont)
                {
                    string @string = StringImpl.substring(thisLineText, 1, num);
                    java.util.StringTokenizer stringTokenizer = new java.util.StringTokenizer(@string, DwgMText.FONT_SPECIFIC_DELIMITER);
                    if (stringTokenizer.hasMoreTokens())
                    {
                        string text = stringTokenizer.nextToken();
                    }
                }
                thisLineText = StringImpl.substring(thisLineText, num + 1);
                // A font code right after an opening brace removes that brace from the output and
                // marks it hanging, so its matching closing brace is removed too.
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
                    int num2 = StringImpl.indexOf(thisLineText, DwgMText.CLOSE_BRACE);
                    if (num2 > -1)
                    {
                        thisLineText = new java.lang.StringBuffer().append(StringImpl.substring(thisLineText, 0, num2)).append(StringImpl.substring(thisLineText, num2 + 1)).ToString();
                        this.hangingBrace = false;
                    }
                }
            }
            lines[currentLineIndex] = StringImpl.concat(lines[currentLineIndex], thisLineText);
            return currentLineIndex;
		}

		private int extractMiscellaneousInformation(string[] lines, string thisLineText, int currentLineIndex)
		{
			int num = StringImpl.indexOf(thisLineText, DwgMText.SEMICOLON);
            if (num > -1)
            {
                thisLineText = StringImpl.substring(thisLineText, num + 1);
            }
            lines[currentLineIndex] = StringImpl.concat(lines[currentLineIndex], thisLineText);
            return currentLineIndex;
		}

		private int extractFontSizeInformation(string[] lines, string thisLineText, int currentLineIndex)
		{
			int num = StringImpl.indexOf(thisLineText, DwgMText.SEMICOLON);
            if (num > -1)
            {
                thisLineText = StringImpl.substring(thisLineText, num + 1);
            }
            lines[currentLineIndex] = StringImpl.concat(lines[currentLineIndex], thisLineText);
            return currentLineIndex;
		}

		private int extractCharacterInformation(string[] lines, string thisLineText, int currentLineIndex)
		{
			// Skips a six-character code of the form "U+xxxx" or "M+..." when a plus follows the
			// code letter.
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
				// The leading "P" is cut only for real paragraph breaks; the very first token
				// (index -1) is kept whole.
				thisLineText = StringImpl.substring(thisLineText, 1);
			}
			string str = thisLineText;
			int num = currentLineIndex;
			currentLineIndex = num + 1;
			lines[currentLineIndex] = str;
			if (StringImpl.length(thisLineText) == 0)
			{
				this.emptyLine = true;
			}
			return currentLineIndex;
		}

		private void setField(string toleranceString, int key, GDTAnnotation annotation)
		{
			bool status = false;
			int _mc = 0;
			string text = "";
			int num = 0;
			string text2 = "";
			int num2 = -1;
			string text3 = toleranceString;
            // Walks font-switched pieces in order: an "n" font as the first piece marks
            // diametrical, then the first text piece is the value, and the following piece is read
            // as a material condition.
            while ((text3 != null) && ((num2 = StringImpl.indexOf(text3, "{\\F")) > -1))
            {
                if (num2 > 0)
                {
                    text2 = StringImpl.substring(text3, 0, num2);
                    text3 = StringImpl.substring(text3, num2);
                    if (num == 0)
                    {
                        num++;
                    }
                }
                else if (num2 == 0)
                {
                    int num3 = StringImpl.indexOf(text3, DwgMText.SEMICOLON, num2 + 3);
                    int num4 = (num3 == -1) ? -1 : StringImpl.indexOf(text3, DwgMText.CLOSE_BRACE, num3);
                    if (num3 > -1 && num4 > -1)
                    {
                        text2 = StringImpl.substring(text3, num3 + 1, num4);
                        if (num == 0 && !StringImpl.equals(text2, "n"))
                        {
                            num++;
                            // Names m, l and s are the condition fonts themselves, so the count
                            // jumps straight to the condition slot.
                            if (StringImpl.equals(text2, "m") || StringImpl.equals(text2, "l") || StringImpl.equals(text2, "s"))
                            {
                                num++;
                            }
                        }
                        text3 = StringImpl.substring(text3, num4 + 1);
                    }
                }
                switch (num)
                {
                    case 0:
                        {
                            int num5;
                            if (num2 == 0 && StringImpl.equals(text2, "n"))
                            {
                                num5 = 1;
                            }
                            else
                            {
                                num5 = 0;
                            }
                            status = (num5 != 0);
                            break;
                        }
                    case 1:
                        text = StringImpl.concat(text, text2);
                        break;
                    case 2:
                        _mc = this.findMC(text2);
                        break;
                }
                num++;
            }
            // Trailing text after the last font group still belongs to the value unless a
            // condition was already reached.
            if (num < 2 && text3 != null)
            {
                text = StringImpl.concat(text, text3);
            }
            switch (key)
            {
                case 0:
                    annotation.setSymbolPatternIndex(GDTAnnotation.getSymbolIndexForString(text));
                    break;
                case 1:
                    annotation.setTolerance1Pattern(text);
                    annotation.setPatternDiametrical(status);
                    annotation.setTolMCIndex1Pattern(_mc);
                    break;
                case 2:
                    annotation.setTolerance2Pattern(text);
                    annotation.setPattern2Diametrical(status);
                    annotation.setTolMCIndex2Pattern(_mc);
                    break;
                case 10:
                    annotation.setSymbolRelativeIndex(GDTAnnotation.getSymbolIndexForString(text));
                    break;
                case 11:
                    annotation.setTolerance1Relative(text);
                    annotation.setDiametrical(status);
                    annotation.setTolMCIndex1Relative(_mc);
                    break;
                case 12:
                    annotation.setTolerance2Relative(text);
                    annotation.setRelative2Diametrical(status);
                    annotation.setTolMCIndex2Relative(_mc);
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
                            if (text == null || StringImpl.length(text) == 0)
                            {
                                datumFrame.clearDatums();
                            }
                            else
                            {
                                datumFrame.setDatums(this.getDatums(text));
                                datumFrame.setMCIndex(_mc);
                            }
                            // Keys 3 to 5 keep their own slot and 13 to 15 map to 0 to 2, so the
                            // two frame rows share datumFrames.
                            this.datumFrames.put((key <= 10) ? key : (key - 13), datumFrame);
                            break;
                        }
                        case 20:
                            // Condition code 4 ("p") marks a projected tolerance zone.
                            annotation.setProjected(_mc == 4 ? true : false);
                            annotation.setProjectionHeight(text);
                            break;
                    }
                    break;
            }
        }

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

		private Sequence getDatums(string composite)
		{
			int num = StringImpl.indexOf(composite, "-");
            Sequence result;
			// With no dash, or one at the very start, the whole string is a single datum;
			// otherwise "A-B-C" gives A, B and C.
			if (num < 1)
			{
				result = new Array(1, composite);
			}
			else
			{
				Array array = new com.fenvovio.jgl.Array();
				while (StringImpl.length(composite) > num)
				{
					array.@add(StringImpl.substring(composite, 0, num));
					composite = StringImpl.substring(composite, num + 1);
					num = StringImpl.indexOf(composite, "-");
					if (num == -1)
					{
						break;
					}
				}
				array.@add(composite);
				result = array;
			}
			return result;
		}

		private bool isHexDigit(char ch)
		{
			return ch >= '0' && ch <= '9' || (ch >= 'A' && ch <= 'F') || (ch >= 'a' && ch <= 'f');
		}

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
				int num = 0;
				int num2 = 0;
				int num3 = 0;
				int num4 = 0;
				while (textStream.hasMoreChar())
				{
					char @char = textStream.getChar();
					num2++;
					if (@char == DwgMText.LINEFEED)
					{
						stringBuffer.append(StringImpl.substring(textData, num, num2));
						num = num2;
						num3 = 0;
						num4 = 0;
						// Counts every line break, both ones already present and ones added,
						// starting from 1.
						this.noOfLines++;
					}
					else if (@char == ' ')
					{
						num3 = 0;
						num4++;
					}
					else
					{
						num3++;
					}
					// Once a line reaches the width and holds a space, it breaks before the word
					// in progress, which is pushed back to start the next line; at the end of the
					// text nothing is pushed back.
					if (num2 - num >= this.widthWrap && num4 > 0)
					{
						int num5 = (!textStream.hasMoreChar()) ? 0 : num3;
						num2 -= num5;
						if (num2 - num > 0)
						{
							stringBuffer.append(StringImpl.substring(textData, num, num2));
						}
						if (textStream.hasMoreChar())
						{
							stringBuffer.append(DwgMText.LINEFEED);
							num4 = 0;
							this.noOfLines++;
						}
						for (int i = 0; i < num5; i++)
						{
							textStream.unGetChar();
						}
						num = num2;
						num3 = 0;
					}
				}
				stringBuffer.append(StringImpl.substring(textData, num, num2));
				result = stringBuffer.ToString();
			}
			return result;
		}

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
