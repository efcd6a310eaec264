/*
 * Builds a geometric figure from text by turning font glyph outlines into line and spline figures.
 * The text is split into nested TextLine objects. Each line asks GDI, through GdiPlusContext, for
 * glyph data the first time its figure or extents are needed. It parses each distinct character
 * once into an em-unit outline, kept in the owner's shared glyphFiguresMap with a use count. The
 * owner scales em units to the character height, aligns and stacks the lines, can mirror them, and
 * applies the text angle and figureTransform to build a cached display figure. Font changes drop
 * every glyph and line, text changes reuse lines whose text is unchanged, and size, alignment,
 * angle and transform changes only clear the display cache.
 */
using System;

using com.renvonix.utils;

namespace com.renvonix.geometry
{
    /// <summary>
    /// A figure whose geometry comes from text outlines. The costly data lives in two caches: the
    /// TextLine list with its em-unit line figures, and glyphFiguresMap keyed by character. The
    /// scaled and placed display figure is rebuilt from them on demand after resetCachedData clears
    /// it.
    /// </summary>
    public class TextFigureUV : ComplexFigureUV
    {
        /// <summary>
        /// Full entry text; line breaks inside it split it into TextLine entries in
        /// updateTextLines.
        /// </summary>
        private string figureText;
        /// <summary>
        /// Holds the font description (name, weight, italic, orientation), the text angle and the
        /// horizontal alignment; several setters write straight into it.
        /// </summary>
        private TextBundle textBundle;
        /// <summary>
        /// Distance between successive lines in scaled units: line i is moved down by lineSpacing
        /// times i.
        /// </summary>
        private double lineSpacing;
        /// <summary>
        /// Target height in figure units that the em-unit outlines are scaled to; what it is
        /// measured against depends on controlingDimension.
        /// </summary>
        private double charHeight;
        /// <summary>
        /// Either NOMINAL_CHARACTER_HEIGHT, which scales by the font em height, or
        /// MAXIMUM_CHARACTER_HEIGHT, which scales by the tallest line's outline height;
        /// getEmToCharHeightScale treats any other value as nominal.
        /// </summary>
        private int controlingDimension = NOMINAL_CHARACTER_HEIGHT;
        /// <summary>
        /// Null when the named font is not installed; em height then falls back to
        /// uninstalledFontEmHeight and isValid reports false.
        /// </summary>
        private System.Drawing.FontFamily fontFamily = System.Drawing.FontFamily.GenericSansSerif;
        /// <summary>
        /// Em height used for scaling only while fontFamily is null.
        /// </summary>
        public int uninstalledFontEmHeight;
        /// <summary>
        /// Extra transform applied after the text rotation; applyTransform composes onto it instead
        /// of moving any stored geometry.
        /// </summary>
        private TransformUV figureTransform = TransformUV.IDENTITY_TRANSFORM;
        private com.fenvovio.jgl.Array textLines = null;
        /// <summary>
        /// Maps a java.lang.Character to a Pair whose first is a java.lang.Integer use count and
        /// whose second is the em-unit CompositeFigureUV outline of that character, shared by all
        /// lines of this figure.
        /// </summary>
        private com.fenvovio.jgl.HashMap glyphFiguresMap = null;
        /// <summary>
        /// Scaled, aligned and rotated figure of all lines; null means the next request rebuilds
        /// it.
        /// </summary>
        private CompositeFigureUV displayFigure = null;

        /// <summary>
        /// Values for controlingDimension; getEmToCharHeightScale shows how each turns charHeight
        /// into a scale factor.
        /// </summary>
        public static int NOMINAL_CHARACTER_HEIGHT = 1000;
        public static int MAXIMUM_CHARACTER_HEIGHT = 1001;

        /// <summary>
        /// Primitive type codes read from the glyph data in updateCharOffsets: polyline points
        /// versus quadratic spline points.
        /// </summary>
        private static int TT_PRIM_LINE = 1;
        private static int TT_PRIM_QSPLINE = 2;

        /// <summary>
        /// Installed families, read once when the class is initialised; the name lookup in the
        /// constructor searches only this array.
        /// </summary>
        public static readonly System.Drawing.FontFamily[] installedFontFamilies = System.Drawing.FontFamily.Families;

        /// <summary>
        /// Builds an empty, upright figure with the generic sans-serif family. With copyCache true
        /// and no lines given, the private constructor runs onTextChanged, which creates one
        /// TextLine holding the empty string.
        /// </summary>
        public TextFigureUV()
            : this(AngleUV.ZERO, "", new com.renvonix.utils.TextBundle(), 0, 1, 2.54, 3.81, NOMINAL_CHARACTER_HEIGHT, 
                   System.Drawing.FontFamily.GenericSansSerif, null, null, TransformUV.IDENTITY_TRANSFORM, true)
        { }

        /// <summary>
        /// The bundle is duplicated so font and angle setters on the copy leave the source alone.
        /// The source's current em height becomes the fallback em height. Its lines and glyph map
        /// are passed with copyCache true, so they are copied rather than shared.
        /// </summary>
        public TextFigureUV(TextFigureUV that)
            : this(that.getTextAngle(), that.figureText, new com.renvonix.utils.TextBundle(that.textBundle), that.getEmHeight(),
                   that.getTextOrientation(), that.charHeight, that.lineSpacing, that.controlingDimension, that.fontFamily, that.textLines,
                   that.glyphFiguresMap, that.figureTransform, true)
        { }

        /// <summary>
        /// Rebuilds a figure from stored parts: plain line strings, a flat offset sequence and a
        /// ready glyph map. The private constructor gets a null family, so it looks the font up by
        /// name. It also gets null lines with copyCache false, so it leaves textLines and
        /// glyphFiguresMap unset for this body to fill.
        /// </summary>
        public TextFigureUV(string targetText, TextBundle targetTextBundle,
                              int targetUninstalledFontEmHeight, double targetCharHeight, double targetLineSpacing, int targetControlingDimension,
                              TransformUV targetFigureTransform, com.fenvovio.jgl.Sequence lineStrings, com.fenvovio.jgl.Sequence allCharOffsets,
                              com.fenvovio.jgl.HashMap targetGlyphFiguresMap)
            : this(targetTextBundle.getAngle(), targetText, targetTextBundle, targetUninstalledFontEmHeight, targetTextBundle.getFont().getOrientation(),
                   targetCharHeight, targetLineSpacing, targetControlingDimension, null, null, null, targetFigureTransform, false)
        {
            //
            // Rebuild the TextLine's from the given strings and their character offsets
            //   (each line's offsets are preceded by their count)
            //
            com.fenvovio.jgl.Array nTextLines = new com.fenvovio.jgl.Array();
            // Both enumerations advance in step: one line string, then that line's offset count
            // and offsets. For lines "ab" and "c", the offsets could read 2, 0, 1200, 1, 0.
            java.util.Enumeration li = lineStrings.elements();
            java.util.Enumeration oi = allCharOffsets.elements();
            while (li.hasMoreElements())
            {
                string lsi = (string)li.nextElement();
                // Number of offsets for this line. When it differs from the string length,
                // TextLine.getDisplayFigure recomputes the offsets from the font.
                int ai = ((java.lang.Integer)oi.nextElement()).intValue();
                int[] coi = new int[ai];
                for (int k = 0; k < coi.Length; k++)
                {
                    coi[k] = ((java.lang.Integer)oi.nextElement()).intValue();
                }
                // With matching preset offsets the line does not query the font, so the glyph map
                // assigned below must already hold a record for each character used.
                TextLine tl = new TextLine(this, lsi, coi);
                nTextLines.pushBack(tl);
            }
            textLines = nTextLines;

            glyphFiguresMap = targetGlyphFiguresMap;

            // Drops any display figure so it is rebuilt from the restored lines.
            resetCachedData();
        }

