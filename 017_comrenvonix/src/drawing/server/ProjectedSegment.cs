/*
 * One piece of a projected edge: a 2D figure, its 3D start and end points, a state, a visibility
 * and an identifier index. The view, member guid, section-cut answer and silhouette and tangent
 * flags are not stored here but read through the owning ProjectedEdge, so those calls need the
 * back link, set by the second constructor or by setProjectedEdge, which ProjectedEdge.setSegments
 * and copy call. The back link is not serialized and has to be set again after deserialization.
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
    [JavaInterfaces("1;com/renvonix/drawing/IProjectedSegment;")]
	[Serializable()]
	public sealed class ProjectedSegment : ProjectedTopology, com.renvonix.drawing.IProjectedSegment
	{
		private com.renvonix.geometry.FigureUV figure;
		private com.renvonix.geometry.PointXYZ startPoint;
		private com.renvonix.geometry.PointXYZ endPoint;
		private int state;
		private int visibility;
		private int identifierIndex;
		[JavaFlags(130)]
		[NonSerialized()]
		private ProjectedEdge projectedEdge;
		/// <summary>
		/// Leaves projectedEdge null; the segment must be attached to an edge before any delegated
		/// query.
		/// </summary>
		public ProjectedSegment(com.renvonix.geometry.FigureUV figure, com.renvonix.geometry.PointXYZ startPoint, com.renvonix.geometry.PointXYZ endPoint, int state, int visibility, int identifierIndex)
		{
			this.identifierIndex = -1;
			this.figure = figure;
			this.startPoint = startPoint;
			this.endPoint = endPoint;
			this.state = state;
			this.visibility = visibility;
			this.identifierIndex = identifierIndex;
		}
		public ProjectedSegment(ProjectedEdge projectedEdge, com.renvonix.geometry.FigureUV figure, com.renvonix.geometry.PointXYZ startPoint, com.renvonix.geometry.PointXYZ endPoint, int state, int visibility, int identifierIndex) : this(figure, startPoint, endPoint, state, visibility, identifierIndex)
		{
			this.projectedEdge = projectedEdge;
		}
		/**
		 * @throws com.renvonix.topology.IntegrityException
		 */
		public void checkIntegrity()
    {
    }
		public void check(int checkLevel, com.fenvovio.jgl.Sequence badTopologyObjects, com.renvonix.topology.CheckTopologyDescription checkTopologyDescription)
    {
			badTopologyObjects = null;
			checkTopologyDescription = null;
    }
		/// <summary>
		/// Returns a copy that callers can change without touching the segment; getProjectedFigure
		/// hands out the held instance itself.
		/// </summary>
		public com.renvonix.geometry.FigureUV getFigure()
		{
			if (figure == null) {
				return null;
			} else {
				return figure.copy();
			}
		}
		public com.renvonix.geometry.FigureUV getProjectedFigure()
		{
			return figure;
		}
		public int getIdentifierIndex()
		{
			return identifierIndex;
		}
		public IProjectedEdge getProjectedEdge()
		{
			return projectedEdge;
		}
		public com.renvonix.geometry.PointXYZ getStartPoint()
		{
			return startPoint;
		}
		public com.renvonix.geometry.PointXYZ getEndPoint()
		{
			return endPoint;
		}
		public int getState()
		{
			return state;
		}
		public int getVisibility()
		{
			return visibility;
		}
		public bool hasChanged()
		{
			return true;
		}
		/// <summary>
		/// Silhouette and tangent flags come from the owning edge, so all segments of one edge
		/// report the same values.
		/// </summary>
		public bool isSilhouette()
		{
			return projectedEdge.isSilhouette();
		}
		public bool isTangent()
		{
			return projectedEdge.isTangent();
		}
		/// <summary>
		/// The figure is copied, but the points and owning edge are shared; ProjectedEdge.copy then
		/// re-points the result to the new edge.
		/// </summary>
		public ProjectedSegment copy()
		{
			return new ProjectedSegment(projectedEdge, figure == null ? null : figure.copy(), startPoint, endPoint, state, visibility, identifierIndex);
		}
		public void dump()
		{
			// Writes every field, then the figure's own dump, between dashed rules; debugDump
			// gives a shorter, indented form.
			java.lang.System.@out.println("\n----------------------------------------");
			java.lang.System.@out.println("ProjectedSegment = " + this);
			java.lang.System.@out.println("ProjectedSegment\t" + this);
			java.lang.System.@out.println("  state\t" + state);
			java.lang.System.@out.println("  visibility\t" + visibility);
			java.lang.System.@out.println("  identifierIndex\t" + identifierIndex);
			java.lang.System.@out.println("  projectedEdge\t" + ((object)projectedEdge ?? "null"));
			java.lang.System.@out.println("  start\t" + ((object)startPoint ?? "null"));
			java.lang.System.@out.println("  end\t" + ((object)endPoint ?? "null"));
			java.lang.System.@out.println("  figure\t" + ((object)figure ?? "null"));
			if (figure != null) {
				figure.dump();
			}
			java.lang.System.@out.println("----------------------------------------\n");
		}
		/// <summary>
		/// Delegates to the owning edge, so a segment and its edge report the same view.
		/// </summary>
		public override IDrawingView getDrawingView()
		{
			return projectedEdge.getDrawingView();
		}
		public override bool canSectionCut() {
			return projectedEdge.canSectionCut();
		}
		public override com.renvonix.utils.Guid getMemberGuid()
		{
			return projectedEdge.getMemberGuid();
		}
		public bool isSectioned()
		{
			return false;
		}
		public void setIsSectioned(bool isSectioned)
		{
		}
		public void setProjectedEdge(ProjectedEdge projectedEdge)
		{
			this.projectedEdge = projectedEdge;
		}
		/// <summary>
		/// Prints the figure's class name rather than its content, indented three spaces past the
		/// given prefix.
		/// </summary>
		public void debugDump(String prefix) {
			if (prefix == null) {
				prefix = "";
			}
			java.lang.System.@out.println(prefix + com.renvonix.utils.ApplicationContext.getShortClassNameAndHash(this));
			prefix = prefix + "   ";
			java.lang.System.@out.println(prefix + "figure          = " + com.renvonix.utils.ApplicationContext.getShortClassName(figure));
			java.lang.System.@out.println(prefix + "startPoint      = " + ((object)startPoint ?? "null"));
			java.lang.System.@out.println(prefix + "endPoint        = " + ((object)endPoint ?? "null"));
			java.lang.System.@out.println(prefix + "state           = " + state);
			java.lang.System.@out.println(prefix + "visibility      = " + visibility);
			java.lang.System.@out.println(prefix + "identifierIndex = " + identifierIndex);
		}
	}
}
