/*
 * Converts a string into MText markup: a run of text with inline formatting codes. If the input
 * contains no "{\rtf", the input is returned with every character above 0x7F written as \U+ and
 * four hex digits. Otherwise parse reads the RTF one character at a time. Control words go through
 * parseRtfKeyword to translateKeyword, which update the shared font, color, size, style, code page
 * and alignment state. Text goes through parseTextData into currentTextBuffer. Each brace or
 * backslash first calls createMtext, which turns the buffered text and the current state into one
 * Mtext run, and the getters join these runs.
 */
using com.ms.win32;
using com.ms.wfc.ui;

using com.renvonix.utils;

using java.lang;
using com.fenvovio.jgl;

using Utils = com.ms.wfc.util.Utils;

namespace com.renvonix.dwg
{
	public partial class DwgRichText
	{
		/// <summary>
		/// Code page returned by getLangCodepage when the locale query writes nothing.
		/// </summary>
		public const int MICROSOFT_LATIN1_CODEPAGE = 1252;

		/// <summary>
		/// Characters counted since the last \par; the count is folded into maxNumberOfTextPerLine
		/// at each \par.
		/// </summary>
		private int numberOfCharacterPerLine;
		private Sequence fontNames;
		/// <summary>
		/// While this is true, text goes to fontNames and createMtext emits nothing. Only the '}'
		/// that closes the \fonttbl group clears it, so rich text with no font table yields no
		/// runs.
		/// </summary>
		private bool isFontName;
		private Sequence mTexts;
		/// <summary>
		/// Color table entries in order of appearance; \cfN selects entry N-1.
		/// </summary>
		private Sequence colors;
		/// <summary>
		/// Components of the color table entry being read; they persist between entries, so an
		/// entry that omits one reuses the previous value.
		/// </summary>
		private int red;
		private int green;
		private int blue;
		/// <summary>
		/// 0 unless \qr sets 1 or \qc sets 2.
		/// </summary>
		private int alignment;
		/// <summary>
		/// In points; \fs gives half-points, so \fs24 sets 12.
		/// </summary>
		private double fontSize;

		private StringBuffer currentTextBuffer;
		/// <summary>
		/// Code page used by getWideChar to decode \'hh bytes; \ansicpg, \fcpg and \lang each
		/// overwrite it, and the last one read wins.
		/// </summary>
		private int codepage;
		private string richText;
		private bool hasRtfHeader;
		/// <summary>
		/// Plain text sets this to its full length, newlines included; rich text raises it at each
		/// \par to the longest paragraph seen.
		/// </summary>
		private int maxNumberOfTextPerLine;
		
		private int bracketCount;
		/// <summary>
		/// Position in fontNames, so \f2 picks the third name collected.
		/// </summary>
		private int fontIndex;
		private int colorIndex;
		private int italic;
		private int bold;
		/// <summary>
		/// Set from the first \fs; later sizes are written as multiples of it.
		/// </summary>
		private double baseFontSize;
		private int unicodeStep;
		/// <summary>
		/// Brace depth at which \fonttbl appeared.
		/// </summary>
		private int fontTableBracketStart;

		public DwgRichText(string richText)
		{
			numberOfCharacterPerLine= 0;
			fontNames= new Array();
			isFontName= true;
			mTexts= new Array();
			colors= new Array();
			red= 0;
			green= 0;
			blue= 0;
			alignment= 0;
			fontSize= 10;
			currentTextBuffer= new StringBuffer();
			codepage= 0;
			this.richText= richText;
			// Ordinal search anywhere in the string, not only at the start.
			if(richText.IndexOf("{\\rtf", System.StringComparison.Ordinal) >= 0)
				hasRtfHeader= true;
			else  //Just plain text
				maxNumberOfTextPerLine= richText.Length;
		}

		/// <summary>
		/// The character of an RTF "\'hh" escape: the two hex digits name a byte of the text's
		/// code page. Digits that are not hex give '\0'.
		/// </summary>
		private char getWideChar(com.renvonix.utils.StringHelper.TextStream textStream)
		{
			// The stream must sit just past the apostrophe; the next two characters are consumed
			// as the hex digits.
			string hex = new string(new char[] { textStream.getChar(), textStream.getChar() });
			int value;
			if (!int.TryParse(hex, System.Globalization.NumberStyles.HexNumber, null, out value))
			{
				return '\0';
			}
			try
			{
				// Decodes the single byte in the current code page, e.g. \'e9 under 1252 gives
				// U+00E9.
				return System.Text.Encoding.GetEncoding(codepage).GetString(new byte[] { (byte) value })[0];
			}
			catch (System.Exception)
			{
				// An unusable code page makes GetEncoding throw; the byte value is then used
				// directly as the character.
				return (char) value;
			}
		}