        /// <summary>
        /// Shared constructor. Orientation and angle are written into the given bundle, so callers
        /// pass a bundle this figure may own. copyCache chooses whether given lines and glyph
        /// records are copied (true) or adopted as they are (false). With no lines given, true
        /// builds fresh lines from the text and false leaves both caches unset.
        /// </summary>
        private TextFigureUV(AngleUV targetAngle, string targetText, TextBundle targetTextBundle, int targetUninstalledFontEmHeight,
                             int textOrientation, double targetCharHeight, double targetLineSpacing, int targetControlingDimension,
                             System.Drawing.FontFamily targetFontFamily, com.fenvovio.jgl.Array targetTextLines,
                             com.fenvovio.jgl.HashMap targetGlyphFiguresMap, TransformUV targetFigureTransform, bool copyCache)
        {
            TextFigureUV thiz = this;
            figureText = targetText;
            charHeight = targetCharHeight;
            lineSpacing = targetLineSpacing;
            controlingDimension = targetControlingDimension;
            textBundle = targetTextBundle;
            uninstalledFontEmHeight = targetUninstalledFontEmHeight;
            fontFamily = targetFontFamily;
            textBundle.getFont().setOrientation(textOrientation);
            textBundle.setAngle(targetAngle);
            figureTransform = targetFigureTransform;

            // Without a family look up the installed one of the described font name
            if (fontFamily == null)
            {
                // Names match by ordinal, case-insensitive comparison; when no installed family
                // matches, fontFamily stays null and scaling relies on uninstalledFontEmHeight.
                string fontName = textBundle.getFont().getFontName();
                for (int i = 0; i < installedFontFamilies.Length; i++)
                {
                    System.Drawing.FontFamily candidate = installedFontFamilies[i];
                    if (string.Equals(candidate.Name, fontName, StringComparison.OrdinalIgnoreCase))
                    {
                        fontFamily = candidate;
                        break;
                    }
                }
            }

            // Fresh start: onTextChanged splits figureText into lines, and their glyphs are parsed
            // later on first use.
            if (targetTextLines == null)
            {
                if (copyCache)
                {
                    textLines = new com.fenvovio.jgl.Array();
                    glyphFiguresMap = new com.fenvovio.jgl.HashMap();
                    thiz.onTextChanged();
                }
            }
            else
            {
                // Adopting uses the given line array and glyph map directly, so this figure shares
                // those objects with whoever passed them in.
                if (!copyCache)
                {
                    textLines = targetTextLines;
                    glyphFiguresMap = targetGlyphFiguresMap;
                }
                else
                {
                    // Copy the cached TextLine's and glyph records
                    textLines = new com.fenvovio.jgl.Array();
                    java.util.Enumeration ti = targetTextLines.elements();
                    while (ti.hasMoreElements())
                    {
                        // Each copied line keeps the source line's string, offset array, display
                        // figure and extents, but points back to this figure, so its glyph lookups
                        // go to this figure's map.
                        TextLine lineCopy = new TextLine(this, (TextLine)ti.nextElement());
                        textLines.pushBack(lineCopy);
                    }
                    glyphFiguresMap = new com.fenvovio.jgl.HashMap();
                    if (!targetGlyphFiguresMap.isEmpty())
                    {
                        com.fenvovio.jgl.HashMapIterator gi = targetGlyphFiguresMap.begin();
                        while (!gi.atEnd())
                        {
                            com.fenvovio.jgl.Pair entry = (com.fenvovio.jgl.Pair)gi.get();
                            // Each entry gets a new Pair built from the source record. Later
                            // use-count updates, which assign to first on this figure's Pair, then
                            // leave the source record untouched.
                            glyphFiguresMap.add(entry.first, new com.fenvovio.jgl.Pair((com.fenvovio.jgl.Pair)entry.second));
                            gi.advance();
                        }
                    }
                }
                // The lines arrive with cached figures, but the display figure is cleared so it is
                // rebuilt for this instance.
                resetCachedData();
            }
        }

        /// <summary>
        /// Builds the display figure without copying it, makes sure it has mesh data, then clones
        /// that mesh data onto this figure.
        /// </summary>
        public override void generateMeshData()
        {
            getDisplayFigure(false);
            displayFigure.checkMeshData();
            displayFigure.cloneMeshData(this);
        }

        /// <summary>
        /// Composes the new transform onto the stored one via multiply. Null and identity are
        /// ignored so they do not throw away the cache.
        /// </summary>
        public override void applyTransform(TransformUV transform)
        {
            if ((transform != null) && !(transform.Equals(TransformUV.IDENTITY_TRANSFORM)))
            {
                figureTransform = transform.multiply(figureTransform);
                onSizePositionChanged();
            }
        }

        /// <summary>
        /// Replaces the stored transform outright, unlike applyTransform; an equal transform keeps
        /// the cache.
        /// </summary>
        public virtual void setFigureTransform(TransformUV transform)
        {
            if ((transform != null) && !(transform.Equals(figureTransform)))
            {
                figureTransform = transform;
                onSizePositionChanged();
            }
        }

        //
        // Relatively worthless abstract methods on ComplexFigureUV
        //
        public override double getLength()
        {
            return 0;
        }

        public override PointUV getCentroid()
        {
            return PointUV.ORIGIN_UV;
        }

        public override bool isDegenerate()
        {
            return false;
        }

        public override bool isClosed()
        {
            return true;
        }

        //
        // Getters
        //
        public virtual int getTextOrientation()
        {
            // Orientation lives in the bundle's font description; ORIENTATION_MIRRORED makes every
            // layout method add a reflection.
            return textBundle.getFont().getOrientation();
        }

        public virtual double getCharacterHeight()
        {
            return charHeight;
        }

        public virtual void setCharacterHeight(double targetHeight)
        {
            // Differences of 0.0001 or less are ignored to keep the cache. Only the display cache
            // is reset; glyph outlines stay in em units and are rescaled on rebuild.
            if (Math.Abs(charHeight - targetHeight) > 0.0001)
            {
                charHeight = targetHeight;
                onSizePositionChanged();
            }
        }

        public virtual double getLineSpacing()
        {
            return lineSpacing;
        }

        public virtual void setLineSpacing(double targetSpacing)
        {
            // Same tolerance as setCharacterHeight; spacing only enters the layout transforms, so
            // glyph data is kept.
            if (Math.Abs(lineSpacing - targetSpacing) > 0.0001)
            {
                lineSpacing = targetSpacing;
                onSizePositionChanged();
            }
        }

        public virtual int getControlingDimension()
        {
            return controlingDimension;
        }

        public virtual void setControlingDimension(int targetVal)
        {
            // Switching between nominal and maximum only changes the scale factor, so only the
            // display cache is dropped.
            if (controlingDimension != targetVal)
            {
                controlingDimension = targetVal;
                onSizePositionChanged();
            }
        }

        public virtual System.Drawing.FontFamily getFontFamily()
        {
            return fontFamily;
        }

        public virtual string getFontName()
        {
            return textBundle.getFont().getFontName();
        }

        public virtual int getHorizontalAlignment()
        {
            return textBundle.getHorizontalAlignment();
        }

        public virtual com.ms.wfc.ui.Font getWFCFont(float targetSize, int targetUnits)
        {
            com.ms.wfc.ui.Font result;
            // Uses the family's name when installed, otherwise the generic sans-serif name; weight
            // and italic come from the bundle.
            if (fontFamily != null)
            {
                result = new com.ms.wfc.ui.Font(fontFamily.Name, targetSize, targetUnits,
                    (getIsBold() ? FontDescription.WEIGHT_BOLD : FontDescription.WEIGHT_REGULAR), getIsItalic(),
                    false, false);
            }
            else
            {
                result = new com.ms.wfc.ui.Font(System.Drawing.FontFamily.GenericSansSerif.Name, targetSize, targetUnits,
                    (getIsBold() ? FontDescription.WEIGHT_BOLD : FontDescription.WEIGHT_REGULAR), getIsItalic(),
                    false, false);
            }
            return result;
        }

        public virtual bool isValid()
        {
            // Valid only with an installed family and text that is non-empty after trailing spaces
            // are removed: "a  " passes, "   " does not.
            if (fontFamily == null)
            {
                return false;
            }
            string formattedString = figureText.TrimEnd(' ');
            return formattedString.Length > 0;
        }

        public virtual bool canExplode()
        {
            // Same text test as isValid, but an installed family is not required.
            string formattedString = figureText.TrimEnd(' ');
            return formattedString.Length > 0;
        }

        //
        // Convenience conversion method for TextFigureUV representation for System.Drawing representation
        //
        private System.Drawing.FontStyle getFontStyle()
        {
            System.Drawing.FontStyle fontStyle;
            // Maps the bundle's italic flag and weight to a System.Drawing style; any weight other
            // than WEIGHT_BOLD counts as not bold.
            if (getIsItalic())
            {
                if (getIsBold())
                {
                    fontStyle = System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic;
                }
                else
                {
                    fontStyle = System.Drawing.FontStyle.Italic;
                }
            }
            else
            {
                if (getIsBold())
                {
                    fontStyle = System.Drawing.FontStyle.Bold;
                }
                else
                {
                    fontStyle = System.Drawing.FontStyle.Regular;
                }
            }
            return fontStyle;
        }

