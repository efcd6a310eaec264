using System;

using com.fenvovio.jgl;
using com.ms.wfc.app;
using com.ms.win32;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.ms.wfc.util;

using com.renvonix.geometry;
using com.renvonix.utils;
using Object = System.Object;
using Integer = java.lang.Integer;
using StringBuffer = java.lang.StringBuffer;

namespace com.renvonix.utils
{
	/// <summary>
	/// Helper methods for creating, converting and measuring rich text (RTF) strings.
	/// </summary>
	public class RichTextHelper
	{
		public const int FONT = 0;
		public const int COLOR = 1;
		public const int HORZ_ALIGNMENT = 2;

		private readonly AppendRichStringsInvoker appendRichStringsInvoker;
		private readonly MakeRichTextInvoker makeRichTextInvoker;
		private readonly GetTextExtentsPreparedInvoker getTextExtentsPreparedInvoker;
		private InternalRichEdit editHelper;

		static RtfToMetafile rtfParser;
		static int[] rowHeights;
		static RichTextHelper singleton;
		static readonly Color BACKCOLOR = new Color(36, 76, 130);
		static readonly Color FORECOLOR = Color.WHITE;

		// Limits on font size for rtf text conversion to graphics.
		const double RTF_MIN_FONTSIZE = 12.0D;
		const double RTF_MAX_FONTSIZE = 1600.0D;


		/// <summary>
		/// Placeholders: {0} code page, {1} font family word, {2} charset, {3} font name (plus any
		/// symbol font entry), {4} language id, {5} alignment letter, {6}
		/// bold/underline/italic/strike switches, {7} size in half-points.
		/// </summary>
		const string RTF_FORMAT = "'{'\\rtf1\\ansi\\ansicpg{0}\\deff0\\deflang{4}" +
		                          "'{'\\fonttbl'{'\\f0\\f{1}\\fcharset{2} {3};'}'\n'}'\n" +
		                          "'{'\\colortbl ;'}'\n\\viewkind4\\uc1\\pard\\lang{4}" +
		                          "\\q{5}\\f0{6}\\fs{7}";

		const string RTF_ALIGN_LEFT = "l";
		const string RTF_ALIGN_CENTER = "c";
		const string RTF_ALIGN_RIGHT = "r";

		const string RTF_BOLD_ON = "\\b";
		const string RTF_BOLD_OFF = "\\b0";

		const string RTF_ITALICS_ON = "\\i";
		const string RTF_ITALICS_OFF = "\\i0";

		const string RTF_UNDERLINE_ON = "\\ul";
		const string RTF_UNDERLINE_OFF = "\\ulnone";

		const string RTF_STRIKE_ON = "\\strike";
		const string RTF_STRIKE_OFF = "\\strike0";

		const int TOP = 1 << 4;
		const int MIDDLE = 1 << 5;
		const int BOTTOM = 1 << 6;
		const int HORIZONTAL_MASK = 0x0f;
		private RichTextHelper()
		{
			appendRichStringsInvoker = new AppendRichStringsInvoker(this, "safeAppendRichTextStrings");
			makeRichTextInvoker = new MakeRichTextInvoker(this, "safeMakeRichText");
			getTextExtentsPreparedInvoker = new GetTextExtentsPreparedInvoker(this, "getTextExtentsForPreparedFonts");
			editHelper = new InternalRichEdit(this);
		}
		
		/// <summary>
		/// This function concatenates multiple rich text strings into one rich text string.
		/// </summary>
		/// <param name="richTextStrings"></param>
		/// <param name="alignment"></param>
		/// <param name="fontDescription"></param>
		/// <returns></returns>
		public static string appendRichTextStrings(string[] richTextStrings, int alignment, FontDescription fontDescription)
		{
			return getSingleton().internalAppendRichTextStrings(richTextStrings, alignment, fontDescription);
		}

		/// <summary>
		/// This function concatenates multiple rich text strings into one rich text string.
		/// </summary>
		/// <param name="richTextStrings"></param>
		/// <param name="fontDescription"></param>
		/// <returns></returns>
		public static string appendRichTextStrings(string[] richTextStrings, FontDescription fontDescription){
			return getSingleton().internalAppendRichTextStrings(richTextStrings, 0, fontDescription);
		}

		/// <summary>
		/// This function concatenates multiple rich text strings into one rich text string.
		/// </summary>
		/// <param name="richTextStrings"></param>
		/// <returns></returns>
		public static string appendRichTextStrings(string[] richTextStrings)
		{
			return getSingleton().internalAppendRichTextStrings(richTextStrings, 0, null);
		}

