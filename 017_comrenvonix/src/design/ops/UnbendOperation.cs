/*
 * Describes a sheet-metal unbend as a topology operation made of a fixed reference face proxy and
 * a sequence of bend-face proxies. executePart resolves those proxies against the workspace, reads
 * the sheet thickness from the part's sheet-metal anchor and calls unbend on the part's local
 * solid body. The constructor marks the operation as not patternable.
 */
namespace com.renvonix.design.ops {
	using System;
	
	
	[com.ms.vjsharp.cor.JavaInterfaces(@"1;com/renvonix/design/SM/IUnbendOperation;")]
	public class UnbendOperation : com.renvonix.design.ops.TopologyOperation, com.renvonix.design.SM.IUnbendOperation {
		
		private com.fenvovio.jgl.Sequence targetProxies;
		
		private com.renvonix.design.ops.OperationTargetProxy referenceFaceProxy;
		
		public UnbendOperation(com.renvonix.design.server.DesignWorkspace workspace, com.renvonix.design.ops.OperationTargetProxy referenceFaceProxy, com.fenvovio.jgl.Sequence targetProxies) : 
				base(workspace) {
			this.targetProxies = new com.fenvovio.jgl.Array();
			setIsPatternable(false);
			this.targetProxies = targetProxies;
			this.referenceFaceProxy = referenceFaceProxy;
		}
		
		public override com.renvonix.design.ops.TopologyOperation copyTransform(com.renvonix.geometry.TransformXYZ transform) {
			com.renvonix.design.ops.TopologyOperation copy;
			copy = null;
			return copy;
		}
		
		public override com.renvonix.design.ops.TopologyOperation mirror(com.renvonix.geometry.PlaneXYZ plane) {
			com.renvonix.design.ops.TopologyOperation mirrored;
			mirrored = null;
			return mirrored;
		}
		
		/// <summary>
		/// This operation's bend-face proxies are copied into the sequence returned by the base
		/// class, so the result holds both sets.
		/// </summary>
		public override com.fenvovio.jgl.Sequence getTargetProxies() {
			com.fenvovio.jgl.Sequence proxies = base.getTargetProxies();
			com.fenvovio.jgl.algorithms.Copying.copy(targetProxies, proxies);
			return proxies;
		}
		
		public virtual com.fenvovio.jgl.Sequence getBendFaces() {
			return getTargetsFromProxies(targetProxies);
		}
		
		public virtual com.renvonix.topology.IFace getFixedFace() {
			// The reference proxy is resolved against the current workspace on each call, and the
			// result is cast to IFace.
			return ((com.renvonix.topology.IFace)(referenceFaceProxy.findSimpleTarget(getWorkspace())));
		}
		
		public virtual com.renvonix.design.ops.OperationTargetProxy getFixedTopology() {
			return referenceFaceProxy;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		[com.ms.vjsharp.cor.JavaThrownExceptions(@"1;com/renvonix/topology/TopologyException;")]
		public override void executePart(com.renvonix.design.server.DesignPartState state, com.renvonix.topology.server.TopologyTransaction transaction) {
			com.renvonix.design.server.DesignPart part = ((com.renvonix.design.server.DesignPart)(getWorkspace().getOwnedDesignLocal()));
			com.renvonix.topology.server.SolidBody body = part.getSolidBodyLocal();
			// Three checks come before the unbend, and each failure throws an ACISException with
			// its own message key. The checks are: no local solid body, no resolved bend faces,
			// and a getTargetProxies() count that differs from the resolved face count.
			if (body != null) {
				com.renvonix.topology.IFace fixedFace = ((com.renvonix.topology.IFace)(referenceFaceProxy.findSimpleTarget(getWorkspace())));
				// The thickness is taken as a double from the anchor's thickness parameter and
				// passed directly to unbend.
				double thickness = part.getSheetMetalAnchor().getThickness().getDoubleValue();
				com.fenvovio.jgl.Sequence bendFaces = getBendFaces();
				if (bendFaces.size() > 0) {
					if (getTargetProxies().size() == bendFaces.size()) {
						body.unbend(transaction, thickness, fixedFace, getBendFaces());
					}
					else {
						throw new com.renvonix.acis.ACISException("SERVER_NOT_ALL_OF_1", true);
					}
				}
				else {
					throw new com.renvonix.acis.ACISException("SERVER_NO_BEND_FACES", true);
				}
			}
			else {
				throw new com.renvonix.acis.ACISException("SERVER_NO_LOCAL_BODY_1", true);
			}
		}
	}
}
