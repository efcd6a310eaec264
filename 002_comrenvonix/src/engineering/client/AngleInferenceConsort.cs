/*
 * Turns the user's polar snap settings into alignment axes, then snaps a picked point onto the
 * first axis close enough to it. setupAngularSnapAxes reads the sketch options profile and rotates
 * copies of a reference line by each configured angle. It stores the resulting axes, and the
 * reference line, for getNearestAngleSnapPoint to use. That method walks the axes in their stored
 * order, so setup has to run first.
 */
using System;
namespace com.renvonix.engineering.client {
    
    using com.renvonix.geometry;
    using com.renvonix.utils;
    using com.renvonix.client;
    using com.fenvovio.jgl;
    
    
    public class AngleInferenceConsort {
        
        private LineUV referenceLine;
        
        /// <summary>
        /// Rebuilt on each setup call in this order: the zero angle, then the incremental angles,
        /// then the additional angles. That order decides which axis wins a snap.
        /// </summary>
        private Sequence alignmentAxes;
        
        private BlockDefinitionContext context;
        
        public AngleInferenceConsort(BlockDefinitionContext context) {
            this.referenceLine = null;
            this.alignmentAxes = new Array();
            this.context = null;
            this.context = context;
        }
        
        /// <summary>
        /// The default reference runs from the origin along the U unit direction, so every angle is
        /// measured from the U axis.
        /// </summary>
        public virtual void  setupAngularSnapAxes() {
            setupAngularSnapAxes(new LineUV(PointUV.ORIGIN_UV, VectorUV.UNIT_NORMAL_U.asPoint()));
        }
        
        public virtual void  setupAngularSnapAxes(LineUV referenceLine) {
            this.referenceLine = referenceLine;
            ((Container) this.alignmentAxes).clear();
            Sequence angleAxis = new Array();
            Profile overall = ClientContext.getSingleton().getUserProfile();
            Profile profile = (Profile) overall.getValue(IUserProfileKeys.SKETCH_OPTIONS_PROFILE_KEY);
            // With polar snap off no angle is collected, the axis list stays empty, and every
            // later snap query returns null.
            bool polarOn = ((java.lang.Boolean) profile.getValue("Sketch Polar Snap On")).booleanValue();
            bool incrementalOn = ((java.lang.Boolean) profile.getValue("Sketch Incremental Angle Snap On")).booleanValue();
            bool additionalOn = ((java.lang.Boolean) profile.getValue("Sketch Additional Angle Snap On")).booleanValue();
            if (polarOn) {
                if (incrementalOn) {
                    double incAngleSnap = ((java.lang.Double) profile.getValue("Sketch Incremental Angle Snap")).doubleValue();
                    // A zero increment is skipped because the loop below would then never move
                    // past zero.
                    if (incAngleSnap != 0.0) {
                        angleAxis.add(AngleUV.ZERO);
                        int i = 1;
                        // Adds multiples of the increment until the value passes 360 degrees; the
                        // zero axis is added separately above.
                        for (double angle = incAngleSnap; angle <= 360.0; angle = (i - 1) * incAngleSnap) {
                            angleAxis.add(AngleUV.fromDegrees(angle));
                            i = i + 1;
                        }
                    }
                }
                if (additionalOn) {
                    object additionalAngles = profile.getValue("Sketch Additional Angle Snaps");
                    // A value that is not a Sequence, including a missing one, is ignored. Each
                    // element must be a boxed double in degrees.
                    if (additionalAngles is Sequence) {
                        ForwardIterator addAngles = ((Sequence)additionalAngles).start();
                        while (false == addAngles.atEnd()) {
                            double angle = ((java.lang.Double)addAngles.nextElement()).doubleValue();
                            angleAxis.add(AngleUV.fromDegrees(angle));
                        }
                    }
                }
            }
            ForwardIterator iter = angleAxis.start();
            while (false == iter.atEnd()) {
                AngleUV angle = (AngleUV)iter.nextElement();
                // Copied because applyTransform changes the line in place, and the stored
                // reference line must stay unrotated.
                LineUV alignmentAxis = (LineUV) referenceLine.copy();
                alignmentAxis.applyTransform(TransformUV.newRotationAboutPoint(angle, alignmentAxis.getStart()));
                ((Container) this.alignmentAxes).add(alignmentAxis.asAxis());
            }
        }
        
        /// <summary>
        /// Projects the pick along each axis direction from targetStart, at the pick's own
        /// distance, and returns the first result within angleSnapThreshold, or null. Example:
        /// targetStart (0,0), pick (10,1), 0° axis gives about (10.05,0), about 1.0 from the pick.
        /// A threshold of 2 (squared 4) snaps.
        /// </summary>
        public virtual PointUV getNearestAngleSnapPoint(PointUV targetStart, PointUV pickPoint, double angleSnapThreshold, bool isClockwise) {
            AngleInferenceConsort thiz = this;
            PointUV result = null;
            double thresholdSquared = angleSnapThreshold * angleSnapThreshold;
            ForwardIterator iterator = ((Container) this.alignmentAxes).start();
            while (false == ((InputIterator) iterator).atEnd()) {
                AxisUV alignmentAxis = (AxisUV) ((java.util.Enumeration) iterator).nextElement();
                AxisUV protoAlignmentAxis = new AxisUV(targetStart, alignmentAxis.direction);
                // For clockwise input the axis angle is taken relative to the reference line, and
                // a reference copy is rotated by the reversed difference instead.
                if (isClockwise) {
                    AngleUV angle = protoAlignmentAxis.findAngle();
                    LineUV reference = (LineUV) this.referenceLine.copy();
                    AngleUV difference = angle.subtract(reference.getAngle());
                    reference.applyTransform(TransformUV.newRotationAboutPoint(difference.reverse(), reference.getStart()));
                    protoAlignmentAxis = new AxisUV(targetStart, reference.asAxis().direction);
                }
                // Only the direction comes from the axis, so the snapped point stays as far from
                // targetStart as the pick was.
                VectorUV projectionVector = protoAlignmentAxis.asLine().asVector().normalize().scale(targetStart.distance(pickPoint));
                PointUV projectedPoint = targetStart.offset(projectionVector);
                if (thiz.getDistanceSquared(pickPoint, projectedPoint) <= thresholdSquared) {
                    result = projectedPoint;
                    // Stops on the first axis within range, which is not necessarily the closest
                    // one.
                    break;
                }
            }
            return result;
        }
        
        private double getDistanceSquared(PointUV start, PointUV end) {
            return ((start.u - end.u) * (start.u - end.u)) + ((start.v - end.v) * (start.v - end.v));
        }
    }
}
