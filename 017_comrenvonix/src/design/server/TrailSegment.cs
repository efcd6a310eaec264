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
	/// <summary>
	/// One step of a trail. Segments start visible, and startPoint must be set before figures can
	/// be built from it.
	/// </summary>
	public abstract class TrailSegment : ReplicatableObject, ITrailSegment
	{
		public PointXYZ startPoint = null;
		private TrailDefinition parent;
		private bool are;

		public TrailSegment(TrailDefinition definition)
			: base()
		{
			parent = definition;
			are = true;
		}

		public virtual TrailDefinition getParent()
		{
			TrailDefinition returnable = this.parent;
			return returnable;
		}

		/// <summary>
		/// Same object as getParent, exposed through the remote interface type.
		/// </summary>
		public virtual ITrailDefinition getRemoteParent()
		{
			ITrailDefinition returnable = (ITrailDefinition)(this.parent);
			return returnable;
		}

		public virtual bool isVisible()
		{
			bool returnable = this.are;
			return returnable;
		}

		/// <summary>
		/// The base class only records the point and returns null; subclasses return the segment's
		/// end point so that calls can be chained.
		/// </summary>
		public virtual PointXYZ setStartPoint(PointXYZ startPoint)
		{
			this.startPoint = startPoint;
			PointXYZ returnable = null;
			return returnable;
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
			TrailDefinition returnable = parent;
			return returnable;
		}

		// Methods that have to be implemented by derived classes
		public abstract override object MemberwiseClone();

		public abstract FigureXYZ getFigure();

		public abstract FigureUV getProjectedFigure(PlaneXYZ projectionPlane);

		public abstract TransformXYZ getTransform();

		public abstract void scale(double inputScale);
	}
}