		public virtual int getAlignment()
		{
			return alignment;
		}

		public virtual string getAsMtextString(bool includeColorInfo)
		{
			if(!this.isRichText())
				return processUnicodeCharacters(richText);

			parse();
			StringBuffer mtextString= new StringBuffer();
			ForwardIterator iterator= mTexts.start();
			while(!iterator.atEnd())
			{
				Mtext mText= (Mtext)iterator.nextElement();
				mtextString.append(mText.toString(includeColorInfo));
			}

			int lastIndex= mtextString.length();
			// Each run ends with "}", so a final paragraph mark leaves "\P}" at the end; "Hi\P}"
			// becomes "Hi}".
			if((mtextString.length() > 2) && (mtextString.charAt(lastIndex - 2) == 'P') && (mtextString.charAt(lastIndex - 3) == '\\'))
			{
				mtextString.setCharAt(lastIndex - 3, '}');
				mtextString.setCharAt(lastIndex - 2, '\0');
				mtextString.setLength(lastIndex - 2);
			}

			return mtextString.ToString();
		}

		public virtual string getAsMtextStringWithoutFormatting(bool showEndOfLine)
		{
			if(!this.isRichText())
				return processUnicodeCharacters(richText);

			parse();
			StringBuffer mtextString= new StringBuffer();
			ForwardIterator iterator= mTexts.start();
			while(!iterator.atEnd())
			{
				Mtext mText= (Mtext)iterator.nextElement();
				mtextString.append(mText.text);
			}

			if(!showEndOfLine)
			{
				int lastIndex= mtextString.length();
				// Only the text is joined here, so \P and \U+ codes stay inside it; just a
				// trailing \P is dropped.
				if((lastIndex >= 2) && (mtextString.charAt(lastIndex - 1) == 'P') && (mtextString.charAt(lastIndex - 2) == '\\'))
					mtextString.setLength(lastIndex - 2);
			}

			return mtextString.ToString();
		}

		public virtual bool isRichText()
		{
			return hasRtfHeader;
		}

		public virtual int getMaxTextCountPerLine()
		{
			return maxNumberOfTextPerLine;
		}

		public virtual void setAlignment(int alignment)
		{
			this.alignment= alignment;
		}

		private void appendToCurrentText(string appended)
		{
			currentTextBuffer.append(appended);
		}

		private void createMtext()
		{
			if(isFontName)
				return;
			if(currentTextBuffer.length() <= 0)
				return;

			DwgColorConverter colorConverter= DwgConverter.getDwgExporter().getDwgColorConverter();
			int acadColorIndex= 7;  //White or Black
			// A colorIndex of 0, or one past the table, keeps 7. The usual empty first "auto"
			// table entry has no \blue and is never stored, so \cf1 reads colors[0].
			if((colors.size() > 0) && (colorIndex > 0) && (colorIndex <= colors.size()))
			{
				Color textColor= (Color)colors.at(colorIndex - 1);
				acadColorIndex= colorConverter.getAutocadColorIndex(textColor);
			}
			
			Mtext mText= new Mtext(this, currentTextBuffer.ToString(), (string)fontNames.at(fontIndex),
				bold, italic, acadColorIndex, 0, fontSize);
			mTexts.pushBack(mText);
			// Formatting state carries over; only the text restarts.
			currentTextBuffer= new StringBuffer();
		}

		private bool isTextEnd(StringHelper.TextStream textStream, char ch)
		{
			if(ch == '\\')
			{
				char nextCh= textStream.getChar();
				if(nextCh == '\'')
				{
					textStream.unGetChar();
					return false;
				}
				if(nextCh == 'u' && Character.isDigit(textStream.getChar()))
				{
					textStream.unGetChar();
					textStream.unGetChar();
					return false;
				}
				textStream.unGetChar();
				textStream.unGetChar();
				return true;
			}
			else if(ch == ';' || ch == '}' || ch == '{')
			{
				textStream.unGetChar();
				return true;
			}
			return false;
		}

