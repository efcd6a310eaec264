using com.renvonix.geometry;
using com.renvonix.design;
using com.renvonix.design.ops;
using com.renvonix.topology;

namespace com.renvonix.design.server
{
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/design/IDesignVertexAxis;")]
	public sealed partial class DesignVertexAxis : DesignAxis, IDesignVertexAxis
	{
		private OperationTargetProxy firstProxy;
		private OperationTargetProxy secondProxy;

		/// <summary> Main constructor.
		/// 
		/// </summary>
		/// <param name="workspace">The workspace that owns the axis.
		/// </param>
		/// <param name="axis">The axis.
		/// </param>
		/// <param name="firstProxy">Identifies the vertex that forms one end of the special axis.
		/// </param>
		/// <param name="secondProxy">Identifies the vertex that forms the other end of the special axis.
		/// </param>
		/// <param name="name">The name of the axis.
		/// 
		/// </param>
		public DesignVertexAxis(DesignWorkspace workspace, AxisXYZ axis, OperationTargetProxy firstProxy, OperationTargetProxy secondProxy, System.String name):base(workspace, axis, name)
		{
			this.firstProxy = firstProxy;
			this.secondProxy = secondProxy;
		}
		
		/// <summary> Constructs an axis from the transforms and the producers.
		/// 
		/// </summary>
		/// <param name="firstTransform">Transform for the first vertex.
		/// 
		/// </param>
		/// <param name="firstProducer">First vertex that defines the axis.
		/// 
		/// </param>
		/// <param name="secondTransform">Transform for the second vertex.
		/// 
		/// </param>
		/// <param name="secondProducer">Second vertex that defines the axis.
		/// 
		/// </param>
		public static AxisXYZ newAxis(TransformXYZ firstTransform, IVertex firstProducer, TransformXYZ secondTransform, IVertex secondProducer)
		{
			// Each vertex point is moved by its own transform before the axis is built, so the two
			// vertices may lie in different frames. Returns null if either vertex is missing.
			return (firstProducer == null || secondProducer == null)?null:new AxisXYZ(firstTransform.transform(firstProducer.getPoint()), secondTransform.transform(secondProducer.getPoint()));
		}

		public IDesignMember getFirstVertexMember()
		{
			// Reads through the proxy given at construction.
			return firstProxy.getMemberOriginal();
		}
		
		public IDesignMember getSecondVertexMember()
		{
			return secondProxy.getMemberOriginal();
		}
		
		public OperationTargetProxy getFirstVertexProxy()
		{
			return firstProxy;
		}
		
		public OperationTargetProxy getSecondVertexProxy()
		{
			return secondProxy;
		}

		/// <summary> Updates the axis from the two vertex targets and their transforms.
		/// 
		/// </summary>
		public override void  updateAxis()
		{
			// Both ends are recomputed from the current vertex targets and proxy transforms.
			AxisXYZ axis = newAxis(firstProxy.getTransform(), getFirstVertexTarget(), secondProxy.getTransform(), getSecondVertexTarget());
			// When either vertex cannot be resolved, the previous axis is kept rather than
			// cleared.
			if (axis != null)
			{
				setAxis(axis);
			}
		}

		public com.renvonix.topology.IVertex getFirstVertexTarget()
		{
			return (com.renvonix.topology.IVertex)firstProxy.findTopologyTarget(getWorkspace());
		}

		public com.renvonix.topology.IVertex getSecondVertexTarget()
		{
			return (com.renvonix.topology.IVertex)secondProxy.findTopologyTarget(getWorkspace());
		}
	}
}