        private System.Drawing.Font getFont()
        {
            System.Drawing.FontStyle fontStyle = getFontStyle();
            // The font is sized at the family's em height for this style, the same em height
            // getEmHeight returns for charHeight to be divided by. Requires a non-null fontFamily.
            int emHeight = fontFamily.GetEmHeight(fontStyle);
            return new System.Drawing.Font(fontFamily, emHeight, fontStyle);
        }

        public virtual string getFigureText()
        {
            return figureText;
        }

        public virtual TransformUV getFigureTransform()
        {
            return figureTransform;
        }

        public virtual com.fenvovio.jgl.HashMap getGlyphFiguresMap()
        {
            // Makes every line build its display figure, which is what fills glyphFiguresMap with
            // records for its characters, before the map is handed out. The caller gets the live
            // cache, not a copy.
            for (int i = 0; i < textLines.size(); i++)
            {
                ((TextLine)textLines.at(i)).getDisplayFigure();
            }
            return glyphFiguresMap;
        }

        public virtual TextLine getTextLine(int targetLineIndex)
        {
            TextLine textLine;
            // An index at or past the line count gives null instead of an error.
            if (targetLineIndex >= textLines.size())
            {
                textLine = null;
            }
            else
            {
                textLine = (TextLine)textLines.at(targetLineIndex);
            }
            return textLine;
        }

        public virtual com.fenvovio.jgl.Array getTextLines()
        {
            return textLines;
        }

        //
        // Just send the raw strings for export for all
        //
        public virtual com.fenvovio.jgl.Array getTextStrings()
        {
            // Strings come in line order, already split at line breaks and with trailing spaces
            // trimmed.
            com.fenvovio.jgl.Array strings = new com.fenvovio.jgl.Array();
            java.util.Enumeration li = textLines.elements();
            TextLine ti;
            while (li.hasMoreElements())
            {
                ti = (TextLine)li.nextElement();
                strings.pushBack(ti.getLineString());
            }
            return strings;
        }

        //
        // This is the algorithm repsonsible for determining text/string offset for each TextLine within the TextFigureUV
        //   The first TextLine is always at the origin ... all other text lines are offset in one direction or another
        //     of the first TextLine by computing distance within the textFigure Display bounds according to the horizontal
        //     alignment setting
        //
        public virtual com.fenvovio.jgl.Array getTextLineTransforms()
        {
            // Returns one transform per line that maps its em-unit TextLine figure into scaled
            // layout space. The text angle and figureTransform are not included;
            // getPositionedGlyphFigures appends them.
            com.fenvovio.jgl.Array lineTransforms = new com.fenvovio.jgl.Array();

            // Load up a single transform that scales EmHeight units to the character height
            double scaleFactor = getEmToCharHeightScale();
            // For example, an em height of 2048 and a charHeight of 2.54 give a factor of about
            // 0.00124.
            TransformUV basicScaleToBasePlanar = TransformUV.newScale(scaleFactor);

            // Vertical flip for the flipped orientation
            TransformUV textTweakTransform = TransformUV.IDENTITY_TRANSFORM;
            // The reflection is across the axis through the origin along (0, 1), and it is listed
            // last, after every offset.
            if (getTextOrientation() == FontDescription.ORIENTATION_MIRRORED)
            {
                textTweakTransform = TransformUV.newReflection(new AxisUV(new PointUV(0, 0), new VectorUV(0, 1)));
            }

            // Scaled width of the first line, the reference that all later lines align against.
            double fullWidth = 1;
            for (int i = 0; i < textLines.size(); i++)
            {
                TextLine line = (TextLine)textLines.at(i);
                ExtentUV box = line.getExtents();
                if (i == 0)
                {
                    // No offsets here ... just added the scale back into the transform
                    TransformUV[] tfs = { basicScaleToBasePlanar, textTweakTransform };
                    TransformUV basicLineTransform = TransformUV.newConcatenation(tfs);
                    lineTransforms.pushBack(basicLineTransform);

                    // The first line's width is scaled here: 8000 em units at 0.00124 is about
                    // 9.92.
                    fullWidth = box.getWidth() * scaleFactor;
                }
                else
                {
                    TransformUV offsetTransform = null;
                    // Alignment codes: 0 is left, 1 is right, and anything else is centred.
                    if (textBundle.getHorizontalAlignment() == 0) // left
                    {
                        offsetTransform = TransformUV.IDENTITY_TRANSFORM;
                    }
                    else if (textBundle.getHorizontalAlignment() == 1) // right
                    {
                        double currentWidth = box.getWidth() * scaleFactor;
                        double xOffset = fullWidth - currentWidth;
                        offsetTransform = TransformUV.newTranslation(xOffset, 0);
                    }
                    else
                    {
                        double currentWidth = box.getWidth() * scaleFactor;
                        // Centring uses half the difference: widths 10 and 6 give 2.
                        double xOffset = (fullWidth - currentWidth) / 2.0;
                        offsetTransform = TransformUV.newTranslation(xOffset, 0);
                    }

                    double yOffset = -lineSpacing * i;
                    TransformUV toBelowLine = TransformUV.newTranslation(0, yOffset);

                    // Scale first; the x and y offsets are computed in scaled units; the
                    // reflection comes last.
                    TransformUV[] tfs = { basicScaleToBasePlanar, offsetTransform, toBelowLine, textTweakTransform };

                    TransformUV offsetTransf = TransformUV.newConcatenation(tfs);
                    lineTransforms.pushBack(offsetTransf);
                }
            }

            return lineTransforms;
        }

        //
        // Return true if we fail to find explicit specification and defaulted to "regular"
        //
        private bool checkFontStyle()
        {
            // Returns true when the requested weight and italic combination is available in
            // fontFamily. Otherwise the description is rewritten to a fallback style and false is
            // returned. A weight that is neither WEIGHT_BOLD nor WEIGHT_REGULAR combined with
            // italic matches none of the four checks and goes straight to the fallback. Requires a
            // non-null fontFamily.
            FontDescription fontDescriptionLocal = textBundle.getFont();

            if ((fontDescriptionLocal.getWeight() != FontDescription.WEIGHT_BOLD) && (fontDescriptionLocal.getItalic() != true))
            {
                if (fontFamily.IsStyleAvailable(System.Drawing.FontStyle.Regular))
                {
                    return true;
                }
            }
            else if ((fontDescriptionLocal.getWeight() == FontDescription.WEIGHT_BOLD) && (fontDescriptionLocal.getItalic() == true))
            {
                if (fontFamily.IsStyleAvailable(System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))
                {
                    return true;
                }
            }
            else if ((fontDescriptionLocal.getWeight() == FontDescription.WEIGHT_BOLD) && (fontDescriptionLocal.getItalic() != true))
            {
                if (fontFamily.IsStyleAvailable(System.Drawing.FontStyle.Bold))
                {
                    return true;
                }
            }
            else if ((fontDescriptionLocal.getWeight() == FontDescription.WEIGHT_REGULAR) && (fontDescriptionLocal.getItalic() == true))
            {
                if (fontFamily.IsStyleAvailable(System.Drawing.FontStyle.Italic))
                {
                    return true;
                }
            }

            // choke for now ... otherwise try other combos of settings in order of preference
            if (fontFamily.IsStyleAvailable(System.Drawing.FontStyle.Regular))
            {
                // Fallback order: regular, then bold, then italic; each choice is written back
                // into the shared font description, so getIsBold and getIsItalic report it
                // afterwards.
                fontDescriptionLocal.setWeight(FontDescription.WEIGHT_REGULAR);
                fontDescriptionLocal.setItalic(false);
            }
            else if (fontFamily.IsStyleAvailable(System.Drawing.FontStyle.Bold))
            {
                fontDescriptionLocal.setWeight(FontDescription.WEIGHT_BOLD);
                fontDescriptionLocal.setItalic(false);
            }
            else if (fontFamily.IsStyleAvailable(System.Drawing.FontStyle.Italic))
            {
                fontDescriptionLocal.setWeight(FontDescription.WEIGHT_REGULAR);
                fontDescriptionLocal.setItalic(true);
            }
            else
            {
                // Reached when none of the three single styles is reported available; bold italic
                // is set without checking it.
                fontDescriptionLocal.setWeight(FontDescription.WEIGHT_BOLD);
                fontDescriptionLocal.setItalic(true);
            }
            return false;
        }