		private void parse()
		{
			StringHelper.TextStream textStream= new StringHelper.TextStream(richText);
			// Text runs start only after a space, or after a newline at depth 1; any other
			// character reaching this switch is skipped. In "\b Hello", the keyword reader stops
			// on the space, which then starts the run "Hello".
			while(textStream.hasMoreChar())
			{
				char ch= textStream.getChar();
				switch(ch)
				{
					case '{':
						bracketCount++;
						createMtext();
						break;

					case '}':
						bracketCount--;
						// In "{\rtf1{\fonttbl{\f0 Arial;}}", \fonttbl is seen at depth 2, and only
						// the '}' that brings the depth to 1 ends the table.
						if(isFontName && fontTableBracketStart > bracketCount)// Font Table Bracket End
							isFontName= false;
						createMtext();
						break;

					case '\\':
						// Each control word starts a new run, so a formatting change never affects
						// text already buffered.
						createMtext();
						parseRtfKeyword(textStream);
						break;

					case ' ':
						parseTextData(textStream);
						break;

					case '\n':
						if(bracketCount == 1)
							parseTextData(textStream);
						break;
				}
			}
		}

		private void parseRtfKeyword(StringHelper.TextStream textStream)
		{
			bool isNegative= false;
			bool isPunct= false;
			int parameter= 0;
			StringBuffer keyWord= new StringBuffer(30);

			char ch= textStream.getChar();
			// A backslash followed by one last character is dropped.
			if(!textStream.hasMoreChar())
				return;

			if(ch == '\'')
			{
				// Both the apostrophe and the backslash are pushed back, so parseTextData reads
				// the whole "\'hh" and encodes it.
				textStream.unGetChar();
				textStream.unGetChar();
				parseTextData(textStream);
				return;
			}

			if(ch == '\\' || ch == '{' || ch == '}')
			{
				keyWord.append(ch);
				translateKeyword(textStream, keyWord, parameter, isPunct);
				return;
			}

			while(Character.isLetter(ch))
			{
				keyWord.append(ch);
				ch= textStream.getChar();
			}
			
			if(ch == '-')
			{
				isNegative= true;
				ch= textStream.getChar();
				if(!textStream.hasMoreChar())
					return;
			}

			// isPunct is set whenever a numeric parameter follows.
			if(Character.isDigit(ch))
			{
				isPunct= true;
				StringBuffer digitBuffer= new StringBuffer();
				while(Character.isDigit(ch))
				{
					digitBuffer.append(ch);
					ch= textStream.getChar();
				}
				textStream.unGetChar();
				parameter= Integer.parseInt(digitBuffer.ToString());
				if(isNegative)
					parameter= -parameter;
			}
			// With a parameter, the stream ends on its last digit, which parse then reads and
			// skips; without one, it ends on the delimiter, so a following space starts text.
			textStream.unGetChar();	// This unGetChar is not conditional
			translateKeyword(textStream, keyWord, parameter, isPunct);
		}

		private void parseTextData(StringHelper.TextStream textStream)
		{
			StringBuffer textBuffer= new StringBuffer(30);
			if(!textStream.hasMoreChar())
				return;

			for(char ch= textStream.getChar(); !isTextEnd(textStream, ch); ch= textStream.getChar())
			{
				if(ch == '\\')
				{
					ch= textStream.getChar();
					if(ch == '\'')
					{
						textBuffer.append("\\U+");
						char wideChar= getWideChar(textStream);
						textBuffer.append(Utils.intToHex(wideChar, 4));
					}
					if(ch == 'u')
					{
						int parameter= 0;
						ch= textStream.getChar();
						if(Character.isDigit(ch) || ch =='-')
						{
							StringBuffer digitBuffer= new StringBuffer();
							while(Character.isDigit(ch) || ch == '-')
							{
								digitBuffer.append(ch);
								ch= textStream.getChar();
							}
							textStream.unGetChar();
							parameter= Integer.parseInt(digitBuffer.ToString());
						}
						else
						{
							// Leaves the stream on the backslash and ends the run.
							textStream.unGetChar();
							textStream.unGetChar();
							textStream.unGetChar();
							break;
						}

						textBuffer.append("\\U+");
						textBuffer.append(Utils.intToHex(parameter, 4));
						for(int i= 0; (i < unicodeStep) && textStream.hasMoreChar(); i++)
							textStream.getChar();
					}
				}
				else if(ch != 0x0d && ch != 0x0a)
					textBuffer.append(ch);
			}
			translateTextData(textBuffer);
		}

