/*
 * Simple hole with a drill-point angle added to the common simple-hole data. The angle is carried
 * through transformed copies and adds a drill-tip step to blind holes. It also decides whether the
 * hole is valid.
 */
using com.renvonix.geometry;
using com.renvonix.topology;

namespace com.renvonix.design
{
    /// This class represents a Simple Drilled Hole type.
    public class SimpleDrilledHole : CommonSimpleHole
    {
        private AngleUV drillAngle;

        /// Construct a hole of specified diameter and depth
        public SimpleDrilledHole(double diameter, AngleUV drillAngle, IBoundaryCondition boundaryCondition)
            : base(diameter, boundaryCondition)
        {
            this.drillAngle = drillAngle;
        }

        /// Create a copy of this hole.
        ///
        public override Hole copyTransform(TransformXYZ transform, bool isGeometryPatternInstance)
        {
            // The boundary condition is copied through its own copyTransform with false as the
            // second argument. The tapped thread is copied when present and left null otherwise.
            IBoundaryCondition boundaryCondition = getBoundaryCondition().copyTransform(transform, false, isGeometryPatternInstance);
            double dia = getDiameter();

            Hole hole = new SimpleDrilledHole(dia, drillAngle, boundaryCondition);
            hole.setTappedThread(getTappedThread() != null ? getTappedThread().copy() : null);
            hole.setThreadDiameterSource(getThreadDiameterSource());
            return hole;
        }

        /// Create and return a list of HoleSteps that describe this Hole.
        ///
        public override com.fenvovio.jgl.Sequence getHoleSteps()
        {
            com.fenvovio.jgl.Sequence holeSteps = base.getHoleSteps();

            // Only holes whose boundary condition is a blind end get the extra tip step, sized
            // from the actual depth, diameter and drill angle. Other holes keep the base steps
            // unchanged.
            if (getBoundaryCondition() is IBlindEndCondition)
            {
                holeSteps.add(getDrillTipHoleStep(getBoundaryCondition().getActualDepth(), getDiameter(), drillAngle));
            }

            return holeSteps;
        }

        public virtual AngleUV getAngle()
        {
            return drillAngle;
        }

        override public bool isValid()
        {
            // Valid only below 180 degrees: an angle of 118 passes, while 180 or more fails.
            bool valid = (drillAngle.getDegrees() < 180);

            return valid;
        }

        public virtual void setAngle(AngleUV angle)
        {
            drillAngle = angle;
        }

    }


}
