using java.lang;
using com.fenvovio.jgl;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.ms.wfc.io;
using com.ms.win32;
using com.ms.dll;
using com.ms.wfc.win32;
using com.renvonix.geometry;

namespace com.renvonix.utils
{
	/// <summary>
	/// <p>Title: RtfToMetafile</p>
	/// <p>Description: Rtf to Metafile converter.</p>
	/// </summary>
	public partial class RtfToMetafile 
	{
		public static bool win9x                   = false;
		//Initial Parsing Mode for Normal Text
		private const int NORMAL_MODE       = 0;
		//Parsing the Font Table RTF Char
		private const int FONT_TABLE_MODE   = 1;
		//Parsing the Definition of the Font in RTF Char
		private const int DEFINE_FONT_MODE  = 2;
	 		 
		//Parsing the Color Table RTF Chars
		private const int COLOR_TABLE_MODE  = 3;
  
		//Parsing the Definition of the Color in RTF Char
		private const int DEFINE_COLOR_MODE = 4;  
	 
		//Parsing the Styles Table in RTF Chars
		private const int STYLE_TABLE_MODE  = 5;
	 
		//Parsing the Definition of the Styles in RTF Chars
		private const int DEFINE_STYLE_MODE = 6;
	 
		//Parsing the HEX data in RTF Char
		private const int HEX_MODE          = 7;
	 
		//Parsing the Binary data in RTF Char
		private const int BIN_MODE          = 8;
	 
		//Parsing the Font Name String
		private const int DEFINE_UNTAGGED_FONT_NAME = 9;
	 
		//Converstion Factor between points and HIMETRIC
		private const double POINTS_TO_HIMETRIC = 35.27777777777778;     
		
		private static double correctiveFactor = 1;
      
		public  float   internalScaleFactor         = 1.000F;
	 
		private PointUV logicalToPhysicalDisplayFactor = new PointUV(1D , 1D);
	 
		private bool flipTextRequired               = false;
	 
		private bool useFontScaleFactor             = false;

		/// <TAG>symbolTable</TAG>
		/// <summary>
		///  Symbol Table. A Hastable is created for a crude mechanism to get to the
		/// c methods which are to be called if a certain specific keyword is encountered
		/// in the parsed token.
		///</summary> 
		private HashMap symbolTable         = new HashMap();

		/// <TAG>fontMap</TAG>
		/// <summary>
		/// A  mechanism to track the different font types and sizes.
		///</summary> 
		private HashMap fontMap             = new HashMap();

		/// <TAG>styleTable</TAG>
		/// <summary>
		/// I need more than one font. Sttyles are defined here.
		///</summary> 
		private HashMap styleTable          = new HashMap();

		/// <TAG>fileTable</TAG>
		/// <summary>
		/// Embedded Objects are stored in this.
		///</summary> 
		private HashMap fileTable           = new HashMap();

		/// <TAG>colors</TAG>
		/// <summary>
		/// Array of colors stored in this.
		///</summary> 
		private Array colors           = new Array();

		/// <TAG>formatStack</TAG>
		/// <summary>
		/// This crude mechanism to track the parsing of nested RTF Objects
		/// will be replaced with a cleaner one in the future revisions.
		///</summary> 
		private DList formatStack           = new DList();

		/// <TAG>defaultFontIndex</TAG>
		/// <summary>
		/// The Default Font name.
		///</summary> 
		private int defaultFontIndex        = 0;

		/// <TAG>defLang</TAG>
		/// <summary>
		/// Localized Code where this RTF resides.
		///</summary> 
		private long defLang                = 0L;
      
		/// <TAG>position</TAG>
		/// <summary>
		/// Current string position.
		///</summary> 
		private int position                = 0;
 
		/// <TAG>groupCount</TAG>
		/// <summary>
		/// Group counter.
		///</summary> 
		private int groupCount              = 0; 
 
		/// <TAG>paragraphSpaceAfter</TAG>
		/// <summary>
		/// Space After Paragraph.
		///</summary> 
		private int paragraphSpaceAfter     = 0;
 
		/// <TAG>paragraphSpaceBefore</TAG>
		/// <summary>
		/// Space before paragraph.
		///</summary> 
		private int paragraphSpaceBefore    = 0;

		/// <TAG>location</TAG>
		/// <summary>
		/// Starting Location on the canvas.
		///</summary> 
		private Point location              = new Point(); 

		/// <TAG>graphics</TAG>
		/// <summary>
		/// Graphics handle.
		///</summary> 
		private Graphics graphics           = null;

		/// <TAG>lines</TAG>
		/// <summary>
		/// Array of lines
		///</summary> 
		private Array lines            = new Array();

		/// <TAG>lineLocations</TAG>
		/// <summary>
		/// Location of the each line.
		///</summary> 
		private Array lineLocations    = new Array();

		/// <TAG>currentLine</TAG>
		/// <summary>
		/// Current Line Buffer
		///</summary> 
		private Line currentLine;
  
		/// <TAG>originalFormat</TAG>
		/// <summary>
		/// Original RTF Format
		///</summary> 
		private Format originalFormat = null;
  

		/// <TAG>currentFormat</TAG>
		/// <summary>
		/// Current formatting information                
		///</summary> 
		private Format currentFormat  = null;
 
		/// <TAG>currentMetrics</TAG>
		/// <summary>
		/// Current Metrics
		///</summary> 
		private FontMetrics currentMetrics  = null;

		/// <TAG>previousFont</TAG>
		/// <summary>
		/// Previous font if any
		///</summary> 
		private Font previousFont           = null;

		/// <TAG>currentID</TAG>
		/// <summary>
		/// ID of the current Font being parsed
		///</summary> 
		private long currentID              = 0L;
    
		/// <TAG>currentColor</TAG>
		/// <summary>
		/// Foreground / Background color
		///</summary> 
		private Color currentColor    = Color.WINDOWTEXT;

		/// <TAG>buffer</TAG>
		/// <summary>
		/// Strring to hold it all.
		///</summary> 
		private string buffer               = null;

		/// <TAG>bufferLength</TAG>
		/// <summary>
		/// Buffer length
		///</summary> 
		private int bufferLength            = 0;
 
 
		//Used to apply offset for super/subscript
		private int fontOffset              = 0;

		//For unicodes regarding how to count the length
		//of a Unicode character.
		private long unicodeSkipCount       = 1L;

		//Max Width occupied by the Output.
		private int maxWidth;

		//Zoom Value for the current canvas.
		private float zoom                  = 1.0F;
    
		//Override Color for the current output.
		private Color overrideTextColor     = null;
  
		//Max Line Height for the current output
		private int maxLineHeight           = 0;
   
		//Text Alignment.
		private int textAlignment           = 0;
   
		//Codepage for Localized environments.
		private int codepage                = 0;

		//TempFont Name.
		private string tempFontName              = null;

		//Negative Trailing width.
		private int negativeTrailing        = 0;

		//Negative Leading Width
		private int negativeLeading         = 0;

		private double HIMETRIC_TO_PIXEL    = 0.03779527559055118D;
  
		/// <summary>
		/// Constructor.
		/// <p> Called at the beginning. It is responsible for establishing the symbol table.</p>
		/// </summary>
		/// @roseuid 36F60E1D021E
		public RtfToMetafile()
		{
			// Parsing state is reset by initialize on each render; the symbol table is built only
			// once, here.
			this.currentLine = new Line(this);
			this.buildSymbolTable();
		}
	 
		/// <summary>
		/// Renders the RTF into the passed graphics device.
		/// <p> The widget is rendered at the beginning of the canvas. With the offset
		/// default to 0.</p>
		/// @param buffer RTF String.
		/// @param graphics Graphics object to draw into.
		/// </summary>
		/// @roseuid 36F4C6220133
		public virtual void rtfToGraphics(string buffer, Graphics graphics)
		{
			this.rtfToGraphics(buffer,graphics,1F,new Point(),null, false);
		}

		/// <summary>
		/// Renders the RTF into the passed graphics device.
		/// <p> The widget is rendered at the beginning of the canvas. Default offset 0.</p>
		/// @param buffer RTF String.
		/// @param graphics Graphics object to draw into.
		/// @param zoom Zoom Factor.
		/// @param forceTextColor Default Override Color for the Text.
		/// </summary>
		public virtual void rtfToGraphics(string buffer, Graphics graphics, float zoom, Color forceTextColor)
		{
			overrideTextColor = forceTextColor; 
			this.rtfToGraphics(buffer,graphics,zoom,new Point(),null,false);
		}

		/// <summary>
		/// Renders the RTF into the passed graphics device.
		/// @param buffer RTF String.
		/// @param graphics Graphics object to draw into.
		/// @param x offset in location
		/// @param forceTextColor Default Color for the Text.
		/// </summary>
		/// @roseuid 36F4C6220161
		public virtual void rtfToGraphics(string buffer, Graphics graphics, Point offset, Color forceTextColor)
		{
			overrideTextColor = forceTextColor;
			this.rtfToGraphics(buffer, graphics, 1F, offset, forceTextColor, false);
		}

		/// <summary>
		/// Renders the RTF into the passed graphics device.
		/// @param buffer RTF String.
		/// @param graphics Graphics object to draw into.
		/// @param x offset in location
		/// @param y default 0
		/// @param forceTextColor Default Color for the Text.
		/// </summary>
		public virtual void rtfToGraphics(string buffer, Graphics graphics, float zoom, Point offset, Color forceTextColor)
		{
			overrideTextColor = forceTextColor;
			this.rtfToGraphics(buffer, graphics, zoom, offset, forceTextColor, false);
		}
    
		/// <summary>
		/// Renders the RTF into the passed graphics device.
		/// @param buffer RTF String.
		/// @param graphics Graphics object to draw into.
		/// @param x offset in location
		/// @param y default 0
		/// @param forceTextColor Default Color for the Text.
		/// </summary>
		public virtual void rtfToGraphics(string buffer, Graphics graphics, Point offset)
		{
			this.rtfToGraphics(buffer, graphics, 1F, offset, null, false);
		}
     
		/// <summary>
		/// Renders the RTF into the passed graphics device.
		/// @param graphics Graphics device.
		/// @param buffer RTF String.
		/// @param zoom Zoom Factor.
		/// @param offset Offset Point.
		/// </summary>
		/// @roseuid 36F4C6220199
		public virtual void rtfToGraphics(string buffer, Graphics graphics, float zoom, Point offset)
		{
			this.rtfToGraphics(buffer, graphics, zoom, offset, null, false);
		}
     
		/// <summary>
		/// Renders the RTF into the passed graphics device. Text is rendered in black.
		/// @param graphics Graphics device.
		/// @param buffer RTF String.
		/// @param zoom Zoom Factor.
		/// @param offset Offset Point.
		/// @param forceTextColor Override Color in case if there is no color set.
		/// @param flipTextRequired Flip the text.
		/// </summary>
		/// @roseuid 36F4C62201C7
		public virtual void rtfToGraphics(string buffer, Graphics graphics, float zoom, Point offset, Color forceTextColor,bool flipTextRequired)
		{
			this.rtfToGraphics(buffer, graphics, zoom, offset, forceTextColor, flipTextRequired,false);
		}

