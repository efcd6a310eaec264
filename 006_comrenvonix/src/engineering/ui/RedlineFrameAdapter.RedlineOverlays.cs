/*
 * Draws a redline's text and figure as canvas overlays that appear, and take hits, only while the
 * redline's plane normal lies within 2 degrees of the scene's transformed Z normal. The text
 * overlay pre-renders RTF content into a cached metafile at a fixed zoom factor of 2. It measures
 * the content first so the metafile can be sized, and repaints that metafile in the current color
 * on every select or deselect. Text that lacks the RTF header falls back to the base overlay's
 * drawing. The figure overlay mirrors selection to the text through the owning adapter and, at
 * priority 1, shows the redline's creator and creation time as cursor text.
 */
using System;
using com.ms.wfc.ui;
using com.renvonix.ui;
using com.renvonix.ui.directX;
using com.renvonix.executive;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.renvonix.utils;
using Utilities = com.ms.vjsharp.util.Utilities;

namespace com.renvonix.engineering.ui
{
    public abstract partial class RedlineFrameAdapter : FrameAdapter
    {
        private RedlineFigureOverlay figureOverlay;

        private class RedlineTextOverlay : TextOverlayAdapter
        {
            /// <summary>
            /// Order matters here. getMetafileSize both measures the text and sets the owner's
            /// PIXELS_TO_HIMETRIC, and paintRedlineView needs both values to size its metafile, so
            /// the measurement must come first. redlineOrientation is the redline plane's normal,
            /// later compared with the scene's Z normal.
            /// </summary>
            public RedlineTextOverlay(RedlineFrameAdapter a, Text text, GeometryCanvas canvas, object source, int priority) : base(canvas, source)
            {
                owner = a;
                sizeInPIX = null;
                redlineText = null;
                REDLINE_ZOOM_FACTOR = 2f;
                this.text = text;
                setPriority(priority);
                Redline redline = a.getRedline();
                redlineOrientation = redline.getOrientation().transform(VectorXYZ.UNIT_NORMAL_Z);
                setColor(redline.getColor());
                sizeInPIX = getMetafileSize();
                paintRedlineView(getColor());
                return;
            }

            /// <summary>
            /// Renders the RTF once into a throwaway metafile at the fixed zoom factor purely to
            /// measure it. As a side effect it stores 2540 divided by the device capability value
            /// on the owner; a value of 96 gives about 26.46.
            /// </summary>
            private Point getMetafileSize()
            {
                Metafile metafile = new Metafile();
                metafile.getGraphics().setCoordinateSystem(2);
                owner.PIXELS_TO_HIMETRIC = 2540d / com.ms.win32.Gdi32.GetDeviceCaps(metafile.getGraphics().getHandle(), 88);
                RtfToMetafile rtftometafile = new RtfToMetafile();
                rtftometafile.rtfToGraphics(text.getString(), metafile.getGraphics(), REDLINE_ZOOM_FACTOR, new Point());
                Point size = rtftometafile.getSize(metafile, true);
                metafile.dispose();
                return size;
            }

            /// <summary>
            /// Replaces any cached metafile. Its bounds are the measured size converted by
            /// PIXELS_TO_HIMETRIC plus a margin of four canvas pixels, with millimetres times 100
            /// giving the same units. For example, width 200 with factor 26.46 and 0.2646 mm per
            /// pixel gives 5292 + 105.8, about 5397. The text is then drawn in the given color.
            /// </summary>
            private void paintRedlineView(int color)
            {
                if (redlineText != null)
                {
                    redlineText.dispose();
                    redlineText = null;
                }
                redlineText = new Metafile(new Rectangle(0, 0,
                                                         Utilities.doubleToInt(sizeInPIX.x * owner.PIXELS_TO_HIMETRIC + 4 * base.getCanvas().getMMPerOnePixel() * 1.0E2d),
                                                         Utilities.doubleToInt(sizeInPIX.y * owner.PIXELS_TO_HIMETRIC + 4 * base.getCanvas().getMMPerOnePixel() * 1.0E2d)));
                redlineText.getGraphics().setCoordinateSystem(2);
                RtfToMetafile rtftometafile = new RtfToMetafile();
                RtfToMetafile rtftometafile1 = rtftometafile;
                string s = text.getString();
                Graphics graphics = redlineText.getGraphics();
                float zoomScale = REDLINE_ZOOM_FACTOR;
                GeometryCanvas geometrycanvas = base.getCanvas();
                rtftometafile1.rtfToGraphics(s, graphics, zoomScale, GeometryCanvas.getColor(color));
            }

            private Point getSize()
            {
                return sizeInPIX;
            }

