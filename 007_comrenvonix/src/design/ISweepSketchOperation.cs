/*
 * Combines the topology, boolean, sketch, thin and draft-angle contracts with path target objects,
 * a path FigureXYZ, a rigid flag and a termination condition.
 */
using com.renvonix.net;

namespace com.renvonix.design
{
    public interface ISweepSketchOperation : ITopologyOperation, IBooleanProducer, IDesignSketchProducer, IThinProducer, IDraftAngleProducer
    {
        com.fenvovio.jgl.Sequence getPathTargetObjects();
        com.renvonix.geometry.FigureXYZ getPathFigureXYZ();
        bool isRigid();
        ISweepTerminationCondition getTerminationCondition();

        /// <summary>
        /// Sweep type codes run from 0 to 2, starting at zero, while the move types in
        /// IMoveFaceOperation start at 1.
        /// </summary>
        public const int ENTIRE_PATH_SWEEP_TYPE = 0;
        public const int TO_GEOMETRY_SWEEP_TYPE = 1;
        public const int TO_NEXT_SWEEP_TYPE = 2;
    }
}
