/*
 * Abstract base for one step of a trail. It holds its owning TrailDefinition, a visibility flag
 * and a start point, and subclasses supply the figure, projected figure, transform and scaling.
 */
using System.Runtime.Remoting;
using com.fenvovio.jgl;
using com.renvonix.design;
using com.renvonix.design.ops;
using com.renvonix.geometry;
using com.renvonix.topology;
using com.renvonix.topology.server;
using com.renvonix.net.collaboration;

namespace com.renvonix.design.server
{
	public abstract class TrailSegment : ReplicatableObject, ITrailSegment
	{
		public PointXYZ startPoint = null;
		private TrailDefinition parent;
		/// <summary>
		/// Visibility flag read by isVisible; new segments start visible.
		/// </summary>
		private bool are;

		public TrailSegment(TrailDefinition definition)
			: base()
		{
			parent = definition;
			are = true;
		}

		public virtual TrailDefinition getParent()
		{
			return this.parent;
		}

		public virtual ITrailDefinition getRemoteParent()
		{
			return this.parent;
		}

		public virtual bool isVisible()
		{
			return this.are;
		}

		/// <summary>
		/// The base only stores the point and returns null. Subclasses may instead return where the
		/// segment ends, so callers can chain start points.
		/// </summary>
		public virtual PointXYZ setStartPoint(PointXYZ startPoint)
		{
			this.startPoint = startPoint;
			return null;
		}

		public virtual void setVisible(bool visibility)
		{
			are = visibility;
		}

		public virtual void setParent(TrailDefinition newParent)
		{
			parent = newParent;
		}

		public virtual TrailDefinition getTrailDefinition()
		{
			return parent;
		}

		// Methods that have to be implemented by derived classes
		public abstract override object MemberwiseClone();

		public abstract FigureXYZ getFigure();

		public abstract FigureUV getProjectedFigure(PlaneXYZ projectionPlane);

		public abstract TransformXYZ getTransform();

		public abstract void scale(double inputScale);
	}
}
