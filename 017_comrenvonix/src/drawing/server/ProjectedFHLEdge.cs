/*
 * Refers to one model edge of a member by index and maps it into a drawing view's plane as a 2D
 * figure, following the same path as ProjectedEdge but adding a unit scale for assembly members.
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
	[Serializable()]
	public class ProjectedFHLEdge : ProjectedTopology
	{
		private int topologyIndex;
		/// <summary>
		/// The base ProjectedObject stores the guid; ProjectedFHLSilhouetteEdge passes -1 as the
		/// index because it overrides getEdge.
		/// </summary>
		public ProjectedFHLEdge(com.renvonix.utils.Guid memberGuid, int targetTopologyIndex)
		{
			this.topologyIndex = -1;
			setMemberGuid(memberGuid);
			this.topologyIndex = targetTopologyIndex;
		}
		public virtual com.renvonix.topology.IEdge getEdge()
		{
			return findEdge(topologyIndex);
		}
		public virtual com.renvonix.geometry.FigureUV getFigure()
		{
			com.renvonix.topology.IEdge edge = getEdge();
			if (edge == null) {
				return null;
			} else {
				IDrawingView view = getDrawingView();
				com.renvonix.design.IDesign design = view.getDesign();
				com.renvonix.geometry.TransformUV scale = com.renvonix.geometry.TransformUV.IDENTITY_TRANSFORM;
				com.renvonix.geometry.TransformXYZ memberTransform = com.renvonix.geometry.TransformXYZ.IDENTITY_TRANSFORM;
				if (design is com.renvonix.design.IDesignAssembly && !(view is ISectionView) && !(view.getReferenceView() is ISectionView)) {
					com.renvonix.design.IDesignAssembly assembly = (com.renvonix.design.IDesignAssembly)design;
					com.renvonix.design.IDesignMember member = assembly.getMemberByGuid(getMemberGuid());
					memberTransform = member.getTransform();
					// In an assembly the figure is also scaled by the part's unit factor divided
					// by the assembly's; e.g. factors 2 and 1 scale the UV figure by 2. Outside
					// assemblies, or in section views, both transforms stay identity.
					double assemblyScale = assembly.getOwner().getDefaultUnitConversionFactor();
					double scaleFactor = member.getPart().getOwner().getDefaultUnitConversionFactor();
					scale = com.renvonix.geometry.TransformUV.newScale(scaleFactor / assemblyScale);						
				}
				com.renvonix.geometry.PlaneXYZ plane = memberTransform.invert().transform(view.getPlane());
				com.renvonix.geometry.FigureUV result = edge.mapToFigureUV(plane);
				result.applyTransform(scale);
				return result;
			}
		}
		private com.renvonix.topology.IEdge findEdge(int edgeIndex)
		{
			// Unlike ProjectedEdge, a negative index is not filtered here; it goes straight to the
			// topology context, and null results only when the context or body is missing.
			com.renvonix.topology.server.TopologyContext topContext = getTopologyContext();
			com.renvonix.topology.ISolidBody solidBody = getSolidBody();
			if (topContext != null && solidBody != null) {
				return topContext.findTopologyEdge(edgeIndex, solidBody);
			} else {
				return null;		            
			}
		}
		public virtual int getTopologyIndex()
		{
			return topologyIndex;
		}
	}
}