		/// <summary>
		/// Appends source with the text at index swapped for replacing; the replacement counts as
		/// one character. With source "a\tb", index 1, replaced "\t" and replacing "^I", it appends
		/// "a^Ib" and adds 3. A negative index appends nothing.
		/// </summary>
		private void stringReplace(string source, int index, string replaced, string replacing)
		{
			if(index >= 0)
			{
				string s= source.Substring(0, index);
				string r= source.Substring(index + replaced.Length);
				appendToCurrentText(s + replacing + r);
				updateNumberOfCharacterPerLine(s.Length + 1 + r.Length);
			}
		}

		private void translateKeyword(StringHelper.TextStream textStream, StringBuffer keyWord, int parameter, bool bParameter)
		{
			string strKeyword= keyWord.ToString();
			if(strKeyword.Equals("fonttbl"))
			{
				isFontName = true;
				fontTableBracketStart= bracketCount;
			}
			else if(strKeyword.Equals("f"))
			{ //Font Name Index
				// Inside the font table, \fN only labels entries, which are stored by position
				// instead.
				if(!isFontName)
					fontIndex= parameter;
			}
			else if(strKeyword.Equals("fname"))
			{ //Font Name
				while(textStream.getChar() != ';');
			}
			else if(strKeyword.Equals("cf")) // Color index
				colorIndex= parameter;
			else if(strKeyword.Equals("b"))
				bold= (!bParameter) ? 1 : parameter;
			else if(strKeyword.Equals("i"))
				italic= (!bParameter) ? 1 : parameter;
			else if(strKeyword.Equals("red") ) //Color Tables
				red= (!bParameter) ? 255 : parameter;
			else if(strKeyword.Equals("green"))
				green= (!bParameter) ? 255 : parameter;
			else if(strKeyword.Equals("blue"))
			{
				blue= (!bParameter) ? 255 : parameter;
				// Each \blue completes one entry.
				colors.pushBack(new Color(red, green, blue));
			}
			else if(strKeyword.Equals("par") == true) //LineEnd
			{
				// The \P code itself is not counted in the line length.
				appendToCurrentText("\\P");
				int lineCharacterCount= numberOfCharacterPerLine;
				if(lineCharacterCount > maxNumberOfTextPerLine)
					maxNumberOfTextPerLine= lineCharacterCount;

				numberOfCharacterPerLine= 0;
			}
			else if(strKeyword.Equals("{") || strKeyword.Equals("}") || strKeyword.Equals("\\"))
			{
				// Escaped braces and backslashes are kept escaped, and the text after them is read
				// straight on.
				appendToCurrentText("\\");
				appendToCurrentText(strKeyword);
				parseTextData(textStream);
			}
			else if(strKeyword.Equals("fs")) // Font size
			{
				fontSize= ((double)parameter) / 2;
				if(baseFontSize == 0)
					baseFontSize= fontSize;

				char ch= textStream.getChar();
				if(ch != ' ')
					textStream.unGetChar();
			}
			else if(strKeyword.Equals("qc"))
			{
				alignment= 2;
			}
			else if(strKeyword.Equals("qr"))
			{
				alignment= 1;
			}
			else if(strKeyword.Equals("uc"))
			{
				unicodeStep= parameter;
			}
			else if(strKeyword.Equals("fcpg"))
			{
				codepage= parameter;
			}
			else if(strKeyword.Equals("ansicpg"))
			{
				codepage= parameter;
			}
			else if(strKeyword.Equals("lang"))
			{
				codepage= getLangCodepage(parameter);
			}
			else if(strKeyword.Equals("u"))
			{
				if(!isFontName)
				{
					appendToCurrentText("\\U+" + Utils.intToHex(parameter, 4));
					// After a numeric parameter the stream sits on its last digit, so step past it
					// before skipping the fallback characters.
					if(bParameter && textStream.hasMoreChar())
						textStream.getChar();
					for(int i= 0; (i < unicodeStep) && textStream.hasMoreChar(); i++)
						textStream.getChar();
				}
			}
			else if(strKeyword.Equals("'"))
			{
				char wideChar= getWideChar(textStream);
				if(wideChar != '\0')
					appendToCurrentText("\\U+" + Utils.intToHex(wideChar, 4));
			}
		}

