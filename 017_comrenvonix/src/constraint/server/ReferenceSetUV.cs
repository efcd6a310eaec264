/*
 * Abstract reference figure that groups other reference figures, with calls to include one figure
 * or a sequence of them and to remove one or all. ResizerUV.getOriginal has no case for this kind,
 * so snapshots store null geometry for it.
 */
using com.ms.vjsharp.cor;
using com.renvonix.constraint;
using com.renvonix.engineering.server;
using com.renvonix.geometry;
using com.fenvovio.jgl;

namespace com.renvonix.constraint.server
{
    [JavaInterfaces("1;com/renvonix/constraint/IReferenceSetUV;")]
    public abstract class ReferenceSetUV : ReferenceFigureUV, IReferenceSetUV
    {

        public abstract Sequence getIncludedFigures();

        public abstract void includeFigure(ReferenceFigureUV figure);

        public abstract void includeFigures(Sequence refFigures);

        public abstract void removeIncludedFigure(ReferenceFigureUV figure);

        public abstract void removeAllIncludedFigures();

        public ReferenceSetUV()
        {
        }
    }
}
