using System;
using System.Windows.Forms;

using com.ms.com;
using com.ms.win32;
using com.ms.dll;
using java.awt;
using com.ms.vjsharp;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;

using com.fenvovio.jgl;

using com.renvonix;

using com.renvonix.drawing;

// START USING STATEMENTS

// END USING STATEMENTS


namespace com.renvonix.drawing.server
{
	/// <summary>
	/// Links a segment's operation proxy to its header properties; the segment itself is not
	/// serialized.
	/// </summary>
	[Serializable()]
	public class ProjectedSegmentPropertyAdapter
	{
		private com.renvonix.design.ops.OperationTargetProxy segmentProxy;
		private com.renvonix.engineering.EntityHeaderProperties headerProperties;
		/// <summary>
		/// Null after reading and when made by the two-argument constructor, until setSegment is
		/// called.
		/// </summary>
		[JavaFlags(130)]
		[NonSerialized()]
		private IProjectedSegment segment;
		public ProjectedSegmentPropertyAdapter(com.renvonix.design.ops.OperationTargetProxy segmentProxy, com.renvonix.engineering.EntityHeaderProperties headerProperties) : this(segmentProxy, headerProperties, null)
		{
		}
		public ProjectedSegmentPropertyAdapter(com.renvonix.design.ops.OperationTargetProxy segmentProxy, com.renvonix.engineering.EntityHeaderProperties headerProperties, ProjectedSegment projectedSegment)
		{
			this.segment = null;
			this.segmentProxy = segmentProxy;
			this.headerProperties = headerProperties;
			this.segment = projectedSegment;
		}
		public virtual com.renvonix.engineering.EntityHeaderProperties getHeaderProperties()
		{
			return headerProperties;
		}
		public virtual IProjectedSegment getSegmentReference()
		{
			return segment;
		}
		public virtual com.renvonix.design.ops.OperationTargetProxy getSegmentProxy()
		{
			return segmentProxy;
		}
		public virtual void setHeaderProperties(com.renvonix.engineering.EntityHeaderProperties headerProperties)
		{
			this.headerProperties = headerProperties;
		}
		/// <summary>
		/// The segment in the view that the proxy names. With useCachedIdentifier the segment
		/// already held is returned when there is one; otherwise the proxy is resolved in the view
		/// and the result is held. Null when the view holds no such segment.
		/// </summary>
		public virtual IProjectedSegment getSegment(DrawingView view, bool useCachedIdentifier)
		{
			if (useCachedIdentifier && segment != null)
			{
				return segment;
			}
			com.fenvovio.jgl.Sequence targets = segmentProxy.findProjectionTarget(view);
			segment = (targets != null && !targets.isEmpty() && targets.front() is IProjectedSegment) ? (IProjectedSegment)targets.front() : null;
			return segment;
		}
		public virtual void setSegment(IProjectedSegment inputSegment)
		{
			this.segment = inputSegment;
		}
	}
}
