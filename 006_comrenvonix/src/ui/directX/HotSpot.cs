/*
 * HotSpot is an overlay figure that marks a screen point with a small marker and reports mouse
 * hits near it. Subclasses supply the point through getScreenPoint. getFigure asks for that point
 * on each call and builds one of five marker shapes around it, or returns null when the spot is
 * inactive or the point is null. isHit uses the same point and a square of half-width threshold.
 * The type, threshold, pen width and hot ID are plain settable state, and setHotSpotType keeps the
 * type in the range 0 to 4.
 */
using System;

using com.fenvovio.jgl.adapters;
using com.ms.wfc.data;
using com.renvonix.geometry;
using com.ms.wfc.ui;

namespace com.renvonix.ui.directX
{
    public abstract class HotSpot : FigureOverlayAdapter
    {
        /// <summary>
        /// These are the marker type codes; setHotSpotType only stores values from 0 to 4.
        /// </summary>
        public const int HOT_SPOT_DOT = 0;
        public const int HOT_SPOT_CROSS = 1;
        public const int HOT_SPOT_RECTANGLE = 2;
        public const int HOT_SPOT_X_CROSS = 3;
        public const int HOT_SPOT_PINWHEEL = 4;

        /// <summary>
        /// active gates both drawing (getFigure) and hit tests (isHit), and it starts true.
        /// </summary>
        private bool active;
        private int hotSpotType;
        /// <summary>
        /// threshold is in screen units, because isHit compares it with differences between screen
        /// coordinates; it defaults to 6.
        /// </summary>
        private int threshold;
        /// <summary>
        /// penWidth defaults to 2 and is applied to the overlay on every getFigure call.
        /// </summary>
        private int penWidth;
        private int hotID;

        public HotSpot(GeometryCanvas canvas, System.Object source, int hotID)
            : base(canvas, source)
        {
            active = true;
            hotSpotType = HOT_SPOT_DOT;
            threshold = 6;
            penWidth = 2;
            this.hotID = hotID;
        }

        /// <summary>
        /// The screen point the marker is drawn around; null when it is not on screen.
        /// </summary>
        public abstract Point getScreenPoint();

        public virtual void activate()
        {
            active = true;
        }

        public virtual void deactivate()
        {
            active = false;
        }


        /// <summary>
        /// Builds a new figure in screen coordinates on each call, so the marker follows the point
        /// as the view changes. It returns null when the screen point is null.
        /// </summary>
        public virtual FigureUV getActiveFigure()
        {
            FigureUV var_loc2;
            {
                FigureUV fig = null;
                Point screenPoint = getScreenPoint();
                if (null != screenPoint)
                {
                    switch (hotSpotType)
                    {
                        case HOT_SPOT_CROSS:
                        {
                            // This is a cross with arms of 5. For the point (100, 50), lines run
                            // to the center from (100, 45), (100, 55), (95, 50) and (105, 50).
                            fig = createCrossFigure(screenPoint, 5);
                            break;
                        }

                        case HOT_SPOT_RECTANGLE:
                        {
                            // This is a 6 by 6 box given by three corners. For the point (100,
                            // 50), the corners are (97, 47), (103, 47) and (103, 53).
                            PointUV pointUV = new PointUV(screenPoint.x, screenPoint.y);
                            PointUV a = new PointUV(pointUV.u - 3d, pointUV.v - 3d);
                            PointUV b = new PointUV(pointUV.u + 3d, pointUV.v - 3d);
                            PointUV c = new PointUV(pointUV.u + 3d, pointUV.v + 3d);
                            fig = new RectangleUV(a, b, c);
                            break;
                        }

                        case HOT_SPOT_X_CROSS:
                        {
                            PointUV rotationPoint = new PointUV(screenPoint.x, screenPoint.y);
                            // A cross with arms of 3 is turned 45 degrees about the point, which
                            // gives an X.
                            fig = createCrossFigure(screenPoint, 3);
                            fig.applyTransform(TransformUV.newRotationAboutPoint(AngleUV.fromDegrees(45d), rotationPoint));
                            break;
                        }

                        case HOT_SPOT_PINWHEEL:
                        {
                            PointUV center = new PointUV(screenPoint.x, screenPoint.y);
                            CompositeFigureUV composite = new CompositeFigureUV();
                            // cd is the circle's size argument and also the spoke unit. Each of
                            // the four spokes runs from 0.5 cd to 1.5 cd off the center, so for
                            // (100, 50) the lower spoke goes from (100, 52) to (100, 56).
                            int cd = 4;
                            composite.addFigure(new CircleUV(center, cd));
                            composite.addFigure(new LineUV(new PointUV(screenPoint.x, (double)(screenPoint.y + 0.5 * cd)), new PointUV(screenPoint.x, (double)(screenPoint.y + 1.5 * cd))));
                            composite.addFigure(new LineUV(new PointUV((double)(screenPoint.x + 0.5 * cd), screenPoint.y), new PointUV((double)(screenPoint.x + 1.5 * cd), screenPoint.y)));
                            composite.addFigure(new LineUV(new PointUV(screenPoint.x, (double)(screenPoint.y - 0.5 * cd)), new PointUV(screenPoint.x, (double)(screenPoint.y - 1.5 * cd))));
                            composite.addFigure(new LineUV(new PointUV((double)(screenPoint.x - 0.5 * cd), screenPoint.y), new PointUV((double)(screenPoint.x - 1.5 * cd), screenPoint.y)));
                            fig = composite;
                            break;
                        }

                        // The dot, also used for any other type value, is a line one unit long
                        // centered on the point.
                        default:
                        {
                            fig = new LineUV(new PointUV(screenPoint.x - 0.5, screenPoint.y), new PointUV(screenPoint.x + 0.5, screenPoint.y));
                            break;
                        }
                    }
                }

                var_loc2 = fig;
                return var_loc2;
            }
        }