		/// <summary>
		/// Renders the RTF into the passed graphics device. Text is rendered in black.
		/// @param graphics Graphics device.
		/// @param buffer RTF String.
		/// @param zoom Zoom Factor.
		/// @param offset Offset Point.
		/// @param forceTextColor Override Color in case if there is no color set.
		/// @param flipTextRequired Flip the text.
		/// @param useFontScaleFactor Boolean tells whether to use the scale factor or not.
		/// </summary>
		/// @roseuid 36F5D8C9000F
		public virtual void rtfToGraphics(string buffer, Graphics graphics, float zoom, Point offset, Color forceTextColor,bool flipTextRequired, bool useFontScaleFactor)
		{
			try 
			{
				if (forceTextColor != null)
				{
					overrideTextColor = forceTextColor; 
				}
				// initialize resets zoom to 1, so the zoom assignment must come after this call.
				this.initialize();
				this.location = new Point(offset.x, offset.y);
				this.flipTextRequired = flipTextRequired;
				this.useFontScaleFactor = useFontScaleFactor;
				this.buffer = buffer;
				this.bufferLength = buffer.Length;
				this.graphics = graphics;
				this.graphics.setOpaque(false);
				// Zoom is stored premultiplied by POINTS_TO_HIMETRIC (one point = 2540/72 ≈ 35.28
				// HIMETRIC). Font sizes and getRowHeights depend on this.
				this.zoom = (float)(zoom * POINTS_TO_HIMETRIC); 
				originalFormat = new Format(
					this,
					NORMAL_MODE,
					graphics.getFont(),
					graphics.getTextColor(),
					graphics.getBackColor(),false);

				//clone this into an current format
				currentFormat = new Format(this,originalFormat);
				// The working format starts from the stock GUI font, not the device's font; only
				// the colours come from the device.
				currentFormat.font = Font.DEFAULT_GUI;
				this.parseLines();
				this.drawLines(graphics);
			}
			catch (System.Exception ex)
			{
				// Any parse or draw failure is logged and swallowed, so a bad buffer draws
				// partially or not at all and never throws to the caller.
				ApplicationContext.logException(ex);
			}
		}
 
		private void initialize()
		{
			fontMap.clear();
			styleTable.clear();
			fileTable.clear();
			colors.clear();
			formatStack.clear();
			defaultFontIndex = 0;
			position = 0;
			groupCount = 0;
			currentLine = new Line(this);
			currentID = 0L;
			currentColor = Color.WINDOWTEXT;
			fontOffset = 0;
			unicodeSkipCount = 1L;
			maxWidth = 0;
			zoom = 1.0F;
			maxLineHeight = 0;
			textAlignment = 0;
			codepage = 0;
			negativeTrailing = 0;
			negativeLeading = 0;
			lines.clear();
			lineLocations.clear();
			maxWidth = 0;
			textAlignment = 0;
		}

		/// <summary>
		/// Sets up the corrective factor bevause .Net in this case is messing up the scaling.
		/// <p> Called at the initialization to set the corrective factor for the scaling.</p>
		/// @param factor Corrective Factor.
		/// </summary>
		/// @roseuid 36F4DDF00296
		public static void setCorrectiveFactor(double factor)
		{
			RtfToMetafile.correctiveFactor = factor;
		}

		public virtual Point getSize(Metafile metafile,bool adjustForResolution)
		{
			Point point = metafile.getSize();

			Point returnPoint;
			if (adjustForResolution)
			{
				if (win9x)
				{
					// On win9x the width also gets the widest negative leading and trailing
					// overhang from the last draw, converted from HIMETRIC to pixels, so
					// overhanging glyphs are not clipped.
					returnPoint = new Point((int)(point.x * logicalToPhysicalDisplayFactor.u + 0.5 + (negativeTrailing + negativeLeading) * HIMETRIC_TO_PIXEL),(int)(point.y * logicalToPhysicalDisplayFactor.v + 0.5));
				}
				else
				{
					returnPoint = new Point((int)(point.x * logicalToPhysicalDisplayFactor.u + 0.5),
						(int)(point.y * logicalToPhysicalDisplayFactor.v + 0.5));
				}
			}
			else
			{
				returnPoint = point;
			}
			return returnPoint;		
		}

		public virtual Point getSizeInPoints(Metafile metafile, bool adjustForResolution)
		{
			Point point = metafile.getSize();
			Graphics metaGraphics = metafile.getGraphics();

			int oldCoordinateSystem = metaGraphics.getCoordinateSystem();
			// The coordinate system is switched only to read logical units per inch, then
			// restored. The scale 72/units-per-inch turns the metafile size into points.
			metaGraphics.setCoordinateSystem(6);

			Point pixelLocations = new Point(metaGraphics.getLogicalSizeX(1F),metaGraphics.getLogicalSizeY(1F));
			double xScale = 72D/pixelLocations.x;
			double yScale = 72D/pixelLocations.y;

			metaGraphics.setCoordinateSystem(oldCoordinateSystem);

			return new Point((int)(point.x * xScale), (int)(point.y * yScale));		
		}

		/// <summary>
		/// This Joker is used to get all the lines for a buffer, It returns the lines that are parsed
		/// @param buffer RTF String.
		/// </summary>
		/// @roseuid 36F5D94A00CB
		public virtual Sequence getLines(string buffer)
		{
			this.initialize();
			this.buffer = buffer;
			this.bufferLength = buffer.Length;
			this.zoom = 1F;
			// Lines are measured against a new screen graphics object with zoom 1, so sizes are in
			// screen units, not those of any target device.
			graphics = Graphics.createScreenGraphics();
			originalFormat = new Format(this,NORMAL_MODE,Font.DEFAULT_GUI,Color.WINDOWTEXT,Color.WINDOW,false);
			currentFormat = new Format(this,originalFormat);
			currentFormat.font = Font.DEFAULT_GUI;
			parseLines();
			return lines;
		}
 
		/// <summary>
		/// Returns the corrective factor being used for the scaling.
		/// @return Returns the corrective factor.
		/// </summary>
		public static double getCorrectiveFactor()
		{
			return correctiveFactor;
		}

		public virtual int[] getRowHeights()
		{
			int numHeights = lineLocations.size();
			int[] heights = new int[numHeights];
			for (int i = 0; i < numHeights; i++)
			{
				Integer lineLocation = (Integer) lineLocations.at(i);
				// Line positions are stored as negative y values going down the page. Negating and
				// dividing by the zoom gives each row's cumulative bottom in unzoomed units.
				heights[i] = (int)(-lineLocation.intValue() / zoom);
			}
			return heights;
		}

		public virtual double getRenderingScale()
		{
			// zoom already includes POINTS_TO_HIMETRIC, so the factor is applied twice here.
			return zoom * POINTS_TO_HIMETRIC;
		}
 
		/// <summary>
		/// Returns the Logical to physical scaling factor to be used to map
		/// the logic (which is assumed to be 96 DPI). The point returned
		/// is the number of pixles per Logical inch. This takes into account 
		/// the resolution of the underlying display device (which could be 72 , 96
		/// or 120 DPI)
		/// @param graphics Graphics Object
		/// </summary>
		/// @roseuid 36F5D94A00DA
		private PointUV getLogicalScalingFactor(Graphics graphics)
		{
			Point pixelLocations = new Point(graphics.getLogicalSizeX(1F),graphics.getLogicalSizeY(1F));
			// 88 is LOGPIXELSX, so this gives pixels per HIMETRIC unit (1/100 mm, 2540 per inch).
			// For example, at 96 DPI it is 96 / 2540 ≈ 0.0378, which matches the default.
			HIMETRIC_TO_PIXEL = Windows.GetDeviceCaps(graphics.getHandle(), 88) / (double)2540;
			// HORZRES (8) / HORZSIZE (4) gives device pixels per millimetre; VERTRES (10) /
			// VERTSIZE (6) gives the vertical equivalent.
			double factorX  = ((Windows.GetDeviceCaps(graphics.getHandle(),8)/ (double) Windows.GetDeviceCaps(graphics.getHandle(),4)))/ 1;
			double factorY = ((Windows.GetDeviceCaps(graphics.getHandle(),10)/(double) Windows.GetDeviceCaps(graphics.getHandle(),6)))/1.00D;
			// Logical units per inch are divided by physical pixels per mm and by 25.4 mm per
			// inch, giving the ratio of logical to physical resolution.
			return new PointUV(pixelLocations.x / factorX / 25.4D,pixelLocations.y / factorY / 25.4D);
		}
 
		/// <summary>
		/// DrawLInes to the Graphics Device.
		/// @param graphics Graphics Device.
		/// </summary>
		/// @roseuid 36F60E1B03CB
		private void drawLines(Graphics graphics)
		{
			java.util.Enumeration enumeration = this.lines.elements();
			while (enumeration.hasMoreElements())
			{
				Line line = (Line)enumeration.nextElement();
				if (line != null)
				{
					int lineHeight = line.getHeight();
					if (lineHeight == 0)
					{
						// Lines with zero total height are not drawn and do not get an entry in
						// lineLocations, so row heights only count drawn lines.
						continue;
					}
					else
					{
						int x = 0;
						// Drawing is anchored at the baseline (TA_BASELINE), so y is moved by the
						// line's ascent. The y axis grows upward here, since each line subtracts
						// its height.
						int y = (location.y - line.getMaxAscent());
						int width = line.getWidth();
		
						// Bit 2 right-aligns and bit 1 centres, both within the widest line
						// measured (maxWidth). Leading is subtracted so the glyph ink, not the
						// advance origin, lines up.
						if ((textAlignment & 2) == 2)
						{
							x = (maxWidth - width) + location.x - line.getLeading();
						}
						else if ((textAlignment & 1) == 1)
						{
							x = ((maxWidth - width) / 2) + location.x - line.getLeading();
						}
						else
						{
							x = location.x - line.getLeading();
						}
						line.draw(graphics,x, y);
						negativeTrailing = Math.max(-line.getTrailing(),negativeTrailing);
						negativeLeading = Math.max(-line.getLeading(),negativeLeading);
						location.y -= lineHeight;
						lineLocations.add(new Integer(location.y));
					}
				}     
			}
      
			// After all lines, a 1x1 bitmap (1x7 on win9x) is drawn with a raster op that leaves
			// the target unchanged. This only extends the recorded bounds to the final location.
			int imageWidth = 1, imageHeight = 1;
			if (win9x)
			{
				imageHeight = 7;
			}

			Bitmap b = new Bitmap(imageWidth, imageHeight);
			graphics.drawImage(b, location, RasterOp.TARGET);
			b.dispose();
		}
 
		/// <summary>
		/// Draw Line. This could be useful in case of debugging
		/// @param x Left Position.x
		/// @param y Left Position.y
		/// @param x1 Right Position.x
		/// @param y1 Right Position.y
		/// @param color Color to be rendered with.
		/// </summary>
		/// @roseuid 36F60E1B03E8
		private void drawLine(int x,int y,int x1,int y1,Color color)
		{
			graphics.setPen(new Pen(color));
			graphics.drawLine(x, y, x1, y1);
		}
 
		/// <summary>
		/// Parses the whole buffer into lines of text runs: braces open and close groups, a
		/// backslash starts a keyword, a group that starts with \* is an optional destination and is
		/// skipped, the text of a font definition names the font, and other text in normal mode is
		/// saved as runs.
		/// </summary>
		private void parseLines()
		{
			while (position < bufferLength)
			{
				char ch = buffer[position++];
				switch (ch)
				{
					case '{':
						if (position + 1 < bufferLength && buffer[position] == '\\' && buffer[position + 1] == '*')
						{
							this.skipGroup();
						}
						else
						{
							this.pushState();
						}
						break;
					case '}':
						this.popState();
						break;
					case '\\':
						this.parseKeyword();
						break;
					case '\r':
					case '\n':
						break;
					default:
						switch (currentFormat.mode)
						{
							case NORMAL_MODE:
								this.printString();
								break;
							case DEFINE_FONT_MODE:
								position--;
								this.defineFontName();
								break;
						}
						break;
				}
			}
		}

		/// <summary>
		/// Skips a group up to its closing brace; the position is just past its opening brace.
		/// </summary>
		private void skipGroup()
		{
			int depth = 1;
			while (position < bufferLength && depth > 0)
			{
				char ch = buffer[position++];
				if (ch == '\\')
				{
					position++;
				}
				else if (ch == '{')
				{
					depth++;
				}
				else if (ch == '}')
				{
					depth--;
				}
			}
		}