		private int getLangCodepage(int parameter)
		{
			StringBuffer buffer= new StringBuffer(6);
			// Asks Windows for the locale's default ANSI code page as text, e.g. 1033 gives
			// "1252". The return value is ignored; an empty buffer falls back to 1252.
			int returnValue= Kernel32.GetLocaleInfo(parameter, 0x1004, buffer, 6);  // LOCALE_IDEFAULTANSICODEPAGE
			int codepage;
			if(buffer.length() != 0)
				codepage= Integer.parseInt(buffer.ToString());
			else
				codepage= MICROSOFT_LATIN1_CODEPAGE;
			return codepage;
		}

		private int getHexValue(char ch)
		{
			// '0' and any non-hex character both give 0.
			switch(ch)
			{
				case '1':
					return 1;
				case '2':
					return 2;
				case '3':
					return 3;
				case '4':
					return 4;
				case '5':
					return 5;
				case '6':
					return 6;
				case '7':
					return 7;
				case '8':
					return 8;
				case '9':
					return 9;
				case 'A':
				case 'a':
					return 10;
				case 'B':
				case 'b':
					return 11;
				case 'C':
				case 'c':
					return 12;
				case 'D':
				case 'd':
					return 13;
				case 'E':
				case 'e':
					return 14;
				case 'F':
				case 'f':
					return 15;
			}
			return 0;
		}

		private string processUnicodeCharacters(string input)
		{
			StringBuffer returnValue= new StringBuffer();
			StringBuffer stringBuffer= new StringBuffer(input);
			for(int i= 0; i < stringBuffer.length(); i++)
			{
				char ch= stringBuffer.charAt(i);
				// Characters up to 0x7F, control characters included, pass through unchanged.
				if(ch > 0x7f) // unicode characteres
				{
					returnValue.append("\\U+");
					returnValue.append(Utils.intToHex(ch, 4));
				}
				else
					returnValue.append(ch);
			}
			return returnValue.ToString();
		}

		private void translateTextData(StringBuffer textBuffer)
		{
			string text= textBuffer.ToString();
			// While in the font table, each run becomes one font name.
			if(isFontName)
				fontNames.pushBack(text);
			else
			{
				appendToCurrentText(text);
				updateNumberOfCharacterPerLine(text.Length);
			}
		}

		private void updateNumberOfCharacterPerLine(int numberOfCharacter)
		{
			numberOfCharacterPerLine += numberOfCharacter;
		}

		/// <summary>
		/// One formatted run, written with its own font, style, color and height codes.
		/// </summary>
		private class Mtext
		{
			private string fontName;

			public string text;
			private string bold;
			private string italic;
			private string characterSet;
			private string p;
			private string textHeight;
			private string acadColorIndex;

			public Mtext(DwgRichText owner, string text, string fontName, int bold, int italic, int acadColorIndex, int characterSet, double fontSize)
			{
				this.text= text;
				this.fontName= fontName;
				this.bold = "b" + Integer.toString(bold);
				this.italic = "i" + Integer.toString(italic);
				this.characterSet = "c" + Integer.toString(characterSet);
				this.p= "p0";
				// Height is given relative to the first font size, so 20 against a base of 10
				// writes \H2.0x;. Sizes of 0 or equal to the base, or any size before a base is
				// set, add no height code.
				this.textHeight = ((fontSize == 0 || owner.baseFontSize == 0 || fontSize == owner.baseFontSize) ? "" : "\\H" + Float.toString((float)(fontSize / owner.baseFontSize)) + "x;");
				this.acadColorIndex= Integer.toString(acadColorIndex);
			}

			public virtual string toString(bool includeColorInfo)
			{
				// Font "Arial", bold 1, italic 0, color 1, no height and text "Hi" give
				// "{\fArial|b1|i0|c0|p0;\C1;Hi}".
				string colorInfo = (!includeColorInfo) ? "" : "\\C" + acadColorIndex + ";";
				string returnValue = "{\\f" + fontName + "|" + bold + "|" + italic + "|" + characterSet + "|" + p + ";" +
					colorInfo + textHeight + text + "}";
				return returnValue;
			}

			public virtual string toPlainString()
			{
				return text;
			}
		}
	}
}
