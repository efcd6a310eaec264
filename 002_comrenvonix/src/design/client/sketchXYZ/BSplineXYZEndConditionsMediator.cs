/*
 * Lets the user pick one sketch curve primitive and edit the tangent magnitudes at the start and
 * end of an interpolated B-spline, with a preview curve rebuilt on each edit and sent to the
 * session on commit. On activation the nested selection observer is registered and the current
 * selection is replayed. processSelections then calls setPrimitive, which reads the interpolation
 * points and stored magnitudes from the primary reference figure, copies the figure as the preview
 * and evaluates its end points and tangents. The magnitude and enable setters rebuild the preview
 * by interpolation, and commitPendingChanges sends the preview with a null magnitude for each
 * disabled end. Deactivation removes the observer and clears the state.
 */
using System;

using com.renvonix.design.sketchXYZ;

using com.renvonix.geometry;

using com.renvonix.utils;

using com.renvonix.design.client.sketchXYZ;

using com.renvonix.constraint;

using com.fenvovio.jgl;

namespace com.renvonix.design.client.sketchXYZ
{
    public class BSplineXYZEndConditionsMediator : SketchXYZMediator
    {
        public const int XY_BASE_PLANE = 0;
        public const int YZ_BASE_PLANE = 1;
        public const int ZX_BASE_PLANE = 2;

        /// <summary>
        /// Primitive being edited; null while the selection is not a single figure primitive.
        /// </summary>
        private IFigurePrimitiveXYZ bSplinePrimitive;
        /// <summary>
        /// Points the preview is interpolated through; null unless the primary reference figure is
        /// an IReferenceInterpolatedBSplineCurveXYZ, and updatePreviewBSpline does nothing while it
        /// is null.
        /// </summary>
        public double[] interpolatedCoords;
        /// <summary>
        /// End tangents and points are the first derivatives and positions that updateBSplineData
        /// evaluates at the two ends of the curve's parametric range.
        /// </summary>
        public VectorXYZ startVecXYZ;
        public VectorXYZ endVecXYZ;
        public PointXYZ startPntXYZ;
        public PointXYZ endPntXYZ;
        /// <summary>
        /// An enabled end passes its magnitude to interpolation and commit; a disabled end passes
        /// null instead.
        /// </summary>
        public bool startEnabled = false;
        public bool endEnabled = false;
        /// <summary>
        /// Setters clamp these to zero or more, but updateBSplineData overwrites both with the
        /// lengths of the evaluated end tangents.
        /// </summary>
        public double startMagnitude;
        public double endMagnitude;
        /// <summary>
        /// Curve shown to the user and sent on commit: first a copy of the primitive's figure,
        /// later replaced by each interpolation rebuild.
        /// </summary>
        public BSplineCurveXYZ previewBSplineCurveXYZ;

        /// <summary>
        /// Of these areas, processSelections acts only while SET_CURVE is current.
        /// </summary>
        public static readonly InterestArea SET_START_MAGNITUDE = new InterestArea("SET_START_MAGNITUDE", SketchXYZContextStateMachine.BSPLINE_END_CONDITIONS);
        public static readonly InterestArea SET_END_MAGNITUDE = new InterestArea("SET_END_MAGNITUDE", SketchXYZContextStateMachine.BSPLINE_END_CONDITIONS);
        public static readonly InterestArea SET_CURVE = new InterestArea("SET_CURVE", SketchXYZContextStateMachine.BSPLINE_END_CONDITIONS);

        private SelectionObserver selectionObserver;

        public BSplineXYZEndConditionsMediator(SketchXYZContext context)
            : base(context)
        {
            this.startEnabled = false;
            this.endEnabled = false;

            // The observer is created once here and added and removed on each activation.
            this.selectionObserver = new BSplineXYZEndConditionsSelectionObserver(this);
        }

        public override void onActivate()
        {
            base.onActivate();

            // SET_CURVE has to be current before the selection is replayed, because
            // processSelections ignores selections in any other area.
            this.setCurrentInterestArea(BSplineXYZEndConditionsMediator.SET_CURVE);

            this.getContext().addCurrentSelectionObserver(this.selectionObserver);
            Selection selection = this.getContext().getPrimitiveSelection();
            // Resetting and then updating the observer replays the selection that already exists,
            // so a curve picked before activation becomes the edited primitive.
            this.selectionObserver.reset(selection);
            this.selectionObserver.updateSelectionObserver(selection, null);
        }

