/*
 * Previews a vertex chamfer as a triangle of wire lines for each selected vertex, following the
 * activate, init, erase and update cycle of its base listener. Each update clears the preview
 * frame and, when the mediator can commit, offsets every vertex point along its first three
 * adjacent directions by the mediator's three distances and joins the three points.
 */
using com.renvonix.utils;
using com.fenvovio.jgl;
using com.renvonix.design.ui;
using com.renvonix.design.client;

using com.renvonix.ui.directX;
using com.renvonix.engineering.ui;
using com.renvonix.topology;
using com.renvonix.parametrics;
using com.renvonix.geometry;


using com.renvonix.engineering.client;

namespace com.renvonix.design.app
{
	sealed public class ChamferVertexListener : PreviewTopologyListener
	{
		ChamferVertexMediator mediator;
		FrameAdapter previewFrame;

		/// <summary>
		/// Filter in force before activation; onActivate replaces it with a fixed value and
		/// onDeactivate restores it.
		/// </summary>
		int lastSelectionFilter;

		MediatorObserver helper;

		public ChamferVertexListener( DesignSceneViewer viewer )
			: this( viewer, viewer.getContext().getChamferVertexMediator() )
		{
		}

		ChamferVertexListener( DesignSceneViewer viewer, ChamferVertexMediator mediator )
			: base( viewer, mediator, "ACTION_ChamferVertexListener" )
		{
			previewFrame = null;
			this.mediator = mediator;
			activate();
		}

		public override void onActivate()
		{
			base.onActivate();
			getActiveCanvas().enableRemedialRendering( true );
			lastSelectionFilter = getViewer().getSelectionFilter();
			getViewer().setSelectionFilter( 524288 );
		}

		public override void onDeactivate()
		{
			base.onDeactivate();
			getActiveCanvas().enableRemedialRendering( false );
			getViewer().setSelectionFilter( lastSelectionFilter );
            getContext().clearSelection();
		}

		public override void erasePreview( FrameAdapter previewBaseFrame )
		{
			// Only the frame's own visuals are removed; the frame itself stays for the next
			// update.
			if(previewFrame != null)
				previewFrame.removeAllVisuals();
		}

		public override void initPreview( FrameAdapter previewBaseFrame )
		{
			previewFrame = previewBaseFrame.newChild();
			previewFrame.addTransformBefore( getDesign().getTransform() );
		}

		public override void updatePreview( FrameAdapter previewBaseFrame )
		{
			// Multi-selection is allowed while the mediator has no interest area; the selection
			// filter stays as set in onActivate.
			if (mediator.getCurrentInterestArea() == Mediator.UNSPECIFIED)
				setMultiSelecting( true );
			else
				setMultiSelecting( false );

			erasePreview( previewBaseFrame );

			if( mediator.canCommit() )
			{
				Sequence topologyObjs = mediator.getTopologyObjects();
				double distance1 = mediator.getDistance1().getDoubleValue();
				double distance2 = mediator.getDistance2().getDoubleValue();
				double distance3 = mediator.getDistance3().getDoubleValue();
				ForwardIterator topologyObjs_iter = topologyObjs.start();
				while(!topologyObjs_iter.atEnd())
				{
					IVertex vertex = ((VertexInstance)topologyObjs_iter.nextElement()).getVertex();
					VectorXYZ[] adjacentDirections = vertex.getAdjactiveDirections();
					PointXYZ vertexPoint = vertex.getPoint();
					// Each direction is normalized first, so the distances are true lengths; e.g.
					// direction (0,0,2) with distance1 = 3 puts pt1 three units above the vertex.
					// Three entries of adjacentDirections are read.
					PointXYZ pt1 = vertexPoint.add(adjacentDirections[0].normalize().scale(distance1).asPoint());
					PointXYZ pt2 = vertexPoint.add(adjacentDirections[1].normalize().scale(distance2).asPoint());
					PointXYZ pt3 = vertexPoint.add(adjacentDirections[2].normalize().scale(distance3).asPoint());
					// The three lines outline the triangle through the offset points, drawn with
					// pen width 2 and the z-buffer override on.
					previewFrame.setZBufferOverride(true);
					previewFrame.setPenWidth(2);
					previewFrame.newWireMesh(new LineXYZ(pt1, pt2), true);
					previewFrame.newWireMesh(new LineXYZ(pt1, pt3), true);
					previewFrame.newWireMesh(new LineXYZ(pt2, pt3), true);
				}
			}
		}

	}
}
