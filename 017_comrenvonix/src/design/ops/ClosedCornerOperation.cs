/*
 * Adds a closed corner at one edge of the part. At execution, it resolves the edge from its proxy
 * and asks the solid body factory to build a corner solid from the part's body, that edge and the
 * joint type. The result is then united with the state's body. The operation has no transformed or
 * mirrored copy, because copyTransform and mirror both return null.
 */
using com.fenvovio.jgl;
using com.renvonix.geometry;
using com.renvonix.topology;
using com.renvonix.design;
using com.renvonix.design.server;
using com.renvonix.design.SM;
using com.renvonix.topology.server;

#pragma warning disable 108, 114

namespace com.renvonix.design.ops
{
	public class ClosedCornerOperation : TopologyOperation , IClosedCornerOperation{

		private OperationTargetProxy edgeProxy;
		/// <summary>
		/// Joint type, passed unchanged to the factory and returned by getCornerType.
		/// </summary>
		private int jointType;

		public ClosedCornerOperation(DesignWorkspace workspace,  OperationTargetProxy edgeProxy, int jointType) : base(workspace) {
			this.edgeProxy = edgeProxy;
			this.jointType = jointType;
		}

/** @java.lang.Override */
		public override TopologyOperation copyTransform(TransformXYZ transform) {
			TopologyOperation resultOp = null;
			// since there is no selection, it doesn't copyTransform
			return resultOp;
		}


		public virtual int getCornerType() {
			return jointType;
		}


		public virtual OperationTargetProxy getEdgeProxy() {
			return edgeProxy;
		}


/** @java.lang.Override */
		public override Sequence getTargetProxies() {
			Sequence resultSeq = base.getTargetProxies();
			// The edge proxy is appended so the edge is reported along with the base targets.
			resultSeq.add(edgeProxy);
			return resultSeq;
		}


/**
 * @java.lang.Override
 * @com.ms.vjsharp.cor.JavaFlags 4
 */
		public override void executePart(DesignPartState state, TopologyTransaction transaction) /*throws com/renvonix/topology/TopologyException*/ {
			// executePart gives us an empty closed corner we need to add to the part.

			DesignPart part = (DesignPart) getWorkspace().getOwnedDesignLocal();
			SolidBody product = part.getSolidBodyLocal();
			IEdge edge = (IEdge) edgeProxy.findTopologyTarget(getWorkspace());
			// The corner is built against the workspace part's own body, not the state's body that
			// receives it.
			SolidBody corner = SolidBodyFactory.getSingleton().createClosedCorner(transaction, product, edge, jointType);
			SolidBody baseBody = state.getSolidBody();
			// The union runs only when both the state body and the corner exist; otherwise the
			// state is left as it is.
			if ((baseBody != null) && (corner != null))
				baseBody.applyBoolean(transaction, BooleanOperator.UNION_OPERATOR, corner);

		}


/** @java.lang.Override */
		public override TopologyOperation mirror(PlaneXYZ plane) {
			// Mirroring produces no operation, the same as copyTransform.
			return null;
		}



	}
}