		/// <summary>
		/// Reads a font name up to ';' (which is consumed) or a control character, and makes it the
		/// font of the definition, keeping the character set given before it. The font is recorded
		/// under the current id at the ';', so font tables without a group around each font work too.
		/// </summary>
		private void defineFontName()
		{
			StringBuffer name = new StringBuffer();
			while (position < bufferLength)
			{
				char ch = buffer[position];
				if (ch == '\\' || ch == '{' || ch == '}')
				{
					break;
				}
				position++;
				if (ch == ';')
				{
					string fontName = name.ToString().Trim();
					if (fontName.Length > 0)
					{
						Font font = currentFormat.font;
						currentFormat.font = new Font(fontName, font.getSize(), font.getUnits(), font.getWeight(), font.getItalic(), font.getUnderline(), font.getStrikeout(), font.getCharacterSet(), 0);
						fontMap.add(new Long(currentID), currentFormat.font);
					}
					return;
				}
				if (ch != '\r' && ch != '\n')
				{
					name.append(ch);
				}
			}
		}

		/// <summary>
		/// Pushes the current state .
		/// </summary>
		/// @roseuid 36F49AAD0300
		private void pushState()
		{
			this.formatStack.pushFront(currentFormat);
			this.currentFormat = new Format(this,currentFormat);
			this.groupCount++;
		}

		/// <summary>
		/// Pops the state of the current RTF Object...
		/// </summary> 
		/// @roseuid 36F4A4D50305
		private void popState()
		{
			// Any pending text is flushed as a line when a group closes, so text before a closing
			// brace is kept even without a \par. The line stays current, so text after the brace
			// goes on the same row, and it is listed only once.
			if (!currentLine.isEmpty())
			{
				int lineWidth = currentLine.getWidth();
				maxWidth = Math.max(maxWidth,lineWidth);
				if (lines.isEmpty() || lines.back() != currentLine)
					lines.add(currentLine);
			}
			if (currentFormat == null)
			{
				throw new StackUnderflowException(this);
			}
			switch (currentFormat.mode)
			{
				// Closing the font table pops early and reapplies the default font index, so text
				// after the table picks up the font that \deff named.
				case FONT_TABLE_MODE:
					currentFormat = (Format)formatStack.popFront();
					groupCount--;
					font(defaultFontIndex,true);
					return;
				case DEFINE_FONT_MODE:
					// Closing a font definition group records the font built inside it under the
					// id from the last \f.
					fontMap.add(new Long(currentID),currentFormat.font);
					break;
				case COLOR_TABLE_MODE:
					break;
				case DEFINE_COLOR_MODE:
					break;
				case STYLE_TABLE_MODE:
					break;
				case DEFINE_STYLE_MODE:
					break;
				case HEX_MODE:
					break;
				case BIN_MODE:
					break;
			}//end switch
			this.currentFormat = (Format)this.formatStack.popFront();
			this.groupCount--;
		}//end popState 
		
		/// <summary>
		/// printString. Self Explanatory funtion. Prints out the String....
		/// @exception StackUnderflow StackUnderFlow exception.
		/// @end valueNotSpecified.
		/// </summary>
		/// @roseuid 36F4C6080120
		private void printString()
		{
			StringBuffer textRun = new StringBuffer();
			// Called with position one past the first text character. The loop reads ahead one
			// character at a time.
			char ch = buffer[position - 1];
 
			while ((position-1) < bufferLength)
			{
				switch (ch)
				{
					case '\\':
					case '{':
					case '}':
						// A doubled backslash is kept as one literal backslash. Any other control
						// character ends the run and is pushed back for the main parser.
						if (ch == '\\' && position < bufferLength && buffer[position] == '\\')
						{
							textRun.append(ch);
							position ++;
							break;
						}
						this.saveTextRun(textRun.ToString());
						position--;
						return;
					// Raw CR and LF in RTF source are not text and are dropped; paragraphs come
					// only from \par.
					case '\r':
					case '\n':
						break;
					default :
						textRun.append(ch);
						break;
				}//end switch
				if (position < bufferLength)
				{
					ch = buffer[position];
				}
				position ++;
			}//end for
	  }//end printString     

		/// <summary>
		/// Saves the Text run with the current Format object.
		/// @param output Text     
		/// </summary>
		/// @roseuid 36F4A4D503E0
		private void saveTextRun(string output)
		{
			// Each run gets its own copy of the format, so later keyword changes to currentFormat
			// do not alter text already saved.
			Format format = (Format)this.currentFormat.MemberwiseClone();
			TextRun textRun = new TextRun(this,output,format);
			currentLine.addTextRun(textRun);
		} 

		/// <summary>
		/// ParseKey. Self Explanatory funtion. Prints out the String....
		/// @exception NumberFormatException NumberFormat.
		/// </summary>
		/// @roseuid 36F60E1A022E
		private void parseKeyword()
		{
			bool hasNeg                      = false;
			bool hasParameter                = false;
			long param                       = 0L;

			string keyword                   = System.Convert.ToString("");
			string digitString               = System.Convert.ToString("");

			if (this.position >= this.bufferLength)
			{
				throw new EndOfStringException(this);
			}
			char ch = buffer[position++];

			//This is the special Sort case if the numeric follows the keyword.
			//Do this is if the first character is not a letter.
			if (!Character.isLetter(ch)) 
			{
				keyword = keyword + ch;
			} 
			else
			{
				while (Character.isLetter(ch))
				{
					keyword = keyword + ch;
					ch = buffer[position++];
				}//end while

				// The first non-letter after the keyword is pushed back, so numeric parsing starts
				// on it.
				position--;

				if (ch == '-')
				{
					hasNeg = true;
					position++;
					if (position == buffer.Length)
					{
						throw new EndOfStringException(this);
					}
					ch = buffer[position];
				}//end if -
    
				if (Character.isDigit(ch))
				{
					hasParameter = true;
					param = this.parseNumeric();
					if (hasNeg)
					{
						param = -param;
					}
				}//end if Digit

				//if space separates numeric and keyword them can I believe simply ignore
				//the space after an numeric ...
				if (buffer[position] == ' ')
				{
					position++;
				}
			}//end outer if
			this.translateKeyword(keyword,param,hasParameter);
		}//end parsekeyword  
 
		/// <summary>
		/// This funtion translates the keyword into a method call which will be executed
		/// @param keyword     
		/// </summary> 
		/// @roseuid 36F5D265032E
		private void translateKeyword(string keyword, long param, bool useParam)
		{
			//Get the Symbol processor from the hashtable.
			object smb = this.symbolTable.get(keyword);
			SymbolProcessor sp = (SymbolProcessor)smb;
			//Check to see if the Symbol Processor exists.
			if (sp == null)
			{
				// Unknown keywords are ignored, and their parameters are dropped with them.
				return;//Do nothing... better to keep quiet. You may find something that we have not processed yet
			}
			//if Symbol Processor is found call the method.
			sp.Invoke(param, useParam);
		}//end translateKeyword
		
		/// <summary>
		/// Skips the text regarding the RTF.
		///will have stars defining information type
		/// @param param     
		/// </summary>
		/// @roseuid 36F60E1A03CB
		private void skip(long param, bool useParam)
		{

		}//end skip

		/// <summary>
		/// Sets bold
		///have \boldattribute. Set it to either true or false
		/// @param param     
		/// </summary>
		/// @roseuid 36F5D265035D
		private void bold(long param, bool useParam)
		{
			if (currentFormat.font != null)
			{
				currentFormat.font = new Font(currentFormat.font,useParam == false ? FontWeight.BOLD : FontWeight.NORMAL,currentFormat.font.getItalic(),currentFormat.font.getUnderline(),currentFormat.font.getStrikeout());
			}
		}//end bold

		/// <summary>
		/// Sets ital
		///ves are \ital and \noital.
		/// @param param     
		/// </summary>
		/// @roseuid 36F5D2650397
		private void italic(long param, bool useParam)
		{
			bool setTrue = true;
			if (currentFormat.font != null)
			{
				// A bare \i turns italic on. With a parameter, for example \i0, it is turned off;
				// any parameter value counts as off.
				currentFormat.font = new Font(currentFormat.font,currentFormat.font.getWeight(),useParam ^ setTrue,currentFormat.font.getUnderline(),currentFormat.font.getStrikeout());
			}
		}//end italic

		/// <summary>
		/// Sets Underline.
		/// <p>This call is in the unknown list lets put it in to see.</p>
		/// @param param     
		/// </summary>
		/// @roseuid 36F5D26503C1
		private void underline(long param, bool useParam)
		{
			bool setTrue = true;
			if (currentFormat.font != null)
			{
				currentFormat.font = new Font(currentFormat.font,currentFormat.font.getWeight(),currentFormat.font.getItalic(),useParam ^ setTrue,currentFormat.font.getStrikeout());
			}
		}//end underline

		/// <summary>
		/// Sets Underline off.
		/// <p>This call is in the unknown list lets put it in to see.</p>
		/// @param param     
		/// </summary>
		/// @roseuid 36F5D26503ED
		private void underlineNone(long param, bool useParam)
		{
			if (currentFormat.font != null)
			{
				currentFormat.font = new Font(currentFormat.font,currentFormat.font.getWeight(),currentFormat.font.getItalic(),false,currentFormat.font.getStrikeout());
			}
		}//end underlineNone

		/// <summary>
		/// Method to set the font strikeout
		/// @param param     
		/// </summary>
		/// @roseuid 36F5D26503B1
		private void strikeout(long param, bool useParam)
		{
			bool setTrue = true;
			if (currentFormat.font != null)
			{
				currentFormat.font = new Font(currentFormat.font,currentFormat.font.getWeight(),currentFormat.font.getItalic(),currentFormat.font.getUnderline(),useParam ^ setTrue);
			}

		}

		/// <summary>
		/// Sets the text alignment to the center...
		/// @param param     
		/// </summary>
		/// @roseuid 36F5D26503DA
		private void center(long param, bool useParam)
		{
			if (currentFormat != null)
			{
				textAlignment = 1;
			}
		}//end center

		/// <summary>
		/// Sets the text alignment to left...
		/// @param param     
		/// </summary>
		/// @roseuid 36F5D26503DA
		private void left(long param, bool useParam)
		{
			if (currentFormat != null)
			{
				textAlignment = 0;
			}
		}//end left
    
		/// <summary>
		/// Sets the text alignment to the right...
		/// @param param     
		/// </summary>
		/// @roseuid 36F5D26503DA
		private void right(long param, bool useParam)
		{
			if (currentFormat != null)
			{
				textAlignment = 2;
			}
		}//end right

		/// <summary>
		/// Sets the Link Order to be LTR.
		/// @param param     
		/// </summary>
		/// @roseuid 36F5D28300B4
		private void ltrch(long param, bool useParam)
		{
			if (currentFormat != null)
			{
				currentFormat.rightToLeft = false;
			}
		}//end ltrch
    
		/// <summary>
		/// Sets the Link Order to be RTL.
		/// @param param     
		/// </summary>
		/// @roseuid 36F5D28300DA
		private void rtlch(long param, bool useParam)
		{
			if (currentFormat != null)
			{
				currentFormat.rightToLeft = true;
			}
		}//end rtlch

		/// <summary>
		/// Sets the Space After Paragraph.
		/// @param param     
		/// </summary>
		/// @roseuid 36F5D263037D
		private void spaceAfter(long param, bool useParam)
		{
			this.paragraphSpaceAfter = ((int)param);
		}//end spaceAfter
 
		/// <summary>
		/// Sets Space before paragraph.
		/// @param param     
		/// </summary>
		/// @roseuid 36F5D26303B1
		private void spaceBefore(long param, bool useParam)
		{
			this.paragraphSpaceBefore = ((int)param);
		}//end spaceBefore   