            public override void deselect()
            {
                RedlineTextOverlay overlay = this;
                base.deselect();
                overlay.paintRedlineView(getColor());
                return;
            }

            public override void deselect(int overlayPriority)
            {
                RedlineTextOverlay text = this;
                base.deselect(overlayPriority);
                text.paintRedlineView(getColor());
                return;
            }

            /// <summary>
            /// RTF content is detected by its header prefix and uses the size measured at
            /// construction, not the base computation.
            /// </summary>
            public override Point getTextSize()
            {
                RedlineTextOverlay redlinetextoverlay = this;
                Point textSize;
                if (text.getString().StartsWith("{\\rtf1"))
                {
                    textSize = redlinetextoverlay.getSize();
                }
                else
                {
                    textSize = base.getTextSize();
                }
                return textSize;
            }

            public override int getFormat()
            {
                return text.getBundle().getFormat();
            }

            /// <summary>
            /// On screen the font size is the bundle size times the owner's text scale factor. When
            /// printing, the scale becomes printFontSize × zoom / printScale × 72 / 25.4; for
            /// example, 10 × 1 / 2 × 2.835 gives about 14.17.
            /// </summary>
            public override Font getFont()
            {
                double zoomScale = getZoomScale();
                if (base.getCanvas().isPrinting())
                {
                    zoomScale = base.getCanvas().getPrintFontSize();
                    zoomScale *= getZoomScale() / base.getCanvas().getPrintScale() * 72d / 25.399999999999999d;
                }
                FontDescription fontDescription = text.getBundle().getFont();
                FontDescription fontDescription1 = new FontDescription(fontDescription);
                fontDescription1.setSize(fontDescription.getSize() * (float) zoomScale);
                return base.getCanvas().getFont(fontDescription1);
            }

            public override string getText()
            {
                return text.getString();
            }

            /// <summary>
            /// The text anchor is scaled by the zoom and its v is negated before the redline maps
            /// it. The result is then added as an offset to the screen point of the redline's
            /// anchor, so the text moves with that anchor.
            /// </summary>
            public override Point getPosition()
            {
                Redline redline = owner.getRedline();
                GeometryCanvas geometrycanvas = base.getCanvas();
                double zoomScale = getZoomScale();
                PointUV point = text.getAnchorPoint();
                point = new PointUV(point.u * zoomScale, -point.v * zoomScale);
                PointUV textPosition = redline.getTextPosition(point);
                Point screenPoint = owner.getScreenPoint(redline.getAnchorPoint().getPoint());
                return new Point(screenPoint.x + Utilities.doubleToInt(textPosition.u), screenPoint.y + Utilities.doubleToInt(textPosition.v));
            }

            public override double getZoomScale()
            {
                return owner.getTextScaleFactor();
            }

            /// <summary>
            /// Off-plane views report no hit at all, even when the point lies over the drawn text.
            /// </summary>
            public override bool isHit(int x, int y, int priority)
            {
                VectorXYZ normalZ = base.getCanvas().getSceneTransform().transform(VectorXYZ.UNIT_NORMAL_Z);
                bool hit;
                if (Math.Abs(redlineOrientation.findAngle(normalZ).getDegrees()) < 2)
                {
                    hit = base.isHit(x, y, priority);
                }
                else
                {
                    hit = false;
                }
                return hit;
            }

            /// <summary>
            /// Disposing the metafile here is not final: render repaints it lazily if the overlay
            /// is drawn again.
            /// </summary>
            public override void remove()
            {
                base.remove();
                if (redlineText != null)
                {
                    redlineText.dispose();
                    redlineText = null;
                }
                return;
            }

            /// <summary>
            /// With no orientation it draws as a plain overlay. Otherwise nothing is drawn unless
            /// the view is within 2 degrees of the redline plane. For RTF, the measured size is
            /// scaled by the zoom with +0.5 rounding. Horizontal format 2 shifts left by half the
            /// width and 1 by the full width, while vertical 32 and 64 shift by half and the full
            /// height; other values leave the position unchanged. For example, width 100 at zoom
            /// 1.5 gives 150, and format 2 shifts the text 75 left.
            /// </summary>
            public override void render()
            {
                RedlineTextOverlay graphics = this;
                if (redlineOrientation == null)
                {
                    base.render();
                }
                else
                {
                    VectorXYZ normalZ = base.getCanvas().getSceneTransform().transform(VectorXYZ.UNIT_NORMAL_Z);
                    if (Math.Abs(redlineOrientation.findAngle(normalZ).getDegrees()) < 2)
                    {
                        if (text.getString().StartsWith("{\\rtf1"))
                        {
                            if (graphics.redlineText == null)
                            {
                                graphics.paintRedlineView(getColor());
                            }
                            double zoomScale = getZoomScale();
                            Point point = new Point(Utilities.doubleToInt(graphics.sizeInPIX.x * zoomScale + 0.5d), Utilities.doubleToInt(graphics.sizeInPIX.y * zoomScale + 0.5d));
                            Point position = getPosition();
                            switch (text.getBundle().getHorizontalFormat())
                            {
                                case 2:
                                    position.x -= point.x / 2;
                                    break;
                                case 1:
                                    position.x -= point.x;
                                    break;
                            }
                            switch (text.getBundle().getVerticalFormat())
                            {
                                case 32:
                                    position.y -= point.y / 2;
                                    break;
                                case 64:
                                    position.y -= point.y;
                                    break;
                            }
                            base.getCanvas().bltImage(graphics.redlineText, position, zoomScale);
                        }
                        else
                        {
                            base.render();
                        }
                    }
                }
            }

