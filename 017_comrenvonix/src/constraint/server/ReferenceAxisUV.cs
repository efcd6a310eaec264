/*
 * Abstract reference axis for the 2D constraint context: it gets and sets the AxisUV it stands
 * for, exposes an origin and a direction, and keeps a sequence of dependent axis holders that can
 * be added and removed. ResizerUV copies it through getAxis and replaces it with setAxis.
 */
using com.ms.vjsharp.cor;
using com.renvonix.constraint;
using com.renvonix.dcm;
using com.renvonix.engineering.server;
using com.renvonix.geometry;
using com.fenvovio.jgl;

namespace com.renvonix.constraint.server
{
    [JavaInterfaces("1;com/renvonix/constraint/IReferenceAxisUV;")]
    public abstract class ReferenceAxisUV : ReferenceFigureUV, IReferenceAxisUV
    {

        public abstract AxisUV getAxis();

        public abstract Sequence getDependentAxes();

        public abstract VectorUV getDirection();

        public abstract PointUV getOrigin();

        public abstract void setAxis(AxisUV axis);

        public abstract void addDependentAxis(IAxisHolderUV dependent);

        public abstract bool removeDependentAxis(IAxisHolderUV dependent);

        public ReferenceAxisUV()
        {
        }
    }
}