		/// <summary>
		/// Method to reset the font changed
		/// @param param     
		/// </summary>
		/// @roseuid 36F5D26303AB
		private void plain(long param, bool useParam)
		{
			// \plain resets language, sub and superscript, and bold, italic, underline and
			// strikeout, but keeps face, size and colours.
			this.lang(defLang,false);
			fontNoSuperSub(0,false);
			if (currentFormat.font != null)
			{
				currentFormat.font = new Font(currentFormat.font,FontWeight.NORMAL,false,false,false);
			}
		}//end plain

		/// <summary>
		/// Sets the Font. Does Conversion of the keyword into an int and
		///maintains a hashtable for the same so that its a representaion
		///of that int will be maintained.
		/// @param param     
		/// </summary>
		/// @roseuid 36F62F86016D
		private void font(long param, bool useParam)
		{
			// Inside the font table \fN starts a new font definition; outside it \fN switches to a
			// font already defined.
			switch (currentFormat.mode)
			{
				case FONT_TABLE_MODE:
					currentID = param;
					currentFormat.font = Font.DEFAULT_GUI;
					currentFormat.mode = DEFINE_FONT_MODE;
					break;
				case DEFINE_FONT_MODE:
					currentID = param;
					currentFormat.font = Font.DEFAULT_GUI;
					break;
				default :
					object fontObj = fontMap.get(new Long(param));
					if (fontObj != null)
					{
						// Fonts whose names start with "Renvonix" get character set 0 instead of
						// the table's set; all others keep the table's charset.
						bool isRenvonixFont = ((Font) fontObj).getName().StartsWith("Renvonix", System.StringComparison.Ordinal);
						
						// Only the face and charset come from the font table; size and style stay
						// those of the current format.
						currentFormat.font = new Font(((Font) fontObj).getName(),
							currentFormat.font.getSize(),
							currentFormat.font.getUnits(),
							currentFormat.font.getWeight(),
							currentFormat.font.getItalic(),
							currentFormat.font.getUnderline(),
							currentFormat.font.getStrikeout(),
							isRenvonixFont ? 0 : ((Font) fontObj).getCharacterSet(),
							0);
					}
					break;
			}//end switch
		}//end font

		/// <summary>
		/// Sets the font size.
		/// @param param     
		/// </summary>
		/// @roseuid 36F5D364017D
		private void fontSize(long param, bool useParam)
		{
			if (currentFormat.font != null)
			{
				// \fs is in half-points, so the 0.5 multiplier gives points, then zoom scales to
				// HIMETRIC. For example, \fs24 at zoom 1 gives 12 × 35.28 ≈ 423.
				float multiplier = useFontScaleFactor ? 0.5F : 0.45F;
				currentFormat.font = new Font(currentFormat.font,param * multiplier * zoom,
					currentFormat.font.getUnits());
			}
		}//end fontSize

		/// <summary>
		/// Sets up a subscript font.
		/// Size is reduced by 30%. Placed down a notch.
		/// @param param     
		/// </summary>
		/// @roseuid 36F5D3640164
		private void fontSub(long param, bool useParam)
		{
			// Any earlier sub or superscript is cleared first, so repeated \sub does not keep
			// shrinking the font.
			fontNoSuperSub(0,false);
			previousFont = currentFormat.font;
			// Sub and superscript use 0.665 of the current size. The prior font is saved in
			// previousFont so \nosupersub can restore it.
			currentFormat.font = new Font(currentFormat.font,currentFormat.font.getSize() * 0.665F, 
				currentFormat.font.getUnits(),FontWeight.LIGHT,false,false,false);
			fontOffsetDown(1,false);

		}//end fontSub  
    
		/// <summary>
		/// Sets up the font for superscript
		/// Size is reduced by 30% , placed up a notch.
		/// @param param     
		/// </summary>
		/// @roseuid 36F5D284009C
		private void fontSuper(long param, bool useParam)
		{
			fontNoSuperSub(0,false);
			previousFont = currentFormat.font;
			currentFormat.font = new Font(currentFormat.font,currentFormat.font.getSize() * 0.665F, 
				currentFormat.font.getUnits(),FontWeight.NORMAL,false,false,false);
			fontOffsetUp(1,false);
		}//end fontSuper

		/// <summary>
		/// Reverts the font changed because of Sup\Sub or Super
		/// @param param     
		/// </summary>
		/// @roseuid 36F5D28400B7
		private void fontNoSuperSub(long param, bool useParam)
		{
			if (previousFont != null)
			{
				currentFormat.font = previousFont;
			}
			fontOffsetUp(0,true);
			previousFont = null;
		}
    
		/// <summary>
		/// Sets the Offset Up The Line.
		/// <p>It does not appear to work in the Relese Version , i have 
		/// tried it in the debug and have not been able to replicate any
		/// output that has reasonable results...</p>
		/// @param param     
		/// </summary>
		/// @roseuid 36F5D2840179
		private void fontOffsetUp(long param, bool useParam)
		{
			// pushState opens a new format level here without a matching brace. The offset is then
			// undone when the enclosing group's closing brace pops back past it.
			this.pushState(); 
			if (param == 0L)
			{ 
				currentFormat.verticalOffset = 0;      
				fontOffset = 0;
				return;
			}
			fontOffset = (int)((useParam) ? param * POINTS_TO_HIMETRIC / 2 : currentFormat.font.getSize() * 0.8);
			currentFormat.verticalOffset = fontOffset;
		} 

		/// <summary>
		/// Sets the offset down the line.
		/// <p> It does not appear to work in Release version of the Debug , i have 
		/// tried it in the debug and have not been able to replicate any
		/// output that has reasonable results...</p>
		/// @param param     
		/// </summary>
		/// @roseuid 36F5D2840199
		private void fontOffsetDown(long param, bool useParam)
		{
			this.pushState(); 
			// Subscript drops by a quarter of the font size unless \dn gives an explicit
			// half-point value.
			fontOffset = (int)(useParam ? param * POINTS_TO_HIMETRIC / 2 : currentFormat.font.getSize() * 0.25);
			currentFormat.verticalOffset = - fontOffset ; 
		}

		/// <summary>
		/// Defines the font Characterset
		///at this point simply ignore it.
		/// @param param     
		/// </summary>
		/// @roseuid 36F5D2A30384
		private void fontCharSet(long param, bool useParam)
		{
			int charSet ;
			// Charset ids are passed through. 3 maps to 1, 179 and 180 map to 178, 181 maps to
			// 177, and any unknown id falls back to 0.
			switch ((int)param)
			{
				case 1:
					charSet= 1;
					break;
				case 2:
					charSet= 2;
					break;
				case 3:
					charSet = 1;
					break;
				case 77:
					charSet = 77;
					break;
				case 128:
					charSet = 128;
					break;
				case 129:
					charSet= 129;
					break;
				case 130:
					charSet= 130;
					break;
				case 134:
					charSet= 134;
					break;
				case 161:
					charSet= 161;
					break;
				case 162:
					charSet= 162;
					break;
				case 163:
					charSet= 163;
					break;
				case 177:
					charSet= 177;
					break;
				case 178:
					charSet= 178;
					break;
				case 179:
					charSet= 178;
					break;
				case 180:
					charSet= 178;
					break;
				case 181:
					charSet= 177;
					break;
				case 186:
					charSet= 186;
					break;
				case 204:
					charSet= 204;
					break;
				case 222:
					charSet= 222;
					break;
				case 238:
					charSet= 238;
					break;
				case 255:
					charSet= 255;
					break;
        default :
					charSet= 0;
					break;
			}
			currentFormat.font = new Font(currentFormat.font.getName(), 
				currentFormat.font.getSize(),
				currentFormat.font.getUnits(),
				currentFormat.font.getWeight(), 
				currentFormat.font.getItalic(), 
				currentFormat.font.getUnderline(), 
				currentFormat.font.getStrikeout(), 
				charSet, 0);

		}//end charSet

		/// <summary>
		/// Defines the fonts pitch.
		///this is done to support the multiple fonts/languages etc.
		//	\fprq 0        == default
        //	\fprq 1        == fixed
        //	\fprq 2        == variable
		/// @param param     
		/// </summary>
		/// @roseuid 36F5D2A30342
		private void fontPitch(long param, bool useParam)
		{

		}//end fpitch

		/// <summary>
		/// Contains information pertaining to the \panose attributes.
		///The panose attribute is specified as 10 2-digit hex numbers preceding this.
		///I have to translate that and begin parsing from a new position.
		///For some reason parsing from position has some issues concerning the \' in the header
		///take the approach to snag all this information at one swoop...
		//Disregard foe the present release but maintain the information incase the
		//Intetion is to build a proper font with this. In everync this will be
		//handy.
		/// @param param     
		/// </summary>
		/// @roseuid 36F5D2A3031D
		private void fontPanose(long param, bool useParam)
		{

		}

		/// <summary>
		/// font name. At this point simply igore it.
		/// @param param     
		/// </summary>
		/// @roseuid 36F5D2B301BF
		private void fontName(long param, bool useParam)
		{
			currentFormat.mode = DEFINE_UNTAGGED_FONT_NAME;
			char ch = buffer[position];
			// The name itself is skipped up to its terminator; only the mode change is kept.
			while(ch != ';' && ch != '\\' && ch != '{' && ch != '}')
			{
				ch = buffer[position++]; 
			}

		}//end fontName

		/// <summary>
		/// sets the codepage. At this point simply igore it.
		/// @param param     
		/// </summary>
		/// @roseuid 36F5D2B701D4
		private void fontCodepage(long param, bool useParam)
		{
			codepage = (int)(param);
		}


		/// <summary>
		/// sets the font type as default... The \fnil tag.
		/// @param param     
		/// </summary>
		/// @roseuid 36F5D2B70226
		private void fontFamilyDefault(long param, bool useParam)
		{

		}//end font

		/// <summary>
		/// sets the font type as roman... The \froman tag.
		/// @param param     
		/// </summary>
		/// @roseuid 36F5D2B701EA
		private void fontFamilyRoman(long param, bool useParam)
		{

		}

		/// <summary>
		/// Sets the font table mode.
		/// The Call is very subtle \fonttbl, \f1 etc.
		/// @param param     
		/// </summary>
		/// @roseuid 36F5D2C60264
		private void fontTable(long param, bool useParam)
		{
			currentFormat.mode = FONT_TABLE_MODE;
		}//end fontTable

		/// <summary>
		/// Method to Handle the \* which has a special meaning
		/// in the RTF Scheme.
		///, frankly exactly what this thing is supposed to do remains ambigious
		///so ignoring this...
		/// @param param     
		/// </summary>
		/// @roseuid 36F5D2C600E3
		private void star(long param, bool useParam)
		{

		}//end star

		/// <summary>
		/// Handles the Leading Characters attribute.
		///Though i hate to ignore this attribute at this point, do the same. Later all this
		///tendeds to go off into the Bidirectional portions of the work..
		///This is ignored for this version
		/// @param param     
		/// </summary>
		/// @roseuid 36F5D2D7001B
		private void leadingCharacters(long param, bool useParam)
		{
			// Everything up to the closing brace is consumed, including \' hex escapes, so none of
			// it reaches the text output.
			char ch = buffer[position++];
			while (ch != '}')
			{
				switch (ch)
				{
					case '\\':
						if (ch == '\\' && buffer[position] == '}')
						{
							position++;
						}
						if (ch == '\\' && buffer[position] == '\'')
						{
							position++;
							getHexCodes(false);
						}
						break;
				}
				ch = buffer[position++];
			}
		}

		/// <summary>
		/// Method to handle this list...
		/// @param param     
		/// </summary>
		/// @roseuid 36F5D2D7005F
		private void charactersList(long param, bool useParam)
		{
			char ch = buffer[position++];
			while (ch != '}')
			{
				switch (ch)
				{
					case '\\':
						if (ch == '\\' && buffer[position] == '}')
						{
							position++;
						}
						if (ch == '\\' && buffer[position] == '\'')
						{
							position++;
							getHexCodes(false);
						}
						break;
				}
				ch = buffer[position++];
			}
		}

