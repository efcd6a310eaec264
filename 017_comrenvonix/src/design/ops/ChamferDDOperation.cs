/*
 * Defines a chamfer operation on a set of edges that takes one of three parameter shapes: a single
 * setback used on both sides, a left and right setback pair, or a left setback with an angle. The
 * constructor chosen fixes the shape, so at most one of rightSetback and angle is ever set. Every
 * other method branches on those two nulls to rebuild or apply the same shape. executePart gathers
 * the target edges, passing the tangent-propagation flag, and hands them to executeChamferDD,
 * which chamfers them inside the given topology transaction. copyTransform and mirror build a new
 * operation of the same shape over moved or reflected targets.
 */
namespace com.renvonix.design.ops
{
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/design/IChamferDDOperation;")]
	public class ChamferDDOperation:MultipleEdgeOperation, IChamferDDOperation
	{
		private bool tangentPropagate = false;
		private com.renvonix.parametrics.server.DoubleParameter leftSetback;
		private com.renvonix.parametrics.server.DoubleParameter rightSetback;
		private com.renvonix.parametrics.server.AngleParameter angle;
		
		
		/// <summary>
		/// Two-setback form, with angle left null. Both setbacks are claimed through setOwner, so
		/// neither may be null.
		/// </summary>
		public ChamferDDOperation(com.renvonix.design.server.DesignWorkspace workspace, com.fenvovio.jgl.Sequence topologyObjects, com.renvonix.parametrics.server.DoubleParameter leftSetback, com.renvonix.parametrics.server.DoubleParameter rightSetback, bool tangentPropagate):base(workspace, topologyObjects)
		{
			this.leftSetback = leftSetback;
			this.rightSetback = rightSetback;
			this.tangentPropagate = tangentPropagate;
			angle = null;
			leftSetback.setOwner(this);
			rightSetback.setOwner(this);
		}
		
		
		/// <summary>
		/// Setback-and-angle form. rightSetback stays null, so executeChamferDD takes its angle
		/// branch.
		/// </summary>
		public ChamferDDOperation(com.renvonix.design.server.DesignWorkspace workspace, com.fenvovio.jgl.Sequence topologyObjects, com.renvonix.parametrics.server.DoubleParameter leftSetback, com.renvonix.parametrics.server.AngleParameter angle, bool tangentPropagate):base(workspace, topologyObjects)
		{
			this.leftSetback = leftSetback;
			rightSetback = null;
			this.tangentPropagate = tangentPropagate;
			this.angle = angle;
			leftSetback.setOwner(this);
			angle.setOwner(this);
		}
		
		
		/// <summary>
		/// Single-setback form. With both rightSetback and angle null, executeChamferDD applies
		/// this one value as both distances.
		/// </summary>
		public ChamferDDOperation(com.renvonix.design.server.DesignWorkspace workspace, com.fenvovio.jgl.Sequence topologyObjects, com.renvonix.parametrics.server.DoubleParameter setback, bool tangentPropagate):base(workspace, topologyObjects)
		{
			leftSetback = setback;
			rightSetback = null;
			this.tangentPropagate = tangentPropagate;
			angle = null;
			leftSetback.setOwner(this);
		}
		
		
		/// <summary>
		/// Appends leftSetback to the base list, then whichever of rightSetback or angle is set.
		/// For example, the single-setback form adds one entry and the other two forms add two.
		/// </summary>
		public override com.fenvovio.jgl.Sequence getParameters()
		{
			com.fenvovio.jgl.Sequence result = base.getParameters();
			result.add(leftSetback);
			if (rightSetback != null)
			{
				result.add(rightSetback);
			}
			if (angle != null)
			{
				result.add(angle);
			}
			
			return result;
		}
		
		
		public virtual com.renvonix.parametrics.IDoubleParameter getLeftSetback()
		{
			com.renvonix.parametrics.IDoubleParameter result = leftSetback;
			
			return result;
		}
		
		
		public virtual com.renvonix.parametrics.IDoubleParameter getRightSetback()
		{
			com.renvonix.parametrics.IDoubleParameter result = rightSetback;
			
			return result;
		}
		
		
		public virtual com.renvonix.parametrics.IAngleParameter getAngle()
		{
			com.renvonix.parametrics.IAngleParameter result = angle;
			
			return result;
		}
		
		
		public virtual bool getTangentPropagate()
		{
			bool result = tangentPropagate;
			
			return result;
		}
		
		
		/// <summary>
		/// Picks the constructor that matches this operation's shape, so the result keeps the same
		/// parameter layout. It is given the copy() of each parameter, which its constructor then
		/// claims with setOwner.
		/// </summary>
		public  override TopologyOperation copyTransform(com.renvonix.geometry.TransformXYZ transform)
		{
			TopologyOperation result;
			if (angle == null)
			{
				if (rightSetback == null)
				{
					result = new ChamferDDOperation(getWorkspace(), TopologyOperation.copyTransformTargets(transform, getTargetProxies()), leftSetback.copy(), tangentPropagate);
				}
				else
				{
					result = new ChamferDDOperation(getWorkspace(), TopologyOperation.copyTransformTargets(transform, getTargetProxies()), leftSetback.copy(), rightSetback.copy(), tangentPropagate);
				}
			}
			else
			{
				result = new ChamferDDOperation(getWorkspace(), TopologyOperation.copyTransformTargets(transform, getTargetProxies()), leftSetback.copy(), angle.copy(), tangentPropagate);
			}
			
			return result;
		}
		
		
		/// <summary>
		/// Makes the same shape-preserving choice as copyTransform, but the targets are reflected
		/// through the plane.
		/// </summary>
		public  override TopologyOperation mirror(com.renvonix.geometry.PlaneXYZ plane)
		{
			TopologyOperation result;
			if (angle == null)
			{
				if (rightSetback == null)
				{
					result = new ChamferDDOperation(getWorkspace(), TopologyOperation.mirrorTargets(plane, getTargetProxies()), leftSetback.copy(), tangentPropagate);
				}
				else
				{
					result = new ChamferDDOperation(getWorkspace(), TopologyOperation.mirrorTargets(plane, getTargetProxies()), leftSetback.copy(), rightSetback.copy(), tangentPropagate);
				}
			}
			else
			{
				result = new ChamferDDOperation(getWorkspace(), TopologyOperation.mirrorTargets(plane, getTargetProxies()), leftSetback.copy(), angle.copy(), tangentPropagate);
			}
			
			return result;
		}
		
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void  executeChamferDD(com.renvonix.design.server.DesignPartState state, com.renvonix.topology.server.TopologyTransaction transaction, com.fenvovio.jgl.Container targetEdges)
		{
			// The targets are loaded into a new container from the transaction's context, and
			// chamferEdges is called on that container.
			com.renvonix.topology.server.TopologyContainer workingEdges = transaction.getContext().newContainer();
			workingEdges.addAll(targetEdges);
			if (angle == null)
			{
				if (rightSetback == null)
				{
					// The single setback is passed as both distances. The trailing flag is false
					// whenever the second value is a distance, and true only in the angle branch,
					// where the second value is in radians.
					workingEdges.chamferEdges(transaction, leftSetback.getDoubleValue(), leftSetback.getDoubleValue(), false);
				}
				else
				{
					workingEdges.chamferEdges(transaction, leftSetback.getDoubleValue(), rightSetback.getDoubleValue(), false);
				}
			}
			else
			{
					java.lang.Integer[] ids = new java.lang.Integer[1];
					TopologyOperation.flagCreatedTopology(ids, transaction, state);
					// The angle is converted to radians before it is handed over in place of the
					// second distance.
					workingEdges.chamferEdges(transaction, leftSetback.getDoubleValue(), angle.getAngle().getRadians(), true);
			}
		}
		
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		public override void  executePart(com.renvonix.design.server.DesignPartState state, com.renvonix.topology.server.TopologyTransaction transaction)
		{
			// Edges come from the target proxies, with tangentPropagate passed to getEdges and the
			// second argument fixed at false.
			com.fenvovio.jgl.Container workingEdges = getEdges(tangentPropagate, false);
			
			executeChamferDD(state, transaction, workingEdges);
		}
	}
}
