/*
 * Implements the shared click, preview and commit flow for spline sketching tools, with the
 * geometry work left to subclasses through getBestPickPoint, previewPoint, processPoint and
 * submitSpline. Clicks and mouse moves become reference points, which are snapped by
 * getBestPickPoint and then either committed with processPoint or shown with previewPoint. The
 * control point list, the spline and the current interest area are shared state. Whenever that
 * list becomes closed, setCurrentInterestArea submits the spline instead of changing the pick
 * stage. The preview colors are static fields, so every instance shares them.
 */
using System;


using com.ms.win32;
using com.ms.vjsharp.cor;
using com.ms.com;

using com.fenvovio.jgl;
using com.fenvovio.jgl.predicates;

using com.renvonix.constraint;
using com.renvonix.design.sketchXYZ;
using com.renvonix.design.client;
using com.renvonix.engineering.client;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.renvonix.ui;
using com.renvonix.ui.directX;

namespace com.renvonix.design.app.sketchXYZ
{
    public abstract class BSplineXYZPlugin : FigurePrimitivePlugin
    {
        /// <summary>
        /// Static colors shared by all instances; each call to initialize overwrites them from the
        /// listener's color scheme.
        /// </summary>
        public static int CONTROL_POINT_COLOR;
        public static int INTERP_POINT_COLOR;
        public static int POLYLINE_COLOR;
        public static int HINT_POINT_COLOR;
        public static int HINT_LINE_COLOR;
        public static int SPLINE_COLOR;

        /// <summary>
        /// A single interest area shared by all instances; it marks the stage in which the spline
        /// is being committed rather than picked.
        /// </summary>
        public static InterestArea COMMIT_SPLINE = new InterestArea();
        /// <summary>
        /// Symbols gathered for the preview; updatePreview only adds to this list, and within this
        /// class only erasePreview empties it.
        /// </summary>
        public Sequence previewSymbols;
        public Sequence previewPointFrames;

        /// <summary>
        /// These reference points are left for subclasses to manage; reInitialize and terminate set
        /// all three back to null.
        /// </summary>
        public IReferencePointXYZ lastRefPoint;
        public IReferencePointXYZ refStart;
        public IReferencePointXYZ refEnd;

        public int lastScreenX;
        public int lastScreenY;

        /// <summary>
        /// Picked control points as PointXYZ values; isClosed compares the first and last entries.
        /// </summary>
        public Sequence controlPoints;
        public BSplineCurveXYZ spline;
        /// <summary>
        /// Defaults to cubic (3) until setSpline copies a degree from an existing curve.
        /// </summary>
        private int degree;
        private double[] weights;

        public BSplineXYZPlugin() : base()
        {
            this.previewSymbols = new com.fenvovio.jgl.Array();
            this.previewPointFrames = new com.fenvovio.jgl.Array();
            this.controlPoints = new com.fenvovio.jgl.Array();
            this.spline = null;
            this.degree = 3;
            this.weights = null;
        }

        public abstract IReferencePointXYZ getBestPickPoint(IReferencePointXYZ refPoint);

        public abstract void previewPoint(IReferencePointXYZ refPoint);

        public abstract override void processPoint(IReferencePointXYZ refPoint);

        /// <summary>
        /// Double-clicking finishes the spline: it moves to the commit stage, then asks the
        /// subclass to submit whatever has been picked so far.
        /// </summary>
        public override void doubleClick(int currentX, int currentY)
        {
            setCurrentInterestArea(COMMIT_SPLINE);
            submitSpline();
        }

        public override void previewSelectedPoint(PointXYZ selectedPoint)
        {
            IReferencePointXYZ refPoint = getListener().getReferencePoint(selectedPoint);
            previewPoint(refPoint);
        }

        public override void setSelectedPoint(PointXYZ selectedPoint)
        {
            IReferencePointXYZ refPoint = getSession().newReferencePoint(selectedPoint);
            processPoint(refPoint);
        }

        /// <summary>
        /// The hovered point goes through the same getBestPickPoint snapping as a click, so the
        /// preview matches what a click at that spot would commit.
        /// </summary>
        public override void updateDragLocation(int currentX, int currentY)
        {
            base.updateDragLocation(currentX, currentY);
            previewPoint(getBestPickPoint(getListener().getReferencePoint(currentX, currentY)));
            getListener().updateHint(getCurrentInterestArea());
        }

        /// <summary>
        /// The control points are cleared before the interest area is set back to the first pick.
        /// Otherwise a closed list would make setCurrentInterestArea submit again rather than
        /// restart.
        /// </summary>
        public override bool reInitialize()
        {
            base.reInitialize();
            spline = null;
            controlPoints.clear();
            refStart = null;
            refEnd = null;
            lastRefPoint = null;
            setCurrentInterestArea(PICK_FIRST_POINT);
            return true;
        }

		/// <summary>
		/// The screen position is recorded and a change transaction is opened before the point is
		/// handed to the subclass, so processPoint runs inside an open transaction.
		/// </summary>
		public override void click(int currentX, int currentY)
        {
            lastScreenX = currentX;
            lastScreenY = currentY;
            setupChangeTransaction();
            IReferencePointXYZ refPoint = base.getReferencePoint(currentX, currentY);
            IReferencePointXYZ newRefPoint = getBestPickPoint(refPoint);
            processPoint(newRefPoint);
        }

        public override void constrainToInference(Sequence primitives)
        {
            processInferences(primitives);
        }

        /// <summary>
        /// Each preview hot spot frame is removed from the display before the list is cleared;
        /// preview symbols are simply dropped from the list.
        /// </summary>
        public virtual void erasePreview()
        {
            ForwardIterator iter = previewPointFrames.start();
            while (!iter.atEnd())
            {
                HotSpotXYZ hotSpot = (HotSpotXYZ)iter.nextElement();
                if (hotSpot != null)
                {
                    hotSpot.remove();
                }
            }
            previewPointFrames.clear();

            previewSymbols.clear();
        }

