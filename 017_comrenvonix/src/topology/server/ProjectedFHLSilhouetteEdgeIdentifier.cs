/*
 * Keeps a lasting reference to a silhouette edge drawn on a face: proxies for the silhouette face
 * and for up to two adjacent edges, plus an identifier index. An instance comes from a projected
 * silhouette edge, from setters after the default constructor, or from
 * fromProjectedEdgeIdentifier, which reuses the proxies and index of a ProjectedEdgeIdentifier.
 * getTarget resolves the face and adjacent edges to topology indices and builds a probe. It then
 * lets the view find the matching ProjectedFHLSilhouetteEdge for that face, member and body,
 * caching the match for getCachedTarget. Equality looks at the face proxy and the identifier index
 * only.
 */
using System;

namespace com.renvonix.topology.server
{
	public class ProjectedFHLSilhouetteEdgeIdentifier : com.renvonix.topology.server.ProjectedTopologyIdentifier
	{
		
		/// <summary>
		/// Set by a successful getTarget or by setCachedProjectedEdge; a failed lookup leaves it as
		/// it was.
		/// </summary>
		private com.renvonix.drawing.server.ProjectedFHLSilhouetteEdge cachedProjectedSilhouetteEdge;
		private com.renvonix.design.ops.OperationTargetProxy silhouetteFaceProxy;
		
		private int identifierIndex;
		
		private com.renvonix.design.ops.OperationTargetProxy primaryAdjacentEdgeProxy;
		private com.renvonix.design.ops.OperationTargetProxy secondaryAdjacentEdgeProxy;
		
		public ProjectedFHLSilhouetteEdgeIdentifier(com.renvonix.drawing.IProjectedFHLSilhouetteEdge projectedFHLSilhouetteEdge)
		{
			primaryAdjacentEdgeProxy = null;
			secondaryAdjacentEdgeProxy = null;
			// The index is kept even when the silhouette edge is null. In that case all three
			// proxies stay null, and getTarget later throws NullProxyException for a visible
			// member.
			identifierIndex = projectedFHLSilhouetteEdge.getIdentifierIndex();
			com.renvonix.topology.ISilhouetteEdge silhouetteEdge;
			silhouetteEdge = projectedFHLSilhouetteEdge.getSilhouetteEdge();
			if (silhouetteEdge != null)
			{
				silhouetteFaceProxy = new com.renvonix.design.ops.OperationTargetProxy(silhouetteEdge.getSilhouetteFace());
				com.renvonix.topology.IEdge primaryAdjacentEdge;
				primaryAdjacentEdge = silhouetteEdge.getPrimaryAdjacentEdge();
				if (primaryAdjacentEdge != null)
				{
					primaryAdjacentEdgeProxy = new com.renvonix.design.ops.OperationTargetProxy(primaryAdjacentEdge);
				}
				com.renvonix.topology.IEdge secondaryAdjacentEdge;
				secondaryAdjacentEdge = silhouetteEdge.getSecondaryAdjacentEdge();
				if (secondaryAdjacentEdge != null)
				{
					secondaryAdjacentEdgeProxy = new com.renvonix.design.ops.OperationTargetProxy(secondaryAdjacentEdge);
				}
			}
		}
		
		public ProjectedFHLSilhouetteEdgeIdentifier()
		{
			primaryAdjacentEdgeProxy = null;
			secondaryAdjacentEdgeProxy = null;
		}
		
		/// <summary>
		/// Takes the four values as given, nulls included; its only caller is
		/// fromProjectedEdgeIdentifier.
		/// </summary>
		private ProjectedFHLSilhouetteEdgeIdentifier(com.renvonix.design.ops.OperationTargetProxy targetSilhouetteFaceProxy, com.renvonix.design.ops.OperationTargetProxy targetPrimaryAdjacentEdgeProxy, com.renvonix.design.ops.OperationTargetProxy targetSecondaryAdjacentEdgeProxy, int targetIdentifierIndex)
		{
			primaryAdjacentEdgeProxy = null;
			secondaryAdjacentEdgeProxy = null;
			silhouetteFaceProxy = targetSilhouetteFaceProxy;
			identifierIndex = targetIdentifierIndex;
			primaryAdjacentEdgeProxy = targetPrimaryAdjacentEdgeProxy;
			secondaryAdjacentEdgeProxy = targetSecondaryAdjacentEdgeProxy;
		}
		