		public static string clearTextOnRTF(string richTextString)
		{
			// Non-RTF input is returned unchanged; for RTF the text is removed while the control
			// keeps the formatting of the emptied content.
			if ( !richTextString.StartsWith(@"{\rtf1") )
				return richTextString;
			RichEdit richEdit = new RichEdit();
			richEdit.setRTF(richTextString);
			richEdit.selectAll();
			richEdit.setSelectedText("");
			string rtf = richEdit.getRTF();
			richEdit.dispose();
			return rtf;
		}
		public static Sequence getFirstRTFFontProperties(string rtfText)
		{
			if (rtfText == null || !rtfText.StartsWith(@"{\rtf"))
				return null;
			Sequence result = new com.fenvovio.jgl.Array();
			string fontValue = "";
			bool bEngSection = false, eng_found = false, bBold = false, bItalic = false, bStrike = false, bUL = false;
			try
			{
				java.util.StringTokenizer st = new java.util.StringTokenizer(rtfText, "\\ ", true);
				while (st.hasMoreTokens())
				{
					// \b  (bold), \i (italics), \f0 font, \fs size, \cf color, \par (newline), \ fcharset0 // for english font
					// \ fcharset2 for symbol font
					string token = st.nextToken();

					// Once an fcharset0 entry is seen, tokens are gathered up to the next ';' as
					// the font name; a name equal to the symbols font is discarded and the search
					// goes on to the next fcharset0 entry.
					if (bEngSection && !eng_found)
					{
						int semi = token.IndexOf(";");
						if (semi == -1)
						{
							fontValue = fontValue + token;
						}
						else
						{
							fontValue = fontValue + token.Substring(0, semi);
							if ( fontValue.StartsWith(" "))
								fontValue = fontValue.Substring(1, fontValue.Length - 1);
							if ( fontValue == TextConstants.RENVONIX_SYMBOLS_FONT_NAME)
							{
								bEngSection = false;
								fontValue = "";
							}
							else
								eng_found = true;
						}
					}
					if (!bEngSection && !eng_found && token.StartsWith("fcharset0"))
						bEngSection = true;
					// Flags are set by the first occurrence of each switch anywhere in the text,
					// including the off forms' bare tokens only when they match exactly, so "b0"
					// or "ulnone" do not set them.
					if ( token == "b" )
					{
						bBold = true;
					}
					else if ( token == "i" ) 
					{
						bItalic = true;
					}
					else if ( token == "strike" )
					{
						bStrike = true;
					}
					else if ( token == "ul" ) 
					{
						bUL = true;
					}
				}
			}
			catch (Exception ex)
			{
				java.lang.System.@out.println("Exception in RichTextHelper.getFirstRTFFontProperties () - " + ex.Message);
				ApplicationContext.logException(ex);
			}
			// The list always holds six items in this order: name, size in points, bold, italic,
			// strike, underline; the name is empty if no usable fcharset0 font was found.
			result.add(fontValue);
			result.add(new java.lang.Float((float)firstRTFFontSizeInPoints(rtfText)));
			result.add(new java.lang.Boolean(bBold));
			result.add(new java.lang.Boolean(bItalic));
			result.add(new java.lang.Boolean(bStrike));
			result.add(new java.lang.Boolean(bUL));
			return result;

		}

		/// <summary>
		/// The size of the first \fsN word of the rich text, in points (N is in half-points); RTF's
		/// default of 12 points when there is none.
		/// </summary>
		public static double firstRTFFontSizeInPoints(string rtfText)
		{
			java.util.StringTokenizer st = new java.util.StringTokenizer(rtfText, "\\ {}", false);
			while (st.hasMoreTokens())
			{
				string token = st.nextToken();
				// Only fs followed by digits is a size; font table words such as fswiss are not.
				if (token.Length > 2 && token.StartsWith("fs") && Char.IsDigit(token[2]))
				{
					int end = 2;
					while (end < token.Length && Char.IsDigit(token[end]))
						end++;
					return Integer.parseInt(token.Substring(2, end - 2)) / 2.0D;
				}
			}
			return 12.0D;
		}

		/// <summary>
		/// Sets the font on all the text of the control.
		/// </summary>
		public static void setFontOnRichEdit(RichEdit richEdit, Font font)
		{
			richEdit.selectAll();
			richEdit.setSelFont(font);
		}

		public static int getHorizontalAlignment(string rtfText)
		{
			RichEdit re = new RichEdit();
			re.setRTF(rtfText);
			re.selectAll();
			// The control is disposed immediately after reading, since it is only needed for
			// parsing.
			int hAlign = re.getSelAlignment();
			re.dispose();
			re = null;
			return hAlign;
		}

		/// <summary>
		/// This method takes a Pair and a rich text string as arguments.  The Pair's first object is an int code indicating
		/// the property to set (ex RichTextHelper.FONT for a Font, etc).  The Pair's second object is some Object of the
		/// type needed to set the given property.
		/// 
		/// This methods returns the rich text string with its property modified (as specified by the input Pair) whether or
		/// not the rich text string has any visible characters.
		/// 
		/// The methods affects are similar to that of RTFMaker's, in that it sets the first occurence of the property only.
		/// This method however only uses the RichEdit control, and does not call or reference any code in RTFMaker.
		/// 
		/// </summary>
		/// <param name="richTextString"></param>
		/// <param name="propertyPair"></param>
		/// <returns></returns>
		public static string modifyPropertyOnRTF(string richTextString, Pair propertyPair)
		{
			if ( !richTextString.StartsWith(@"{\rtf1") )
				return richTextString;
			RichEdit richEdit = new RichEdit();
			richEdit.setRTF(richTextString);

			// Text with no visible characters gets no selection, so its colour is set as the
			// control's fore colour rather than the selection colour.
			bool haveVisibleCharacters = (getTextFromRTF(richTextString).Trim().Length != 0);

			if ( haveVisibleCharacters )
				richEdit.selectAll();

			int propertyType = ( (Integer)propertyPair.first ).intValue();

			Object propertyValue = propertyPair.second;

			if ( propertyType == COLOR ) {
				if ( haveVisibleCharacters ) {
					richEdit.setSelColor( (Color)propertyValue );
				}
				else
					richEdit.setForeColor( (Color)propertyValue );
			}
			// FONT is accepted as a property code but nothing here handles it; the RTF comes back
			// with only the control's own normalising.
			if ( propertyType == HORZ_ALIGNMENT ) {
				richEdit.setSelAlignment( ( (Integer)propertyValue ).intValue() );
			}

			string rtf = richEdit.getRTF();
			richEdit.dispose();
			return rtf;
		}

		public static string modifyRTFFontSize(string rtfText, double newSizeIn)
		{
			if (rtfText == null || !rtfText.StartsWith(@"{\rtf"))
				return rtfText;
			// The cast applies before the doubling, so a size of 10.4 gives (int)10.9 * 2 = 20
			// half-points and 10.6 gives 22; sizes are rounded to whole points.
			int newSizeTwips = (int)(newSizeIn + 0.5D) * 2;
			string newSize = "fs" + newSizeTwips;
			string newRTFText = "";
			java.util.StringTokenizer st = new java.util.StringTokenizer(rtfText, "\\ ", true);
			while (st.hasMoreTokens())
			{
				string token = st.nextToken();
				// Every token starting with "fs" is replaced, not only font size words, so later
				// sizes in mixed-size text are all set to the same value.
				if (token.StartsWith("fs"))
					token = newSize;
				newRTFText = newRTFText + token;
			}
			return newRTFText;
		}
		