        public override FigureUV copy()
        {
            return new TextFigureUV(this);
        }

        public virtual bool getIsBold()
        {
            return (textBundle.getFont().getWeight() == FontDescription.WEIGHT_BOLD);
        }

        public virtual void setIsBold(bool isBold)
        {
            TextFigureUV thiz = this;
            int weight = textBundle.getFont().getWeight();
            int targetWeight = isBold ? FontDescription.WEIGHT_BOLD : FontDescription.WEIGHT_REGULAR;
            if (targetWeight != weight)
            {
                // The weight is written first. checkFontStyle may then swap it for an available
                // style, so asking for bold can end up regular. onFontChanged rebuilds every glyph
                // because outlines differ per style.
                textBundle.getFont().setWeight(targetWeight);

                thiz.checkFontStyle();
                thiz.onFontChanged();
            }
        }

        public virtual bool getIsItalic()
        {
            return textBundle.getFont().getItalic();
        }

        public virtual void setIsItalic(bool isItalic)
        {
            TextFigureUV thiz = this;
            bool isItalicCurrtent = textBundle.getFont().getItalic();
            if (isItalicCurrtent != isItalic)
            {
                // Same flow as setIsBold: write, check availability, then rebuild all glyphs and
                // lines.
                textBundle.getFont().setItalic(isItalic);

                thiz.checkFontStyle();
                thiz.onFontChanged();
            }
        }

        public virtual void setOrientation(int targetOrientation)
        {
            TextFigureUV thiz = this;
            int orientation = textBundle.getFont().getOrientation();
            if (orientation != targetOrientation)
            {
                // Mirroring is applied only in the layout transforms, so the glyph outlines are
                // kept and only the display cache is reset.
                textBundle.getFont().setOrientation(targetOrientation);
                thiz.onSizePositionChanged();
            }
        }

        public virtual void setHorizontalAlignment(int targetAlignment)
        {
            TextFigureUV thiz = this;
            int alignment = textBundle.getHorizontalAlignment();
            if (alignment != targetAlignment)
            {
                // Alignment only changes the line offsets at layout time, so only the display
                // cache is dropped.
                textBundle.setHorizontalAlignment(targetAlignment);
                thiz.onSizePositionChanged();
            }
        }

        public virtual void setFontFamily(System.Drawing.FontFamily targetFontFamily)
        {
            TextFigureUV thiz = this;
            // A null current family always switches. Otherwise names are compared ordinally and
            // case-sensitively, unlike the constructor's lookup. The description's font name
            // follows the new family, then the style is checked and every glyph rebuilt.
            if ((fontFamily == null) || (string.CompareOrdinal(fontFamily.Name, targetFontFamily.Name) != 0))
            {
                fontFamily = targetFontFamily;
                FontDescription description = textBundle.getFont();
                description.setFontName(targetFontFamily.Name);
                thiz.checkFontStyle();
                thiz.onFontChanged();
            }
        }

        public virtual AngleUV getTextAngle()
        {
            return textBundle.getAngle();
        }

        public virtual TextBundle getTextBundle()
        {
            return textBundle;
        }

        public virtual void setTextAngle(AngleUV targetAngle)
        {
            TextFigureUV thiz = this;
            // Rotation applies to the whole figure at display time, so only the cache is reset.
            if (!targetAngle.Equals(getTextAngle()))
            {
                textBundle.setAngle(targetAngle);
                thiz.onSizePositionChanged();
            }
        }

        public virtual void setFigureText(string targetText)
        {
            TextFigureUV thiz = this;
            // onTextChanged keeps lines whose text is unchanged, so their glyph records and counts
            // survive the edit.
            if (string.CompareOrdinal(targetText, figureText) != 0)
            {
                figureText = targetText;
                thiz.onTextChanged();
            }
        }

        //
        // AFAIK updated TextLine situations ...
        //   setFigureText() ... new text requiring different/new TextLine's
        //   setFont() .. new font might alter line correspondence 
        //
        private void updateTextLines()
        {
            TextFigureUV thiz = this;
            // Clears the display cache first, since any text change alters the layout.
            thiz.onSizePositionChanged();
            com.fenvovio.jgl.Array formattedStrings = new com.fenvovio.jgl.Array();
            string fullEntryText = figureText;
            // Without a line break the whole text is one line. Each break cuts at lineBreakIndex -
            // 1, which drops the character before it, as with "\r\n" pairs. Example "AB\r\nC": the
            // break at 3 gives "AB". The rest, "C", has no break, so the index becomes Length + 1
            // = 2 and Substring(0, 1) yields "C". Then 2 is not below Length - 1 = 0, so the loop
            // ends.
            int lineBreakIndex = fullEntryText.IndexOf('\n');

            if (lineBreakIndex == -1)
            {
                // add one line containing the entire string ... normal top level entry
                formattedStrings.add(fullEntryText);
            }
            else
            {
                while (lineBreakIndex > 0)
                {
                    // the character before the line break (carriage return) is left out
                    string subLine = fullEntryText.Substring(0, lineBreakIndex - 1);
                    formattedStrings.add(subLine);

                    // A break that is the final character ends the loop without adding an empty
                    // trailing line, so "AB\r\n" gives only "AB".
                    if (lineBreakIndex < fullEntryText.Length - 1)
                    {
                        fullEntryText = fullEntryText.Substring(lineBreakIndex + 1);
                        lineBreakIndex = fullEntryText.IndexOf('\n');
                        if (lineBreakIndex == -1)
                        {
                            lineBreakIndex = fullEntryText.Length + 1;
                        }
                    }
                    else
                    {
                        lineBreakIndex = -1;
                    }
                }
            }

            // formattedStrings is now ready and complete ... update our cache
            for (int i = 0; i < formattedStrings.size(); i++)
            {
                string fsi = (string)formattedStrings.at(i);
                // Trailing spaces are trimmed before comparing, so "AB  " and "AB" match the same
                // existing line.
                fsi = fsi.TrimEnd(' ');
                TextLine line = null;
                if (textLines.size() > i)
                {
                    line = (TextLine)textLines.at(i);
                }

                // Two cases here ... no existing TextLine at i ... existing line, but changed text
                if (line != null && (0 == string.CompareOrdinal(fsi, line.getLineString())))
                {
                    continue; // Already have correct line at this index ...
                }

                if (line == null)
                {
                    line = new TextLine(this);
                }

                // For a reused line, setLineString invalidates it, releasing the glyph counts of
                // its old text before the new string is stored; offsets are recomputed when it is
                // next displayed.
                line.setLineString(fsi);
                if (textLines.size() <= i) 
                {
                    textLines.pushBack(line);
                }
            }

            // check for extraneous textLines whose text entry has since been removed
            while (textLines.size() > formattedStrings.size())
            {
                TextLine lti = (TextLine)textLines.back();
                lti.invalidate();
                textLines.popBack();
            }
        }

        private void removeTextLineFromGlyphFiguresMap(TextLine targetTextLine)
        {
            //
            // Decrement the use count of each glyph of the line
            //
            if (targetTextLine != null)
            {
                // When this is the only line, every record belongs to it, so the whole map is
                // cleared instead of counted down.
                if (textLines.size() == 1)
                {
                    glyphFiguresMap.clear();
                }
                else
                {
                    // Each occurrence decrements once, matching updateCharOffsets, which counts
                    // each occurrence once. For "AA" the record holds 2, and removing the line
                    // takes it to 0 and deletes it.
                    char[] chas = targetTextLine.getLineString().ToCharArray();
                    foreach (char cha in chas)
                    {
                        com.fenvovio.jgl.HashMapIterator mi = glyphFiguresMap.find(new java.lang.Character(cha));
                        // The iterator from find reporting more elements is the found test;
                        // characters without a record are skipped.
                        if (mi.hasMoreElements())
                        {
                            // decrement the usedCount ... and remove the glyph entirely when it is not required anymore
                            com.fenvovio.jgl.Pair p = (com.fenvovio.jgl.Pair)mi.get();
                            com.fenvovio.jgl.Pair pInternal = (com.fenvovio.jgl.Pair)p.second;
                            java.lang.Integer pCount = (java.lang.Integer)pInternal.first;
                            int cCount = pCount.intValue() - 1;
                            if (cCount > 0)
                            {
                                pInternal.first = new java.lang.Integer(cCount);
                            }
                            else
                            {
                                glyphFiguresMap.remove(mi);
                            }
                        }
                    }
                }
            }
        }