		//fchars and lchars ...
		/// <summary>
		/// Sets the default font.
		/// @param param     
		/// </summary>
		/// @roseuid 36F5D2E40180
		private void defaultFont(long param, bool useParam)
		{
			defaultFontIndex = (int)(param);
			// A default index that is not yet in the font map (for example when \deff comes before
			// the font table) leaves the font unchanged. popState applies it again when the table
			// closes.
			if (defaultFontIndex < fontMap.size())
			{
				Font t = (Font) fontMap.get(new Long(defaultFontIndex));
				if (t != null)
				{
					this.currentFormat.font = t;
				}
			}
		}//end font

		/// <summary>
		/// This mode does not appear to be working as desired.
		/// punt it to the possible next release...
		/// @param param     
		/// </summary>
		/// @roseuid 36F5D2F00196
		private void bin(long param, bool useParam)
		{
			currentFormat.mode = BIN_MODE;
		}//end bin
 
		/// <summary>
		/// Default Language of the doc. Set this to the information being read in.
		/// @param param     
		/// </summary>
		/// @roseuid 36F5D31C0103
		private void deflang(long param, bool useParam)
		{
			defLang = param;
			this.lang(param,false);
		}//end lang

		/// <summary>
		/// Sets the language and the codepage support.
		/// @param param     
		/// </summary>
		/// @roseuid 36F5D31C00A5
		private void lang(long param, bool useParam)
		{
			StringBuffer sb = new StringBuffer(6);
			// 4100 is LOCALE_IDEFAULTANSICODEPAGE. The locale's ANSI code page is read as decimal
			// text, and a failed lookup yields an empty string and leaves the code page as is.
			int i = Kernel32.GetLocaleInfo((int) param, 4100, sb, 6);
			long codepage = (sb.ToString().Length > 0 ? java.lang.Long.parseLong(sb.ToString()) : 0L);
			if (codepage != 0L)
			{
				this.fontCodepage(codepage,false);
			}
		}

		/// <summary>
		/// Gets the hex values...
		/// </summary>
		/// @roseuid 36F5D301028D
		private void getHexCodes()
		{
			this.getHexCodes(true);
		}

		/// <summary>
		/// Reads the two hex digits of a \' escape at the current position. With print set and in
		/// normal text, the byte (with the trail byte of a following \' escape when it leads a
		/// double-byte character of the code page) is decoded in the code page and saved as text.
		/// @param print Whether the character is text to keep.
		/// </summary>
		private void getHexCodes(bool print)
		{
			int value = this.readHexByte();
			if (!print || currentFormat.mode != NORMAL_MODE)
			{
				return;
			}
			int pageId = (codepage == 0) ? 1252 : codepage;
			sbyte[] bytes;
			if (Kernel32.IsDBCSLeadByteEx(pageId, (sbyte)value) && position + 1 < bufferLength && buffer[position] == '\\' && buffer[position + 1] == '\'')
			{
				position += 2;
				bytes = new sbyte[] {(sbyte)value, (sbyte)this.readHexByte()};
			}
			else
			{
				bytes = new sbyte[] {(sbyte)value};
			}
			string decodedText;
			try
			{
				decodedText = System.Text.Encoding.GetEncoding(pageId).GetString((byte[])(System.Array)bytes);
			}
			catch (System.Exception)
			{
				// A code page that the runtime does not know leaves the byte as its Latin-1 character.
				decodedText = ((char)value).ToString();
			}
			this.saveTextRun(decodedText);
		}

		/// <summary>
		/// Reads two hex digits at the current position.
		/// @exception InvalidHexException if either is not a hex digit.
		/// </summary>
		private int readHexByte()
		{
			if (position + 1 >= bufferLength || Character.digit(buffer[position], 16) < 0 || Character.digit(buffer[position + 1], 16) < 0)
			{
				throw new InvalidHexException(this);
			}
			int value = getHexValue(buffer[position]) * 16 + getHexValue(buffer[position + 1]);
			position += 2;
			return value;
		}

		/// <summary>
		/// Handles the \' attribute.
		/// @param param     
		/// </summary>
		/// @roseuid 36F5D33F0331
		private void hex(long param, bool useParam)
		{ 
			this.getHexCodes();
		}

		/// <summary>
		/// Right Single Quote.
		/// @param param     
		/// </summary>
		/// @roseuid 36F5D33F018A
		private void rquote(long param, bool useParam)
		{
			this.saveTextRun("'");
		}//end rquote

		/// <summary>
		/// Sets the new paragraph.
		/// @param param     
		/// </summary>
		/// @roseuid 36F5D357000F
		private void par(long param, bool useParam)
		{
			int width = 0;
			if (currentLine.isEmpty())
			{
				// An empty paragraph still gets a space so it has a height and produces a blank
				// row.
				saveTextRun(System.Convert.ToString(" "));
			} 
			else
			{
				width = currentLine.getWidth();
			}
			maxWidth = Math.max(maxWidth,width);
			// Paragraph spacing is stamped onto the line when it ends, using the latest \sa and
			// \sb seen.
			currentLine.spaceAfter = paragraphSpaceAfter;
			if (this.lines.isEmpty() || this.lines.back() != currentLine)
				this.lines.add(currentLine);
			currentLine = new Line(this);
			currentLine.spaceBefore = paragraphSpaceBefore;
		}//end par

		/// <summary>
		/// Puts the format back to left text.
		/// @param param     
		/// </summary>
		/// @roseuid 36F5D3670058
		private void pard(long param, bool useParam)
		{
			textAlignment = 0;
		}

		/// <summary>
		/// Sets the RTF to color table mode.
		/// @param param     
		/// </summary>
		/// @roseuid 36F5D3B602E8
		private void colorTable(long param, bool useParam)
		{
			currentFormat.mode = DEFINE_COLOR_MODE;
			char ch = buffer[position++];
			int red = 0,green = 0,blue = 0;
			// The whole color table is read inline up to its closing brace, adding one colour per
			// ';'. A leading ';' gives entry 0 as black (0,0,0).
			while (ch != '}' && position < buffer.Length)
			{
				switch (ch)
				{
					case ';':
						colors.add(new Color(red, green,blue));
						red = green = blue = 0;
						break;
					case '\\':
						// A keyword name shorter than the lookahead near the end of the buffer
						// makes Substring throw, and that is caught at the top level.
						if (buffer.Substring(position, 3).Equals("red", System.StringComparison.OrdinalIgnoreCase))
						{
							position += 3;
							red = (int)parseNumeric();
						}
						else if (buffer.Substring(position, 5).Equals("green", System.StringComparison.OrdinalIgnoreCase))
						{
							position += 5;
							green = (int)parseNumeric();
						}
						else if (buffer.Substring(position, 4).Equals("blue", System.StringComparison.OrdinalIgnoreCase))
						{
							position += 4;
							blue = (int)parseNumeric();
						}
						break;
				}//end switch
				ch = buffer[position++];
			}//end while
			// The closing brace is pushed back so the main parser still pops the group.
			position--;
		}//end colorTable

		/// <summary>
		/// This funds the numeric correcponding to the Red, Blue , Green , Index.
		/// @end valueNotSpecified.
		/// @exception NumberFormatException double
		/// </summary>
		/// @roseuid 36F5D3D30118
		private long parseNumeric()
		{
			long returnValue = 0;
			string digitString = System.Convert.ToString("");
			char ch = buffer[position];
			// A missing number returns 0 without moving the position.
			if (!Character.isDigit(ch))
			{
				return 0L;
			}
			position++;
			while (Character.isDigit(ch))
			{
				digitString += ch;
				ch = buffer[position++];
			}
			position--;
			returnValue = java.lang.Long.parseLong(digitString);
			return returnValue;
		}//end parseNumber

		/// <summary>
		/// Sets the foreground color.
		/// @param param     
		/// @exception NumberFormatException double
		/// </summary>
		/// @roseuid 36F5D420007B
		private void foregroundColor(long param, bool useParam)
		{
			// \cf and \cb index the color table; an index beyond it is not guarded here.
			Color fc = (Color)colors.at((int) param);
			if (fc != null)
			{
				currentFormat.foregroundColor = fc;
			}
		}//end foregroundColor

		/// <summary>
		/// Sets the background color.
		/// @param param     
		/// @exception NumberFormatException double
		/// </summary>
		/// @roseuid 36F5D43F0323
		private void backgroundColor(long param, bool useParam)
		{
			Color bc = (Color)colors.at((int) param);
			if (bc != null)
			{
				currentFormat.backgroundColor = bc;
			}
		}//end backgroundColor

		/// <summary>
		/// Sets the Picture for the embedded console. each \pict resembles an object.
		/// Which as of just finishingup can ignore. But has to be implmented before
		/// the next version of the converter...
		/// @param param     
		/// </summary>
		/// @roseuid 36F5D45F0329
		private void pict(long param, bool useParam)
		{

		}//end pict

		/// <summary>
		/// Sets the Splat...
		/// @param param     
		/// </summary>
		/// @roseuid 36F5D4A200BB
		private void splat(long param, bool useParam)
		{

		}

		/// <summary>
		/// Sets the Tab.
		/// @param param     
		/// </summary>
		/// @roseuid 36F5D4BC0271
		private void tab(long param, bool useParam)
		{
			int tabPosition = graphics.getLogicalSizeX(0.5F);
			// Tabs move the x origin to the next half-inch stop in logical units. For example, at
			// 96 units per half inch, x = 100 becomes 192.
			location.x = (location.x / tabPosition +1) * tabPosition;
		}//end tab

		/// <summary>
		/// Sets the Backwhack.
		/// @param param     
		/// </summary>
		/// @roseuid 36F62F8701C5
		private void backWhack(long param, bool useParam)
		{
			saveTextRun("\\");
		}//end backWhack
 
		/// <summary>
		/// Sets the left brace '{'.
		/// @param param     
		/// </summary>
		/// @roseuid 36F62F870211
		private void leftBrace(long param, bool useParam)
		{
			saveTextRun("{");
		}//end leftBrace
 
		/// <summary>
		/// Sets the right brace '}'..
		/// @param param     
		/// </summary>
		/// @roseuid 36F62F87026D
		private void rightBrace(long param, bool useParam)
		{
			saveTextRun("}");
		}//end rightBrace
 
		/// <summary>
		/// Lit supports for the unicodes.
		/// @param param     
		/// </summary>
		/// @roseuid 36F62F87029C
		private void unicode(long param, bool useParam)
		{
			saveTextRun(((char)(param)).ToString());
			position = (int)(position + unicodeSkipCount);
		}
		
		/// <summary>
		/// Converts from hex to decimal...
		/// @param ch     
		/// </summary>
		/// @roseuid 36F62F8702C8
		private int getHexValue(char ch)
		{
			switch (ch)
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
				case 'A': //fall through
				case 'a':
					return 10;
				case 'B': //fall through
				case 'b':
					return 11;
				case 'C': //fall through
				case 'c':
					return 12;
				case 'D': //fall through
				case 'd':
					return 13;
				case 'E': //fall through
				case 'e':
					return 14;
				case 'F': //fall through
				case 'f':
					return 15;
			}
			return 0;
		}

		/// <summary>
		/// Just a funny name for ucStep.
		/// @param param     
		/// </summary>
		/// @roseuid 36F62F880042
		private void unicodeStep(long param, bool useParam)
		{
			unicodeSkipCount = param;
		}
 
		/// <summary>
		/// Sets the double quotes.
		/// @param param     
		/// </summary>
		/// @roseuid 36F62F88038F
		private void doubleQuote(long param, bool useParam)
		{
			saveTextRun(System.Convert.ToString("\""));
		}//end doubleQuote
		
