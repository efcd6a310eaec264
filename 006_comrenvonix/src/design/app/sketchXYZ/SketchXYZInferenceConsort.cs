/*
 * Collects sketch inferences, which are snap hints that pull a picked point onto a line through a
 * root point parallel to a coordinate axis, and keeps ordered lists of the figure primitives that
 * inference and alignment work from. The listener supplies the context, which gives the coordinate
 * system, the active working plane and the session's sketch. activate and reInitialize fill the
 * inference primitive list from the sketch's normal primitives. The push methods then move
 * primitives to the front of that list. inferConstraintsOnLine appends results to the inference
 * list, which isInferencedPoint searches and reset, resetInferences and deactivate clear.
 */
using com.renvonix.constraint;
using com.renvonix.design.client.sketchXYZ;
using com.renvonix.design.sketchXYZ;
using com.renvonix.geometry;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.fenvovio.jgl;
using java.lang;
using java.util;
using System;
namespace com.renvonix.design.app.sketchXYZ
{
    [JavaInterfaces("1;com/renvonix/constraint/IConstraintTypesXYZ;")]
    public class SketchXYZInferenceConsort : IConstraintTypesXYZ
    {
        /// <summary>
        /// Holds the most recently pushed primitives first, with no duplicates and at most three
        /// entries.
        /// </summary>
        private Sequence activeAlignmentPrimitives;
        /// <summary>
        /// Holds the most recently pushed primitives first, with no duplicates and no size cap; it
        /// is rebuilt from the sketch on activate and reInitialize.
        /// </summary>
        private Sequence activeInferencePrimitives;
        /// <summary>
        /// Inferences accumulate here until reset, resetInferences or deactivate clears them.
        /// </summary>
        private Sequence sketchXYZInferences;
        /// <summary>
        /// Supplies the context read on each inference pass, so getContext must return a usable
        /// context whenever the inference methods run.
        /// </summary>
        private SketchXYZListener listener;
        public SketchXYZInferenceConsort(SketchXYZListener listener)
        {
            this.activeAlignmentPrimitives = new SList();
            this.activeInferencePrimitives = new SList();
            this.sketchXYZInferences = new SList();
            this.listener = listener;
        }
        /// <summary>
        /// Loads the inference primitives from the sketch but leaves any existing inferences and
        /// alignment primitives in place.
        /// </summary>
        public virtual void activate()
        {
            SketchXYZInferenceConsort sketchXYZInferenceConsort = this;
            sketchXYZInferenceConsort.initializeInferencePrimitives();
        }
        public virtual void addInference(SketchXYZInference inference)
        {
            this.sketchXYZInferences.add(inference);
        }
        public virtual void deactivate()
        {
            // Clears the inference primitives itself, because reset only clears alignment
            // primitives and inferences.
            this.activeInferencePrimitives.clear();
            this.reset();
        }
        public virtual PointXYZ calculateHintLines(PointXYZ pickPoint, FigureXYZ checkFigure, double worldThreshold, Sequence hintLines)
        {
            // Delegates with zero hint source points and no source sequence.
            return this.calculateHintLines(pickPoint, checkFigure, worldThreshold, 0, null, hintLines);
        }
        public virtual PointXYZ calculateHintLines(PointXYZ pickPoint, FigureXYZ checkFigure, double worldThreshold, int numPoints, Sequence hintSourcePoints, Sequence hintLines)
        {
            return null;
        }
        public virtual Sequence getInferences()
        {
            return this.sketchXYZInferences;
        }
        public virtual void inferConstraintsOnCircle(PointXYZ center, PointXYZ pickPoint, double worldThreshold, IFigurePrimitiveXYZ coincidencePrimitive)
        {
        }
        public virtual void inferConstraintsOnCircle(PointXYZ center, PointXYZ pickPoint, double worldThreshold, IFigurePrimitiveXYZ coincidencePrimitive, Sequence coincidentPoints)
        {
        }
        public virtual void inferConstraintsOnLine(PointXYZ rootPoint, PointXYZ pickPoint, double worldThreshold, IFigurePrimitiveXYZ coincidencePrimitive)
        {
            SketchXYZInferenceConsort sketchXYZInferenceConsort = this;
            bool flag = false;
            SketchXYZInference sketchXYZInference = null;
            if (!flag)
            {
                // Only the vertical and horizontal check runs here, and a null result records
                // nothing.
                sketchXYZInference = sketchXYZInferenceConsort.inferVerticalHorizontal(rootPoint, pickPoint, worldThreshold);
                if (sketchXYZInference != null)
                {
                    this.sketchXYZInferences.add(sketchXYZInference);
                }
            }
        }
        public virtual bool isInferencedPoint(PointXYZ pickPoint, double worldThreshold, Sequence inferences)
        {
            bool result = false;
            // Always searches this object's own inference list; the inferences argument only
            // collects matches.
            ForwardIterator forwardIterator = this.getInferences().start();
            while (!forwardIterator.atEnd())
            {
                SketchXYZInference sketchXYZInference = (SketchXYZInference)forwardIterator.nextElement();
                if (sketchXYZInference.getSnapPoint().equals(pickPoint, worldThreshold))
                {
                    result = true;
                    // With a collector, every inference whose snap point lies within the threshold
                    // is gathered; without one, the loop stops at the first match.
                    if (inferences != null)
                    {
                        inferences.add(sketchXYZInference);
                    }
                    else
                    {
                        break;
                    }
                }
            }
            return result;
        }
        public virtual void pushAlignmentPrimitive(IFigurePrimitiveXYZ primitive)
        {
            SketchXYZInferenceConsort sketchXYZInferenceConsort = this;
            try
            {
                // Removing an existing entry first keeps the primitive from appearing twice and
                // moves it to the front.
                if (this.activeAlignmentPrimitives.contains(primitive))
                {
                    this.activeAlignmentPrimitives.remove(primitive);
                }
                this.activeAlignmentPrimitives.pushFront(primitive);
                // Trims from the back, so only the three most recently pushed primitives survive.
                if (this.activeAlignmentPrimitives.size() > 3)
                {
                    this.activeAlignmentPrimitives.popBack();
                }
                // An alignment primitive also becomes the newest inference primitive.
                sketchXYZInferenceConsort.addToInferencePrimitivesList(primitive);
            }
            catch (System.Exception exception)
            {
                // Exceptions are caught and turned into a Throwable here, so the caller gets no
                // error.
                Throwable throwable = ThrowableWrapper.wrapThrowable(exception);
            }
        }
        public virtual void pushInferencePrimitive(IFigurePrimitiveXYZ primitive)
        {
            SketchXYZInferenceConsort sketchXYZInferenceConsort = this;
            try
            {
                sketchXYZInferenceConsort.addToInferencePrimitivesList(primitive);
            }
            catch (System.Exception exception)
            {
                Throwable throwable = ThrowableWrapper.wrapThrowable(exception);
            }
        }
        /// <summary>
        /// Keeps the inference primitives, so a later pass still has them without reloading the
        /// sketch.
        /// </summary>
        public virtual void reset()
        {
            this.activeAlignmentPrimitives.clear();
            this.sketchXYZInferences.clear();
        }
        public virtual void resetInferences()
        {
            this.sketchXYZInferences.clear();
        }
        public virtual void reInitialize()
        {
            SketchXYZInferenceConsort sketchXYZInferenceConsort = this;
            // Clears first so the rebuilt state starts with no stale inferences or alignment
            // primitives.
            this.reset();
            sketchXYZInferenceConsort.initializeInferencePrimitives();
        }
        private void addToInferencePrimitivesList(IFigurePrimitiveXYZ primitive)
        {
            if (this.activeInferencePrimitives.contains(primitive))
            {
                this.activeInferencePrimitives.remove(primitive);
            }
            this.activeInferencePrimitives.pushFront(primitive);
        }
        private double getDistanceSquared(PointXYZ start, PointXYZ end)
        {
            // Returns the squared distance with no square root, for example 25 for points at
            // (0,0,0) and (3,4,0).
            return (start.x - end.x) * (start.x - end.x) + (start.y - end.y) * (start.y - end.y) + (start.z - end.z) * (start.z - end.z);
        }
        private Sequence inferLinePrimitiveConstraint(IFigurePrimitiveXYZ sourcePrimitive, PointXYZ rootPoint, PointXYZ pickPoint, double worldThreshold, bool supressParallelPerp, bool suppressCollinear, bool supressEqual, IFigurePrimitiveXYZ coincidencePrimitive)
        {
            return null;
        }
        private SketchXYZInference inferVerticalHorizontal(PointXYZ rootPoint, PointXYZ pickPoint, double worldThreshold)
        {
            SketchXYZInference result;
            if (pickPoint == null)
            {
                result = null;
            }
            else
            {
                // The snap tolerance for axis alignment is four times the caller's threshold, for
                // example 0.1 becomes 0.4.
                worldThreshold *= 4.0;
                CoordinateSystemXYZ cCS = this.listener.getContext().getCCS();
                int activeWorkingPlaneID = this.listener.getContext().getActiveWorkingPlaneID();
                VectorXYZ snapOffset = null;
                // Each axis test is skipped for one working plane ID: ID 1 skips z, ID 2 skips x
                // and ID 3 skips y.
                if (activeWorkingPlaneID != 1)
                {
                    AxisXYZ zAxis = cCS.getZAxis();
                    PlaneXYZ zPlane = new PlaneXYZ(rootPoint, zAxis.direction);
                    // The product of distance and side serves as a signed offset of the pick from
                    // the plane through rootPoint normal to the axis.
                    double zOffset = zPlane.distance(pickPoint) * zPlane.side(pickPoint);
                    if (java.lang.Math.abs(zOffset) <= worldThreshold)
                    {
                        snapOffset = zAxis.direction.scale(zOffset);
                    }
                }
                if (activeWorkingPlaneID != 2)
                {
                    AxisXYZ xAxis = cCS.getXAxis();
                    PlaneXYZ xPlane = new PlaneXYZ(rootPoint, xAxis.direction);
                    double xOffset = xPlane.distance(pickPoint) * xPlane.side(pickPoint);
                    if (java.lang.Math.abs(xOffset) <= worldThreshold)
                    {
                        if (snapOffset == null)
                        {
                            snapOffset = xAxis.direction.scale(xOffset);
                        }
                        else
                        {
                            // Offsets from several axes within tolerance add up, so the snap can
                            // drop more than one component at once.
                            snapOffset = snapOffset.add(xAxis.direction.scale(xOffset));
                        }
                    }
                }
                if (activeWorkingPlaneID != 3)
                {
                    AxisXYZ yAxis = cCS.getYAxis();
                    PlaneXYZ yPlane = new PlaneXYZ(rootPoint, yAxis.direction);
                    double yOffset = yPlane.distance(pickPoint) * yPlane.side(pickPoint);
                    if (java.lang.Math.abs(yOffset) <= worldThreshold)
                    {
                        if (snapOffset == null)
                        {
                            snapOffset = yAxis.direction.scale(yOffset);
                        }
                        else
                        {
                            snapOffset = snapOffset.add(yAxis.direction.scale(yOffset));
                        }
                    }
                }
                if (snapOffset != null)
                {
                    // Subtracting the offsets removes the pick's components along those axes
                    // relative to rootPoint. With root (0,0,0), pick (5,0.1,0), axes along world
                    // x, y and z and a threshold of 0.1, the y offset 0.1 is within 0.4 and the
                    // snap point is (5,0,0).
                    PointXYZ snapPoint = pickPoint.subtract(snapOffset.asPoint());
                    // The hint line runs from rootPoint through the snap point and reaches 1.5
                    // times the distance between them.
                    result = new SketchXYZInference(null, new LineXYZ(rootPoint, new VectorXYZ(rootPoint, snapPoint).scale(1.5)), snapPoint, 16777216);
                }
                else
                {
                    result = null;
                }
            }
            return result;
        }
        private void initializeInferencePrimitives()
        {
            // Clearing first means a null sketch leaves the list empty.
            this.activeInferencePrimitives.clear();
            SketchXYZContext context = this.listener.getContext();
            ISketchXYZ sketch = context.getSession().getSketch();
            if (sketch != null)
            {
                Sequence normalPrimitives = sketch.getNormalPrimitives();
                ForwardIterator forwardIterator = normalPrimitives.start();
                while (!forwardIterator.atEnd())
                {
                    // Primitives keep the sketch's order, appended at the back, unlike the push
                    // methods, which insert at the front.
                    this.activeInferencePrimitives.add(forwardIterator.get());
                    forwardIterator.advance();
                }
            }
        }
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
        public virtual object MemberwiseClone()
        {
            // The returned copy is shallow, so it shares the three lists and the listener with the
            // original.
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        [JavaFlags(4227073)]
        public override string ToString()
        {
            // Delegates string conversion to the ObjectImpl helper.
            return ObjectImpl.jloToString(this);
        }
    }
}