		public static RichTextHelper getSingleton()
		{
			// A new helper is built whenever the current one belongs to a different thread, so
			// each call runs on a RichEdit owned by its calling thread; the old instance is simply
			// replaced.
			if (singleton == null || singleton.editHelper.getInvokeRequired())
			{
				singleton = new RichTextHelper();
			}
			return singleton;
		}

		/// <summary>
		/// This is the interface that is called to determine the extents of a
		/// passed in string.
		/// </summary>
		/// <param name="plainText">The (non-RichText) string that we want the extents for</param>
		/// <param name="alignment">The alignment of the string.  This will greatly affect the returned ExtentUV because a right
		/// alignment, for example will cause the extents to be aligned to the "right" of the locus point and so must be taken
		/// into account.</param>
		/// <param name="fontDescription">The font description for the text.</param>
		/// <returns>The .Net extents for the given string object.</returns>
		public static ExtentUV getTextExtents(string plainText, int alignment, FontDescription fontDescription) {
			return getTextExtents(plainText, alignment, fontDescription, false);
		}

		public static ExtentUV getTextExtents(string plainText, int alignment, FontDescription fontDescription,
			bool useFontScaleFactor) {
			ExtentUV extents;
			// Null and empty text give EMPTY_UV without creating or touching the RichEdit.
			if (plainText == null || plainText.Equals("")) {
				extents = ExtentUV.EMPTY_UV;
			}
			else {
				extents = getSingleton().internalGetTextExtentsPrepared(plainText, alignment, fontDescription, useFontScaleFactor);
			}
			return extents;
		}

		public static int[] getLineHeightsInPixels(string richText)
		{
			int[] lineHeight;
			if (richText == null || richText.Equals(""))
				lineHeight = new int[]{0};
			else
			{
				// The text is measured only to fill rowHeights; the returned extents are
				// discarded.
				getSingleton().internalGetTextExtentsPrepared(richText, 0, new FontDescription(TextConstants.STANDARD_TEXT_FONT), false);
				lineHeight = rowHeights;
			}
			return lineHeight;
		}

		/// <summary>
		/// This is the interface that is called when the RichEdit control is already set-up 
		/// so we only need to call the .Net functions to determine the extents for the displayed
		/// string.
		/// </summary>
		/// <param name="edit">the [initialized] edit control.</param>
		/// <param name="alignment">The alignment of the string.  This will greatly affect the returned ExtentUV because a right
		/// alignment, for example will cause the extents to be aligned to the "right" of the locus point and so must be taken
		/// into account.</param>
		/// <returns>The .Net extents for the string object set on the edit control.</returns>
		public static ExtentUV getTextExtents(RichEdit edit, int alignment) {
			return getTextExtents(edit, alignment, false);
		}

		public static ExtentUV getTextExtents(RichEdit edit, int alignment, bool useFontScaleFactor)
		{
			// On win9x extents are measured at a scale of 1, otherwise at 10, to reduce rounding;
			// the value is divided out again below.
			float pointsInPixels = (RtfToMetafile.win9x)?1.0f:10.0f;
			Metafile metaFile = new Metafile();
			Graphics g = metaFile.getGraphics();
			// Points per device pixel vertically; at 96 dpi this is 0.75, and it is used for both
			// width and height.
			double yPixelsInPoints = 72.0D / Gdi32.GetDeviceCaps(g.getHandle(), Gdi32.LOGPIXELSY);
			g.setCoordinateSystem(CoordinateSystem.LOMETRIC);
			RtfToMetafile rtfParser = new RtfToMetafile();
			if ( useFontScaleFactor )
				rtfParser.rtfToGraphics(edit.getRTF(), g, pointsInPixels, new Point(0, 0), null, false, useFontScaleFactor);
			else
				rtfParser.rtfToGraphics(edit.getRTF(), g, pointsInPixels, new Point(0, 0));
			// The static rowHeights is overwritten by every measurement; getLineHeightsInPixels
			// reads it straight after its own measurement.
			rowHeights = rtfParser.getRowHeights();
			Point p = rtfParser.getSize(metaFile, true); // true: trim a bit off the width for rounding errors
			metaFile.dispose();
			// convert .Net points into AllText points
			int height = (int)(p.y / pointsInPixels * yPixelsInPoints + 0.5D);
			int width = (int)(p.x / pointsInPixels * yPixelsInPoints + 0.5D);
			ExtentUV uv = new ExtentUV(0, height,
				width, 0);
			
			// Adjust for horizontal and vertical alignments
			edit.selectAll();
			int hAlign = edit.getSelAlignment();
			double horzShift = 0.0D;
			// Horizontal shift comes from the control's own paragraph alignment, while vertical
			// shift comes from the TOP/MIDDLE bits of the alignment argument; BOTTOM and no bit
			// leave the extents unshifted vertically.
			if ( (hAlign & HorizontalAlignment.CENTER) == HorizontalAlignment.CENTER )
				horzShift = -uv.getWidth()/2.0D;
			else if ( (hAlign & HorizontalAlignment.RIGHT) == HorizontalAlignment.RIGHT )
				horzShift = -uv.getWidth();
			double vertShift = 0.0D;
			if ( (alignment & MIDDLE) == MIDDLE )
				vertShift = -uv.getHeight()/2.0D;
			else if ( (alignment & TOP) == TOP )
				vertShift = -uv.getHeight();
			return uv.offset(horzShift, vertShift);
		}

		/// <summary>
		/// The length of the text without its rich text markup.
		/// </summary>
		public static int length(string text)
		{
			return getTextFromRTF(text).Length;
		}

		public static string getTextFromRTF(string rtfString)
		{
			// Non-RTF input is returned as is; a null input throws here.
			if ( !rtfString.StartsWith( @"{\rtf" ))
				return rtfString;
			RichTextHelper helper = getSingleton();
			return helper.getPlainText(rtfString);
		}

