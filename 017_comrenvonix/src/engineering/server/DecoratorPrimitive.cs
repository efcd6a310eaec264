/*
 * Wraps a decorator figure, such as a center mark, center line or thread, as a primitive that
 * tracks visibility, an overridden flag and an optional set of clipping figures. getFigure returns
 * the base figure clipped by that set, while getUnclippedFigure and the type tests work on the
 * original figure. Each instance registers itself with its holder at construction, so copies made
 * by getTransformedCopy join the same holder.
 */
using com.renvonix.constraint;
using com.renvonix.design.ops;
using com.renvonix.geometry;
using com.fenvovio.jgl;

using Boolean = java.lang.Boolean;
using Char = java.lang.Character;
using Double = java.lang.Double;
using Enumeration = java.util.Enumeration;
using Integer = java.lang.Integer;
using Iterator = java.util.Iterator;

namespace com.renvonix.engineering.server
{
	public class DecoratorPrimitive : Primitive, IDecoratorPrimitive, IVisibleServer
	{
		private bool overriden = false;
		private bool visible = true;
		private DecoratorPrimitiveHolder decoratorPrimitiveHolder;

		/// <summary>
		/// This field is not serialized, so after deserialization the clipper set is null until
		/// setClipperSet is called again.
		/// </summary>
		[System.NonSerialized()]
		private Sequence clipperSet;

        public DecoratorPrimitive(OperationTargetProxy source, IDecoratorFigure figure, DecoratorPrimitiveHolder decoratorPrimitiveHolder, EntityHeaderProperties headerProperties, bool isVisible) : base((FigureUV) figure, headerProperties)
		{
			this.setSource(source);
			this.visible = isVisible;
			this.decoratorPrimitiveHolder = decoratorPrimitiveHolder;
			// A null holder is allowed; the primitive then belongs to no holder, and
			// getDecoratorPrimitiveHolder returns null.
			if (decoratorPrimitiveHolder != null) {
				decoratorPrimitiveHolder.addDecoratorPrimitive(this);
			}
		}

		public override IReferencePointUV findNearestReferencePoint(PointUV point, PointUV pickedPoint)
		{
			Sequence referenceFigures = null;
			FigureUV unclippedFigure = getUnclippedFigure();
			// For a center mark with a picked location, only the two endpoints of the mark line
			// nearest the pick are candidates; in every other case all reference figures are
			// searched.
			if (pickedPoint != null && unclippedFigure is CenterMarkUV) {
				LineUV nearestLine = ((CenterMarkUV) unclippedFigure).getNearestLine(pickedPoint);
				referenceFigures = new Array();
				referenceFigures.add(getReferencePoint(nearestLine.getStart()));
				referenceFigures.add(getReferencePoint(nearestLine.getEnd()));
			} else {
				referenceFigures = getReferenceFigures();
			}
			return findNearestReferencePoint(point, referenceFigures);
		}

		public override FigureUV getFigure()
		{
			// A missing base figure and a null clip result both fall back to an empty composite
			// figure, so this method does not return null.
			FigureUV clippedFigure = base.getFigure() == null ? new CompositeFigureUV() : base.getFigure().clipByFigureSet(this.clipperSet);
			return clippedFigure != null ? clippedFigure : new CompositeFigureUV();
		}

		public virtual FigureUV getUnclippedFigure()
		{
			return base.getFigure() != null ? base.getFigure() : new CompositeFigureUV();
		}

		public virtual FigureUV getLocator()
		{
			return ((IDecoratorFigure) getUnclippedFigure()).getLocator();
		}

		public virtual bool isBendCenter()
		{
			return getUnclippedFigure() is BendCenterFigureUV;
		}

		public virtual bool isCenterFigure()
		{
			return getUnclippedFigure() is CenterFigureUV;
		}

		public virtual bool isCenterLine()
		{
			return getUnclippedFigure() is CenterLineUV;
		}

		public virtual bool isCenterMark()
		{
			return getUnclippedFigure() is CenterMarkUV;
		}

		public virtual bool isInternalThread()
		{
			return getUnclippedFigure() is TappedFigureUV;
		}

		public virtual bool isExternalThread()
		{
			return getUnclippedFigure() is com.renvonix.drawing.ThreadFigureUV;
		}

		public virtual bool isVisible()
		{
			return this.visible;
		}

		public virtual bool isOverriden()
		{
			return this.overriden;
		}

		public virtual IDecoratorPrimitive getTransformedCopy(TransformUV transform)
		{
			// The copy is made from the clipped figure and carries copied header properties. It
			// starts visible, not overridden and without a clipper set, whatever the state of this
			// primitive.
			FigureUV figure = getFigure().copy();
			figure.applyTransform(transform);
			EntityHeaderProperties copiedHeaderProperties = getHeaderProperties().copy();
			return new DecoratorPrimitive((OperationTargetProxy) getSource(), (IDecoratorFigure) figure, decoratorPrimitiveHolder, copiedHeaderProperties, true);
		}

		public virtual void setClipperSet(Sequence clipperSet)
		{
			this.clipperSet = clipperSet;
		}

		public virtual void setVisible(bool isVisible)
		{
			this.visible = isVisible;
		}

		//IDecoratorPrimitive
		public virtual void setOverriden(bool isOverriden)
		{
			this.overriden = isOverriden;
		}
		//IDecoratorPrimitive
		public virtual IDecoratorPrimitiveHolder getDecoratorPrimitiveHolder()
		{
			return decoratorPrimitiveHolder;
		}
	}
}
