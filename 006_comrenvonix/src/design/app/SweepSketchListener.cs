/*
 * Draws the preview for a sweep operation driven by a SweepSketchMediator and sets how the scene
 * viewer selects. On activation it saves the viewer's selection filter and restores it on
 * deactivation. Each updatePreview turns multi-selection on only while the path is being chosen on
 * a state not older than V8. It then redraws the path as a wire mesh when the path is valid and
 * starts with a FigureXYZ, and sets a new selection filter only when the mediator's interest area
 * has changed since the last call.
 */
namespace com.renvonix.design.app
{
	using DesignSceneViewer = com.renvonix.design.ui.DesignSceneViewer;
	using SweepSketchMediator = com.renvonix.design.client.SweepSketchMediator;
	using MeshAdapter = com.renvonix.ui.directX.MeshAdapter;
	using FrameAdapter = com.renvonix.ui.directX.FrameAdapter;
	using IMeshProducer = com.renvonix.utils.IMeshProducer;
	using InterestArea = com.renvonix.utils.InterestArea;
	using MediatorObserver = com.renvonix.utils.MediatorObserver;
	using SceneViewer = com.renvonix.engineering.ui.SceneViewer;
	using FigureXYZ = com.renvonix.geometry.FigureXYZ;
	using Sequence = com.fenvovio.jgl.Sequence;

	public sealed class SweepSketchListener : PreviewTopologyListener
	{
		private MeshAdapter pathMesh;
		private FrameAdapter pathFrame;
		private SweepSketchMediator mediator;
		private MediatorObserver helper;
		/// <summary>
		/// Interest area whose filter was last applied; reset to UNSPECIFIED on activation so the
		/// next update applies the filter again.
		/// </summary>
		private InterestArea selectionFilterInterestArea;
		private int lastSelectionFilter;

		public SweepSketchListener( DesignSceneViewer viewer)
			: this(viewer, viewer.getContext().getSweepSketchMediator())
		{
		}

		private SweepSketchListener( DesignSceneViewer viewer, SweepSketchMediator mediator )
			: base( viewer, mediator, "ACTION_SweepSketchListener" )
		{
			this.mediator = mediator;
			// The listener is active as soon as it is built.
			activate();
		}

		public override void onActivate()
		{
			lastSelectionFilter = getViewer().getSelectionFilter();
			selectionFilterInterestArea = com.renvonix.utils.Mediator.UNSPECIFIED;
			base.onActivate();
		}

		public override void onDeactivate()
		{
			getViewer().setSelectionFilter( lastSelectionFilter );
			base.onDeactivate();
		}

		public override void erasePreview(FrameAdapter previewBaseFrame)
		{
			if ( pathMesh != null )
			{
				// Clears pathFrame, which initPreview creates, so initPreview must have run before
				// a mesh exists.
				pathFrame.removeAllVisuals();
				pathMesh = null;
			}
		}

		public override void initPreview(FrameAdapter previewBaseFrame)
		{
			pathFrame = previewBaseFrame.newChild();
			// This transform places the path mesh in the design's coordinates.
			pathFrame.addTransformBefore(getDesign().getTransform());
		}

		public override void updatePreview(FrameAdapter previewBaseFrame)
		{
			if ( mediator.getCurrentInterestArea() == SweepSketchMediator.SELECT_PATH && !mediator.isStateOlderThanV8())
			{
				setMultiSelecting(true);
			}
			else
			{
				setMultiSelecting(false);
			}

			erasePreview(previewBaseFrame);
			if (mediator.isPathValid())
			{
				Sequence path = mediator.getPathObjects();
				// Only the first path object is drawn, and only when it is a FigureXYZ.
				if (path.front() is FigureXYZ)
				{
					pathMesh = pathFrame.newWireMesh((IMeshProducer) path.front());
				}
			}

			if (mediator.getCurrentInterestArea() != selectionFilterInterestArea)
			{
				selectionFilterInterestArea = mediator.getCurrentInterestArea();
				if (selectionFilterInterestArea == SweepSketchMediator.SELECT_SKETCH)
				{
					getViewer().setSelectionFilter(8192);
				}
				else if (selectionFilterInterestArea == SweepSketchMediator.SELECT_PATH)
				{
					getViewer().setSelectionFilter(61440);
				}
				else if (selectionFilterInterestArea == SweepSketchMediator.SELECT_TO_GEOMETRY)
				{
					getViewer().setSelectionFilter(176);
				}
				else
				{
					// Other interest areas fall back to the filter saved at activation.
					getViewer().setSelectionFilter(lastSelectionFilter);
				}
			}
		}
	}
}
