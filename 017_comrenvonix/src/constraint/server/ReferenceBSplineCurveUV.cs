/*
 * Abstract reference figure that holds a B-spline curve; ResizerUV copies it through getBSpline
 * when it takes a snapshot.
 */
using com.ms.vjsharp.cor;
using com.renvonix.constraint;
using com.renvonix.engineering.server;
using com.renvonix.geometry;

namespace com.renvonix.constraint.server
{
    [JavaInterfaces("1;com/renvonix/constraint/IReferenceBSplineCurveUV;")]
    public abstract class ReferenceBSplineCurveUV : ReferenceFigureUV, IReferenceBSplineCurveUV
    {

        public abstract BSplineCurveUV getBSpline();

        public abstract void setBSpline(BSplineCurveUV curve);

        public ReferenceBSplineCurveUV()
        {
        }
    }
}