		public static string makeRichText(string text, int alignment, FontDescription fontDescription)
		{
			return makeRichText(text, alignment, fontDescription, null);
		}

		/// <summary>
		/// This method converts a string to rich text.  Meant to work with single-font-name and single-size
		/// fonts.  The returned string can be set on a RichText field
		/// for correct display/justification.
		/// </summary>
		/// <param name="text"></param>
		/// <param name="alignment"></param>
		/// <param name="fontDescription"></param>
		/// <param name="fontColor"></param>
		/// <returns></returns>
		public static string makeRichText(string text, int alignment, FontDescription fontDescription, Color fontColor)
		{
			RichTextHelper helper = getSingleton();
			string txt = helper.internalmakeRichText(text, alignment, fontDescription);
			
			// Colour is applied after conversion by reparsing the RTF, so a null colour skips that
			// extra round trip.
			if ( fontColor != null ) {
				txt = modifyRTFFontColor(txt, fontColor);
			}
			return txt;
		}

		/// <summary>
		/// This method removes a termindating new line in rich text (possibly) highly
		/// character surrounded.  Only one (1) occurence is removed from the end of
		/// the string.  This is used when text given to RTFMaker contains a new line
		/// at the very end and RTFMaker converts that to "{\rtf "+richtext+"\r\n\0}".
		/// For the visible display of the string, the termination "\r\n\0" should not
		/// be there - the ending char is the "\par" token character string.
		/// </summary>
		/// <param name="richText"></param>
		/// <returns></returns>
		public static string removeTerminatingNewLine(string richText)
		{
			
			if ( richText == null || richText.Equals("") )
				return richText;
			if ( !richText.StartsWith(@"{\rtf1") )
				return richText;
			richText = richText.Trim();
			// Only one trailing "\r\n\0" and then one trailing "\par\r\n}" are removed; Trim runs
			// first so surrounding whitespace does not stop the match.
			if ( richText.EndsWith("\r\n\0") ) {
				int stringPos = richText.LastIndexOf("\r\n\0");
				if ( stringPos != -1 ) {
					richText = richText.Substring(0, stringPos);
				}
			}
			if ( richText.EndsWith("\\par\r\n}") ) {
				int stringPos = richText.LastIndexOf("\\par\r\n}");
				if ( stringPos != -1 ) {
					richText = richText.Substring(0, stringPos) + "}";
				}
			}
			return richText;
		}

		/// <summary>
		/// This method removes a termindating new par in rich text (possibly) highly
		/// character surrounded.  Only one (1) occurence is removed from the end of
		/// the string.  This is used when re-using RTFMaker's rich text code with
		/// multiple strings and in all cases should not be needed because the other
		/// string decorations are expensive.
		/// </summary>
		/// <param name="richText"></param>
		/// <returns></returns>
		public static string removeTerminatingPar(string richText)
		{
			if ( richText == null || richText.Equals("") )
				return richText;
			if ( !richText.StartsWith(@"{\rtf1") )
				return richText;
			richText = richText.Trim();
			// The three accepted endings are checked in order and only the first match is cut,
			// followed by a closing brace.
			if ( richText.EndsWith("\r\n\\par}") || richText.EndsWith("\r\n\\par }") || richText.EndsWith("\\par\r\n}") ) {
				int stringPos = -1;
				if ( richText.EndsWith("\r\n\\par}") )
					stringPos = richText.LastIndexOf("\r\n\\par}");
				else if ( richText.EndsWith("\r\n\\par }") )
					stringPos = richText.LastIndexOf("\r\n\\par }");
				else if ( richText.EndsWith("\\par\r\n}") )
					stringPos = richText.LastIndexOf("\\par\r\n}");
				if ( stringPos != -1 ) {
					richText = richText.Substring(0, stringPos) + "}";
				}
			}
			return richText;
		}
		/// <summary>
		/// This function parses the rich text **with the assumption it was made by the RichTextHelper.makeRichText**
		/// method to get the plain text back from it - the result from the makeRichText method.
		/// </summary>
		/// <param name="rtfString"></param>
		/// <returns></returns>
		private string getPlainText(string rtfString)
		{
			// The decoder will accept rtf from any source and parse it out - Make sure the input
			// text was derived from RichTextHelper.
			return RtfToPlainText.decode(rtfString);
		}
		/// <summary>
		/// This function concatenates multiple rich text strings into one rich text string.
		/// 
		/// The function was designed with multiple strings in mind but really only supports
		/// one string at a time properly.  To support multiple strings concatenated to
		/// one string would require a seperate extents method to be added to RichTextHelper
		/// to set all the text and return the extents of all of the text.  The method
		/// getTextExtents() is not capable with its current implementation to do this.  It
		/// would possibly have to modify each RTF string as required (for fonts, vjoust etc...)
		/// before adding the text...
		/// </summary>
		/// <param name="richTextStrings"></param>
		/// <returns></returns>
		private string internalAppendRichTextStrings(string[] richTextStrings, int alignment, FontDescription fontDescription)
		{
			string richtext;
			if (editHelper.getInvokeRequired())
			{
				richtext = (string)editHelper.invoke(appendRichStringsInvoker,
					new Object[] {richTextStrings, new Integer(alignment), fontDescription});
			}
			else
			{
				richtext = safeAppendRichTextStrings(richTextStrings, new Integer(alignment), fontDescription);
			}
			return richtext;
		}

