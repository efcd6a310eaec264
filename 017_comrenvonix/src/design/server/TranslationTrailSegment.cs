using System.Runtime.Remoting;
using com.fenvovio.jgl;
using com.renvonix.design;
using com.renvonix.design.ops;
using com.renvonix.geometry;
using com.renvonix.topology;
using com.renvonix.topology.server;

namespace com.renvonix.design.server
{
	/// <summary>
	/// Straight move by a vector; the line drawn runs from startPoint to startPoint plus the
	/// vector.
	/// </summary>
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
		/// The clone shares the vector, parent and start point with the source, but keeps its own
		/// visibility flag.
		/// </summary>
		public override object MemberwiseClone()
		{
			TranslationTrailSegment newSegment = new TranslationTrailSegment(this.getVector(), this.getParent());
			newSegment.setVisible(this.isVisible());
			newSegment.startPoint = startPoint;
			object copy = newSegment;
			return copy;
		}

		/// <summary>
		/// Non-parallel vectors are silently ignored, so only collinear moves accumulate.
		/// </summary>
		public virtual void addTranslation(VectorXYZ newVector)
		{
			VectorXYZ trailVector = getVector();
			if (!trailVector.isParallel(newVector))
			{
				return ;
			}
			setVector(trailVector.add(newVector));
		}

		public override FigureXYZ getFigure()
		{
			FigureXYZ returnable = new LineXYZ(startPoint, this.getVector());
			return returnable;
		}

		public override FigureUV getProjectedFigure(PlaneXYZ projectionPlane)
		{
			LineXYZ transFigure = (LineXYZ)(this.getFigure());
			PointUV projectedStart = projectionPlane.mapXYZtoUV(transFigure.getStart());
			PointUV projectedEnd = projectionPlane.mapXYZtoUV(transFigure.getEnd());
			FigureUV returnable = new LineUV(projectedStart, projectedEnd);
			return returnable;
		}

		public override TransformXYZ getTransform()
		{
			TransformXYZ returnable = TransformXYZ.newTranslation(vector);
			return returnable;
		}

		public virtual VectorXYZ getVector()
		{
			VectorXYZ retVal = vector;
			return retVal;
		}

		/// <summary>
		/// Replaces the vector with a scaled one; for example, a scale of 2 turns (1,0,0) into
		/// (2,0,0).
		/// </summary>
		public override void scale(double inputScale)
		{
			if (vector != null)
			{
				vector = vector.scale(inputScale);
			}
		}

		/// <summary>
		/// Returns the end point, so chained calls place each segment where the previous one ended.
		/// </summary>
		public override PointXYZ setStartPoint(PointXYZ startPoint)
		{
			LineXYZ asLine = new LineXYZ(startPoint, this.getVector());
			base.setStartPoint(startPoint);
			PointXYZ endPoint = asLine.getEnd();
			return endPoint;
		}

		public virtual void setVector(VectorXYZ inputVector)
		{
			vector = inputVector;
		}
	}
}