		/// <summary>
		/// Builds the Symbol Lookup table.
		/// The entries go to either sets of Delegate calls or a special case handling
		/// down the line.( The Zillion mathods are spawned).
		/// </summary>
		/// @roseuid 36F60F0101FD
		private void buildSymbolTable()
		{
			//simple star
			symbolTable.add("*",new SymbolProcessor(star));
			//charactersList
			symbolTable.add("fchars",new SymbolProcessor(charactersList));
			//companion
			symbolTable.add("lchars",new SymbolProcessor(leadingCharacters));
			//default Language
			symbolTable.add("deflang",new SymbolProcessor(deflang));
			//font_Panose
			symbolTable.add("panose",new SymbolProcessor(fontPanose));
			//font codepage
			symbolTable.add("fcpg",new SymbolProcessor(fontCodepage));
			//font
			symbolTable.add("fnil",new SymbolProcessor(fontFamilyDefault));
			symbolTable.add("froman",new SymbolProcessor(fontFamilyRoman));
			//Sub
			symbolTable.add("sub",new SymbolProcessor(fontSub)); 
			//Sup
			symbolTable.add("super",new SymbolProcessor(fontSuper));
			//No Sup Sub
			symbolTable.add("nosupersub", new SymbolProcessor(fontNoSuperSub));      
			//font
			symbolTable.add("f",new SymbolProcessor(font));
 
			symbolTable.add("fs",new SymbolProcessor(fontSize));
			symbolTable.add("deff",new SymbolProcessor(defaultFont));
			symbolTable.add("fname",new SymbolProcessor(fontName));
 
			symbolTable.add("fcharset",new SymbolProcessor(fontCharSet));
			symbolTable.add("fprq",new SymbolProcessor(fontPitch));
 
			symbolTable.add("fonttbl",new SymbolProcessor(fontTable));
 
			//Color
			symbolTable.add("colortbl",new SymbolProcessor(colorTable));
			symbolTable.add("cf",new SymbolProcessor(foregroundColor));
			symbolTable.add("cb",new SymbolProcessor(backgroundColor));
			//Paragraph
			symbolTable.add("par",new SymbolProcessor(par));
			symbolTable.add("pard",new SymbolProcessor(pard));
			//Bold
			symbolTable.add("b",new SymbolProcessor(bold));
 
 
			//Underline
			symbolTable.add("ul",new SymbolProcessor(underline));
			symbolTable.add("ulnone",new SymbolProcessor(underlineNone));
 
 
			//Italic
			symbolTable.add("i",new SymbolProcessor(italic));
 
 
			//Center
			symbolTable.add("qc",new SymbolProcessor(center));
			symbolTable.add("ql",new SymbolProcessor(left));
			symbolTable.add("qr",new SymbolProcessor(right));
 
			//Tab
			symbolTable.add("tab",new SymbolProcessor(tab));
 
 
 
			//Double Quote
			symbolTable.add("ldblquote",new SymbolProcessor(doubleQuote));
			symbolTable.add("rdblquote",new SymbolProcessor(doubleQuote));
 
			//Bin Code related.
			symbolTable.add("bin",new SymbolProcessor(bin));
			//Single Quote related
			symbolTable.add("*",new SymbolProcessor(splat));
			symbolTable.add("'",new SymbolProcessor(hex));
			symbolTable.add("rquote",new SymbolProcessor(rquote));
 
			//Super Sub Script Adjustments.
			symbolTable.add("up",new SymbolProcessor(fontOffsetUp));
			symbolTable.add("dn",new SymbolProcessor(fontOffsetDown));
 
			//Strike out
			symbolTable.add("strike",new SymbolProcessor(strikeout));
 
			//Plain
			symbolTable.add("plain",new SymbolProcessor(plain));
 
			//Unicodes...( i hope all this will work)
			symbolTable.add("uc",new SymbolProcessor(unicodeStep));
			symbolTable.add("u",new SymbolProcessor(unicode));
 
 
			//Simple Escapes and the Like.
			symbolTable.add("{",new SymbolProcessor(leftBrace));
			symbolTable.add("}",new SymbolProcessor(rightBrace));
			symbolTable.add("\\",new SymbolProcessor(backWhack));
 
			//lang attribuites
			symbolTable.add("lang",new SymbolProcessor(lang));
 
			//RTL attributes
			symbolTable.add("rtlch",new SymbolProcessor(rtlch));
			symbolTable.add("ltrch",new SymbolProcessor(ltrch));
 
			//Space before and After paragraph
			symbolTable.add("sa",new SymbolProcessor(spaceAfter));
			symbolTable.add("sb",new SymbolProcessor(spaceBefore));
 
			//Lets skip few things
			symbolTable.add("li",new SymbolProcessor(skip));
			symbolTable.add("ri",new SymbolProcessor(skip));
			symbolTable.add("fi",new SymbolProcessor(skip));
			symbolTable.add("cols",new SymbolProcessor(skip));
			symbolTable.add("sbknone",new SymbolProcessor(skip));
			symbolTable.add("sbkcol",new SymbolProcessor(skip));
			symbolTable.add("sbkeven",new SymbolProcessor(skip));
			symbolTable.add("sbkodd",new SymbolProcessor(skip));
			symbolTable.add("sbkpage",new SymbolProcessor(skip));
			symbolTable.add("pgnx",new SymbolProcessor(skip));
			symbolTable.add("pgny",new SymbolProcessor(skip));
			symbolTable.add("pgndec",new SymbolProcessor(skip));
			symbolTable.add("pgnucrm",new SymbolProcessor(skip));
			symbolTable.add("pgnlcrm",new SymbolProcessor(skip));
			symbolTable.add("pgnucltr",new SymbolProcessor(skip));
			symbolTable.add("pgnlcltr",new SymbolProcessor(skip));
			symbolTable.add("qj",new SymbolProcessor(skip));
			symbolTable.add("paperw",new SymbolProcessor(skip));
			symbolTable.add("paperh",new SymbolProcessor(skip));
			symbolTable.add("margl",new SymbolProcessor(skip));
			symbolTable.add("margr",new SymbolProcessor(skip));
			symbolTable.add("margt",new SymbolProcessor(skip));
			symbolTable.add("margb",new SymbolProcessor(skip));
			symbolTable.add("pgnstart",new SymbolProcessor(skip));
			symbolTable.add("facingp",new SymbolProcessor(skip));
			symbolTable.add("landscape",new SymbolProcessor(skip));
			symbolTable.add("\0x0a",new SymbolProcessor(skip));
			symbolTable.add("\0x0d",new SymbolProcessor(skip));
 
			//All these are records which generally arent used. Except to age.
			symbolTable.add("author",new SymbolProcessor(skip));
			symbolTable.add("buptim",new SymbolProcessor(skip));
			symbolTable.add("comment",new SymbolProcessor(skip));
			symbolTable.add("creatim",new SymbolProcessor(skip));
			symbolTable.add("doccomm",new SymbolProcessor(skip));
			symbolTable.add("footer",new SymbolProcessor(skip));
			symbolTable.add("footerf",new SymbolProcessor(skip));
			symbolTable.add("footerl",new SymbolProcessor(skip));
			symbolTable.add("footerr",new SymbolProcessor(skip));
			symbolTable.add("footnote",new SymbolProcessor(skip));
			symbolTable.add("ftncn",new SymbolProcessor(skip));
			symbolTable.add("ftnsep",new SymbolProcessor(skip));
			symbolTable.add("ftnsepc",new SymbolProcessor(skip));
			symbolTable.add("header",new SymbolProcessor(skip));
			symbolTable.add("headerf",new SymbolProcessor(skip));
			symbolTable.add("headerl",new SymbolProcessor(skip));
			symbolTable.add("headerr",new SymbolProcessor(skip));
			symbolTable.add("info",new SymbolProcessor(skip));
			symbolTable.add("keywords",new SymbolProcessor(skip));
			symbolTable.add("operator",new SymbolProcessor(skip));
			symbolTable.add("pict",new SymbolProcessor(pict));
			symbolTable.add("printim",new SymbolProcessor(skip));
			symbolTable.add("private1",new SymbolProcessor(skip));
			symbolTable.add("revtim",new SymbolProcessor(skip));
			symbolTable.add("rxe",new SymbolProcessor(skip));
			symbolTable.add("stylesheet",new SymbolProcessor(skip));
			symbolTable.add("subject",new SymbolProcessor(skip));
			symbolTable.add("tc",new SymbolProcessor(skip));
			symbolTable.add("title",new SymbolProcessor(skip));
			symbolTable.add("txe",new SymbolProcessor(skip));
			symbolTable.add("xe",new SymbolProcessor(skip));
		}//end buildHashTable

		/// <summary>
		/// Saving Metafile for AWT...
		/// @param decalImage Metafile
		/// @param fileName
		/// </summary>
		/// @roseuid 36F60F01026E
		public static void saveToFile(Metafile decalImage, string fileName)
		{
			// Files are always written to the root of drive C: with a .wmf extension added to the
			// given name.
			File metaFile = new File("C:\\" + fileName + ".wmf", 4, -1073741824, 3);

			MemoryStream decal = new MemoryStream();
			decalImage.save(decal);
			metaFile.writeBytes(decal.toByteArray());
			decal.close();
			metaFile.close();
		}
 
		/// <summary>
		/// This method is for testing the windows to bitmap support for the decals
		/// @param image Image
		/// @param fileName FileName
		/// </summary>
		/// @roseuid 36F60F020095
		public static void saveBitMap(Image image,string fileName)
		{
			// Same as saveToFile, but with a .bmp extension.
			File metaFile = new File("C:\\" + fileName + ".bmp", 4, -1073741824, 3);

			MemoryStream decal = new MemoryStream();
			image.save(decal);
			metaFile.writeBytes(decal.toByteArray());
			decal.close();
			metaFile.close();
		}

		public class Line 
		{
			private int width;
			private int height;
			private int maxAscent;
			private int maxDescent;
			private int alignment;
			private int leading;
			private int trailing;
			private int maxInternalLeading;
			private int maxExternalLeading;
			public  int spaceAfter;
			public  int spaceBefore;

			private DList textRuns;

			public Line(RtfToMetafile outerInstance)
			{
				textRuns = new DList();
			}
    
			/// <summary>
			/// Draws the lInes.
			/// @param graphics graphics object for drawing.
			/// @param x location of x
			/// @param y location of y
			/// @roseuid 36F5D51D02D5
			/// </summary>
			public virtual void draw(Graphics graphics, int x, int y)
			{
				java.util.Enumeration enumeration = this.textRuns.elements();
				int currX = x;
				bool first = true;
				while (enumeration.hasMoreElements())
				{
					TextRun textRun = (TextRun)enumeration.nextElement();
					if (textRun != null)
					{
						// Negative leading of any run but the first is added back as space so
						// overhanging glyphs do not collide. The first run's overhang is handled
						// by the line's x offset.
						if ((textRun.leading < 0) && !first)
						{
							currX -= textRun.leading;
						}
						textRun.draw(graphics, currX, y);
						if (textRun.trailing < 0)
						{
							currX -= textRun.trailing;
						}
						currX += textRun.width;
						first = false;
					}
				}
			}