		private string safeAppendRichTextStrings(string[] richTextStrings, Integer align, FontDescription fontDescription)
		{
			editHelper.clear();

			for (int i = 0; i < richTextStrings.Length; i++)
			{
				string s = richTextStrings[i];
				if (s == null || "".Equals(s))
					continue;

				// Since we use RTFMaker for this function it automatically converts
				// to rich text whether it is rtf or not so we need to check if it is
				// alreay converted...
				if ( !s.StartsWith(@"{\rtf1") ) {
					s = simpleMakeRichText(s, align.intValue(), fontDescription, 0, false);
				} else {
					// Since, unlike the RTFMaker, we are simply concatenating text, we must strip
					// out the added tail text '\par}' added by RTFMaker - otherwise
					// a new line is added after each string...
					s = RichTextHelper.removeTerminatingPar(s);
				}

				// Later pieces are inserted at the end of the existing content by collapsing the
				// selection there; the first piece replaces all content.
				if (i > 0)
				{
					editHelper.selectAll();
					// deselect text
					if (editHelper.getSelectionEnd() >= 0)
						editHelper.setSelectionStart(editHelper.getSelectionEnd());
					editHelper.setSelRTF(s);
				}
				else
				{
					editHelper.setRTF(s);
				}
			}

			// Doesn't seem to be needed but resets or sets correct font.
			if ( fontDescription != null )
				setFontOnRichEdit(editHelper, fontDescription.getFont());

			int hAlign = align.intValue();
			// A negative alignment leaves the pieces' own paragraph alignment in place.
			if ( hAlign > -1 ) {
				editHelper.selectAll();
				editHelper.setSelAlignment(hAlign&HORIZONTAL_MASK);
			}

			editHelper.setMultiline(true);
			return editHelper.getRTF();
		}
		/// <summary>
		/// Sets the font on a rich text string
		/// </summary>
		/// <param name="richTextString"></param>
		/// <param name="font"></param>
		/// <returns></returns>
		public static string setFontOnRichText(string richTextString, Font font)
		{
			if ( !richTextString.StartsWith( @"{\rtf1")) {
				return richTextString;
			}
			RichEdit richEdit = new RichEdit();
			richEdit.setRTF(richTextString);
			setFontOnRichEdit(richEdit, font);
			string rtf = richEdit.getRTF();
			richEdit.dispose();
			return rtf;
		}
		/// <summary>
		/// This method returns a RTF String giving the the input text and
		/// alignment and font.  It can then be set on a RichText field.
		/// 
		/// This function is meant to be designed so that the returned string contains all of the additional decor around the original text.  When first and last
		/// characters are found to only consist of spaces, newline characters etc..., the RTF's additional decor is **stripped**.
		/// </summary>
		/// <param name="text"></param>
		/// <param name="alignment"></param>
		/// <param name="fontDescription"></param>
		/// <returns></returns>
		private string internalmakeRichText(string text, int alignment, FontDescription fontDescription)
		{
			//Reset editHelper as it wasn't clearing the last width and line height information.
			if ( editHelper != null )
				editHelper.dispose();
			editHelper = new InternalRichEdit(this);

			editHelper.setForeColor(FORECOLOR);
			editHelper.setBackColor(BACKCOLOR);
			string rtfText;
			// Threading issue: 
			//	This class was designed to be not be thread safe and so a method should not
			//	be called on this RichEdit field if getInvokeRequired () .NET method is TRUE.
			//
			// This method and getTextExtents are the ONLY methods that are not called by
			// TextEditor and so we must trap this type of error and fix.  I am guessing that
			// getTextExtents should be called first, before makeRichText in TextEditor but you
			// never know...
			if (editHelper.getInvokeRequired())
			{
				rtfText = (string)editHelper.invoke(makeRichTextInvoker, new Object[] {text, new Integer(alignment), fontDescription});
			}
			else
			{
				rtfText = safeMakeRichText(text, new Integer(alignment), fontDescription);
			}
			return rtfText;
		}

		private string safeMakeRichText(string text, Integer alignment, FontDescription fontDescription)
		{
			setInputText(text, editHelper, alignment.intValue(), fontDescription);
			// fontDescription must not be null here, although simpleMakeRichText itself accepts
			// null.
			setFontOnRichEdit(editHelper, fontDescription.getFont());
			return editHelper.getRTF();
		}

		private static string modifyRTFFontColor(string richTextString, Color newColor)
		{
			if ( !richTextString.StartsWith( @"{\rtf1") )
				return richTextString;
			// As in modifyPropertyOnRTF, empty text takes the colour as the fore colour; visible
			// text is selected so setSelColor covers all of it.
			RichEdit richEdit = new RichEdit();
			richEdit.setRTF(richTextString);
			bool haveVisibleCharacters = (getTextFromRTF(richTextString).Trim().Length != 0);
			if (haveVisibleCharacters) {
				richEdit.selectAll();
				richEdit.setSelColor(newColor);
			}
			else
				richEdit.setForeColor(newColor);
			string rtf = richEdit.getRTF();
			richEdit.dispose();
			return rtf;
		}

		private ExtentUV internalGetTextExtentsPrepared(string text, int alignment, FontDescription fontDescription, bool useFontScaleFactor)
		{
			ExtentUV extents;
			if (editHelper.getInvokeRequired())
			{
				// useFontScaleFactor is not passed on this path; the invoked three-argument
				// overload always measures with it false.
				extents = (ExtentUV)editHelper.invoke(getTextExtentsPreparedInvoker, new Object[] {text, new Integer(alignment), fontDescription});
			}
			else
			{
				extents = getTextExtentsForPreparedFonts(text, new Integer(alignment), fontDescription, useFontScaleFactor);
			}
			return extents;
		}

		private ExtentUV getTextExtentsForPreparedFonts(string text, Integer alignment, FontDescription fontDescription)
		{
			return getTextExtentsForPreparedFonts(text, alignment, fontDescription, false);
		}