        //
        // Compute the spatial extents of the complete displayFigure
        //
        public virtual ExtentUV getDisplayFigureExtent()
        {
            // Follows the same layout as getDisplayFigure but on extents only, without the text
            // angle or figureTransform; with no lines it returns null.
            TextFigureUV thiz = this; //makes calls to non-static methods easier
            ExtentUV fullExtent = null;

            // Load up a single transform that scales EmHeight units to the character height
            double scaleFactor = thiz.getEmToCharHeightScale();
            TransformUV basicScaleToBasePlanar = TransformUV.newScale(scaleFactor);

            TransformUV textTweakTransform = TransformUV.IDENTITY_TRANSFORM;
            if (getTextOrientation() == FontDescription.ORIENTATION_MIRRORED)
            {
                textTweakTransform = TransformUV.newReflection(new AxisUV(new PointUV(0, 0), new VectorUV(0, 1)));
            }

            double fullWidth = 1;
            for (int i = 0; i < textLines.size(); i++)
            {
                ExtentUV lineExtent = ((TextLine)textLines.at(i)).getExtents();

                if (i == 0)
                {              
                    // No offsets here ... just added the scale back into the transform
                    TransformUV[] tfs = {basicScaleToBasePlanar, textTweakTransform};
                    TransformUV basicLineTransform = TransformUV.newConcatenation(tfs);

                    // The first line's extent is scaled and reflected, and its width becomes the
                    // alignment reference.
                    lineExtent = basicLineTransform.transform(lineExtent);
                    fullWidth = lineExtent.getWidth();
                    fullExtent = lineExtent;
                }
                else
                {
                    TransformUV offsetTransform = null;
                    if (textBundle.getHorizontalAlignment() == 0) // left
                    {
                        offsetTransform = TransformUV.IDENTITY_TRANSFORM;
                    }
                    else if (textBundle.getHorizontalAlignment() == 1) // right
                    {
                        // lineExtent is still unscaled here, so its width is scaled before it is
                        // compared with fullWidth.
                        double currentWidth = lineExtent.getWidth() * scaleFactor;
                        double xOffset = fullWidth - currentWidth;
                        offsetTransform = TransformUV.newTranslation(xOffset, 0);
                    }
                    else
                    {
                        double currentWidth = lineExtent.getWidth() * scaleFactor;
                        double xOffset = (fullWidth - currentWidth) / 2.0;
                        offsetTransform = TransformUV.newTranslation(xOffset, 0);
                    }

                    double yOffset = -lineSpacing * i;
                    TransformUV toBelowLine = TransformUV.newTranslation(0, yOffset);

                    TransformUV[] tfs = {basicScaleToBasePlanar, offsetTransform, toBelowLine, textTweakTransform};

                    TransformUV offsLineTransform = TransformUV.newConcatenation(tfs);
                    lineExtent = offsLineTransform.transform(lineExtent);

                    // The figure extent grows as the union of all placed line extents.
                    fullExtent = fullExtent.add(lineExtent);
                }
            }

            return fullExtent;
        }

        //
        // Compute the scale from font em units to the requested character height
        //
        private double getEmToCharHeightScale()
        {
            TextFigureUV thiz = this;
            double charHeightScale = 1.0;
            if (controlingDimension == TextFigureUV.MAXIMUM_CHARACTER_HEIGHT)
            {
                double maxCharHeight = -1;
                java.util.Enumeration fi = textLines.elements();
                while (fi.hasMoreElements())
                {
                    TextLine textLine = (TextLine)fi.nextElement();
                    // Empty lines are skipped because their extents are zero-sized.
                    if (!string.IsNullOrEmpty(textLine.getLineString()))
                    {
                        double fitHeight = textLine.getExtents().getHeight();
                        if (fitHeight > maxCharHeight)
                        {
                            maxCharHeight = fitHeight;
                        }
                    }
                }
                // No text at all: fall back to the family's em height. This reads fontFamily
                // directly, so it needs an installed family.
                if (maxCharHeight <= 0)
                {
                    // end computation since we don't have any text ...
                    maxCharHeight = fontFamily.GetEmHeight(thiz.getFontStyle());
                }
                charHeightScale = charHeight / (double)maxCharHeight;
            }
            else
            {
                // The integer em height is promoted to double by the division with charHeight.
                int emHeight = getEmHeight();
                charHeightScale = charHeight / emHeight;
            }
            return charHeightScale;
        }

        public virtual int getEmHeight()
        {
            TextFigureUV thiz = this;
            int emHeight;
            if (fontFamily != null)
            {
                emHeight = fontFamily.GetEmHeight(thiz.getFontStyle());
            }
            else
            {
                emHeight = uninstalledFontEmHeight;
            }
            return emHeight;
        }

        //
        // Place copies of the cached glyph figures (one per character) at their positions in the text
        //   Only call with a positive loopIdSeed when loop id mappings are wanted along with the figures
        //
        public virtual com.fenvovio.jgl.Sequence getPositionedGlyphFigures(com.fenvovio.jgl.Array positionedFigures, string baseSigniture, int loopIdSeed)
        {
            // Per-line layout transforms come first, then rotation by the text angle, then
            // figureTransform, the same order the display figure uses.
            com.fenvovio.jgl.Array allLinesTransforms = getTextLineTransforms();
            TransformUV[] tfl = {TransformUV.newRotation(getTextAngle()), figureTransform};
            TransformUV lineAnglePlusFigureTransform = TransformUV.newConcatenation(tfl);

            // Carried across lines: each line returns the loop id the next one continues from.
            int nextLoopId = loopIdSeed;

            // walk through each textLine of the TextFigureUV
            for (int i = 0; i < textLines.size(); i++)
            {
                TextLine textLine = (TextLine)textLines.at(i);
                TransformUV textLineTransform = (TransformUV)allLinesTransforms.at(i);

                TransformUV[] tfl2 = {textLineTransform, lineAnglePlusFigureTransform};
                TransformUV overAllLineTransform = TransformUV.newConcatenation(tfl2);

                string textLineBaseSigniture = baseSigniture + "." + i.ToString();
                nextLoopId = textLine.getPositionedGlyphFigures(positionedFigures, overAllLineTransform, textLineBaseSigniture, nextLoopId);
            }
            return positionedFigures;
        }

        //
        // Create the actual individual figures of the text
        //
        public virtual CompositeFigureUV getActualFigure()
        {
            com.fenvovio.jgl.Array results = new com.fenvovio.jgl.Array();
            // A loopIdSeed of -1 gives plain glyph figures instead of pairs. The base signature is
            // a single space, so signatures read " .0.0", " .0.1" and so on.
            getPositionedGlyphFigures(results, " ", -1);
            return new CompositeFigureUV(results);
        }

        //
        // Return an independent copy of the displayFigure so callers can't alter the cache
        //
        public virtual FigureUV getDisplayFigure()
        {
            // Copying keeps callers from changing the cached figure.
            return getDisplayFigure(true);
        }

