using com.renvonix.geometry;
using com.renvonix.design;
using com.renvonix.design.ops;
using com.renvonix.topology;

namespace com.renvonix.design.server
{
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/design/IDesignSymmetryAxis;")]
	public sealed partial class DesignSymmetryAxis:DesignAxis, IDesignSymmetryAxis
	{
		private OperationTargetProxy axisProxy;

		/// <summary> Main constructor.
		/// 
		/// </summary>
		/// <param name="workspace">The workspace that owns the axis.
		/// </param>
		/// <param name="axis">The axis.
		/// </param>
		/// <param name="axisProxy">The identification for the surface that has
		/// the axis of symmetry.
		/// </param>
		/// <param name="name">The name of the axis.
		/// 
		/// </param>
		public DesignSymmetryAxis(DesignWorkspace workspace, AxisXYZ axis, OperationTargetProxy axisProxy, System.String name):base(workspace, axis, name)
		{
			this.axisProxy = axisProxy;
		}

		/// <summary> Constructs an axis from the transform and the producer.
		/// 
		/// </summary>
		/// <param name="axisTransform">Transform on the surface.
		/// 
		/// </param>
		/// <param name="axisProducer">Surface on which the axis of symmetry resides.
		/// 
		/// </param>
		public static AxisXYZ newAxis(TransformXYZ axisTransform, ITopologyObject axisProducer)
		{
			// Returns null when the producer cannot report a symmetry axis. Otherwise the symmetry
			// axis is moved into place by the transform.
			return (axisProducer is IGeometrySource)?axisTransform.transform(((IGeometrySource) axisProducer).getSymmetryAxis()):null;
		}
		
		public IDesignMember getSymmetryMember()
		{
			// Returns null when no proxy was given.
			return (axisProxy == null)?null:axisProxy.getMemberOriginal();
		}
		
		public OperationTargetProxy getSymmetryProxy()
		{
			return axisProxy;
		}

		/// <summary> Updates the axis from the symmetry target and its transform.
		/// 
		/// </summary>
		public override void  updateAxis()
		{
			// A null result leaves the current axis in place, so an unusable target never clears
			// the axis.
			AxisXYZ axis = newAxis((axisProxy != null)?axisProxy.getTransform():null, getSymmetryTarget());
			if (axis != null)
			{
				setAxis(axis);
			}
		}

		/// <summary>The face or edge whose symmetry axis this is; null without a reference.</summary>
		public com.renvonix.topology.ITopologyObject getSymmetryTarget()
		{
			return axisProxy == null ? null : axisProxy.findTopologyTarget(getWorkspace());
		}
	}
}