		/// <summary>
		/// It appears the getTextExtents RichText method has no hooks to affect rounding errors and we will not be
		/// able to correct this until we create our own method for doing this that bypasses the rich text layer of
		/// in ALL Text - an undesirable option.
		/// 
		/// 
		/// Instead we can trick the RichText methods into returning the extents in a different scale than we
		/// want and must therefore rescale it after we get it -->
		/// </summary>
		/// <param name="text"></param>
		/// <param name="alignment"></param>
		/// <param name="fontDescription"></param>
		/// <returns></returns>
		private ExtentUV getTextExtentsForPreparedFonts(string text, Integer alignment, FontDescription fontDescription, bool useFontScaleFactor)
		{
			double s = 1.0D;
			float fontSizePoints = fontDescription.getSize();
			// Font scaling is applied only when setRTF failed and plain text was set instead; RTF
			// input keeps its own fonts and s stays 1.
			if (!setInputText(text, editHelper, alignment.intValue(), fontDescription)) {
				editHelper.selectAll();
				if ( fontSizePoints < RTF_MIN_FONTSIZE ) {
					// Sizes outside 12..1600 are drawn at a clamped size and scaled back; for
					// example 6 points gives s = 0.5, so the font is drawn at 12 and the extents
					// are halved.
					s = fontSizePoints / RTF_MIN_FONTSIZE;
				}
				else if ( fontSizePoints > RTF_MAX_FONTSIZE ) {
					s = fontSizePoints / RTF_MAX_FONTSIZE;
				} else {
					// Scale factor for fractional font sizes.
					s = (double)java.lang.Math.round(fontSizePoints + 0.5) / fontSizePoints;
				}
				// The font is built at 1/s of the requested size so the control renders at the
				// adjusted size; the result is multiplied by s afterwards.
				Font font = fontDescription.getFont(1.0D/s); // trick the .NET API
				editHelper.setSelFont(font);
				editHelper.setSelAlignment(alignment.intValue() & HORIZONTAL_MASK);
			}

			ExtentUV extents = RichTextHelper.getTextExtents(editHelper, alignment.intValue(), useFontScaleFactor);
			return extents.scale(s); // scale the fractional remainder out of the extents...
		}

		private bool setInputText(string richText, RichEdit richEdit,
		                          int alignment, FontDescription font)
		{
			try {
				// Non-RTF text is converted first; if setRTF still throws, the text is set as
				// plain text and false tells the caller to apply font and alignment itself.
				if (!richText.StartsWith(@"{\rtf")) {

					// Not rtf so make it.
					richText = simpleMakeRichText(richText, alignment&HORIZONTAL_MASK, font);
				}
				richEdit.clear();
				richEdit.setRTF(richText);

				return true;
			}
			catch (WFCException wex) {
				//If this exception is thrown it most likely a test to ensure that the text is rtf, therefore set text instead.
				richEdit.setText(richText);
				return false;
			}
		}
	
		public static string simpleMakeRichText(string text)
		{
			return simpleMakeRichText(text, 0, new FontDescription(), 0, true);
		}

		public static string simpleMakeRichText(string text, int alignment, FontDescription font)
		{
			return simpleMakeRichText(text, alignment, font, 0, true);
		}

		public static string simpleMakeRichText(string text, FontDescription font, bool terminateWithPar)
		{
			return simpleMakeRichText(text, 0, font, 0, terminateWithPar);
		}
		public static string simpleMakeRichText(string text, int alignment, FontDescription fontDescription, int codepage)
		{
			return simpleMakeRichText(text, alignment, fontDescription, codepage, true);
		}
		public static string simpleMakeRichText(string text, int alignment, FontDescription fontDescription,
			int codepage, bool terminateWithPar)
		{
			if ( fontDescription == null )
				fontDescription = new FontDescription(Font.DEFAULT_GUI);
			
			// Check if the text is already rtf (from WFC)
			if ( text.StartsWith( @"{\rtf1" )) {
				return text;
			}
			string[] rtfVars = new string[8];
			rtfVars[0] = Integer.toString(codepage);
			switch(fontDescription.getFont().getFamily())
			{
				case FontFamily.DECORATIVE:
					rtfVars[1] = "decor";
					break;
				case FontFamily.MODERN:
					rtfVars[1] = "modern";
					break;
				case FontFamily.ROMAN:
					rtfVars[1] = "roman";
					break;
				case FontFamily.SCRIPT:
					rtfVars[1] = "script";
					break;
				case FontFamily.SWISS:
				case FontFamily.DONTCARE:
					rtfVars[1] = "swiss";
					break;
				default:
					rtfVars[1] = "nil";
					break;
			}
			// The symbols font always gets charset 0; every other font gets the charset of the
			// code page, with 0 meaning the system ANSI code page.
			rtfVars[2] = !fontDescription.getFontName().Equals(TextConstants.RENVONIX_SYMBOLS_FONT_NAME) ? Integer.toString(getCharSetForCodepage(codepage)) : "0";
			rtfVars[3] = unicodeToMBCS_RTF(fontDescription.getFontName());
			rtfVars[4] = Integer.toString(getLangForCodepage(codepage));
			switch(alignment&0x0f)
			{
				case HorizontalAlignment.CENTER:
					rtfVars[5] = RTF_ALIGN_CENTER;
					break;
				case HorizontalAlignment.RIGHT:
					rtfVars[5] = RTF_ALIGN_RIGHT;
					break;
				case HorizontalAlignment.LEFT:
				default:
					rtfVars[5] = RTF_ALIGN_LEFT;
					break;
			}
			rtfVars[6] = "";
			string endDecor = "";

			if ( fontDescription.getWeight() == FontWeight.BOLD ) {
				rtfVars[6] += RTF_BOLD_ON;
				endDecor += RTF_BOLD_OFF;
			}

			if ( fontDescription.getUnderline() ) {
				rtfVars[6] += RTF_UNDERLINE_ON;
				endDecor += RTF_UNDERLINE_OFF;
			}

			if ( fontDescription.getItalic() ) {
				rtfVars[6] += RTF_ITALICS_ON;
				endDecor += RTF_ITALICS_OFF;
			}

			if ( fontDescription.getStrikeOut() ) {
				rtfVars[6] += RTF_STRIKE_ON;
				endDecor += RTF_STRIKE_OFF;
			}

			// RTF \fs takes half-points, so a 10.5 point font becomes 21 and a 12 point font
			// becomes 24; any fraction below a half-point is truncated.
			rtfVars[7] = Integer.toString((int)(fontDescription.getSizeInPoints()*2.0D));
				
			string convertedText = text;
			try
			{
				StringBuffer strText = new StringBuffer(text);
				StringBuffer strConvert = new StringBuffer();
				bool symbolFontAdded = false;
				
				for (int i=0; i<strText.length(); i++)
				{
					char c = strText.charAt(i);
					// Characters drawn with the symbol font
					if (c == '\u2205' || c == '\u2300' || c == '\u0158') {
						if ( !symbolFontAdded ) {
							rtfVars[3] += ";\\f1\\fsymbols\\fcharset0 Renvonix Symbols";
							symbolFontAdded = true;
						}
						strConvert.append("\\f1 n\\f0 ");
					}else if (c > 255 || c == 216) {
						// Handle unicode characters
						strConvert.append("\\u");
						strConvert.append(Integer.toString(c));
						strConvert.append("?");
					} else if (Kernel32.IsDBCSLeadByteEx(codepage, (sbyte)c) && i + 1 < strText.length()) {
						// Handle multibyte characters
						strConvert.append("\\'");
						strConvert.append(Utils.intToHex(c, 2));
						strConvert.append("\\'");
						strConvert.append(Utils.intToHex(strText.charAt(++i), 2));
					} else if (c == '\n') {
						strConvert.append("\\par\n");
					} else if (c == '\r') {
						// Remove carriage returns
						continue;
					} else if (c == '°') {
						strConvert.append("\\u176?");
					} else if (c == '{' || c == '}' || c == '\\') {
						strConvert.append("\\");
						strConvert.append(c);
					} else if (c > 127 && c < 256) {
						strConvert.append("\\'");
						strConvert.append(Utils.intToHex(c, 2));
					} else {
						strConvert.append(c);
					}			
				}
				convertedText = strConvert.ToString();
			}
			// If any problems, we simply use the text as is
			catch (Exception ex)
			{
				convertedText = text;
			}
			
			// MessageFormat treats a quoted '{' as a literal brace, so the RTF group braces in
			// RTF_FORMAT survive while {0}..{7} are filled from rtfVars by position.
			string rtfString = java.text.MessageFormat.format(RTF_FORMAT, rtfVars);
			// make sure we put a space in front (assuming text starts with '}', unless RTF_FORMAT
			// has been changed to end with a space...
			if ( convertedText.Length > 0 && !(convertedText[0] == '\\') )
				rtfString = rtfString + " ";
			return rtfString
				+ convertedText
				+ endDecor
				+ (terminateWithPar ? @"\par}" : "}");
		}

