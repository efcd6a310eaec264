/*
 * Abstract reference ellipse whose geometry is read as an EllipseUV and set from any
 * EllipticalFigureUV, as ResizerUV does.
 */
using com.ms.vjsharp.cor;
using com.renvonix.constraint;
using com.renvonix.engineering.server;
using com.renvonix.geometry;

namespace com.renvonix.constraint.server
{
    [JavaInterfaces("1;com/renvonix/constraint/IReferenceEllipseUV;")]
    public abstract class ReferenceEllipseUV : ReferenceFigureUV, IReferenceEllipseUV
    {

        public abstract EllipseUV getEllipse();

        public abstract void setEllipse(EllipticalFigureUV elliptical);

        public ReferenceEllipseUV()
        {
        }
    }
}