		/// <summary>
		/// The source's main proxy becomes the face proxy, which fits a silhouette source whose
		/// proxy targets its face; for a plain-edge source, getTarget finds no IFace and returns
		/// null. The proxy objects are shared with the source, not copied, and the source must not
		/// be null.
		/// </summary>
		public static com.renvonix.topology.server.ProjectedFHLSilhouetteEdgeIdentifier fromProjectedEdgeIdentifier(com.renvonix.topology.server.ProjectedEdgeIdentifier sourceIdentifier)
		{
			com.renvonix.topology.server.ProjectedFHLSilhouetteEdgeIdentifier newIdentifier;
			com.renvonix.design.ops.OperationTargetProxy faceProxy;
			faceProxy = sourceIdentifier.getProxy();
			com.renvonix.design.ops.OperationTargetProxy primaryAdjacentEdgeProxy;
			primaryAdjacentEdgeProxy = sourceIdentifier.getPrimaryAdjacentEdgeProxy();
			com.renvonix.design.ops.OperationTargetProxy secondaryAdjacentEdgeProxy;
			secondaryAdjacentEdgeProxy = sourceIdentifier.getSecondaryAdjacentEdgeProxy();
			int identifierIndex;
			identifierIndex = sourceIdentifier.getIndex();
			newIdentifier = new com.renvonix.topology.server.ProjectedFHLSilhouetteEdgeIdentifier(faceProxy, primaryAdjacentEdgeProxy, secondaryAdjacentEdgeProxy, identifierIndex);
			return newIdentifier;
		}
		
		public override bool Equals(System.Object @object)
		{
			bool equals = false;
			if (@object is com.renvonix.topology.server.ProjectedFHLSilhouetteEdgeIdentifier)
			{
				com.renvonix.topology.server.ProjectedFHLSilhouetteEdgeIdentifier rtId;
				rtId = (com.renvonix.topology.server.ProjectedFHLSilhouetteEdgeIdentifier) @object;
				// Adjacent-edge proxies do not take part, so identifiers that differ only there
				// are equal.
				if (this.silhouetteFaceProxy == rtId.silhouetteFaceProxy || this.silhouetteFaceProxy != null && this.silhouetteFaceProxy.Equals(rtId.silhouetteFaceProxy))
				{
					if (this.identifierIndex == rtId.identifierIndex)
					{
						equals = true;
					}
				}
			}	// end of if
			return equals;
		}
		
		public virtual com.renvonix.design.ops.OperationTargetProxy getFaceProxy()
		{
			return silhouetteFaceProxy;
		}
		
		public virtual int getIdentifierIndex()
		{
			return identifierIndex;
		}
		
		public virtual com.renvonix.design.ops.OperationTargetProxy getPrimaryAdjacentEdgeProxy()
		{
			return primaryAdjacentEdgeProxy;
		}
		
		public virtual com.renvonix.design.ops.OperationTargetProxy getSecondaryAdjacentEdgeProxy()
		{
			return secondaryAdjacentEdgeProxy;
		}
		