        public override FigureUV getFigure()
        {
            // The pen width is set each time before the figure is returned, so a
            // setHotSpotPenWidth call takes effect on the next draw.
            setPenWidth(penWidth);
            FigureUV var_loc2;
            {
                FigureUV var_loc3;
                if (!active)
                {
                    var_loc3 = null;
                }
                else
                {
                    // A selected spot uses getSelectedFigure, which gives the same figure as
                    // getActiveFigure unless a subclass overrides it.
                    var_loc3 = !isSelected() ? getActiveFigure() : getSelectedFigure();
                }

                var_loc2 = var_loc3;
                return var_loc2;
            }
        }

        public virtual int getHotID()
        {
            int var_loc2;
            {
                var_loc2 = hotID;
                return var_loc2;
            }
        }

        public virtual int getHotSpotType()
        {
            int var_loc2;
            {
                var_loc2 = hotSpotType;
                return var_loc2;
            }
        }

        public virtual FigureUV getSelectedFigure()
        {
            FigureUV var_loc2;
            {
                var_loc2 = getActiveFigure();
                return var_loc2;
            }
        }

        public override System.Object getSource()
        {
            System.Object var_loc2;
            {
                // Falls back to the hot spot itself when no source was given, so the result is not
                // null.
                System.Object var1 = base.getSource();
                var_loc2 = var1 != null ? var1 : this;
                return var_loc2;
            }
        }

        public virtual int getThreshold()
        {
            int var_loc1;
            {
                var_loc1 = threshold;
                return var_loc1;
            }
        }

        public virtual bool isActive()
        {
            bool var_loc2;
            {
                var_loc2 = active;
                return var_loc2;
            }
        }

        public virtual bool isHit(int currentX, int currentY)
        {
            bool var_loc3;
            {
                Point screenPoint = getScreenPoint();
                int t;
                {
                    // The hit box is a square that includes its edges. With threshold 6 and the
                    // point (100, 50), a click at (106, 44) hits and a click at (107, 50) misses.
                    // An inactive spot or a null screen point never hits.
                    t = ((active == true) && (screenPoint != null) && (System.Math.Abs(screenPoint.x - currentX) <= threshold) && (System.Math.Abs(screenPoint.y - currentY) <= threshold)) ? 1 : 0;
                }

                var_loc3 = 1 == t;
                return var_loc3;
            }
        }

        public virtual void setHotID(int hotID)
        {
            this.hotID = hotID;
        }

        public virtual void setHotSpotType(int spotType)
        {
            // Values outside 0 to 4 fall back to HOT_SPOT_DOT; for example, 7 gives 0.
            hotSpotType = spotType < HOT_SPOT_DOT || spotType > HOT_SPOT_PINWHEEL ? HOT_SPOT_DOT : spotType;
        }

        public virtual void setHotSpotPenWidth(int penWidth)
        {
            this.penWidth = penWidth;
        }

        public virtual void setThreshold(int threshold)
        {
            this.threshold = threshold;
        }

        /// <summary>
        /// Four lines run from the arm ends to the center, each crossSize long, so the cross spans
        /// 2 * crossSize in each direction.
        /// </summary>
        private FigureUV createCrossFigure(Point screenPoint, int crossSize)
        {
            FigureUV var_loc3;
            {
                PointUV center = new PointUV(screenPoint.x, screenPoint.y);
                PointUV north = new PointUV(center.u, center.v - crossSize);
                PointUV south = new PointUV(center.u, center.v + crossSize);
                PointUV west = new PointUV(center.u - crossSize, center.v);
                PointUV east = new PointUV(center.u + crossSize, center.v);
                CompositeFigureUV composite = new CompositeFigureUV();
                LineUV ns = new LineUV(south, center);
                LineUV nn = new LineUV(north, center);
                LineUV wn = new LineUV(west, center);
                LineUV en = new LineUV(east, center);
                composite.addFigure(ns);
                composite.addFigure(nn);
                composite.addFigure(wn);
                composite.addFigure(en);
                var_loc3 = composite;
                return var_loc3;
            }
        }
    };
}