		public static string unicodeToMBCS_RTF(string str)
		{
			str = CharacterEncoder.getMBCSString(str, 0);
			StringBuffer result = new StringBuffer("");
			for (int i =0, size = str.Length; i<size; i++)
			{
				char c = str[i];
				// Characters above 127 after the multibyte conversion are written as \'hh byte
				// escapes so the font name survives in the font table.
				if(c> 127)
				{
					result.append("\\'");
					result.append(Utils.intToHex(c, 2));
				} else {
					result.append(c);
				}
			}
			return result.ToString();
		}

		public static int getCharSetForCodepage(int codepage)
		{
			// Zero means the current system ANSI code page, so the result depends on the machine's
			// locale.
			if (codepage == 0) codepage = com.ms.wfc.win32.Windows.GetACP();
			switch (codepage)
			{
				case 437: // US
					return 254;
				case 708:  // Arabic (ASMO 708)
				case 709:  // Arabic (ASMO 449+, BCON V4)
				case 710:  // Arabic (Transparent Arabic)
				case 711:  // Arabic (Nafitha Enhanced)
				case 720: // Arabic (Transparent ASMO)
					return 178;
				case 819: // Windows 3.1 (US / Western Europe)
					return 255;
				case 850: // IBM Multilingual (Latin-1)
					return 255;
				case 852: // Eastern European (Latin-2)
					return 238;
				case 860: // Portuguese
					return 0;
				case 862: // Hebrew
					return 181;
				case 863: // French Canadian
					return 0;
				case 864: // Arabic
					return 178;
				case 865: // Nordic
					return 0;
				case 866: // Cyrillic
					return 204;
				case 874: // Thai
					return 222;
				case 932: // Japan
					return 128;
				case 936: // Simplified Chinese
					return 134;
				case 949: // Korean
					return 129;
				case 950: // Traditional Chinese
					return 136;
				case 1250: // E. European
					return 238;
				case 1251: // Cyrillic
					return 204;
				case 1252: // Western
					return 0;
				case 1253: // Greek
					return 161;
				case 1254: // Turkish
					return 162;
				case 1255: // Hebrew
					return 177;
				case 1256: // Arabic
					return 178;
				case 1257: // Baltic
					return 186;
				case 1258: // Vietnam
					return 163;
				case 1361: // Korean (Johab)
					return 130;
				default:
					return 0;
			}
		}

		public static int getCodepageForCharset(int charset)
		{
			switch (charset)
			{
				// Charsets not listed, including 0, map to 1252.
				case 128:
				{ return 932; }
				case 129:
				{ return 949; }
				case 130:
				{ return 1361; }
				case 134:
				{ return 936; }
				case 136:
				{ return 950; }
				case 161:
				{ return 1253; }
				case 162:
				{ return 1254; }
				case 177:
				{ return 1255; }
				case 178:
				{ return 1256; }
				case 179:
				{ return 710; }
				case 180:
				{ return 711; }
				case 181:
				{ return 862; }
				case 186:
				{ return 1257; }
				case 204:
				{ return 866; }
				case 222:
				{ return 874; }
				case 238:
				{ return 1250; }
				case 254:
				{ return 437; }
				case 255:
				{ return 850; }
				default:
				{ return 1252; }
			}
		}

