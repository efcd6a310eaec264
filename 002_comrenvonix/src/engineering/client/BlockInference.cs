/*
 * Holds one inference result. It pairs a constraint type either with a source primitive, a figure
 * to show and a snap point, or with a source reference figure and a help point, depending on the
 * constructor used. Fields the chosen constructor does not set stay null; the no-argument
 * constructor also leaves constraintType at 0. The setters let a caller fill in or replace these
 * values later.
 */
#define INCLUDE_ALL

using com.renvonix.constraint;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.lang;
using java.util;

namespace com.renvonix.engineering.client
{
    public class BlockInference
    {
        private int constraintType;
        private FigureUV representationFigure;
        private IBlockPrimitive sourcePrimitive;
        private IReferenceFigureUV sourceReferenceFigure;
        private PointUV snapPoint;
        private PointUV helpPoint = null;

        public BlockInference()
        {
        }

        /// <summary>
        /// Leaves sourceReferenceFigure and helpPoint null.
        /// </summary>
        public BlockInference(IBlockPrimitive sourcePrimitive, FigureUV representationFigure, PointUV snapPoint, int constraintType)
        {
            this.representationFigure = representationFigure;
            this.constraintType = constraintType;
            this.sourcePrimitive = sourcePrimitive;
            this.snapPoint = snapPoint;
        }

        /// <summary>
        /// Leaves sourcePrimitive, representationFigure and snapPoint null, so getFigure and
        /// getSnapPoint return null for this form.
        /// </summary>
        public BlockInference(IReferenceFigureUV sourceReferenceFigure, PointUV helpPoint, int constraintType)
        {
            this.constraintType = constraintType;
            this.sourceReferenceFigure = sourceReferenceFigure;
            this.helpPoint = helpPoint;
        }

        public virtual int getConstraintType()
        {
            return constraintType;
        }

        public virtual FigureUV getFigure()
        {
            return representationFigure;
        }

        public virtual PointUV getHelpPoint()
        {
            return helpPoint;
        }

        public virtual PointUV getSnapPoint()
        {
            return snapPoint;
        }

        public virtual IBlockPrimitive getSourcePrimitive()
        {
            return sourcePrimitive;
        }

        public virtual IReferenceFigureUV getSourceReferenceFigure()
        {
            return sourceReferenceFigure;
        }

        public virtual void setConstraintType(int constraintType)
        {
            this.constraintType = constraintType;
        }

        public virtual void setRepresentationFigure(FigureUV representationFigure)
        {
            this.representationFigure = representationFigure;
        }

        public virtual void setSnapPoint(PointUV point)
        {
            snapPoint = point;
        }

        public virtual void setHelpPoint(PointUV point)
        {
            helpPoint = point;
        }

        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [JavaFlags(4227077)]
        public virtual object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [JavaFlags(4227073)]
        public override string ToString()
        {
            return ObjectImpl.jloToString(this);
        }
    }
}
