using com.renvonix.geometry;
using com.fenvovio.jgl;
using com.renvonix.constraint.server;
namespace com.renvonix.engineering.server {
	
	/// <summary>
	/// Base for sketch trimmers. Subclasses do the trim itself, and this class supplies the shared
	/// steps: carrying fixes, building reference points and removing primitives through the
	/// session.
	/// </summary>
	public abstract class Trimmer {
		
		private BlockDefinitionSession session;
		
		public abstract void trim(TrimSolutionData solution);

		public Trimmer(BlockDefinitionSession session) {
			this.session = session;
		}

		/// <summary>
		/// Dispatches on the source figure's type, and the order of the checks matters. A circle is
		/// tested before a circular arc and an ellipse before an elliptical arc. Any other figure
		/// type is skipped without error.
		/// </summary>
		public virtual void copyFixes(BlockPrimitive source, BlockPrimitive target) {
			FigureUV sourceFigure = source.getFigure();
			if (sourceFigure is CircleUV ) {
				this.copyFixesInCirclePrimitive(source, target);
			}
			else if (sourceFigure is CircularArcUV ) {
				this.copyFixesInCircularArcPrimitive(source, target);
			}
			else if (sourceFigure is EllipseUV ) {
				this.copyFixesInEllipsePrimitive(source, target);
			}
			else if (sourceFigure is EllipticalArcUV ) {
				this.copyFixesInEllipticalArcPrimitive(source, target);
			}
			else if (sourceFigure is LineUV ) {
				this.copyFixesInLinePrimitive(source, target);
			}
			else if (sourceFigure is SplineUV ) {
				this.copyFixesInSplinePrimitive(source, target);
			}
		}

		/// <summary>
		/// Wraps each polygon point in a new session reference point and keeps the input order. The
		/// input points must be PointUV instances, or the cast throws. An empty polygon gives an
		/// empty sequence.
		/// </summary>
		public virtual Sequence createReferencePolygon(Sequence polygon) {
			ForwardIterator iter2 = null;
			Array referencePoints = new Array();
			for (iter2 = polygon.start(); !iter2.atEnd(); iter2.advance()) {
				referencePoints.add(session.newReferencePoint((PointUV)iter2.get()));
			}
			// The result is a shallow MemberwiseClone, so it shares its contents with the local
			// array.
			return (Sequence)referencePoints.MemberwiseClone();
		}

		/// <summary>
		/// The session takes a sequence, so the single primitive is wrapped in a one-element array.
		/// </summary>
		public virtual void deletePrimitive(IBlockPrimitive source, bool removeDimensions) {
			Sequence sequence = new Array();
			sequence.add(source);
			session.removePrimitives(sequence, removeDimensions, true);
		}

		public virtual BlockDefinitionSession getSession() {
			return this.session;
		}

		/// <summary>
		/// Goes through getSession() so that a subclass override of it is honoured.
		/// </summary>
		public virtual void removeAssociatedExternalConstraints(BlockPrimitive source, ReferencePointUV refPoint) {
			BlockDefinitionSession session= this.getSession();
			session.recordRemoveExternalConstraints(source, refPoint);
		}

		/// <summary>
		/// Every element must be a ReferenceFigureUV, or the cast throws partway through and leaves
		/// the earlier ones already unfixed.
		/// </summary>
		public virtual void unfixGeometries(Sequence geometries) {
			ForwardIterator iter1=null;
			for (iter1=geometries.start(); !iter1.atEnd(); iter1.advance()) {
				ReferenceFigureUV refFigure = (ReferenceFigureUV)iter1.get();
				refFigure.unfix();
			}
		}

		/// <summary>
		/// The ID is set after the constraints are copied. The trimmed primitive then takes over
		/// the source's identity.
		/// </summary>
		public virtual void copyPrimaryConstraints(BlockPrimitive sourcePrimitive, BlockPrimitive targetPrimitive) {
			this.session.copyPrimaryConstraints(sourcePrimitive, targetPrimitive);
			targetPrimitive.setID(sourcePrimitive.getID());
		}
		
		/**
		*	Evaluates Circle primitive, sees if its center point and
		*	primary construction circle are fixed.  If so, 
		*	the corresponding figures of the trimmed primitive are fixed.
		*	@param source is the untrimmed object.
		*	@param target is the new, trimmed primitive.
		*/