        public override void onDeactivate()
        {
            BSplineXYZEndConditionsMediator bspline = this;

            // The observer is removed before the state is cleared, so later selection changes no
            // longer reach this mediator.
            this.getContext().removeCurrentSelectionObserver(this.selectionObserver);
            bspline.resetMemberData();

            base.onDeactivate();
        }

        /// <summary>
        /// Only enabled ends get a boxed magnitude; a null tells modifyInterpolatedBSpline to apply
        /// no magnitude at that end.
        /// </summary>
        public override void commitPendingChanges()
        {
            java.lang.Double startMag = null;
            java.lang.Double endMag = null;

            if (this.startEnabled)
                startMag = new java.lang.Double(this.startMagnitude);

            if (this.endEnabled)
                endMag = new java.lang.Double(this.endMagnitude);

            ((ISketchXYZSessionReplicated)this.getSession()).modifyInterpolatedBSpline((IPrimitiveXYZ)this.bSplinePrimitive,
                                                        this.previewBSplineCurveXYZ,
                                                        startMag,
                                                        endMag);

            base.commitPendingChanges();

            this.getSession().printTransactionCount();
        }

        private void resetMemberData()
        {
            this.bSplinePrimitive = null;
            this.interpolatedCoords = null;
            this.startVecXYZ = null;
            this.endVecXYZ = null;
            this.previewBSplineCurveXYZ = null;

            this.startMagnitude = 0;
            this.endMagnitude = 0;

            this.startEnabled = false;
            this.endEnabled = false;
        }

        public virtual double getStartMagnitude()
        {
            return this.startMagnitude;
        }

        public virtual double getEndMagnitude()
        {
            return this.endMagnitude;
        }

        public virtual bool isStartEnabled()
        {
            return this.startEnabled;
        }

        public virtual bool isEndEnabled()
        {
            return this.endEnabled;
        }

        public virtual BSplineCurveXYZ getPreviewBSpline()
        {
            return this.previewBSplineCurveXYZ;
        }

        public virtual IFigurePrimitiveXYZ getPrimitive()
        {
            return this.bSplinePrimitive;
        }

        public virtual VectorXYZ getStartTangent()
        {
            return this.startVecXYZ;
        }

        public virtual VectorXYZ getEndTangent()
        {
            return this.endVecXYZ;
        }

        public virtual PointXYZ getStartPoint()
        {
            return this.startPntXYZ;
        }

        public virtual PointXYZ getEndPoint()
        {
            return this.endPntXYZ;
        }

        /// <summary>
        /// Setting the stored value again returns early with no rebuild and no change note; a
        /// negative value such as -2 is stored as 0. The tangents and end points are not
        /// re-evaluated here, so they keep their previous values.
        /// </summary>
        public virtual void setStartMagnitude(double value)
        {
            BSplineXYZEndConditionsMediator bspline = this;

            if (this.startMagnitude == value)
                return;

            if (value < 0)
                this.startMagnitude = 0;
            else
                this.startMagnitude = value;

            bspline.updatePreviewBSpline();

            this.noteChanges();
        }

        public virtual void setEndMagnitude(double value)
        {
            BSplineXYZEndConditionsMediator bspline = this;

            if (this.endMagnitude == value)
                return;

            if (value < 0)
                this.endMagnitude = 0;
            else
                this.endMagnitude = value;

            bspline.updatePreviewBSpline();

            this.noteChanges();
        }

        /// <summary>
        /// Rebuilds the preview and then re-evaluates its ends, so both magnitudes become the
        /// tangent lengths of the rebuilt curve.
        /// </summary>
        public virtual void setStartEnabled(bool value)
        {
            BSplineXYZEndConditionsMediator bspline = this;

            if (this.startEnabled == value)
                return;

            this.startEnabled = value;
            bspline.updatePreviewBSpline();
            bspline.updateBSplineData(this.previewBSplineCurveXYZ);

            this.noteChanges();
        }

        public virtual void setEndEnabled(bool value)
        {
            BSplineXYZEndConditionsMediator bspline = this;

            if (this.endEnabled == value)
                return;

            this.endEnabled = value;
            bspline.updatePreviewBSpline();
            bspline.updateBSplineData(this.previewBSplineCurveXYZ);

            this.noteChanges();
        }