			/// <summary>
			/// AddText run method.
			/// @param textRun TextRun strucrture.
			/// @roseuid 36F5D53003BB
			/// </summary>
			public virtual void addTextRun(TextRun textRun)
			{
				// Runs with an equal format are merged. The merged text is measured again because
				// kerning and overhang change with content.
				TextRun lastTextRun = !textRuns.isEmpty() ? (TextRun) textRuns.back() : null;
				if ((lastTextRun != null) && textRun.format.Equals(lastTextRun.format))
				{
					lastTextRun.text = lastTextRun.text + textRun.text;
					lastTextRun.calculateWidth();
				}
				else if (textRun.format.rightToLeft)
				{
					// A right-to-left run is inserted before the trailing block of right-to-left
					// runs, so consecutive RTL runs end up in reverse order when drawn left to
					// right.
					DListIterator it = textRuns.end(); 
					if (! it.atBegin())
					{
						it.retreat();
						TextRun temp = (TextRun) it.get();
						while (!it.atBegin() && temp.format.rightToLeft)
						{
							it.retreat();
							temp = (TextRun) it.get();
						}
						if (!temp.format.rightToLeft)
						{
							it.advance();
						}
					}
					textRuns.insert(it, textRun);
				} 
				else
				{
					textRuns.add(textRun);
				}
				this.height = Math.max(height, textRun.height);
				this.maxAscent = Math.max(maxAscent, textRun.ascent);
				this.maxInternalLeading = Math.max(maxInternalLeading, textRun.internalLeading);
				this.maxExternalLeading = Math.max(maxExternalLeading, textRun.externalLeading);
				maxDescent = Math.max(maxDescent, textRun.descent);
				// The line's leading comes from the first run with a nonzero leading; its trailing
				// always comes from the most recently added run.
				leading = leading != 0 ? leading : textRun.leading;
				trailing = textRun.trailing;
				width += textRun.width;
			}

			/// <summary>
			/// Returns the max Height.
			/// <p>Not to be confused with the maxAscent(). This is the real height, including the ping at
			/// the ascdender.</p>
			/// @return heigh
			/// @roseuid 36F5D5550324
			/// </summary>
			public virtual int getHeight()
			{
				// Height includes paragraph spacing, so drawLines advances by spacing plus the
				// tallest run.
				return spaceBefore + height + spaceAfter;
			}

			/// <summary>
			/// Returns the max External Leading.
			/// @return External Leading.
			/// @roseuid 36F5D5780100
			/// </summary>
			public virtual int getMaxExternalLeading()
			{
				return this.maxExternalLeading;
			}

			/// <summary>
			/// Returns max internal leading.
			/// @return Max Internal Leading.
			/// @roseuid 36F5D55501CA
			/// </summary>
			public virtual int getMaxInternalLeading()
			{
				return this.maxInternalLeading;
			}

			/// <summary>
			/// maxAscent.
			/// @return maxAcsent
			/// @roseuid 36F5D5550286
			/// </summary>
			public virtual int getMaxAscent()
			{
				return this.maxAscent;
			}

			/// <summary>
			/// Returns maxDescent.
			/// @return maxDescent.
			/// @roseuid 36F5D5550243
			/// </summary>
			public virtual int getMaxDescent()
			{
				return this.maxDescent;
			}

			/// <summary>
			/// adjusts the width by using the lead and trail. Had to be done
			/// to justify the paragaph the way MS -Word does. In addition
			/// This is also to preserve the compatabile rendering of AWT.
			/// @return Width
			/// </summary>
			public virtual int getWidth()
			{
				// Width excludes the first glyph's A overhang and the last glyph's C overhang, so
				// alignment uses the inked extent.
				return width - leading - trailing;
			}

			/// <summary>
			/// Returns the Leading
			/// @return leading distance.
			/// @roseuid 36F5D57B03C7
			/// </summary>
			public virtual int getLeading()
			{
				return this.leading; 
			}

			/// <summary>
			/// Trailing.
			/// @return trailing value
			/// @roseuid 36F5D5680220
			/// </summary>
			public virtual int getTrailing()
			{
				return this.trailing;
			}

			/// <summary>
			/// Says whether the settext Runs is empty or not.
			/// @return Empty.
			/// @roseuid 36F5D54703B8
			/// </summary>
			public virtual bool isEmpty()
			{
				return this.textRuns.isEmpty();
			}

			/// <summary>
			/// Returns the textruns buffer
			/// @return textRuns.
			/// </summary>
			public virtual Sequence getTextRuns()
			{
				return this.textRuns;
			}
		}//end Line

		public partial class TextRun 
		{
			public  string text;
			public  int height;
			public  int ascent;
			public  int descent;
			public  int width;
			public  int leading;
			public  int trailing;
			public  int[] characterWidths;
			public  int internalLeading;
			public  int externalLeading;
			public  float CONVERSION_FACTOR;

			internal Format format;

			private RtfToMetafile outerInstance;

			/// <summary>
			/// Does the initialization of the various stated varriables.
			/// @param text
			/// @param format.
			/// @roseuid 36F5D5DA0109
			/// </summary>
			internal TextRun(RtfToMetafile outerInstance, string text, Format format)
			{
				this.outerInstance = outerInstance;
				// On win9x the factor is recomputed from the device scale once the graphics are
				// known. Otherwise a fixed 0.1 is used.
				CONVERSION_FACTOR = RtfToMetafile.win9x ? 0.037795275F : 0.1F;
				this.text = text;
				this.format = format;
				FontMetrics metrics = format.getFontMetrics();
				// The vertical offset is added to height, ascent and descent alike, so a raised
				// run makes its whole line taller.
				this.height = metrics.height + format.verticalOffset;
				this.ascent = metrics.ascent + format.verticalOffset;
				this.descent = metrics.descent + format.verticalOffset;
				// For fonts whose names start with "Renvonix", internal leading is taken as the
				// distance between internal leading and descent instead of the reported value.
				this.internalLeading = format.font.getName().StartsWith("Renvonix", System.StringComparison.Ordinal) ? Math.abs(metrics.internalLeading - metrics.descent) : metrics.internalLeading;
				this.externalLeading = metrics.externalLeading;
				if (RtfToMetafile.win9x)
				{
					CONVERSION_FACTOR = Math.abs(outerInstance.graphics.getDeviceScale().x / (float) outerInstance.graphics.getLogicalSizeX(1F));
				}
				calculateWidth();
			}

			/// <summary>
			/// Returns the font information.
			/// @return Font
			/// @roseuid 36F5D5DA00E2
			/// </summary>
			public virtual Font getFont()
			{
				return format.font;
			}
 
			/// <summary>
			/// Returns the TextString.
			/// @return String.
			/// </summary>
			public virtual string getText()
			{
				return this.text;
			}
 
			/// <summary>
			/// Returns the width for the current TextRun.
			/// @return width
			/// @roseuid 36F5D5F80190
			/// </summary>
			public virtual void calculateWidth()
			{
				this.width = 0;
				int buffer = 0;
				int hDC = 0;
				Font fontValue = null;
				Graphics tempGraphics = null;
				try
				{
					// Measuring goes through a compatible memory DC so the caller's device state
					// is left alone. If creation fails, the thrown Win32Exception still reaches
					// the finally block, which frees the buffer and deletes the DC.
					hDC =  Gdi32.CreateCompatibleDC(outerInstance.graphics.getHandle());
					if (hDC == 0)
					{
						throw new Win32Exception(DllLib.getLastWin32Error());
					}
					tempGraphics = new Graphics(hDC);
					fontValue = tempGraphics.getFont();
					format.setupGraphics(tempGraphics);
					Font currentFont = tempGraphics.getFont();
					// This is a side effect of measuring. Each measured run refreshes the outer
					// logical-to-physical factor and HIMETRIC_TO_PIXEL, so getSize reflects the
					// device of the last run measured.
					outerInstance.logicalToPhysicalDisplayFactor = outerInstance.getLogicalScalingFactor(tempGraphics);
					int size = text.Length;
					// This is one 4-byte slot per character for the lpDx array that
					// GetCharacterPlacement fills. It is zeroed first so that unfilled slots read
					// as 0, and it is freed in the finally block.
					buffer = DllLib.allocHGlobal(4 * size);
					for(int i = 0;i < size; i++)
					{
						DllLib.write4(buffer, i*4, 0);
					}
					GCP_RESULTS gcpresult = new GCP_RESULTS();
					gcpresult.lpDx = buffer;
					gcpresult.nGlyphs = size;
					// Measuring happens with the font shrunk by CONVERSION_FACTOR, and draw() uses
					// the same factor, so measured and drawn widths stay consistent.
					Font calculationFont = new Font(currentFont,(float) currentFont.getSize() * CONVERSION_FACTOR,currentFont.getUnits());
					tempGraphics.setFont(calculationFont);
					tempGraphics.getTextSize("  ");
					// 24 is TA_BASELINE, so text is positioned by its baseline; 256
					// (TA_RTLREADING) is added for right-to-left runs.
					int alignment = 24;
					if (format.rightToLeft)
					{
						alignment |= 256;
					}
					Gdi32.SetTextAlign(tempGraphics.getHandle(), alignment);
					int numCharactersWidthsRead = Gdi32.GetCharacterPlacement(hDC, text, size, 0, gcpresult, 134218792);

					this.characterWidths = new int[size];
					for (int i = 0; i < size; i++)
					{
						 int j = DllLib.read4(buffer, i*4);
						 this.characterWidths[i] = j;
						 width += j;
					}
					Point sizePoint = tempGraphics.getTextSize(this.text);
					// When GetCharacterPlacement's per-glyph widths disagree with the total text
					// extent, the extent wins and characterWidths is dropped. ExtTextOut then gets
					// null and uses its own default spacing.
					if (sizePoint.x != width)
					{
						width = sizePoint.x;
						this.characterWidths = null;
					}
					// A single character that measured zero takes its width from the low 16 bits
					// of GetCharacterPlacement's return value, which packs the string width in its
					// low word.
					if (width == 0 && size == 1 && numCharactersWidthsRead > 0)
					{
						this.width =  numCharactersWidthsRead & 0xFFFF;
						this.characterWidths[0] = this.width;
					}
					// The width was measured with a font scaled by CONVERSION_FACTOR, so dividing
					// by it returns the run to the caller's units, rounded to nearest. For
					// example, 37 at a factor of 0.1 gives (int)(370 + 0.5) = 370.
					this.width =  (int)((float)width * (double) 1 / (double)CONVERSION_FACTOR + 0.5);
					calculateABCValues(tempGraphics, text);
				}

				finally
				{
					if (buffer != 0)
					{
						DllLib.freeHGlobal(buffer);
					}
					if ((tempGraphics != null) && (fontValue != null))
					{
						tempGraphics.setFont(fontValue);
					}
					Gdi32.DeleteDC(hDC);
				}
			}

