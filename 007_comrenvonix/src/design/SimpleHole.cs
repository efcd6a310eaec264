using com.renvonix.geometry;
using com.renvonix.topology;

namespace com.renvonix.design
{
    /// This class represents a Simple Hole type.
    public class SimpleHole : CommonSimpleHole
    {
        /// Construct a hole of specified diameter and depth
        public SimpleHole(double diameter, IBoundaryCondition boundaryCondition)
            : base(diameter, boundaryCondition)
        {
        }

        /// Create a copy of this hole.
        ///
        public override Hole copyTransform(TransformXYZ transform, bool isGeometryPatternInstance)
        {
            // Copies the boundary condition through the transform, and copies the tapped thread
            // only when one is present, so null stays null.
            IBoundaryCondition boundaryCondition = getBoundaryCondition().copyTransform(transform, false, isGeometryPatternInstance);
            double dia = getDiameter();

            // The new hole is a SimpleHole with the same diameter and the transformed end
            // condition.
            Hole hole = new SimpleHole(dia, boundaryCondition);
            hole.setTappedThread(getTappedThread() != null ? getTappedThread().copy() : null);
            hole.setThreadDiameterSource(getThreadDiameterSource());
            return hole;
        }

    }


}