        /// <summary>
        /// Order matters: the coords and enable flags are read first, then the preview is taken as
        /// a copy of the primitive's figure, then updateBSplineData replaces the magnitudes read
        /// from the reference figure with the tangent lengths of that copy. For example, a stored
        /// start magnitude of 5 on a curve whose start tangent has length 3 ends as 3, with
        /// startEnabled still true.
        /// </summary>
        public virtual void setPrimitive(IFigurePrimitiveXYZ targetPrimitive)
        {
            BSplineXYZEndConditionsMediator bspline = this;

            if (this.bSplinePrimitive == targetPrimitive)
                return;

            this.bSplinePrimitive = targetPrimitive;
            bspline.updateInterpolationCoordsAndMagnitudes();
            if (this.bSplinePrimitive != null)
            {
                // The figure is cast to BSplineCurveXYZ, and edits go to the object returned by
                // copy(), not to the figure held by the primitive.
                this.previewBSplineCurveXYZ = (BSplineCurveXYZ)((ISketchXYZComponent)this.bSplinePrimitive).getFigure();
                this.previewBSplineCurveXYZ = (BSplineCurveXYZ)this.previewBSplineCurveXYZ.copy();
            }
            else
            {
                this.previewBSplineCurveXYZ = null;
            }

            bspline.updateBSplineData(this.previewBSplineCurveXYZ);
            this.noteChanges();
        }

        /// <summary>
        /// Only an IReferenceInterpolatedBSplineCurveXYZ supplies coords and magnitudes. For any
        /// other primary figure, interpolatedCoords is cleared and both ends are disabled.
        /// </summary>
        private void updateInterpolationCoordsAndMagnitudes()
        {
            if (this.bSplinePrimitive == null)
            {
                this.interpolatedCoords = null;
                this.startEnabled = false;
                this.endEnabled = false;
            }
            else
            {
                IReferenceFigureXYZ refFigureXYZ = this.bSplinePrimitive.getPrimaryReferenceFigure();
                if (refFigureXYZ is IReferenceInterpolatedBSplineCurveXYZ)
                {
                    IReferenceInterpolatedBSplineCurveXYZ refBSplineXYZ = (IReferenceInterpolatedBSplineCurveXYZ)refFigureXYZ;
                    this.interpolatedCoords = refBSplineXYZ.getInterpolatedCoords();

                    // Each flag is cleared first, so a null stored magnitude leaves that end
                    // disabled while its previous magnitude value stays in place.
                    this.startEnabled = false;
                    java.lang.Double refBSplineStartMag = refBSplineXYZ.getMagnitudeAtStart();
                    if (refBSplineStartMag != null)
                    {
                        this.startEnabled = true;
                        this.startMagnitude = refBSplineStartMag.doubleValue();
                    }

                    this.endEnabled = false;
                    java.lang.Double refBSplineEndMag = refBSplineXYZ.getMagnitudeAtEnd();
                    if (refBSplineEndMag != null)
                    {
                        this.endEnabled = true;
                        this.endMagnitude = refBSplineEndMag.doubleValue();
                    }
                }
                else
                {
                    this.interpolatedCoords = null;
                    this.startEnabled = false;
                    this.endEnabled = false;
                }
            }
        }

        /// <summary>
        /// With a null curve all end data is cleared and both magnitudes become 0. Otherwise each
        /// end is evaluated with derivative order 1 into a six-value buffer: position x, y, z, then
        /// first derivative x, y, z. The magnitude is the derivative's length, e.g. (3, 4, 0) gives
        /// 5.
        /// </summary>
        private void updateBSplineData(BSplineCurveXYZ targetBSpline)
        {
            if (targetBSpline == null)
            {
                this.startPntXYZ = null;
                this.endPntXYZ = null;
                this.startVecXYZ = null;
                this.endVecXYZ = null;

                this.startMagnitude = 0;
                this.endMagnitude = 0;

                return;
            }

            double[] parameterRange = new double[2];
            // The array allocated above is replaced by the one getParametricRange returns.
            parameterRange = targetBSpline.getParametricRange();
            double parameterStart = parameterRange[0];
            double parameterEnd = parameterRange[1];

            double[] derivatives1 = new double[6];

            CalculatorXYZ.getSingleton().evaluateBSplineAtParameter(targetBSpline, parameterStart, 1, true, derivatives1);
            this.startPntXYZ = new PointXYZ(derivatives1[0], derivatives1[1], derivatives1[2]);
            this.startVecXYZ = new VectorXYZ(derivatives1[3], derivatives1[4], derivatives1[5]);
            this.startMagnitude = this.startVecXYZ.getLength();

            // The same buffer is reused; the second evaluation overwrites all six values.
            CalculatorXYZ.getSingleton().evaluateBSplineAtParameter(targetBSpline, parameterEnd, 1, true, derivatives1);
            this.endPntXYZ = new PointXYZ(derivatives1[0], derivatives1[1], derivatives1[2]);
            this.endVecXYZ = new VectorXYZ(derivatives1[3], derivatives1[4], derivatives1[5]);
            this.endMagnitude = this.endVecXYZ.getLength();
        }