            public override void select()
            {
                RedlineTextOverlay text = this;
                base.select();
                text.paintRedlineView(getColor());
                return;
            }

            public override void select(int priority, int color)
            {
                RedlineTextOverlay text = this;
                base.select(priority, color);
                text.paintRedlineView(getColor());
                return;
            }

            RedlineFrameAdapter owner;
            Text text;
            VectorXYZ redlineOrientation;
            Point sizeInPIX;
            Metafile redlineText;
            float REDLINE_ZOOM_FACTOR;
        }

        /// <summary>
        /// Supplies the redline's figure in screen space and ties its selection state to the text
        /// overlay.
        /// </summary>
        private class RedlineFigureOverlay : FigureOverlayAdapter
        {
            public RedlineFigureOverlay(RedlineFrameAdapter a, GeometryCanvas canvas, object source, int priority) :
                base(canvas, source)
            {
                owner = a;
                setPriority(priority);
                Redline redline = a.getRedline();
                setColor(redline.getColor());
                redlineOrientation = redline.getOrientation().transform(VectorXYZ.UNIT_NORMAL_Z);
            }

            /// <summary>
            /// Clearing the cursor text here undoes the creator and date tooltip that select sets
            /// at priority 1.
            /// </summary>
            public override void deselect(int priority)
            {
                base.deselect(priority);
                owner.deselectText(priority);
                getCanvas().setCursorText(null);
            }

            /// <summary>
            /// Returns null, so nothing is drawn, when the view is off the redline plane. Otherwise
            /// it sets the pen width, which is scaled by the owner's scale factor only when
            /// printing. It then recomputes the redline's transformed figure at the anchor's
            /// current screen point on every call, so the figure follows panning and zooming.
            /// </summary>
            public override FigureUV getFigure()
            {
                VectorXYZ normalZ = getCanvas().getSceneTransform().transform(VectorXYZ.UNIT_NORMAL_Z);
                FigureUV transformedFigure;
                if (Math.Abs(redlineOrientation.findAngle(normalZ).getDegrees()) < 2)
                {
                    Redline redline = owner.getRedline();
                    if (getCanvas().isPrinting())
                    {
                        setPenWidth(Utilities.doubleToInt(redline.getPenWidth() * owner.getScaleFactor()));
                    }
                    else
                    {
                        setPenWidth(redline.getPenWidth());
                    }
                    Point screenPoint = owner.getScreenPoint(redline.getAnchorPoint().getPoint());
                    redline.setTransformedFigure(new PointUV(screenPoint.x, screenPoint.y), owner.getScaleFactor());
                    transformedFigure = redline.getTransformedFigure();
                }
                else
                {
                    transformedFigure = null;
                }
                return transformedFigure;
            }

            /// <summary>
            /// The text overlay is selected with the same priority and color. Only priority 1
            /// builds the localized tooltip from the creator and the creation date's short date and
            /// localized time.
            /// </summary>
            public override void select(int priority, int color)
            {
                base.select(priority, color);
                owner.selectText(priority, color);
                if (priority == 1)
                {
                    Redline redline = owner.getRedline();
                    com.ms.wfc.app.Time date1 = TimeHelper.dateToTime(redline.getCreationDate().getTime());
                    string shortDate = date1.formatShortDate();
                    string localizedTime = TimeFormatter.toLocalizedTime(date1);
                    string getCreator = redline.getCreator();
                    getCanvas().setCursorText(LString.getLocalizedString("DLG_AnnotationFrameAdapter_1150", getCreator, shortDate, localizedTime));
                }
                return;
            }

            RedlineFrameAdapter owner;
            VectorXYZ redlineOrientation;
        }
    }
}
