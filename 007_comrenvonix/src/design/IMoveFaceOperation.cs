/*
 * Declares a topology operation over a sequence of faces, with an integer move type and getters
 * for the inputs of each kind of move.
 */
using com.renvonix.net;

namespace com.renvonix.design
{
    public interface IMoveFaceOperation : ITopologyOperation
    {
        /// <summary>
        /// The five codes run from 1 to 5 with no zero entry; the getters below hold X, Y and Z
        /// move parameters, an axis with offset, a plane, a from/to point pair, and a direct move
        /// transform and vector.
        /// </summary>
        public const int AXIS_AND_OFFSET = 1;
        public const int PLANAR = 2;
        public const int COORDINATES = 3;
        public const int PUSH_PULL = 4;
        public const int DIRECT_MOVE = 5;

        int getMoveType();
        com.fenvovio.jgl.Sequence getFaces();
        com.renvonix.parametrics.IDoubleParameter getMoveX();
        com.renvonix.parametrics.IDoubleParameter getMoveY();
        com.renvonix.parametrics.IDoubleParameter getMoveZ();
        com.renvonix.geometry.IRemoteAxisProducerXYZ getAxis();
        com.renvonix.parametrics.IDoubleParameter getOffset();
        com.renvonix.geometry.IRemotePlaneProducerXYZ getPlane();
        com.renvonix.geometry.IRemotePointProducerXYZ getFromPoint();
        com.renvonix.geometry.IRemotePointProducerXYZ getToPoint();
        com.renvonix.geometry.TransformXYZ getDirectMoveTransform();
        com.renvonix.geometry.VectorXYZ getDirectMoveVector();
    }
}
