using com.renvonix.geometry;
using com.renvonix.engineering;
using com.fenvovio.jgl;

namespace com.renvonix.drawing {

	/*
	 * The PartialViewAnnotation provides a visual representation of a section view's definition
	 * on the section-view's parent sheet, thereby indicating the size and shape of the snippet along
	 * the section-view's parent view's plane.
	 */
	public class PartialViewAnnotation : Annotation, IFigureProducer {

		// the container storing this view's definition in sheet coordinates
		private CompositeFigureUV viewDefinitionFigure;

		// Constructors

		public PartialViewAnnotation(AnnotationOptions options, EntityHeaderProperties headerProperties, 
			FigureUV boundingFigure) : base(options, headerProperties) {

			// A composite is kept as the given object, not a copy, so later changes to it by the
			// caller show here.
			if (boundingFigure is CompositeFigureUV)
				setViewDefinitionFigure((CompositeFigureUV) boundingFigure);
			else
				setViewDefinitionSingleFigure(boundingFigure);
			// This runs setAnchorPoint, which the class overrides to rebuild the figure centred on
			// the anchor. The figure must therefore be set first, because
			// getCenteredViewDefinitionFigure copies it.
			setAnchorPoint(boundingFigure.getCentroid().asXYZ()); // sets the anchor point to the centroid of the figure		
		}

		/**
		 * Applies the input transformation to this annotation.
		 * @param transform the transformation to apply
		 */
		public override void applyTransform(TransformUV transform) {
			if (viewDefinitionFigure != null)
				viewDefinitionFigure.applyTransform(transform);
			// The figure is transformed here as well as by the base class, so it moves in step
			// with the anchor.
			base.applyTransform(transform);
		}

		public override Annotation copyTransform(Sequence roots, PointXYZ shoulder) {
			Annotation dest = new PartialViewAnnotation(getAnnotationOptions(), getHeaderProperties().copy(),
			                                            getViewDefinitionFigure().copy());
			return dest;
		}

		public override bool hasOverriddenLeaderFigure() {
			return true;
		}

		public override CompositeFigureUV getOverriddenLeaderFigure() {
			return getNewViewDefinitionFigure();
		}

		/*
		 * Sets the view definition figure
		 */
		public virtual void setViewDefinitionFigure(CompositeFigureUV definitionFigure) {
			viewDefinitionFigure = definitionFigure;
		}

		/*
		 * Sets the input figureUV as the view definition bounding figure
		 */
		public virtual void setViewDefinitionSingleFigure(FigureUV definitionFigure) {
			// An existing composite is cleared and reused, so anyone else holding it sees the
			// change.
			if (viewDefinitionFigure == null)
				viewDefinitionFigure = new CompositeFigureUV();
			else
				viewDefinitionFigure.clearFigure();
			viewDefinitionFigure.addFigure(definitionFigure);
		}

		/*
		 * Sets the anchor point
		 * @param anchorPoint a point that is positioned at the centroid of the view definition figure
		 */
		public override void setAnchorPoint(IPointProducerXYZ anchorPoint) {

			base.setAnchorPoint(anchorPoint);
			// Whenever the anchor moves, the figure is replaced by a copy centred on the new
			// anchor, which keeps the anchor at the centroid.
			setViewDefinitionFigure(getNewViewDefinitionFigure());          // override view definition
		}

		/*
		 * Returns the view definition figure, stored in this annotation's view coordinates
		 * @return the view definition bounding figure in this annotation's view coordinates
		 */
		public virtual CompositeFigureUV getViewDefinitionFigure() {
			// This returns the stored figure itself, not a copy.
			return viewDefinitionFigure;
		}

		/*
		 * Returns a transformed copy of the definition figure
		 * based on the imput transform
		 * @param figureTransform the move that should be applied
		 * to the definition
		 */
		public virtual CompositeFigureUV getTransformedFigure(TransformUV figureTransform) {
			// This works on a fresh centred copy, so the stored figure is left unchanged.
			CompositeFigureUV definitionFigure = getNewViewDefinitionFigure();
			definitionFigure.applyTransform(figureTransform);
			return definitionFigure;
		}

		// Protected methods

		/**
		 * Creates the text objects for this annotation
		 */
		public override Sequence createTextObjects() {
			return new Array();
		}

		/**
		 * Returns the annotation figure
		 */
		public override FigureUV getAnnotationFigure() {
			return (null);       // don't have an annotation figure
		}

		/*
		 * Creates a copy of the defining view figure, centering it about the current
		 * centroid of the defining view figure
		 */
		public virtual CompositeFigureUV getNewViewDefinitionFigure() {
			PointXYZ savedCentroid3D = getAnchorPoint().getPoint();
			// Only x and y of the anchor are used; z is dropped.
			PointUV savedCentroid = new PointUV(savedCentroid3D.x, savedCentroid3D.y);
			return getCenteredViewDefinitionFigure(savedCentroid);
		}

		// Private methods

		/*
		 * Creates a viewDefinitionFigure that accounts for the white-space line invariant at
		 * the default font upper height and offsets this viewDefinitionFigure to be centered at the
		 * supplied newCenter parameter.
		 */
		private CompositeFigureUV getCenteredViewDefinitionFigure(PointUV newCenter) {
			CompositeFigureUV definitionFigure = (CompositeFigureUV) viewDefinitionFigure.copy();

			PointUV definitionCentroid = definitionFigure.getCentroid();
			// For example, a centroid at (2, 3) and a target centre of (5, 5) give a shift of (3,
			// 2).
			TransformUV offsetTransform = TransformUV.newTranslation(newCenter.subtract(definitionCentroid));
			definitionFigure.applyTransform(offsetTransform);
			return definitionFigure;
		}
	}
}