        public virtual FigureUV getDisplayFigure(bool makeIndependentCopy)
        {
            TextFigureUV thiz = this;
            // A cached figure is returned as is, or copied, without any rebuild.
            if (displayFigure != null)
            {
                FigureUV resultCopy;
                if (makeIndependentCopy)
                {
                    // return a copy of the cached display figure ... we don't need the same one twice
                    resultCopy = displayFigure.copy();
                    return resultCopy;
                }
                else
                {
                    return displayFigure;
                }

            }

            // Instatiate separate TextLine descriptions delivered separate vertical lines of text apart ...
            CompositeFigureUV table = new CompositeFigureUV();

            // Base transform converts the font em size to the character height
            double charHeightScale = thiz.getEmToCharHeightScale();
            // Scale from em units to the character height, shared by every line.
            TransformUV basicScaleToBasePlanar = TransformUV.newScale(charHeightScale);

            TransformUV textTweakTransform = TransformUV.IDENTITY_TRANSFORM;
            if (getTextOrientation() == FontDescription.ORIENTATION_MIRRORED)
            {
                textTweakTransform = TransformUV.newReflection(new AxisUV(new PointUV(0, 0), new VectorUV(0, 1)));
            }

            double fullWidth = 1;
            for (int i = 0; i < textLines.size(); i++)
            {
                // Each line's cached em-unit figure is copied, so applying transforms here never
                // alters the line cache.
                FigureUV displayCache = ((TextLine)textLines.at(i)).getDisplayFigure();
                FigureUV targetFigure = displayCache.copy();
                if (i == 0)
                {
                    // no offsets for the first line ... just the scale and flip
                    TransformUV[] tfs = {basicScaleToBasePlanar, textTweakTransform};
                    targetFigure.applyTransform(TransformUV.newConcatenation(tfs));

                    // The width after scaling and reflection is the reference for aligning later
                    // lines.
                    fullWidth = targetFigure.getExtents().getWidth();

                    table.addFigure(targetFigure);
                }
                else
                {
                    //basically horizontal alignment logic here ...
                    TransformUV offsetTransform = null;
                    if (textBundle.getHorizontalAlignment() == 0) // left
                    {
                        offsetTransform = TransformUV.IDENTITY_TRANSFORM;
                    }
                    else if (textBundle.getHorizontalAlignment() == 1) // right
                    {
                        // targetFigure is still unscaled here, so its width is scaled before it is
                        // subtracted from the reference.
                        double currentWidth = targetFigure.getExtents().getWidth() * charHeightScale;
                        double xOffset = fullWidth - currentWidth;
                        offsetTransform = TransformUV.newTranslation(xOffset, 0);
                    }
                    else
                    {
                        double currentWidth = targetFigure.getExtents().getWidth() * charHeightScale;
                        double xOffset = (fullWidth - currentWidth) / 2.0;
                        offsetTransform = TransformUV.newTranslation(xOffset, 0);
                    }

                    double yOffset = -lineSpacing * i;
                    TransformUV toBelowLine = TransformUV.newTranslation(0, yOffset);

                    TransformUV[] tfs = {basicScaleToBasePlanar, offsetTransform, toBelowLine, textTweakTransform};

                    targetFigure.applyTransform(TransformUV.newConcatenation(tfs));

                    table.addFigure(targetFigure);
                }
            }

            // apply angle and figure transform to the entire drawing
            AngleUV displayAngle = getTextAngle();
            // Rotation and figureTransform are skipped when both are neutral, saving a pass over
            // every primitive.
            if (!(displayAngle.Equals(AngleUV.ZERO)) || !(figureTransform.Equals(TransformUV.IDENTITY_TRANSFORM)))
            {
                TransformUV[] tfs = {TransformUV.newRotation(displayAngle), figureTransform};
                table.applyTransform(TransformUV.newConcatenation(tfs));
            }

            // The cache holds the fully transformed table until resetCachedData clears it.
            displayFigure = table;

            if (makeIndependentCopy)
            {
                return displayFigure.copy();
            }
            else
            {
                return displayFigure;
            }
        }

        //
        // Define flow of client updates: totally handle things intrenally but notify developers when changes are current
        //
        private void onFontChanged()
        {
            TextFigureUV thiz = this;
            // Outlines depend on the font, so every glyph record goes. Lines are cleared rather
            // than invalidated, so no use counts are touched, and updateTextLines then creates
            // every line afresh with empty offsets.
            glyphFiguresMap.clear();
            textLines.clear();
            thiz.updateTextLines();
        }

        private void onTextChanged()
        {
            TextFigureUV thiz = this;
            // Text edits rebuild lines incrementally; glyph records of unchanged lines stay.
            thiz.updateTextLines();
        }

        private void onSizePositionChanged()
        {
            // Size and position changes only need the display cache dropped; line figures and
            // glyphs stay in em units.
            resetCachedData();
        }

        public override void processPrimitives(IFigureFunctionUV function)
        {
            // Visits the cached figure without copying it, so primitives are seen in their final
            // position.
            getDisplayFigure(false);
            displayFigure.processPrimitives(function);
        }

        public override void resetCachedData()
        {
            // Only the display figure is dropped; TextLine caches and glyph records are kept.
            displayFigure = null;
            base.resetCachedData();
        }

        public virtual void debugDump(string prefix)
        {
            // Prints the figure identity, each line's text and each glyph record's use count,
            // indenting nested output by three spaces.
            if (prefix == null) 
            {
                prefix = "";
            }

            // Identity ...
            System.Console.WriteLine(prefix + ApplicationContext.getShortClassNameAndHash(this));
            prefix = prefix + "   ";

            // TextLine's
            System.Console.WriteLine(prefix + "Num TextLine's = " + textLines.size());
            for (int i = 0; i < textLines.size(); i++)
            {
                TextLine tli = (TextLine)textLines.at(i);
                System.Console.WriteLine(prefix + "TextLine[" + i + "] = \"" + tli.getLineString() + "\"");
            }

            // glyphFiguresMap
            System.Console.WriteLine(prefix + "glyphFiguresMap.size() = " + glyphFiguresMap.size());
            if (glyphFiguresMap.size() > 0)
            {
                System.Console.WriteLine(prefix + "   " + "Char" + " " + "useCount");
                System.Console.WriteLine(prefix + "   " + "----" + " " + "--------");
            }
            java.util.Enumeration cs = glyphFiguresMap.keys();
            while (cs.hasMoreElements())
            {
                java.lang.Character c = (java.lang.Character)cs.nextElement();
                // The map value is the record Pair, whose first is the use count.
                com.fenvovio.jgl.Pair p = (com.fenvovio.jgl.Pair)glyphFiguresMap.get(c);
                java.lang.Integer useCount = (java.lang.Integer)p.first;

                System.Console.WriteLine(prefix + "   " + c + " " + useCount);
            }
        }

        private static void debugGlyphDescription(int[] glyphDesciptionArray)
        {
            int gdaIndex = 0;
            int numCharacters = glyphDesciptionArray[gdaIndex];
            gdaIndex++;
            for (int i = 0; i < numCharacters; i++)
            {
                int advance = glyphDesciptionArray[gdaIndex];
                gdaIndex++;
                int numberContours = glyphDesciptionArray[gdaIndex];
                gdaIndex++;
                System.Console.WriteLine(" Character[" + i + "],  x advance = " + advance + ",  Number of contours = " + numberContours);
                for (int j = 0; j < numberContours; j++)
                {
                    int numberCurves = glyphDesciptionArray[gdaIndex];
                    gdaIndex++;
                    System.Console.WriteLine("   contour[" + j + "] ... (" + numberCurves + ") curves");
                    for (int k = 0; k < numberCurves; k++)
                    {
                        int primitiveType = glyphDesciptionArray[gdaIndex];
                        gdaIndex++;
                        int numberPoints = glyphDesciptionArray[gdaIndex];
                        gdaIndex++;
                        System.Console.WriteLine("      curve[" + k + "] ... type = " + primitiveType + " ... # of points = " + numberPoints);
                        for (int l = 0; l < numberPoints; l++)
                        {
                            int u = glyphDesciptionArray[gdaIndex];
                            gdaIndex++;
                            int v = glyphDesciptionArray[gdaIndex];
                            gdaIndex++;
                            System.Console.WriteLine("         point[" + l + "] = (" + u + ", " + v + ")");
                        }
                    }
                }
            }
        }

        // For each TextLine caches a polygon (at least) of its entire arrangement ...
        public class TextLine
        {
            private string lineString;
            /// <summary>
            /// X position of each character's origin in em units, built from cumulative advances.
            /// An empty array means not yet computed or invalidated. A filled one means this line's
            /// characters are counted in the owner's glyph map.
            /// </summary>
            private int[] charOffsets;
            /// <summary>
            /// Glyph copies moved to their offsets, in em units and unscaled.
            /// </summary>
            private CompositeFigureUV displayFigure;
            /// <summary>
            /// Union of the translated glyph extents, set as a side effect of getDisplayFigure.
            /// </summary>
            private ExtentUV extents;

            /// <summary>
            /// Owner whose glyphFiguresMap and font this line uses.
            /// </summary>
            private TextFigureUV ownerFigure;

            public TextLine(TextFigureUV owner) 
            {
                ownerFigure = owner;
                lineString = "";
                charOffsets = new int [0];
                displayFigure = null;
                extents = null;
            }
        
            /// <summary>
            /// Takes the source line's references as they are: the offset array, display figure and
            /// extents are the same objects, and only the owner differs.
            /// </summary>
            public TextLine(TextFigureUV owner, TextLine that)
            {
                ownerFigure = owner;
                lineString = "";
                charOffsets = new int [0];
                displayFigure = null;
                extents = null;
                lineString = that.lineString;
                charOffsets = that.charOffsets;
                displayFigure = that.displayFigure;
                extents = that.extents;
            }
        
