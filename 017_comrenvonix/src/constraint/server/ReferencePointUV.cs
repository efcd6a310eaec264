/*
 * Abstract reference point: it gets and sets its PointUV, keeps dependent point holders, and
 * measures distance to another reference point or to a plain point. ResizerUV attaches spline
 * point holders to it and moves it with setPoint.
 */
using com.ms.vjsharp.cor;
using com.renvonix.constraint;
using com.renvonix.engineering.server;
using com.renvonix.geometry;
using com.fenvovio.jgl;

namespace com.renvonix.constraint.server
{
    [JavaInterfaces("1;com/renvonix/constraint/IReferencePointUV;")]
    public abstract class ReferencePointUV : ReferenceFigureUV, IReferencePointUV
    {

        public abstract Sequence getDependentPoints();

        public abstract PointUV getPoint();

        public abstract void setPoint(PointUV point);

        public abstract void addDependentPoint(IPointHolderUV dependent);

        public abstract bool removeDependentPoint(IPointHolderUV dependent);

        public abstract double distance(IReferencePointUV p0);

        public abstract double distance(PointUV p0);

        public ReferencePointUV()
        {
        }
    }
}