		public static int getLangForCharset(int charset)
		{
			switch (charset)
			{
				case 0:
				case 1:
				case 2:
				case 3:
				case 77:
				{ return 0x0409; }
				case 128:
				{ return 0x0411; }
				case 129:
				{ return 0x0404; }
				case 130:
				{ return 0x0412; }
				case 134:
				case 136:
				{ return 0x0404; }
				case 161:
				case 162:
				case 163:
				{ return 0x0409; }
				case 177:
				{ return 0x040d; }
				case 178:
				case 179:
				case 180:
				{ return 0x0001; }
				case 181:
				{ return 0x040d; }
				case 186:
				{ return 0x0009; }
				case 204:
				{ return 0x0c1a; }
				case 222:
				{ return 0x041e; }
				case 238:
				{ return 0x0009; }
				case 254:
				case 255:
				{ return 0x0409; }
				default:
				{ return 0x0409; }
			}
		}

		public static int getLangForCodepage(int codepage)
		{
			switch (codepage)
			{
				case 437: // US
				case 850: // IBM Multilingual (Latin-1)
				case 852: // Eastern European (Latin-2)
				case 1250: // E. European
				case 1252: // Western
				case 1257: // Baltic
					// Several Latin code pages map to the neutral English id 0x0009 while 819 and
					// unknown pages get 0x0409.
					return 0x0009;
				case 708:  // Arabic (ASMO 708)
				case 709:  // Arabic (ASMO 449+, BCON V4)
				case 710:  // Arabic (Transparent Arabic)
				case 711:  // Arabic (Nafitha Enhanced)
				case 720: // Arabic (Transparent ASMO)
					return 0x0001;
				case 819: // Windows 3.1 (US / Western Europe)
					return 0x0409;
				case 860: // Portuguese
					return 0x0816;
				case 862: // Hebrew
				case 1255: // Hebrew
					return 0x040d;
				case 863: // French Canadian
					return 0x0c0c;
				case 864: // Arabic
					return 0x0001;
				case 865: // Nordic
					return 0x0814;
				case 866: // Cyrillic
					return 0x0419;
				case 874: // Thai
					return 0x041e;
				case 932: // Japan
					return 0x0411;
				case 936: // Simplified Chinese
					return 0x0804;
				case 949: // Korean
					return 0x0412;
				case 950: // Traditional Chinese
					return 0x0404;
				case 1251: // Cyrillic
					return 0x0c1a;
				case 1253: // Greek
					return 0x0408;
				case 1254: // Turkish
					return 0x041f;
				case 1256: // Arabic
					return 0x0001;
				case 1258: // Vietnam
					return 0x042a;
				case 1361: // Korean (Johab)
					return 0x0812;
				default:
					return 0x0409;
			}
		}

		/// <summary>
		/// RichEdit control used internally to build and measure rich text.
		/// </summary>
		private class InternalRichEdit : RichEdit
		{
			public InternalRichEdit(RichTextHelper owner)
			{
				setFont(TextConstants.STANDARD_TEXT_FONT);
			}
		}

		/// <summary>
		/// Wraps safeAppendRichTextStrings so it can be marshalled onto the thread that owns the
		/// RichEdit.
		/// </summary>
		private sealed class AppendRichStringsInvoker : com.ms.lang.Delegate
		{
			internal delegate string Helper(string[] text, Integer alignment, FontDescription fontDescription);

			/// <summary>
			/// The "()V" signature string is passed to the base type; the delegate actually bound
			/// is the typed Helper made in createDelegateHelper.
			/// </summary>
			public AppendRichStringsInvoker(Object target, string method) : base(target, method, "()V")
			{
			}

			public string invoke(string[] text, Integer alignment, FontDescription fontDescription)
			{
				return ((Helper)__sysDelegate).Invoke(text, alignment, fontDescription);
			}

			public override System.Delegate createDelegateHelper(Object target, string method)
			{
				return System.Delegate.CreateDelegate(typeof(Helper), target, method);
			}

			public override Object dynamicInvokeHelper(Object[] args)
			{
				Helper helper = (Helper)__sysDelegate;
				return helper.DynamicInvoke(new Object[] {args[0], args[1], args[2]});
			}
		}

		/// <summary>
		/// Wraps safeMakeRichText for marshalling onto the RichEdit's owning thread.
		/// </summary>
		private sealed class MakeRichTextInvoker : com.ms.lang.Delegate
		{
			internal delegate string Helper(string text, Integer alignment, FontDescription fontDescription);

			public MakeRichTextInvoker(Object target, string method) : base(target, method, "()V")
			{
			}

			public string invoke(string text, Integer alignment, FontDescription fontDescription)
			{
				return ((Helper)__sysDelegate).Invoke(text, alignment, fontDescription);
			}

			public override System.Delegate createDelegateHelper(Object target, string method)
			{
				return System.Delegate.CreateDelegate(typeof(Helper), target, method);
			}

			public override Object dynamicInvokeHelper(Object[] args)
			{
				Helper helper = (Helper)__sysDelegate;
				return helper.DynamicInvoke(new Object[] {args[0], args[1], args[2]});
			}
		}

		/// <summary>
		/// Wraps the three-argument getTextExtentsForPreparedFonts for marshalling onto the
		/// RichEdit's owning thread.
		/// </summary>
		private sealed class GetTextExtentsPreparedInvoker : com.ms.lang.Delegate
		{
			internal delegate ExtentUV Helper(string text, Integer alignment, FontDescription fontDescription);

			public GetTextExtentsPreparedInvoker(Object target, string method) : base(target, method, "()V")
			{
			}

			public ExtentUV invoke(string text, Integer alignment, FontDescription fontDescription)
			{
				return ((Helper)__sysDelegate).Invoke(text, alignment, fontDescription);
			}

			public override System.Delegate createDelegateHelper(Object target, string method)
			{
				return System.Delegate.CreateDelegate(typeof(Helper), target, method);
			}

			public override Object dynamicInvokeHelper(Object[] args)
			{
				Helper helper = (Helper)__sysDelegate;
				return helper.DynamicInvoke(new Object[] {args[0], args[1], args[2]});
			}
		}
		
	}
}