            /// <summary>
            /// Offsets are taken as given; when their count matches the string, getDisplayFigure
            /// uses them without asking the font.
            /// </summary>
            public TextLine(TextFigureUV owner, string targetLineString, int[] targetCharOffsets) 
            {
                ownerFigure = owner;
                lineString = "";
                charOffsets = new int [0];
                displayFigure = null;
                extents = null;
                lineString = targetLineString;
                charOffsets = targetCharOffsets;
            }
        
            public virtual string getLineString() 
            {
                return lineString;
            }
        
            public virtual void setLineString(string targetString) 
            {
                // Invalidation runs before the string changes, because glyph counts are released
                // by the old string's characters.
                bool chgFlag = string.CompareOrdinal(targetString, lineString) != 0 ? true : false;
                if (chgFlag)
                {
                    invalidate();
                    lineString = targetString;
                }
            }
        
            public virtual void invalidate() 
            {
                // Only a line whose offsets were computed has been counted into the glyph map, so
                // only then are counts released. Clearing the offsets makes the next
                // getDisplayFigure recompute them and count again.
                if (charOffsets.Length > 0)
                {
                    this.ownerFigure.removeTextLineFromGlyphFiguresMap(this);
                }
                displayFigure = null;
                extents = null;
                charOffsets = new int [0];
            }
        
            public virtual int[] getCharOffsets() 
            {
                return charOffsets;
            }
        
            public virtual ExtentUV getExtents()
            {
                ExtentUV result;
                if (extents == null)
                {
                    // An empty line gets a new zero-sized extent, and nothing is cached.
                    if (string.IsNullOrEmpty(lineString))
                    {
                        result = new ExtentUV(new PointUV(0, 0), new PointUV(0, 0));
                        return result;
                    }
                    getDisplayFigure(); //caches extents as a side-effect of processing
                }
                result = extents;
                return result;
            }
        
            public virtual int getPositionedGlyphFigures(com.fenvovio.jgl.Array positionedFigures, TransformUV positioningTransform, string baseSigniture, int nextLoopId) 
            {
                // Makes sure offsets and glyph records exist before they are read below.
                getDisplayFigure();
                // A one-element array lets getLoopIdMap hand back a loop id; its final value is
                // returned for the following line.
                int[] nlIdRef = {nextLoopId};
                char[] chas = lineString.ToCharArray();
                for (int i = 0; i < chas.Length; i++) 
                {
                    char ical = chas[i];
                    int offset = charOffsets[i];
                    com.fenvovio.jgl.Pair charRecord = (com.fenvovio.jgl.Pair)ownerFigure.glyphFiguresMap.get(new java.lang.Character(ical));
                    CompositeFigureUV charCachedGlyph = (CompositeFigureUV)charRecord.second;
                
                    // Make position copy of glyph from cached glyph
                    CompositeFigureUV glyphCopy = (CompositeFigureUV)charCachedGlyph.copy();
                    string textFigureGlyphSigniture = baseSigniture + "." + i.ToString();
                    glyphCopy.setSignature(textFigureGlyphSigniture);
                
                    // Add the additional offsets ... for glyph position and for line position and angle
                    TransformUV[] tfs = {TransformUV.newTranslation(offset, 0), positioningTransform};
                    TransformUV placementValues = TransformUV.newConcatenation(tfs);
                    glyphCopy.applyTransform(placementValues);
                
                    // A positive starting id gives Pairs of glyph and loop id map; zero or
                    // negative gives bare glyph copies.
                    if (nextLoopId > 0)
                    {
                        com.fenvovio.jgl.HashMap loopsMapped = glyphCopy.getLoopIdMap(nlIdRef);

                        // Make and add a pair(glyphFigure, loopMapping)
                        com.fenvovio.jgl.Pair pairIdToCompositeRepr = new com.fenvovio.jgl.Pair(glyphCopy, loopsMapped);
                        positionedFigures.pushBack(pairIdToCompositeRepr);
                    }
                    else
                    {
                        // Just add the underlying composite glyph
                        positionedFigures.pushBack(glyphCopy);
                    }
                }
                return nlIdRef[0];
            }
        
            //
            // Caches the display figure and extents of the line ... glyph figures are reused on a per character basis
            //
            public virtual FigureUV getDisplayFigure() 
            {
                if (displayFigure == null) 
                {
                    displayFigure = new CompositeFigureUV();
                    // Extents are rebuilt together with the figure so the two always describe the
                    // same glyphs.
                    extents = null;
                
                    // Recompute the offsets when they don't match the string
                    if (lineString.Length != charOffsets.Length)
                    {
                        // An invalidated line has empty offsets, so any non-empty string is parsed
                        // again here; an empty string matches zero offsets and needs no parsing.
                        updateCharOffsets();
                    }
                
                    char[] chas = lineString.ToCharArray();
                    for (int i = 0; i < chas.Length; i++) 
                    {
                        char ci = chas[i];
                        int offset = charOffsets[i];
                    
                        // Records come either from updateCharOffsets or from a glyph map supplied
                        // together with preset offsets.
                        com.fenvovio.jgl.Pair charRecord = (com.fenvovio.jgl.Pair)ownerFigure.glyphFiguresMap.get(new java.lang.Character(ci));
                        CompositeFigureUV charCachedGlyph = (CompositeFigureUV)charRecord.second;
                    
                        ExtentUV charExtent = charCachedGlyph.getExtents();
                    
                        TransformUV translation = TransformUV.newTranslation(offset, 0);
                        charExtent = translation.transform(charExtent);
                        // The first glyph's extent seeds the union even when empty; later empty
                        // ones are skipped so they do not change it.
                        if (extents == null) 
                        {
                            extents = charExtent;
                        }
                        else if (!charExtent.isEmpty())
                        {
                            extents = extents.add(charExtent);
                        }

                        // The cached glyph is copied before translating, so the shared record
                        // stays at its own origin.
                        CompositeFigureUV glyphCopy = (CompositeFigureUV)charCachedGlyph.copy();
                        glyphCopy.applyTransform(translation);
                        displayFigure.addFigure(glyphCopy);
                    }
                }
                return displayFigure;
            }