        public virtual Sequence getControlPoints()
        {
            return controlPoints;
        }

        public virtual int getDegree()
        {
            return degree;
        }

        /// <summary>
        /// A spline of degree d needs d + 1 control points, so the default degree of 3 gives a
        /// minimum of 4.
        /// </summary>
        public virtual int getMinControlPoints()
        {
            return degree + 1;
        }

        public virtual int getNumControlPoints()
        {
            return controlPoints.size();
        }

        public virtual BSplineCurveXYZ getSpline()
        {
            return spline;
        }

        public override void initialize(SketchXYZListener listener)
        {
            base.initialize(listener, "ACTION_SplinePlugin");
            initPreviewColorSchemes(listener.getColorScheme());
            setCurrentInterestArea(PICK_FIRST_POINT);
        }

        public override void initHints()
        {
            base.initHints();
            getListener().addHintString(PICK_FIRST_POINT, LString.getLocalizedString("DLG_BSplinePlugin_FirstPoint"));
        }

        /// <summary>
        /// A list counts as closed only when it has more than two points and its first and last
        /// points are equal, so picking back onto the start point closes it.
        /// </summary>
        public virtual bool isClosed()
        {
            bool result;
            if (controlPoints.size() > 2)
            {
                result = ((PointXYZ)controlPoints.front()).Equals((PointXYZ)controlPoints.back());
            }
            else
            {
                result = false;
            }
            return result;
        }

        public override void postInitialize()
        {
            getContext().clearSelection();
        }

        /// <summary>
        /// While the list is closed, the requested area is ignored: the plugin goes to
        /// COMMIT_SPLINE and submits. Otherwise pick-start mode is on only for the first-point
        /// stage.
        /// </summary>
        public override void setCurrentInterestArea(InterestArea currentInterestArea)
        {
            if (isClosed())
            {

                base.setCurrentInterestArea(COMMIT_SPLINE);
                submitSpline();
            }
            else
            {
                base.setCurrentInterestArea(currentInterestArea);

                setPickStartMode((getCurrentInterestArea() == PICK_FIRST_POINT));
                getListener().updateHint(getCurrentInterestArea());
            }
        }

        /// <summary>
        /// Takes the degree, weights and control points from an existing curve. Passing null
        /// empties the control points but keeps the degree and weights that were already set.
        /// </summary>
        public virtual void setSpline(BSplineCurveXYZ spline)
        {
            this.spline = spline;
            if (spline != null)
            {
                degree = spline.getDegree();
                weights = spline.getWeights();
                double[] cp = spline.getControlPoints();
                // The curve returns its control points as flat x, y, z triples, so 12 doubles
                // become 4 points; the points are appended to the list.
                for (int i = 0; i < cp.Length / 3; i++)
                {
                    controlPoints.add(new PointXYZ(cp[i * 3], cp[i * 3 + 1], cp[i * 3 + 2]));
                }
            }
            else
            {
                controlPoints.clear();
            }
        }

        public abstract void submitSpline();

        /// <summary>
        /// Removes the preview from both the plugin and the listener, then drops the spline,
        /// weights and reference points before the base class shuts down.
        /// </summary>
        public override void terminate()
        {
            erasePreview();
            getListener().clearPreview();

            spline = null;
            weights = null;
            refStart = null;
            refEnd = null;
            lastRefPoint = null;
            base.terminate();
        }

        /// <summary>
        /// A plain mouse move goes through the same drag preview path, so the base class gets both
        /// a move update and a drag update.
        /// </summary>
        public override void updateMoveLocation(int currentX, int currentY)
        {
            base.updateMoveLocation(currentX, currentY);
            updateDragLocation(currentX, currentY);
        }

        /// <summary>
        /// The guides are refreshed first. When a spline exists, it is drawn solid in display mode
        /// and dashed otherwise, always in SPLINE_COLOR.
        /// </summary>
        public virtual void updatePreview(PointXYZ guidesLocationPointXYZ)
        {
            updateGuides(guidesLocationPointXYZ);

            if (spline != null)
            {
                DisplaySymbolXYZ dispSymbolXYZ;
                if (isDisplay())
                {
                    dispSymbolXYZ = getPreviewSolidSymbol(spline);
                }
                else
                {
                    dispSymbolXYZ = getPreviewDashedSymbol(spline);
                }
                dispSymbolXYZ.setColor(SPLINE_COLOR);
                previewSymbols.add(dispSymbolXYZ);
            }
            // This is called even when spline is null, and its symbols are added only if it
            // returns a sequence.
            Sequence preview = getPreviewDisplaySymbols(spline);
            if (preview != null)
            {
                ForwardIterator i = preview.start();
                while (!i.atEnd())
                {
                    previewSymbols.add(i.nextElement());
                }
            }
            getListener().updatePreview(previewSymbols);
        }

        /// <summary>
        /// Control, interpolation and hint points share one scheme color, and the polyline, spline
        /// and hint lines share another.
        /// </summary>
        private void initPreviewColorSchemes(ColorScheme colorScheme)
        {
            CONTROL_POINT_COLOR = colorScheme.getColor(16);
            INTERP_POINT_COLOR = colorScheme.getColor(16);
            POLYLINE_COLOR = colorScheme.getColor(22);
            SPLINE_COLOR = colorScheme.getColor(22);
            HINT_POINT_COLOR = colorScheme.getColor(16);
            HINT_LINE_COLOR = colorScheme.getColor(22);
        }
    }
}