			/// <summary>
			/// This guy draws the text for the textRun.
			/// @param graphics graphics object.
			/// @param x x
			/// @param y y
			/// @roseuid 36F5D5F80199
			/// </summary>
			public virtual void draw(Graphics graphics, int x, int y)
			{
				//set up the graphics Font...
				format.setupGraphics(graphics);

				//Get the Graphics Font....
				Font originalFont = graphics.getFont();
				int coordinateSystem = graphics.getCoordinateSystem();
				// In this coordinate system the page scale is multiplied by CONVERSION_FACTOR, and
				// the font and position are scaled to match. This mirrors how calculateWidth
				// measured the run.
				if (graphics.getCoordinateSystem() == 2)
				{
					Point pageScale = graphics.getPageScale();
					Point deviceScale = graphics.getDeviceScale();
					graphics.setCoordinateSystem(0);
					graphics.setCoordinateScale(new Point((int)(pageScale.x * CONVERSION_FACTOR), (int)(pageScale.y * CONVERSION_FACTOR)), new Point(deviceScale.x, deviceScale.y));
					Font calculationFont = null;
					int fontAlign = 24;
					int x1 = 0, y1 = 0;
					if (outerInstance.flipTextRequired)
					{
						// An escapement of 1800 tenths of a degree draws the text rotated by 180
						// degrees. TA_RIGHT (2) is added so the rotated text extends back from the
						// anchor point.
						calculationFont = new Font(originalFont.getFamily(), originalFont.getPitch(),
							(float) originalFont.getSize() * CONVERSION_FACTOR, originalFont.getUnits(),
							originalFont.getWeight(), originalFont.getItalic(), originalFont.getUnderline(),
							originalFont.getStrikeout(), originalFont.getCharacterSet(), 1800);
						fontAlign |= 2;
					}
					else
					{
						calculationFont = new Font(originalFont,(float) originalFont.getSize() * CONVERSION_FACTOR,originalFont.getUnits());
						x1 = x;
						y1 = y;
					}
					graphics.setFont(calculationFont);
					graphics.getTextSize(" ");
					if (format.rightToLeft)
					{
						fontAlign |= 256;
					}
					Gdi32.SetTextAlign(graphics.getHandle(), fontAlign);
					if (outerInstance.flipTextRequired)
					{
						com.ms.win32.SIZE tSize = new com.ms.win32.SIZE();
						Gdi32.GetTextExtentPoint32(graphics.getHandle(), text, text.Length, tSize);
						// The +5.5 rounds and adds a small fixed offset after scaling back into
						// the rescaled page units.
						x1 = (int)(x * (double) CONVERSION_FACTOR + 5.5);
						// For flipped text the baseline is moved down by the text height minus
						// half the font size, so the rotated glyphs land over the original line.
						y1 = (int)(tSize.cy + (y + format.verticalOffset) * CONVERSION_FACTOR - calculationFont.getSize() / 2);
					} 
					else
					{
						//Transform Back
						x1 = (int)(x * (double) CONVERSION_FACTOR  + 5.5);
						y1 = (int)((y + format.verticalOffset)* (double) CONVERSION_FACTOR   + 5.5);
					}
					Gdi32.ExtTextOut(graphics.getHandle(), x1, y1, 0, null, text, text.Length, characterWidths);
				}
				else
				{//render the old way                
					Gdi32.ExtTextOut(graphics.getHandle(), x, y + format.verticalOffset, 0, null, text, text.Length, characterWidths);
				}       
				// The coordinate system and font are restored only when the branch above switched
				// to system 0. In the other path the font set by setupGraphics stays selected.
				if (graphics.getCoordinateSystem() == 0)
				{
					graphics.setCoordinateSystem(coordinateSystem);
					graphics.setFont(originalFont);
				}
			}

			/// <summary>
			/// Calculates the ABC values and the tab positions for flush output.
			/// @param graphics
			/// @param text
			/// @roseuid 36F5D5F90075
			/// </summary>
			public virtual void calculateABCValues(Graphics graphics, string text)
			{
				ABC abcStruct = new ABC();
				// If the font gives no ABC widths, leading and trailing keep their previous
				// values.
				if (!Gdi32.GetCharABCWidths(graphics.getHandle(), text[0], text[0], abcStruct))
				{
					return;
				}
				// The A width of the first glyph becomes the run's leading and the C width of the
				// last glyph its trailing, both converted back by CONVERSION_FACTOR. Negative
				// values mean overhang beyond the advance.
				this.leading = (int)(abcStruct.abcA * (double) 1d / CONVERSION_FACTOR + 0.5);
				int last = text.Length - 1;
				if (!Gdi32.GetCharABCWidths(graphics.getHandle(), text[last], text[last], abcStruct))
				{
					return;
				}
				this.trailing = (int)(abcStruct.abcC * (double) 1d / CONVERSION_FACTOR + 0.5);
			}

			/// <summary>
			/// Just a testing method to print thw widths.
			/// @param array
			/// @roseuid 36F5D5F90102
			/// </summary>
			public virtual void print(int[] array)
			{
				System.Console.Out.Write(" Widths  : { ");
				for (int i=0;i < array.Length;i++)
				{
					System.Console.Out.Write(" , " + array[i]);
				}
				System.Console.Out.WriteLine("}");
			}

			/// <summary>
			/// Simple Method to print out the diagnostic information of the Graphics device.
			/// @param graphics
			/// @roseuid 36F5D5F90182
			/// </summary>
			public virtual void print(Graphics graphics)
			{
				System.Console.Out.WriteLine(" ******** Start of Block ********* ");
				System.Console.Out.WriteLine(" Page Scale  : " + graphics.getPageScale());
				System.Console.Out.WriteLine(" DeviceScale  :" + graphics.getDeviceScale());
				System.Console.Out.WriteLine(" Logical X :" + graphics.getLogicalSizeX(1F));
				System.Console.Out.WriteLine(" Logical Y :" + graphics.getLogicalSizeY(1F));
				System.Console.Out.WriteLine(" Physical X :" + graphics.getPhysicalSizeX(1));
				System.Console.Out.WriteLine(" Physical Y :" + graphics.getPhysicalSizeY(1));
				System.Console.Out.WriteLine(" Coordinate System : " + graphics.getCoordinateSystem());
				System.Console.Out.WriteLine(" Font Selected   : " + graphics.getFont());
				System.Console.Out.WriteLine(" Font metrics  : " + graphics.getFont().getFontMetrics());
				System.Console.Out.WriteLine(" ******** End of Block ********* ");
			}
  
		}//end textRun

		internal partial class Format : System.ICloneable
		{
			object global::System.ICloneable.Clone() { return MemberwiseClone(); }

			public  int mode;
			public  Font font;
			public  Color foregroundColor;
			public  Color backgroundColor;
			public  int fontHeight;
			public  int fontAscent;
			public  int verticalOffset;
			public  bool rightToLeft;

			private RtfToMetafile outerInstance;

			public Format(RtfToMetafile outerInstance, int mode, com.ms.wfc.ui.Font font, com.ms.wfc.ui.Color foregroundColor, com.ms.wfc.ui.Color backgroundColor, bool rightToLeft)
			{
				this.outerInstance = outerInstance;
				this.mode = mode;
				this.font = font;
				this.foregroundColor = foregroundColor;
				this.backgroundColor = backgroundColor;
				this.rightToLeft = rightToLeft;
			}

			public Format(RtfToMetafile outerInstance, Format format)
			{
				this.outerInstance = outerInstance;
				this.mode = format.mode;
				this.font = format.font;
				this.foregroundColor = format.foregroundColor;
				this.backgroundColor = format.backgroundColor;
				this.verticalOffset = format.verticalOffset;
				this.rightToLeft = format.rightToLeft;
			}

			/// <summary>
			/// The "clone" is a field copy through the copy constructor; font and colours are
			/// shared, not duplicated.
			/// </summary>
			public new virtual object MemberwiseClone()
			{
				return new Format(outerInstance,this);
			}
			
			public override bool Equals(object that)
			{
				if (that is Format)
				{
					Format thatFormat = (Format)that;
					// fontHeight and fontAscent are not copied by the copy constructor and stay 0,
					// so in practice they never decide equality.
					return (mode == thatFormat.mode) && (fontHeight == thatFormat.fontHeight) && (fontAscent == thatFormat.fontAscent) && (verticalOffset == thatFormat.verticalOffset) && (rightToLeft == thatFormat.rightToLeft) && font.Equals(thatFormat.font) && foregroundColor.Equals(thatFormat.foregroundColor) && backgroundColor.Equals(thatFormat.backgroundColor);
				} 
				else
				{
					return false;
				}
			}

			/// <summary>
			/// Sets up the Graphics for a RTF output....
			/// @param graphics Graphics Device
			/// </summary>
			/// @roseuid 36F5D281003D
			public virtual void setupGraphics(Graphics graphics)
			{
				graphics.setFont(font);
				// Measuring a space after setFont appears to make the new font take effect on the
				// device; the same call follows setFont elsewhere.
				graphics.getTextSize(" ");
				// A non-null override colour wins over every \cf colour in the text.
				if (outerInstance.overrideTextColor == null)
				{
					graphics.setTextColor(foregroundColor);
				}
				else
				{
					graphics.setTextColor(outerInstance.overrideTextColor);
				}
				graphics.setBackColor(backgroundColor);
				int verticalAlignment = 24;
				if (rightToLeft)
				{
					verticalAlignment |= 256;
				}
				Gdi32.SetTextAlign(graphics.getHandle(), verticalAlignment);
			}

			/// <summary>
			/// Returns the FontMetrics.
			/// @return FontMetrics for the Current RTF object.
			/// @roseuid 36F5D28401AB
			/// </summary> 
			public virtual FontMetrics getFontMetrics()
			{
				return font.getFontMetrics();
			}
		}//end Format

		public abstract class RtfParserException : com.renvonix.executive.locale.LRuntimeException
		{
			public RtfParserException(RtfToMetafile outerInstance, string message) : base(message, false)
			{
			}
		}//end RtfParserException

		public class StackUnderflowException : RtfParserException 
		{
			public StackUnderflowException(RtfToMetafile outerInstance) : base(outerInstance, "Stack underflow")
			{
			}
		}//end StackUnderflowException. Though this seems unlikely if the tokenizer is
		//properly supporting the various conditions...

 
		public class StackOverflowException : RtfParserException 
		{
			public StackOverflowException(RtfToMetafile outerInstance) : base(outerInstance, "Stack overflow")
			{
			}
		}//end StackOverflowException

		public class InvalidHexException : RtfParserException 
		{
			public InvalidHexException(RtfToMetafile outerInstance) : base(outerInstance, "Invalid hex")
			{
			}
		}//end InvalidHexException

		public class AssertionException : RtfParserException 
		{
			public AssertionException(RtfToMetafile outerInstance) : base(outerInstance, "Assertion")
			{
			}
		}//end AssertionException
  
		public class EndOfStringException : RtfParserException 
		{
			public EndOfStringException(RtfToMetafile outerInstance) : base(outerInstance, "End of string")
			{
			}
		}//end EndOfStringException
 
		public class RtfPreviewPanel : Panel 
		{
			public readonly StringBuffer rtfText;

			public override void onPaint(PaintEvent @event)
			{
				base.onPaint(@event);
				@event.graphics.setTextColor(Color.BLACK);
				RtfToMetafile rtf = new RtfToMetafile();
				// The panel switches coordinate systems for rendering and back afterwards, so
				// rendering goes through the scaled path in TextRun.draw.
				@event.graphics.setCoordinateSystem(2);
				rtf.rtfToGraphics(rtfText.ToString(),@event.graphics);
				@event.graphics.setCoordinateSystem(6);
				System.Console.Out.WriteLine(rtfText.ToString());
				System.Console.Out.WriteLine("===============================================================================");
			}

			public RtfPreviewPanel(StringBuffer rtfText) : base() 
			{
				this.rtfText = rtfText;
			}
		}//end RtfPreviewPanel

		public class RtfSourceEdit : RichEdit 
		{
			public readonly Panel previewPanel;
			public readonly StringBuffer rtfText;

			public override void onTextChanged(com.ms.wfc.core.Event @event)
			{
				// The shared buffer is refilled with the editor's full RTF on each change, then
				// the preview repaints from it.
				rtfText.setLength(0);
				rtfText.append(getRTF());
				previewPanel.invalidate();
				base.onTextChanged(@event);
			}

			public RtfSourceEdit(StringBuffer rtfText, Panel previewPanel) : base() 
			{
				this.rtfText = rtfText;
				this.previewPanel = previewPanel;
			}
		}//end RtfSourceEdit

		public class RtfTestForm : Form 
		{
			public readonly Panel previewPanel;
			public readonly RichEdit richEdit;

			public override void onResize(com.ms.wfc.core.Event @event)
			{
				Rectangle r = getClientRect();
				if (r == null)
				{
					return ;
				}
				if (richEdit != null && previewPanel != null)
				{
					// The editor takes the top half of the client area and the preview the same
					// size below it, with 8-pixel margins.
					richEdit.setSize(r.width-16, r.height/2 - 12);
					previewPanel.setSize(richEdit.getSize());
					previewPanel.setLocation(8, richEdit.getBottom()+8);
				}
			}

			public RtfTestForm(RichEdit richEdit, Panel previewPanel) : base() 
			{
				this.richEdit = richEdit;
				this.previewPanel = previewPanel;
			}
		}//end RtfTestForm
 
		private delegate void SymbolProcessor(long param, bool useParam);
	}//end RtfToMetafile
}