		private void copyFixesInCirclePrimitive(BlockPrimitive source, BlockPrimitive target) {
			FigureUV sourceFig = source.getFigure();
			FigureUV targetFigure = target.getFigure();
			ReferenceFigureUV sourceCentroid = source.getReferencePointLocal(sourceFig.getCentroid());
			ReferenceFigureUV targetCentroid = target.getReferencePointLocal(targetFigure.getCentroid());
			ReferenceFigureUV sourcePrimeCircle = source.getPrimaryReferenceFigureLocal();
			ReferenceFigureUV targetPrimeCircle = target.getPrimaryReferenceFigureLocal();
			// Fixes are only added, never removed. A target that is already fixed is left alone,
			// and a fixed target is not unfixed when the source is free.
			if (sourceCentroid.isFixed() && !targetCentroid.isFixed()) {
				targetCentroid.fix();
			}
			if (sourcePrimeCircle.isFixed() && !targetPrimeCircle.isFixed()) {
				targetPrimeCircle.fix();
			}
		}

		/**
		*	Evaluates CircularArc primitive, sees if its center point,
		*	start point, end point and primary construction circle are fixed.  If so, 
		*	the corresponding figures of the trimmed primitive are fixed.
		*	@param source is the untrimmed object.
		*	@param target is the new, trimmed primitive.
		*/
		
		private void copyFixesInCircularArcPrimitive(BlockPrimitive source, BlockPrimitive target) {
			// These casts throw if the target figure is not the same arc type as the source.
			CircularArcUV sourceArc = (CircularArcUV)source.getFigure();
			CircularArcUV targetArc = (CircularArcUV)target.getFigure();
			ReferenceFigureUV sourceCircle = source.getPrimaryReferenceFigureLocal();
			ReferenceFigureUV targetCircle = target.getPrimaryReferenceFigureLocal();
			
			ReferenceFigureUV sourceCentroid = source.getReferencePointLocal(sourceArc.getCentroid());
			ReferenceFigureUV targetCentroid = target.getReferencePointLocal(targetArc.getCentroid());

			ReferenceFigureUV sourceStart = source.getReferencePointLocal(sourceArc.getStart());
			ReferenceFigureUV targetStart = target.getReferencePointLocal(targetArc.getStart());

			ReferenceFigureUV sourceEnd = source.getReferencePointLocal(sourceArc.getEnd());
			ReferenceFigureUV targetEnd = target.getReferencePointLocal(targetArc.getEnd());

			if (sourceCentroid.isFixed() && !targetCentroid.isFixed()) {
				targetCentroid.fix();
			}

			if (sourceCircle.isFixed() && !targetCircle.isFixed()) {
				targetCircle.fix();
			}
			
			if (sourceStart.isFixed() && !targetStart.isFixed()) {
				targetStart.fix();
			}

			if (sourceEnd.isFixed() && !targetEnd.isFixed()) {
				targetEnd.fix();
			}
		}

		/**
		*	Evaluates Ellipse primitive, sees if its center point and
		*	primary construction ellipse are fixed.  If so, 
		*	the corresponding figures of the trimmed primitive are fixed.
		*	@param source is the untrimmed object.
		*	@param target is the new, trimmed primitive.
		*/

		private void copyFixesInEllipsePrimitive(BlockPrimitive source, BlockPrimitive target) {
			FigureUV sourceFig = source.getFigure();
			FigureUV targetFigure = target.getFigure();
			ReferenceFigureUV sourceCentroid = source.getReferencePointLocal(sourceFig.getCentroid());
			ReferenceFigureUV targetCentroid = target.getReferencePointLocal(targetFigure.getCentroid());
			ReferenceFigureUV sourcePrimeEllipse = source.getPrimaryReferenceFigureLocal();
			ReferenceFigureUV targetPrimeEllipse = target.getPrimaryReferenceFigureLocal();
			if (sourceCentroid.isFixed() && !targetCentroid.isFixed()) {
				targetCentroid.fix();
			}
			if (sourcePrimeEllipse.isFixed() && !targetPrimeEllipse.isFixed()) {
				targetPrimeEllipse.fix();
			}
		}

		/**
		*	Evaluates EllipticalArc primitive, sees if its center point,
		*	start point, end point and primary construction ellipse are fixed.  If so, 
		*	the corresponding figures of the trimmed primitive are fixed.
		*	@param source is the untrimmed object.
		*	@param target is the new, trimmed primitive.
		*/
		
