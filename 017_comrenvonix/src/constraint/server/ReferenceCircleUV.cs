/*
 * Abstract reference circle: it exposes a center, a radius and the CircleUV, can be set from any
 * CircularFigureUV, and keeps dependent double-value holders. ResizerUV copies getCircle for
 * snapshots and, when forcing positions, sets one circle from another.
 */
using com.ms.vjsharp.cor;
using com.renvonix.constraint;
using com.renvonix.dcm;
using com.renvonix.engineering.server;
using com.renvonix.geometry;
using com.fenvovio.jgl;

namespace com.renvonix.constraint.server
{
    [JavaInterfaces("1;com/renvonix/constraint/IReferenceCircleUV;")]
    public abstract class ReferenceCircleUV : ReferenceFigureUV, IReferenceCircleUV
    {

        public abstract PointUV getCenter();

        public abstract CircleUV getCircle();

        public abstract Sequence getDependentValues();

        public abstract double getRadius();

        public abstract void setCircle(CircularFigureUV circular);

        public abstract void addDependentValue(IDoubleValueHolder dependent);

        public abstract bool removeDependentValue(IDoubleValueHolder dependent);

        public ReferenceCircleUV()
        {
        }
    }
}
