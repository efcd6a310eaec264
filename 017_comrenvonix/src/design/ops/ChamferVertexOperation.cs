/*
 * Chamfers vertices with three setback distances and a version number, all passed as they are to
 * the topology container's chamferVertices. The operation keeps its own list of target proxies.
 * getVertices resolves those proxies against the workspace's solid body at execution time, and
 * executePart loads the resulting vertices into a transaction-scoped container before chamfering.
 * copyTransform and mirror rebuild the operation over transformed or reflected targets, with
 * copies of the three setbacks and the same version.
 */
using System;
namespace com.renvonix.design.ops
{
	
	
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/design/IChamferVertexOperation;")]
	public class ChamferVertexOperation:TopologyOperation, IChamferVertexOperation
	{
		private com.fenvovio.jgl.Sequence targetProxies;
		private com.renvonix.parametrics.server.DoubleParameter setback1;
		private com.renvonix.parametrics.server.DoubleParameter setback2;
		private com.renvonix.parametrics.server.DoubleParameter setback3;
		private int version;
		
		/// <summary>
		/// Convenience form that sets version to 0.
		/// </summary>
		public ChamferVertexOperation(com.renvonix.design.server.DesignWorkspace workspace, com.fenvovio.jgl.Sequence targetProxies, com.renvonix.parametrics.server.DoubleParameter setback1, com.renvonix.parametrics.server.DoubleParameter setback2, com.renvonix.parametrics.server.DoubleParameter setback3):this(workspace, targetProxies, setback1, setback2, setback3, 0)
		{
		}
		
		
		/// <summary>
		/// The proxies are copied into a new Array, so adding to or removing from the caller's
		/// sequence later does not change this operation's targets. All three setbacks are claimed
		/// with setOwner and so must be non-null.
		/// </summary>
		public ChamferVertexOperation(com.renvonix.design.server.DesignWorkspace workspace, com.fenvovio.jgl.Sequence targetProxies, com.renvonix.parametrics.server.DoubleParameter setback1, com.renvonix.parametrics.server.DoubleParameter setback2, com.renvonix.parametrics.server.DoubleParameter setback3, int version):base(workspace)
		{
			this.targetProxies = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.algorithms.Copying.copy(targetProxies, this.targetProxies);
			this.setback1 = setback1;
			this.setback2 = setback2;
			this.setback3 = setback3;
			this.version = version;
			setback1.setOwner(this);
			setback2.setOwner(this);
			setback3.setOwner(this);
		}
		
		
		/// <summary>
		/// The order is base parameters first, then setback1, setback2 and setback3.
		/// </summary>
		public override com.fenvovio.jgl.Sequence getParameters()
		{
			com.fenvovio.jgl.Sequence result = base.getParameters();
			result.add(setback1);
			result.add(setback2);
			result.add(setback3);
			return result;
		}
		
		
		public  override TopologyOperation copyTransform(com.renvonix.geometry.TransformXYZ transform)
		{
			// version is carried over unchanged, so the copy chamfers with the same version as the
			// source.
			TopologyOperation result = new ChamferVertexOperation(getWorkspace(), TopologyOperation.copyTransformTargets(transform, getTargetProxies()), setback1.copy(), setback2.copy(), setback3.copy(), version);
			
			return result;
		}
		
		
		public  override TopologyOperation mirror(com.renvonix.geometry.PlaneXYZ plane)
		{
			TopologyOperation result = new ChamferVertexOperation(getWorkspace(), TopologyOperation.mirrorTargets(plane, getTargetProxies()), setback1.copy(), setback2.copy(), setback3.copy(), version);
			
			return result;
		}
		
		
		public virtual com.renvonix.parametrics.IDoubleParameter getSetback1()
		{
			com.renvonix.parametrics.IDoubleParameter result = setback1;
			
			return result;
		}
		
		
		public virtual com.renvonix.parametrics.IDoubleParameter getSetback2()
		{
			com.renvonix.parametrics.IDoubleParameter result = setback2;
			
			return result;
		}
		
		
		public virtual com.renvonix.parametrics.IDoubleParameter getSetback3()
		{
			com.renvonix.parametrics.IDoubleParameter result = setback3;
			
			return result;
		}
		
		
		public virtual int getVersion()
		{
			int result = version;
			
			return result;
		}
		
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public  override void  executePart(com.renvonix.design.server.DesignPartState state, com.renvonix.topology.server.TopologyTransaction transaction)
		{
			com.renvonix.topology.server.TopologyContainer workingVertices = transaction.getContext().newContainer();
			// Vertices are resolved again on every execution, so they follow the current solid
			// body.
			workingVertices.addAll(getVertices());
			
			workingVertices.chamferVertices(transaction, setback1.getDoubleValue(), setback2.getDoubleValue(), setback3.getDoubleValue(), version);
		}
		
		
		/// <summary>
		/// Appends this operation's own proxies after whatever the base class supplies.
		/// </summary>
		public override com.fenvovio.jgl.Sequence getTargetProxies()
		{
			com.fenvovio.jgl.Sequence result = base.getTargetProxies();
			com.fenvovio.jgl.algorithms.Copying.copy(targetProxies, result);
			
			return result;
		}
		
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual com.fenvovio.jgl.Container getVertices()
		{
			// Returned empty when the owned design is not a DesignPart.
			com.fenvovio.jgl.Sequence vertices = new com.fenvovio.jgl.Array();
			com.renvonix.design.server.Design design = getWorkspace().getOwnedDesignLocal();
			if (design is com.renvonix.design.server.DesignPart)
			{
				com.renvonix.topology.server.SolidBody solidBody = ((com.renvonix.design.server.DesignPart) design).getSolidBodyLocal();
				if (solidBody == null)
				{
					// A part with no solid body raises an exception rather than yielding an empty
					// list.
					throw new TopologyOperation.SolidBodyNotFoundException(this);
				}
				
				com.fenvovio.jgl.ForwardIterator proxyIter = targetProxies.start();
				while (!proxyIter.atEnd())
				{
					// Proxies are resolved in stored order, so the vertex order follows
					// targetProxies.
					OperationTargetProxy proxy = (OperationTargetProxy) proxyIter.nextElement();
					com.renvonix.topology.ITopologyObject target = proxy.findTopologyTarget(getWorkspace());
					vertices.add(target);
				}
			}
			
			return vertices;
		}
	}
}