		private void copyFixesInEllipticalArcPrimitive(BlockPrimitive source, BlockPrimitive target) {
			EllipticalArcUV sourceArc = (EllipticalArcUV)source.getFigure();
			EllipticalArcUV targetArc = (EllipticalArcUV)target.getFigure();
			ReferenceFigureUV sourceEllipse = source.getPrimaryReferenceFigureLocal();
			ReferenceFigureUV targetEllipse = target.getPrimaryReferenceFigureLocal();
			
			ReferenceFigureUV sourceCentroid = source.getReferencePointLocal(sourceArc.getCentroid());
			ReferenceFigureUV targetCentroid = target.getReferencePointLocal(targetArc.getCentroid());

			ReferenceFigureUV sourceStart = source.getReferencePointLocal(sourceArc.getStart());
			ReferenceFigureUV targetStart = target.getReferencePointLocal(targetArc.getStart());

			ReferenceFigureUV sourceEnd = source.getReferencePointLocal(sourceArc.getEnd());
			ReferenceFigureUV targetEnd = target.getReferencePointLocal(targetArc.getEnd());

			if (sourceCentroid.isFixed() && !targetCentroid.isFixed()) {
				targetCentroid.fix();
			}

			if (sourceEllipse.isFixed() && !targetEllipse.isFixed()) {
				targetEllipse.fix();
			}
			
			if (sourceStart.isFixed() && !targetStart.isFixed()) {
				targetStart.fix();
			}

			if (sourceEnd.isFixed() && !targetEnd.isFixed()) {
				targetEnd.fix();
			}
		}

		/**
		*	Evaluates Line primitive, sees if its start and end points
		*	are fixed.  If any are fixed, set the corresponding ones 
		*	in the trimmed primitive to be fixed.
		*	@param source is the untrimmed object.
		*	@param target is the new, trimmed primitive.
		*/

		private void copyFixesInLinePrimitive(BlockPrimitive source, BlockPrimitive target) {
			FigureUV sourceFig = source.getFigure();
			FigureUV targetFigure = target.getFigure();
			ReferenceFigureUV sourceStart = source.getReferencePointLocal(sourceFig.getStart());
			ReferenceFigureUV targetStart = target.getReferencePointLocal(targetFigure.getStart());
			ReferenceFigureUV sourceEnd = source.getReferencePointLocal(sourceFig.getEnd());
			ReferenceFigureUV targetEnd = target.getReferencePointLocal(targetFigure.getEnd());
			if (sourceStart.isFixed() && !targetStart.isFixed()) {
				targetStart.fix();
			}
			if (sourceEnd.isFixed() && !targetEnd.isFixed()) {
				targetEnd.fix();
			}
		}

		/**
		*	Evaluates Spline primitive, sees if any of its points
		*	are fixed.  If so, set corresponding fixes 
		*	in the trimmed spline to those points.
		*	@param source is the untrimmed object.
		*	@param target is the new, trimmed spline.
		*/

		private void copyFixesInSplinePrimitive(BlockPrimitive source, BlockPrimitive target) {
			SplineUV sourceSpline = (SplineUV)source.getFigure();
			SplineUV targetSpline = (SplineUV)target.getFigure();
			// Index i is used on both splines, so the target must have at least as many point
			// holders as the source has mesh points. Otherwise at(i) runs past its end.
			for (int i = 0; i < sourceSpline.getMeshPoints().size(); i++) {
				ReferenceFigureUV sourcePtRef= null;
				ReferenceFigureUV targetPtRef= null;
				PointUV sourcePoint = ((OwnedPointHolderUV)sourceSpline.getPointHolders().at(i)).getPoint();
				PointUV targetPoint = ((OwnedPointHolderUV)targetSpline.getPointHolders().at(i)).getPoint();
				// A holder may have no point. A null on either side skips that index without
				// error.
				if (sourcePoint != null) {
					sourcePtRef = source.getReferencePointLocal(sourcePoint);
				}
				if (targetPoint != null) {
					targetPtRef = target.getReferencePointLocal(targetPoint);
				}
				// Fixes are only carried when both reference points exist, the source is fixed and
				// the target is not yet fixed.
				if (sourcePtRef != null && sourcePtRef.isFixed() && targetPtRef != null && !targetPtRef.isFixed()) {
					targetPtRef.fix();
				}
			}
		}

	}
} //end namespace
