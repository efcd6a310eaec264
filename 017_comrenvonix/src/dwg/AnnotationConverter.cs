    /*
     * Writes one annotation into a DWG block: first its outline figure, then each text object as
     * an MText entity, then its leader lines with arrowheads. Model coordinates are divided by the
     * exporter's unit conversion factor. Figure and text offsets measured in points are also
     * turned into inches relative to the annotation's anchor point. Each piece goes through
     * DwgExporter.export or the database's addMTextEntityToBlock with the block, layer, line type,
     * colour and line type scale the caller supplied.
     */
    using System;
    namespace com.renvonix.dwg
    {
        
        public sealed class AnnotationConverter:EntityConverter
        {
            /// <summary>
            /// Annotation text sizes and offsets are in points; AutoCAD gets them in inches.
            /// </summary>
            private const double MAGIC_PF_INCH_SCALE = 1.0 / 72.0;

            public AnnotationConverter():base(- 1, java.lang.Class.FromType(typeof(renvonix.engineering.Annotation)))
            {
            }
            
            /// <summary>
            /// Returns null for every entity, so this converter yields no imported object.
            /// </summary>
            public sealed override System.Object importEntity(DwgEntity entity)
            {
                return null;
            }
            
            public sealed override void  exportEntity(DWGUTILSLib.IDWGPlaceHolder blockHandle, DWGUTILSLib.IDWGPlaceHolder layerHandle, DWGUTILSLib.IDWGPlaceHolder overrideLineTypeHandle, int overrideColorIndex, double lineTypeScale, System.Object exportObject)
            {
                renvonix.engineering.Annotation annoOrig = (renvonix.engineering.Annotation) exportObject;
                // The annotation's rotation is passed to every MText call as cosine and sine
                // rather than as an angle.
                double rotCos = annoOrig.getRotationAngle().getCosine();
                double rotSin = annoOrig.getRotationAngle().getSine();
                double dwgScale = DwgConverter.getDwgExporter().getUnitConversionFactor();
                
                // Anchor in drawing units; the figure translation, the bent leader position and
                // the leader points build on it.
                renvonix.geometry.PointUV anchorPt = new renvonix.geometry.PointUV(annoOrig.getAnchorPoint().getPoint().x / dwgScale, annoOrig.getAnchorPoint().getPoint().y / dwgScale);
                
                // An overridden leader figure is only divided by dwgScale and is not moved to the
                // anchor, unlike the regular figure below.
                if (annoOrig.hasOverriddenLeaderFigure())
                {
                    renvonix.geometry.FigureUV leaderFigure = annoOrig.getOverriddenLeaderFigure();
                    if (leaderFigure != null)
                    {
                        // Transforms are applied to the result of copy(), not to the annotation's
                        // own figure.
                        renvonix.geometry.FigureUV toExport = leaderFigure.copy();
                        toExport.applyTransform(renvonix.geometry.TransformUV.newScale(1.0 / dwgScale));
                        DwgExporter.export(blockHandle, layerHandle, overrideLineTypeHandle, overrideColorIndex, lineTypeScale, toExport);
                    }
                }
                else
                {
                    renvonix.geometry.FigureUV feature = annoOrig.getFigure();
                    if (feature != null)
                    {
                        renvonix.geometry.FigureUV toExport = feature.copy();
                        // Scaling comes before translation, so the offset stays in drawing units:
                        // with dwgScale 1 and anchor (2, 3), a figure point at (72, 144) becomes
                        // (1, 2) and then (3, 5).
                        toExport.applyTransform(renvonix.geometry.TransformUV.newScale(1.0 / dwgScale * MAGIC_PF_INCH_SCALE));
                        toExport.applyTransform(renvonix.geometry.TransformUV.newTranslation(anchorPt.u, anchorPt.v));
                        DwgExporter.export(blockHandle, layerHandle, overrideLineTypeHandle, overrideColorIndex, lineTypeScale, toExport);
                    }
                }
                
                com.fenvovio.jgl.Sequence objs = annoOrig.getTextObjects();
                if (objs != null)
                {
                    // Each text object becomes one MText entity in the block.
                    com.fenvovio.jgl.ForwardIterator iter0 = objs.start();
                    while (!iter0.atEnd())
                    {
                        renvonix.engineering.Text text = (renvonix.engineering.Text) iter0.nextElement();

                        // convert the text into AutoCAD strings
                        System.String rtfText = text.getString();
                        rtfText = TextConverterHelper.getAutoCadString(rtfText);

                        // need to extract the font size and write that out - maybe possibly also the color.
                        DwgRichText dwgRichText = new DwgRichText(rtfText);                        
                        System.String mTextStringWithInlineFormattingCodes = dwgRichText.getAsMtextString(true);
                        // A result of 0 means the RTF gave no size, so the text bundle's font size
                        // is used instead.
                        double fontSizeInPts = renvonix.utils.RichTextHelper.firstRTFFontSizeInPoints(rtfText);
                        if (fontSizeInPts == 0)
                        {
                            fontSizeInPts = text.getBundle().getFont().getSizeInPoints();
                        }

                        // Adjust for mathematical font metrics for MTEXT rendering
                        renvonix.utils.FontDescription rtftheme = new renvonix.utils.FontDescription(text.getBundle().getFont());
                        // Metrics are read from a FontDescription built from the text font and set
                        // to 144 points, and they are used only as ratios.
                        rtftheme.setSizeInPoints(144);
                        com.ms.wfc.ui.FontMetrics itmetrics = rtftheme.getRealizedMetrics();
                        // verticalAdj is the share of the full line height taken by the ascent:
                        // ascent 120, leadings 10 and 20 and height 150 give 0.667, so a 12-point
                        // size becomes 12 / 72 * 0.667, about 0.111.
                        double verticalAdj = ((double) itmetrics.ascent) / (itmetrics.externalLeading + itmetrics.internalLeading + itmetrics.height);
                        fontSizeInPts = fontSizeInPts * MAGIC_PF_INCH_SCALE * verticalAdj;
                        
                        // get the text size (which is in points - we'll convert them to PF-inches for autocad).
                        // get the linear width and scale according to the scale
                        // get the location of the upper left hand corner of the text and calculate the coordinates AFTER the text is scaled
                        // since these coordinates are in pf-inches already, set the connect point location to these coordinates.
                        double textUX = annoOrig.getAnchorPoint().getPoint().x + (text.getAnchorPoint().u * MAGIC_PF_INCH_SCALE);
                        double textUY = annoOrig.getAnchorPoint().getPoint().y + (text.getAnchorPoint().v * MAGIC_PF_INCH_SCALE);
                        // mathematical adjustment for the vertical alignment
                        if (text.getBundle().getVerticalFormat() == renvonix.utils.TextBundle.TOP)
                        {
                            textUY -= (fontSizeInPts * (itmetrics.externalLeading + itmetrics.internalLeading) / itmetrics.ascent);
                        }
                        else if (text.getBundle().getVerticalFormat() == 64)
                        {
                            textUY += (fontSizeInPts * itmetrics.descent / itmetrics.ascent);
                        }
                        double mtRot = 0.0; // all pf text is stored in layout, which will not rotate annotations.
                        // The attach point combines the bundle's vertical format with the
                        // alignment read from the rich text.
                        int mtAttachPt = DwgMText.getAttachPoint(text.getBundle().getVerticalFormat(), dwgRichText.getAlignment());
                        int mtDrawingDir = DwgMText.ACM_TEXT_DIR_L_TO_R;
                        // symbol font text is written with the AutoCAD gdt font
                        if (com.ms.vjsharp.lang.StringImpl.equals(text.getBundle().getFont().getFontName(), "Renvonix Symbols"))
                        {
                            // The size is enlarged before the left shift is computed, so a size of
                            // 0.1 becomes 0.15 and the text moves 0.12 to the left.
                            mTextStringWithInlineFormattingCodes = "{\\Fgdt;" + mTextStringWithInlineFormattingCodes + "}";
                            fontSizeInPts = fontSizeInPts * (double) 1.5;
                            textUX -= (double) 0.8 * fontSizeInPts;
                        }

                        // Position and height are divided by dwgScale only here, because they were
                        // built from undivided anchor coordinates.
                        DwgAdapter.getDatabase().addMTextEntityToBlock((DWGUTILSLib.DWGPlaceHolder) blockHandle, (DWGUTILSLib.DWGPlaceHolder) layerHandle, (DWGUTILSLib.DWGPlaceHolder) overrideLineTypeHandle, overrideColorIndex, lineTypeScale, ((double) textUX) / dwgScale, ((double) textUY) / dwgScale, mTextStringWithInlineFormattingCodes, ((double) fontSizeInPts) / dwgScale, mtRot, mtAttachPt, mtDrawingDir, rotCos, rotSin);
                    }
                }
                
                if (annoOrig.hasLeader())
                {
                    // Every leader yields a shaft line, or two lines when bent, followed by its
                    // arrowhead figure.
                    com.fenvovio.jgl.Sequence leaders = annoOrig.getLeaders();
                    com.fenvovio.jgl.ForwardIterator iter1 = leaders.start();
                    while (!iter1.atEnd())
                    {
                        renvonix.engineering.Leader iLeader = (renvonix.engineering.Leader) iter1.nextElement();
                        renvonix.engineering.ArrowHead iArrowHead = iLeader.getArrowHead();
                        // scale the projected figures to the world coord system
                        renvonix.geometry.PointUV toPoint = new renvonix.geometry.PointUV(iLeader.getToPoint().getPoint().x / dwgScale, iLeader.getToPoint().getPoint().y / dwgScale);
                        renvonix.geometry.PointUV fromPoint = new renvonix.geometry.PointUV(iLeader.getFromPoint().getPoint().x / dwgScale, iLeader.getFromPoint().getPoint().y / dwgScale);
                        renvonix.geometry.FigureUV leaderFig;
                        if (!annoOrig.bentLeader())
                        {
                            // The arrowhead is built at scale 1 and then scaled about toPoint, so
                            // toPoint stays fixed while the figure shrinks by 1 / dwgScale.
                            leaderFig = iArrowHead.getFigure(toPoint, fromPoint, 1.0);
                            leaderFig.applyTransform(renvonix.geometry.TransformUV.newScaleAboutPoint(1.0 / dwgScale, toPoint));
                            // The shaft starts at fromPoint and stops short of toPoint by the
                            // arrowhead's endpoint offset length, measured along the unit vector
                            // toward fromPoint.
                            renvonix.geometry.PointUV offsetDirVec = (new renvonix.geometry.VectorUV(toPoint, fromPoint)).normalize().scale(iArrowHead.getEndpointOffsetLength(1.0 / dwgScale)).asPoint();
                            renvonix.geometry.PointUV offsetArrowHead = toPoint.@add(offsetDirVec);
                            DwgExporter.export(blockHandle, layerHandle, overrideLineTypeHandle, overrideColorIndex, lineTypeScale, new renvonix.geometry.LineUV(fromPoint, offsetArrowHead));                            
                        }
                        else
                        {
                            // horizontal length based on the length of letter X and based on some factor
                            double horizLen = annoOrig.getScale() / dwgScale * MAGIC_PF_INCH_SCALE * 1.5;
                            renvonix.geometry.PointUV attachPt = annoOrig.getAttachmentPoint();
                            renvonix.geometry.PointUV annoPosn = new renvonix.geometry.PointUV(anchorPt.u + (attachPt.u / dwgScale), anchorPt.v + (attachPt.v / dwgScale));
                            renvonix.geometry.PointUV horizLoc;
                            // Centred leaders put horizLoc on annoPosn, so the horizontal segment
                            // has zero length; otherwise it runs horizLen to the left or to the
                            // right.
                            if (annoOrig.isLeaderToTheCenter())
                            {
                                horizLoc = new renvonix.geometry.PointUV(annoPosn.u, annoPosn.v);
                            }
                            else if (!annoOrig.isLeaderToTheRight())
                            {
                                horizLoc = new renvonix.geometry.PointUV(annoPosn.u - horizLen, annoPosn.v);
                            }
                            else
                            {
                                horizLoc = new renvonix.geometry.PointUV(annoPosn.u + horizLen, annoPosn.v);
                            }
                            // For bent leaders the arrowhead and shaft point from toPoint toward
                            // horizLoc instead of fromPoint.
                            leaderFig = iArrowHead.getFigure(toPoint, horizLoc, 1.0);
                            leaderFig.applyTransform(renvonix.geometry.TransformUV.newScaleAboutPoint(1.0 / dwgScale, toPoint));
                            renvonix.geometry.PointUV offsetDirVec = (new renvonix.geometry.VectorUV(toPoint, horizLoc)).normalize().scale(iArrowHead.getEndpointOffsetLength(1.0 / dwgScale)).asPoint();
                            renvonix.geometry.PointUV offsetArrowHead = toPoint.@add(offsetDirVec);
                            // Two lines: the horizontal landing from the annotation position, then
                            // the slanted shaft down to the arrowhead offset point.
                            DwgExporter.export(blockHandle, layerHandle, overrideLineTypeHandle, overrideColorIndex, lineTypeScale, new renvonix.geometry.LineUV(annoPosn, horizLoc));
                            DwgExporter.export(blockHandle, layerHandle, overrideLineTypeHandle, overrideColorIndex, lineTypeScale, new renvonix.geometry.LineUV(horizLoc, offsetArrowHead));                            
                        }
                        // The arrowhead is exported after the line or lines of its leader.
                        DwgExporter.export(blockHandle, layerHandle, overrideLineTypeHandle, overrideColorIndex, lineTypeScale, leaderFig);
                        
                    } // end iter1 loop
                } // end if (annoOrig.hasLeader() == true)
            }
        }
    }