		/// <summary>
		/// Finds the view's silhouette edge of the face that lies between the same adjacent edges
		/// (or has the same identifier index) and caches it.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		public override com.fenvovio.jgl.Sequence getTarget(com.renvonix.design.server.DesignWorkspace workspace, com.renvonix.drawing.server.DrawingView view, com.renvonix.design.server.DesignMember member)
		{
			if (isHidden(view, member))
			{
				return makeTarget(null, null, view);
			}
			com.renvonix.topology.ITopologyObject face = this.findTopologyTarget(this.silhouetteFaceProxy, workspace, view, member);
			// Covers both a proxy that no longer resolves and one that resolves to something other
			// than a face.
			if (!(face is com.renvonix.topology.IFace))
			{
				return null;
			}
			// faceIndex is the face's index in the same body that getSolidBody later hands to the
			// view with the probe.
			int faceIndex = this.getTopologyIndex(face, workspace, view, member);
			// A missing or unresolved adjacent edge becomes -1. For example, with only a primary
			// proxy, the probe carries the primary edge's index and -1.
			int primaryIndex = getAdjacentEdgeIndex(primaryAdjacentEdgeProxy, workspace, view, member);
			int secondaryIndex = getAdjacentEdgeIndex(secondaryAdjacentEdgeProxy, workspace, view, member);
			com.renvonix.utils.Guid memberGuid = member == null ? com.renvonix.utils.Guid.NULL_GUID : member.getGuid();
			// The probe gets no drawing view; instead the view receives the face, the member and
			// the body from getSolidBody alongside it.
			com.renvonix.drawing.server.ProjectedFHLSilhouetteEdge probe = new com.renvonix.drawing.server.ProjectedFHLSilhouetteEdge(memberGuid, null, faceIndex, primaryIndex, secondaryIndex, this.identifierIndex);
			com.renvonix.drawing.server.ProjectedFHLSilhouetteEdge found = (com.renvonix.drawing.server.ProjectedFHLSilhouetteEdge) view.findProjectedFHLSilhouetteEdge(probe, (com.renvonix.topology.IFace) face, member, this.getSolidBody(face, view, member));
			if (found == null)
			{
				return null;
			}
			this.cachedProjectedSilhouetteEdge = found;
			return makeTarget(found, found.getFigure(), view);
		}

		public override com.fenvovio.jgl.Sequence getCachedTarget(com.renvonix.drawing.server.DrawingView view)
		{
			// Null until a match has been cached; otherwise the result is rebuilt from the cached
			// edge with no lookup.
			return this.cachedProjectedSilhouetteEdge == null ? null : makeTarget(this.cachedProjectedSilhouetteEdge, this.cachedProjectedSilhouetteEdge.getFigure(), view);
		}

		/// <summary>
		/// Same rule as in ProjectedEdgeIdentifier: returns -1 instead of throwing for a null
		/// proxy.
		/// </summary>
		private int getAdjacentEdgeIndex(com.renvonix.design.ops.OperationTargetProxy proxy, com.renvonix.design.server.DesignWorkspace workspace, com.renvonix.drawing.server.DrawingView view, com.renvonix.design.server.DesignMember member)
		{
			if (proxy == null)
			{
				return -1;
			}
			com.renvonix.topology.ITopologyObject adjacentEdge = this.findTopologyTarget(proxy, workspace, view, member);
			return adjacentEdge == null ? -1 : this.getTopologyIndex(adjacentEdge, workspace, view, member);
		}

		/// <summary>
		/// Lets a caller seed the cache so that getCachedTarget answers before any getTarget call.
		/// </summary>
		public virtual void  setCachedProjectedEdge(com.renvonix.drawing.server.ProjectedFHLSilhouetteEdge inputEdge)
		{
			cachedProjectedSilhouetteEdge = inputEdge;
		}
		
		/// <summary>
		/// These setters fill an instance made by the default constructor; getTarget needs at least
		/// the face proxy.
		/// </summary>
		public virtual void  setFaceProxy(com.renvonix.design.ops.OperationTargetProxy target)
		{
			silhouetteFaceProxy = target;
		}
		
		public virtual void  setIdentifierIndex(int target)
		{
			identifierIndex = target;
		}
		
		public virtual void  setPrimaryAdjacentEdgeProxy(com.renvonix.design.ops.OperationTargetProxy target)
		{
			primaryAdjacentEdgeProxy = target;
		}
		
		public virtual void  setSecondaryAdjacentEdgeProxy(com.renvonix.design.ops.OperationTargetProxy target)
		{
			secondaryAdjacentEdgeProxy = target;
		}
	}
}
