/*
 * Represents a silhouette edge that may start as faceted mesh data and later gain analytic data.
 * Getters for the analytic edge, identifier and adjacent edge indices first call
 * upgradeFromMeshDataWrapper, which hands this object to the DrawingView while no analytic edge is
 * held but a mesh wrapper is; upgradeAnalyticInfo copies those analytic fields over from another
 * instance. The silhouette face is found by index through the topology context, and the base edge
 * index is -1 because getEdge is overridden.
 */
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
	[JavaInterfaces("1;com/renvonix/drawing/IProjectedFHLSilhouetteEdge;")]
	public class ProjectedFHLSilhouetteEdge : ProjectedFHLEdge, com.renvonix.drawing.IProjectedFHLSilhouetteEdge
	{
		/// <summary>
		/// The analytic edge, mesh wrapper and clipping region id are not serialized, so after
		/// deserialization they hold their type defaults (null, null, 0) rather than the
		/// constructor's -1.
		/// </summary>
		[JavaFlags(130)]
		[NonSerialized()]
		private com.renvonix.topology.ISilhouetteEdge silhouetteEdge;
		[JavaFlags(130)]
		[NonSerialized()]
		private com.renvonix.engineering.FacetedSilhouetteEdgeMeshDataWrapper edgeMeshDataWrapper;
		private int silhouetteFaceIndex;
		private int primaryAdjacentEdgeIndex;
		private int secondaryAdjacentEdgeIndex;
		private int identiferIndex;
		[JavaFlags(130)]
		[NonSerialized()]
		private int clippingRegionId;
		/// <summary>
		/// Mesh-based form: no analytic edge yet, so the identifier and adjacent indices stay -1
		/// until an upgrade fills them.
		/// </summary>
		public ProjectedFHLSilhouetteEdge(com.renvonix.utils.Guid memberGuid, int targetSilhouetteFaceIndex, com.renvonix.engineering.FacetedSilhouetteEdgeMeshDataWrapper targetEdgeMeshDataWrapper) : base(memberGuid, -1)
		{
			this.silhouetteFaceIndex = -1;
			this.primaryAdjacentEdgeIndex = -1;
			this.secondaryAdjacentEdgeIndex = -1;
			this.identiferIndex = -1;
			this.clippingRegionId = -1;
			this.silhouetteFaceIndex = targetSilhouetteFaceIndex;
			this.edgeMeshDataWrapper = targetEdgeMeshDataWrapper;
		}
		public ProjectedFHLSilhouetteEdge(com.renvonix.utils.Guid memberGuid, com.renvonix.topology.ISilhouetteEdge silhouetteEdge, int silhouetteFaceIndex, int primaryAdjacentEdgeIndex, int secondaryAdjacentEdgeIndex, int identifierIndex) : base(memberGuid, -1)
		{
			this.silhouetteFaceIndex = -1;
			this.primaryAdjacentEdgeIndex = -1;
			this.secondaryAdjacentEdgeIndex = -1;
			this.identiferIndex = -1;
			this.clippingRegionId = -1;
			this.silhouetteEdge = silhouetteEdge;
			this.silhouetteFaceIndex = silhouetteFaceIndex;
			this.primaryAdjacentEdgeIndex = primaryAdjacentEdgeIndex;
			this.secondaryAdjacentEdgeIndex = secondaryAdjacentEdgeIndex;
			this.identiferIndex = identifierIndex;
		}
		/// <summary>
		/// Shares the analytic edge reference, but the copy holds no mesh wrapper and has a
		/// clipping region id of -1.
		/// </summary>
		public virtual ProjectedFHLSilhouetteEdge shallowCopy()
		{
			return new ProjectedFHLSilhouetteEdge(getMemberGuid(), silhouetteEdge, silhouetteFaceIndex, primaryAdjacentEdgeIndex, secondaryAdjacentEdgeIndex, identiferIndex);
		}
		public virtual int getClippingRegionId()
		{
			return clippingRegionId;
		}
		public virtual void setClippingRegionId(int targetRegionId)
		{
			clippingRegionId = targetRegionId;
		}
		public virtual com.renvonix.topology.ISilhouetteEdge getSilhouetteEdge()
		{
			upgradeFromMeshDataWrapper();
			return silhouetteEdge;
		}
		public override com.renvonix.topology.IEdge getEdge()
		{
			upgradeFromMeshDataWrapper();
			return silhouetteEdge;
		}
		public virtual com.renvonix.engineering.FacetedSilhouetteEdgeMeshDataWrapper getMeshDataWrapper()
		{
			return edgeMeshDataWrapper;
		}
		public virtual com.renvonix.topology.IFace getSilhouetteFace()
		{
			if (silhouetteFaceIndex < 0) {
				return null;
			} else {
				com.renvonix.topology.server.TopologyContext topContext = getTopologyContext();
				com.renvonix.topology.ISolidBody solidBody = getSolidBody();
				if (topContext != null && solidBody != null) {
					return topContext.findTopologyFace(silhouetteFaceIndex, solidBody);
				} else {
					return null;		            
				}
			}
		}
		public virtual int getIdentifierIndex()
		{
			upgradeFromMeshDataWrapper();
			return identiferIndex;
		}
		/// <summary>
		/// -1 when no mesh wrapper is held; this getter, like getSilhouetteFaceIndex, does not
		/// trigger an upgrade.
		/// </summary>
		public virtual int getMeshHandle()
		{
			return edgeMeshDataWrapper == null ? -1 : edgeMeshDataWrapper.meshHandle;
		}
		public virtual int getSilhouetteFaceIndex()
		{
			return silhouetteFaceIndex;
		}
		public virtual int getPrimaryAdjacentEdgeIndex()
		{
			upgradeFromMeshDataWrapper();
			return primaryAdjacentEdgeIndex;
		}
		public virtual int getSecondaryAdjacentEdgeIndex()
		{
			upgradeFromMeshDataWrapper();
			return secondaryAdjacentEdgeIndex;
		}
		/// <summary>
		/// Copies the analytic edge, identifier and adjacent indices, but leaves the silhouette
		/// face index, mesh wrapper and clipping region id as they are.
		/// </summary>
		public virtual void upgradeAnalyticInfo(ProjectedFHLSilhouetteEdge source)
		{
			this.silhouetteEdge = source.silhouetteEdge;
			this.primaryAdjacentEdgeIndex = source.primaryAdjacentEdgeIndex;
			this.secondaryAdjacentEdgeIndex = source.secondaryAdjacentEdgeIndex;
			this.identiferIndex = source.identiferIndex;
		}
		private void upgradeFromMeshDataWrapper()
		{
			// No upgrade when the analytic edge is already present or there is no mesh data to
			// upgrade from; if the view leaves silhouetteEdge null, each later getter asks the
			// view again.
			if (silhouetteEdge != null || edgeMeshDataWrapper == null) {
			} else {
				DrawingView drawingView = (DrawingView)getDrawingView();
				drawingView.upgradeProjectedFHLSilhouetteEdge(this);
			}
		}
	}
}