            /// <summary>
            /// Parses the line's glyph data into cumulative offsets and per-character outlines,
            /// registering each character in the owner's map. The data is a flat int array: a
            /// character count, then for each character its advance and contour count, for each
            /// contour a curve count, and for each curve a primitive type, a point count and that
            /// many u, v pairs.
            /// </summary>
            private void updateCharOffsets() 
            {
                // We already know the # of characters/letter-glyphs we will be offsetting
                charOffsets = new int[this.lineString.Length];

                // The GDI handle and the System.Drawing font are released in the finally block,
                // even when the glyph query throws.
                System.Drawing.Font gdiFont = ownerFigure.getFont();
                IntPtr hfontPtr = gdiFont.ToHfont();
                int hfont = hfontPtr.ToInt32();
                System.Array glyphData = new int[0];
                try
                {
                    GdiPlusContext.getSingleton().getGlyphInformation(lineString, hfont, ref glyphData);
                }
                finally
                {
                    com.ms.wfc.win32.Windows.DeleteObject(hfont);
                    gdiFont.Dispose();
                }
                int[] glyphDescription = (int[])glyphData;
                int gdIter = 0;

                // First test glyph information overall looks to be working correctly
                int GI_characters = glyphDescription[gdIter++];
                // A count that disagrees with the string stops parsing: the message is printed,
                // and the offsets stay zero with no glyph records added.
                if (GI_characters != this.charOffsets.Length)
                {
                    System.Console.WriteLine("!!!!!! TextFigureUV.TextLine.updateCharOffsets() ... UNEXPECTED DATA FROM IGPContext.getGlyphInformation() !!!!!!!!!!!");
                    return;
                }

                // Compute cumulative character offsets
                int gi_cumulativeOffsets = 0;
                char[] chars = this.lineString.ToCharArray();
                for (int i = 0; i < GI_characters; i++)
                {
                    // Each character starts where the previous ones' advances end: advances 1200,
                    // 1100 and 900 give offsets 0, 1200 and 2300.
                    this.charOffsets[i] = gi_cumulativeOffsets;
                    char gl_targetChar = chars[i];

                    // If possible, just reference the character already parsed ...
                    bool renderVerbosely = true;
                    // A character already in the map only gets its use count raised; its outline
                    // is not rebuilt, but its data still has to be stepped over.
                    if (!ownerFigure.glyphFiguresMap.isEmpty())
                    {
                        object currRec = ownerFigure.glyphFiguresMap.get(new java.lang.Character(gl_targetChar));
                        if (currRec != null)
                        {
                            renderVerbosely = false;

                            // Ref count the renders ......
                            com.fenvovio.jgl.Pair charRec = (com.fenvovio.jgl.Pair)currRec;
                            java.lang.Integer currCount = (java.lang.Integer)charRec.first;
                            java.lang.Integer newCount = new java.lang.Integer(currCount.intValue() + 1);
                            charRec.first = newCount;
                        }
                    }
                    CompositeFigureUV glyphAlbFigure = null;
                    if (renderVerbosely)
                    {
                        glyphAlbFigure = new CompositeFigureUV();
                    }

                    // Advance and contour count are read for every character, so gdIter stays
                    // aligned whether or not the outline is rebuilt.
                    int advance = glyphDescription[gdIter++];
                    int cNumberContours = glyphDescription[gdIter++];
                    for (int c = 0; c < cNumberContours; c++) 
                    { 
                        int cNumberCurves = glyphDescription[gdIter++];
                        // Per contour, charFirstPoint is where it starts and curHubPoint is where
                        // the last primitive ended.
                        PointUV charFirstPoint = null;
                        PointUV curHubPoint = null;
                        for (int cc = 0; cc < cNumberCurves; cc++) 
                        {
                            int ccPrimType = glyphDescription[gdIter++];
                            int ccNumberPoints = glyphDescription[gdIter++];
                            // Line records: the very first point of a contour only sets the start.
                            // Every other point is joined to the previous hub point by a LineUV.
                            if (ccPrimType == TT_PRIM_LINE) {
                                if (renderVerbosely)
                                {
                                    for (int ccp = 0; ccp < ccNumberPoints; ccp++)
                                    {
                                        int lineX = glyphDescription[gdIter++];
                                        int lineY = glyphDescription[gdIter++];
                                        if (cc == 0 && ccp == 0) 
                                        {
                                            charFirstPoint = new PointUV(lineX, lineY);
                                            curHubPoint = charFirstPoint;
                                        }
                                        else 
                                        {
                                            PointUV linePoint = new PointUV(lineX, lineY);
                                            FigureUV f_i = new LineUV(curHubPoint, linePoint);
                                            glyphAlbFigure.addFigure(f_i);
                                            curHubPoint = linePoint;
                                        }
                                    }
                                } 
                                else 
                                {
                                    // Skipping two ints per point keeps the read position right
                                    // for characters already cached.
                                    gdIter += ccNumberPoints * 2;
                                }
                            }
                            else if (ccPrimType == TT_PRIM_QSPLINE) 
                            {   
                                if (renderVerbosely) 
                                {
                                    // Read in an entire spline arc at once ...
                                    PointUV[] arcParticipants = new PointUV[ccNumberPoints];
                                    // All points of the spline record are read first; every point
                                    // is an off-curve control except the last, which lies on the
                                    // curve.
                                    for (int ccp = 0; ccp < ccNumberPoints; ccp++)
                                    {
                                        int arcX = glyphDescription[gdIter++];
                                        int arcY = glyphDescription[gdIter++];
                                        PointUV arcPoint = new PointUV(arcX, arcY);
                                        arcParticipants[ccp] = arcPoint;
                                    }
                                
                                    // part one - start process of TT_QSPLINE specification digestion and set up initial curve begin
                                    PointUV arcCurveBegin = null;
                                    PointUV arcControlPoint = null;
                                    PointUV arcCurveEnd = null;
                                    PointUV arcLastControl = null;
                                    int firstArcIndex = 0;
                                    // The first curve of a contour carries its own start point.
                                    // Later curves continue from the hub point, so their first
                                    // point is already a control.
                                    if (cc == 0) 
                                    {
                                        charFirstPoint = arcParticipants[0];
                                        arcCurveBegin = arcParticipants[0];
                                        arcControlPoint = arcParticipants[1];
                                        firstArcIndex = 2;
                                    } 
                                    else 
                                    {
                                        arcCurveBegin = curHubPoint;
                                        arcControlPoint = arcParticipants[0];
                                        firstArcIndex = 1;
                                    }
                                
                                    // Add in interpolation of all curve segments
                                    for (int arci = firstArcIndex; arci < ccNumberPoints; arci++)
                                    {
                                        // set up for and if necessary process terminating point
                                        if (arci == ccNumberPoints - 1) 
                                        {
                                            // The last point is the on-curve end, and it becomes
                                            // the hub for the next curve in the contour.
                                            arcCurveEnd = arcParticipants[arci];
                                            curHubPoint = arcCurveEnd;
                                        }
                                        else 
                                        {
                                            // Between two consecutive controls the curve passes
                                            // through their midpoint. With hub H, controls C1 and
                                            // C2, and end E, the arcs are H, C1, mid(C1, C2) and
                                            // then mid(C1, C2), C2, E.
                                            arcLastControl = arcParticipants[arci];
                                            arcCurveEnd = PointUV.midPoint(arcControlPoint, arcLastControl);
                                        }
                                    
                                        double[] XS_ku = { arcCurveBegin.u,
                                                     arcCurveBegin.v,
                                                     arcControlPoint.u, 
                                                     arcControlPoint.v, 
                                                     arcCurveEnd.u, 
                                                     arcCurveEnd.v };
                                        // Each arc becomes a B-spline built from its begin,
                                        // control and end points, drawn with 24 segments.
                                        BSplineCurveUV curvedCurve = new BSplineCurveUV(2, false, 3, XS_ku, null);
                                        curvedCurve.setSegmentCount(24);
                                        glyphAlbFigure.addFigure(curvedCurve);
                                    
                                        // Finish cycle by preparing for next arc
                                        arcCurveBegin = arcCurveEnd;
                                        arcControlPoint = arcLastControl;
                                    }
                                } 
                                else 
                                {
                                    // Same skip as for line records, two ints per point, for
                                    // characters already cached.
                                    gdIter += ccNumberPoints * 2;
                                }
                            }
                        }
                
                        // close the contour when it doesn't end at its first point
                        if (renderVerbosely && !curHubPoint.equals(charFirstPoint, 0.25)) 
                        { 
                            // A closing line is added only when the contour's end lies farther
                            // than the 0.25 tolerance from its start.
                            FigureUV ucp = new LineUV(curHubPoint, charFirstPoint);
                            glyphAlbFigure.addFigure(ucp); 
                        }
                    }
                    
                    // Advances accumulate for every character, whether its outline was cached or
                    // rebuilt.
                    gi_cumulativeOffsets = gi_cumulativeOffsets + advance;
                
                    // Cache the newly finished composite glyph with a use count of one
                    if (renderVerbosely)
                    {
                        // New records start with a use count of one; repeats in this line or in
                        // other lines raise it.
                        com.fenvovio.jgl.Pair newCharRecord = new com.fenvovio.jgl.Pair(new java.lang.Integer(1), glyphAlbFigure);
                        ownerFigure.glyphFiguresMap.add(new java.lang.Character(gl_targetChar), newCharRecord);
                    }
                }
            }

            /// <summary>
            /// Prints the line's string, its offsets as a bracketed list, the identity of its
            /// display figure and its extents, or null when none are cached.
            /// </summary>
            public virtual void debugDump(string prefix) 
            {
                if (prefix == null) 
                {
                    prefix = "";
                }

                // Identity
                System.Console.WriteLine(prefix + ApplicationContext.getShortClassNameAndHash(this));
                prefix = prefix + "   ";

                // members
                System.Console.WriteLine(prefix + "lineString = (" + lineString + ")");
                System.Console.WriteLine(prefix + "charOffsets.length = " + charOffsets.Length);
                if (charOffsets.Length != 0) 
                {
                    System.Console.Write(prefix + "   " + "[");
                    for (int i = 0; i < charOffsets.Length; i++) 
                    {
                        if (i != 0) 
                        {
                            System.Console.Write(",");
                        }
                        System.Console.Write(charOffsets[i]);
                    }
                    System.Console.WriteLine("]");
                }
                System.Console.WriteLine(prefix + "displayFigure = " + ApplicationContext.getShortClassNameAndHash(displayFigure));
                if (extents != null) 
                {
                    extents.debugDump(prefix);
                }
                else 
                {
                    System.Console.WriteLine(prefix + "extents = " + "null");
                }
            }
        }
    }
}
