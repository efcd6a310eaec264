

/*
 * Handles viewer interaction for unbending sheet-metal bends. While active, it narrows what the
 * viewer may select, shows a hint for each mediator step, and highlights the faces congruent with
 * each chosen bend. The highlight lives in its own preview frame, which initPreview replaces and
 * updatePreview fills; updatePreview needs initPreview to have run first.
 */
using com.fenvovio.jgl;

using Iterator = java.util.Iterator;
using com.ms.vjsharp.lang;

using com.renvonix.design.app;
using com.renvonix.design.client;
using com.renvonix.design.client.SM;
using com.renvonix.design.ui;
using com.renvonix.ui.directX;
using com.renvonix.geometry;
using com.renvonix.executive.locale;

namespace com.renvonix.design.app.SM
{
	/// <summary>
	/// Unbend Listener
	/// </summary>
	public sealed class UnbendListener
		:  PreviewTopologyListener
	{
		private  UnbendMediator mediator;

		/// <summary>
		/// Viewer selection filter saved in onActivate and put back in onDeactivate, so the two
		/// calls must pair up.
		/// </summary>
		private int lastSelectionFilter;
		private  com.renvonix.ui.directX.FrameAdapter highlightFrame;

		public UnbendListener( DesignSceneViewer viewer)
			: this( viewer, viewer.getContext().getUnbendMediator())
		{
		}

		UnbendListener( DesignSceneViewer viewer, UnbendMediator mediator)
			:  base( viewer, mediator, "ACTION_UnbendListener" )
		{
			this.mediator = mediator;
			activate() ;
		}

		public  override void onActivate(){
			base.onActivate();
			this.lastSelectionFilter = getViewer().getSelectionFilter();
			getViewer().setSelectionFilter( 32);
		}

		public  override void onDeactivate(){
			base.onDeactivate();
			getViewer().setSelectionFilter( lastSelectionFilter);
		}

		public  override void initHints(){
			base.initHints();
			addHintString(UnbendMediator.SELECT_FIXED_TOPOLOGY, LString.getLocalizedString("UnbendListener_Hint_1"));
			addHintString(UnbendMediator.SELECT_BENDS, LString.getLocalizedString("UnbendListener_Hint_2"));
			addHintString( UnbendMediator.SET_NAME, LString.getLocalizedString( "UnbendListener_Hint_3"));
		}

		/// <summary>
		/// Replaces any earlier highlight frame with a new one. Its color override makes every
		/// added visual draw in scheme color 8.
		/// </summary>
		public  override void initPreview( FrameAdapter previewBase){
			if(this.highlightFrame != null){
				this.highlightFrame.remove();
			}


			com.renvonix.utils.ColorScheme scheme = this.getSceneBuilder().getColorScheme();

			this.highlightFrame = previewBase.newChild();
			this.highlightFrame.setColor( scheme.getColor(8));
			this.highlightFrame.setColorOverride(true);
		}

		public  override void erasePreview( FrameAdapter previewBase){
			if(this.highlightFrame != null){
				this.highlightFrame.remove();
			}
		}

		public  override void updatePreview( FrameAdapter previewBase){
			this.highlightFrame.removeAllVisuals();

			// Several bends can be picked only while the mediator is at its bend-selection step.
			if( this.mediator.getCurrentInterestArea() == UnbendMediator.SELECT_BENDS){
				setMultiSelecting( true);
			}else{
				setMultiSelecting( false);
			}

			PartInstance holder = (PartInstance)this.getContext().getCurrentDesign();
			com.renvonix.ui.directX.GeometryCanvas canvas = this.getActiveCanvas();

			for( java.util.Enumeration iter = mediator.getBends().start(); iter.hasMoreElements();){
				FaceInstance bend = (FaceInstance)iter.nextElement();

				for( java.util.Enumeration iter2 = bend.getFace().getSMCongruentBendFaces().start(); iter2.hasMoreElements();){
					com.renvonix.topology.ITopologyObject topo = (com.renvonix.topology.ITopologyObject)iter2.nextElement();

					// The chosen bend itself is skipped. Only its congruent partners that have a
					// visual on the active canvas get highlighted.
					if( topo != bend.getTopology()){
						com.renvonix.ui.directX.IVisualAdapter visual = canvas.findVisualForObject( com.renvonix.design.ui.TimeStampedTopology.newInstance( topo));
						if(visual != null){
							this.highlightFrame.addVisual( visual);
						}
					}
				}
			}

			// Places the highlights in the current design's coordinate frame.
			highlightFrame.setTransform(getDesign().getTransform());
		}

	   
	}
}