        /// <summary>
        /// Rebuilds a degree-3 interpolating curve through the stored points, constrained only by
        /// the enabled magnitudes: no end vectors or normals are given. While the coords are null
        /// the preview stays as it was.
        /// </summary>
        private void updatePreviewBSpline()
        {
            if (this.interpolatedCoords == null)
                return;
            this.previewBSplineCurveXYZ = CalculatorXYZ.getSingleton().createBSplineByInterpolation(this.interpolatedCoords,
                                                                                                    3, //degree
                                                                                                    null,//beginVec
                                                                                                    null,//endVec
                                                                                                    null,//beginNormal
                                                                                                    null,//endNormal
                                                                                                    this.startEnabled ? new java.lang.Double(this.startMagnitude) : null,//magnitudeAtStart
                                                                                                    this.endEnabled ? new java.lang.Double(this.endMagnitude) : null//magnitudeAtEnd
                                                                                                    );
        }

        /// <summary>
        /// Returns a plane through the origin with the working plane's normal and a reference
        /// direction taken from the CCS: the X axis when the normal is parallel to Z, Y when
        /// parallel to X, Z when parallel to Y, and null for any other normal.
        /// </summary>
        private PlaneXYZ getBasePlane()
        {
            VectorXYZ normal = this.getContext().getWorkingPlane().normal;
            CoordinateSystemXYZ cs = this.getContext().getCCS();
            PlaneXYZ refPlane;

            if (cs.getZAxis().direction.isParallel(normal))
                refPlane = new PlaneXYZ(new PointXYZ(0, 0, 0), normal, cs.getXAxis().direction);

            else
                if (cs.getXAxis().direction.isParallel(normal))
                refPlane = new PlaneXYZ(new PointXYZ(0, 0, 0), normal, cs.getYAxis().direction);

            else
                    if (cs.getYAxis().direction.isParallel(normal))
                refPlane = new PlaneXYZ(new PointXYZ(0, 0, 0), normal, cs.getZAxis().direction);

            else
                        refPlane = null;

            return refPlane;
        }

        /// <summary>
        /// Any count other than exactly one clears the primitive; a single item that is not an
        /// IFigurePrimitiveXYZ leaves the current primitive as it is.
        /// </summary>
        private void processSelections(Sequence selectedItems)
        {
            if (this.getCurrentInterestArea().Equals(BSplineXYZEndConditionsMediator.SET_CURVE))
            {
                if (selectedItems.size() != 1)
                {
                    this.setPrimitive(null);
                    return;
                }

                Object selectedItem = selectedItems.front();

                if (selectedItem is IFigurePrimitiveXYZ)
                    this.setPrimitive((IFigurePrimitiveXYZ)selectedItem);
            }
        }

        /// <summary>
        /// Forwards every selection change to the mediator: first the selected elements, then a
        /// change note carrying the selection.
        /// </summary>
        public class BSplineXYZEndConditionsSelectionObserver : SelectionObserver
        {
            private BSplineXYZEndConditionsMediator aBSplineXYZEndConditionsMediator;

            public BSplineXYZEndConditionsSelectionObserver(BSplineXYZEndConditionsMediator mediator)
            {
                this.aBSplineXYZEndConditionsMediator = mediator;
            }

            public override void updateSelectionObserver(Selection selection, Object argument)
            {
                this.aBSplineXYZEndConditionsMediator.processSelections(selection.getSelectedElements());
                this.aBSplineXYZEndConditionsMediator.noteChanges(selection);
            }
        }
    }
}
