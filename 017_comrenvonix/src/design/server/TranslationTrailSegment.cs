/*
 * Represents one straight move of a trail by a fixed vector, giving a translation transform for
 * the trail's total. getFigure and getProjectedFigure build their line from startPoint as last set
 * by setStartPoint.
 */
using System.Runtime.Remoting;
using com.fenvovio.jgl;
using com.renvonix.design;
using com.renvonix.design.ops;
using com.renvonix.geometry;
using com.renvonix.topology;
using com.renvonix.topology.server;

namespace com.renvonix.design.server
{
	public class TranslationTrailSegment : TrailSegment
	{
		private VectorXYZ vector;

		public TranslationTrailSegment(VectorXYZ vector)
			: base(null)
		{
			this.vector = vector;
		}

		public TranslationTrailSegment(VectorXYZ vector, TrailDefinition definition)
			: base(definition)
		{
			this.vector = vector;
		}

		/// <summary>
		/// The copy takes the same vector, parent and start point as this segment and keeps its
		/// visibility.
		/// </summary>
		public override object MemberwiseClone()
		{
			TranslationTrailSegment newSegment = new TranslationTrailSegment(this.getVector(), this.getParent());
			newSegment.setVisible(this.isVisible());
			newSegment.startPoint = startPoint;
			return newSegment;
		}

		public virtual void addTranslation(VectorXYZ newVector)
		{
			VectorXYZ trailVector = getVector();
			// A non-parallel vector is ignored rather than folded in, so the segment stays a
			// single straight move.
			if (!trailVector.isParallel(newVector))
			{
				return ;
			}
			setVector(trailVector.add(newVector));
		}

		public override FigureXYZ getFigure()
		{
			return new LineXYZ(startPoint, this.getVector());
		}

		public override FigureUV getProjectedFigure(PlaneXYZ projectionPlane)
		{
			LineXYZ transFigure = (LineXYZ)(this.getFigure());
			PointUV projectedStart = projectionPlane.mapXYZtoUV(transFigure.getStart());
			PointUV projectedEnd = projectionPlane.mapXYZtoUV(transFigure.getEnd());
			return new LineUV(projectedStart, projectedEnd);
		}

		public override TransformXYZ getTransform()
		{
			return TransformXYZ.newTranslation(vector);
		}

		public virtual VectorXYZ getVector()
		{
			return vector;
		}

		public override void scale(double inputScale)
		{
			if (vector != null)
			{
				vector = vector.scale(inputScale);
			}
		}

		public override PointXYZ setStartPoint(PointXYZ startPoint)
		{
			LineXYZ asLine = new LineXYZ(startPoint, this.getVector());
			base.setStartPoint(startPoint);
			// Returns the end of the line from the new start along the vector, which the caller
			// can pass on as the next segment's start.
			return asLine.getEnd();
		}

		public virtual void setVector(VectorXYZ inputVector)
		{
			vector = inputVector;
		}
	}
}
