/*
 * Shows three check boxes on an options page: segment optimisation, showing reference nodes, and a
 * fast drawing views option. Each click goes straight to a DrawingDisplayOptionsMediator, which
 * holds the pending values and handles commit, cancel and change tracking for the IOptionsPage
 * calls. The nested DisplayPageHelper links the page to the dialog framework. Whenever the
 * framework asks it to update, it reloads the boxes from the mediator through populate. The
 * constructor must build the controls before it creates the helper, because every update reads
 * those controls.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.wfc.ui;
using com.ms.wfc.core;
using com.renvonix.drawing.client;
using com.renvonix.executive.locale;
using com.renvonix.ui;
using com.renvonix.utils;
using Point = com.ms.wfc.ui.Point;
using EventHandler = com.ms.wfc.core.EventHandler;

namespace com.renvonix.drawing.app
{
	[JavaInterfaces("1;com/renvonix/ui/IOptionsPage;")]
	public class DrawingDisplayOptionsPage : StandardPage, IOptionsPage
	{
		/// <summary>
		/// Holds the pending option values; the click handlers write to it and populate reads from
		/// it.
		/// </summary>
		private DrawingDisplayOptionsMediator mediator;
		private PageHelper helper;
		private Container components;
		private FlatGroupBox curveSmoothnessGroupBox;
		private FlatCheckBox optimizeSegmentationCheck;
		private FlatGroupBox enableFHLGroupBox;
		private FlatCheckBox enableFHLCheck;
		private FlatGroupBox displayGroupBox;
		private FlatCheckBox showReferenceNodesCheck;
		
		public DrawingDisplayOptionsPage(DrawingDisplayOptionsMediator mediator) : base()
		{
			this.components = new Container();
			this.curveSmoothnessGroupBox = new FlatGroupBox();
			this.optimizeSegmentationCheck = new FlatCheckBox();
			this.enableFHLGroupBox = new FlatGroupBox();
			this.enableFHLCheck = new FlatCheckBox();
			this.displayGroupBox = new FlatGroupBox();
			this.showReferenceNodesCheck = new FlatCheckBox();
			this.setLocalizationMode(2);
			this.initForm();
			this.setLayout(0);
			this.initResources();
			this.setHelpID("DLG_DisplayOptionsPage_Display");
			this.initMediator(mediator);
			// Runs populate a second time after initMediator has already done so. The check boxes
			// simply take the mediator's current values again.
			helper.updatePageHelper(null);
		} //DrawingDisplayOptionsPage
		
		public virtual void cancelChanges()
		{
			mediator.cancel();
		} //cancelChanges
		
		public virtual void commitChanges()
		{
			mediator.commit();
		} //commitChanges
		
		public virtual bool hasChanged()
		{
			return mediator.hasDataChanged();
		} //hasChanged
		
		public virtual bool canCommit()
		{
			return true;
		} //canCommit
		
		public override void dispose()
		{
			base.dispose();
			this.components.dispose();
		} //dispose
		
		public override void onCreateControl()
		{
			base.onCreateControl();
			// Reloads the check boxes when the control is created, so they show the mediator's
			// values at that moment and not the designer defaults.
			helper.updatePageHelper(null);
		} //onCreateControl
		
		[JavaFlags(4)]
		public override void onCreateHandle(Event event_Renamed)
		{
			base.onCreateHandle(event_Renamed);
			// Once a window handle exists, the helper can re-evaluate the dialog's OK button. That
			// button depends on DisplayPageHelper.canEnableOk.
			helper.checkDialogOk();
		} //onCreateHandle
		
		private void  initMediator(DrawingDisplayOptionsMediator mediator)
		{
			this.mediator = mediator;
			// The page is passed twice, once as its owner and once as the UserControl for the base
			// helper. The mediator is likewise passed once typed and once as a plain Mediator.
			helper = new DisplayPageHelper(this, this, mediator, mediator);
			
			helper.updatePageHelper(null);
		} //initMediator
		
		private void  initResources()
		{
			// if advancedRenderState is -1 then turn off checkbox
			if (ApplicationContext.getAdvancedRenderState() == - 1)
			{
				// Greys out the group box as well as the check box. populate skips re-enabling in
				// this state, so the controls stay disabled.
				enableFHLGroupBox.setEnabled(false);
				enableFHLCheck.setEnabled(false);
			}
		} //initResources
		
		private void  onEnableFHLChecked(Object source, Event event_Renamed)
		{
			// Only records the new state in the mediator. Nothing reaches the profile until
			// commitChanges calls mediator.commit.
			mediator.setEnableFHL(enableFHLCheck.getChecked());
		} //onEnableFHLChecked
		
		private void  onOptimizeSegmentationChecked(Object source, Event event_Renamed)
		{
			mediator.setOptimizeSegmentation(optimizeSegmentationCheck.getChecked());
		} //onOptimizeSegmentationChecked
		
		private void  onShowReferenceNodesChecked(Object source, Event event_Renamed)
		{
			mediator.setShowReferenceNodes(showReferenceNodesCheck.getChecked());
		} //onShowReferenceNodesChecked
		
		private void  populate()
		{
			Boolean b = true;
			optimizeSegmentationCheck.setChecked(mediator.getOptimizeSegmentation());
			showReferenceNodesCheck.setChecked(mediator.getShowReferenceNodes());
			
			// The box shows as checked only when the option is on and no unprojected legacy views
			// exist. For example, with the option enabled and one legacy view, the box shows
			// unchecked.
			enableFHLCheck.setChecked(mediator.getEnableFHL() && !mediator.areAnyUnprojectedLegacyViews());
			// This skips the unavailable render state, so the setEnabled(false) from initResources
			// is not undone.
			if (ApplicationContext.getAdvancedRenderState() != - 1)
				enableFHLCheck.setEnabled(mediator.areAnyUnprojectedLegacyViews()^b);
		} //populate
		
		private void  initForm()
		{
			this.setSize(new Point(578, 327));
			this.setText(LString.getLocalizedString("DLG_DisplayOptionsPage_Display"));
			this.curveSmoothnessGroupBox.setControlID("curveSmoothnessGroupBox");
			this.curveSmoothnessGroupBox.setLocation(new Point(8, 8));
			this.curveSmoothnessGroupBox.setSize(new Point(225, 60));
			this.curveSmoothnessGroupBox.setTabStop(false);
			this.curveSmoothnessGroupBox.setText(LString.getLocalizedString("DLG_DisplayOptionsPage_CurveSmoothness"));
			this.optimizeSegmentationCheck.setControlID("optimizeSegmentationCheck");
			this.optimizeSegmentationCheck.setLocation(new Point(8, 25));
			this.optimizeSegmentationCheck.setSize(new Point(200, 25));
			this.optimizeSegmentationCheck.setTabIndex(1);
			this.optimizeSegmentationCheck.setText(LString.getLocalizedString("DLG_DisplayOptionsPage_Optimize"));
			// These designer defaults are shown until populate overwrites them with the mediator's
			// values.
			this.optimizeSegmentationCheck.setChecked(true);
			this.optimizeSegmentationCheck.setCheckState(CheckState.CHECKED);
			this.optimizeSegmentationCheck.addOnClick(new EventHandler(this, "onOptimizeSegmentationChecked"));
			this.enableFHLGroupBox.setControlID("enableFHLGroupBox");
			this.enableFHLGroupBox.setLocation(new Point(8, 73));
			this.enableFHLGroupBox.setSize(new Point(225, 60));
			this.enableFHLGroupBox.setTabStop(false);
			this.enableFHLGroupBox.setText(LString.getLocalizedString("RENVONIX_FAST_DRAWING_VIEWS"));
			this.enableFHLCheck.setControlID("optimizeSegmentationCheck");
			this.enableFHLCheck.setLocation(new Point(8, 25));
			this.enableFHLCheck.setSize(new Point(100, 25));
			this.enableFHLCheck.setTabIndex(1);
			this.enableFHLCheck.setText(LString.getLocalizedString("RENVONIX_ENABLE"));
			this.enableFHLCheck.setChecked(true);
			this.enableFHLCheck.setCheckState(CheckState.CHECKED);
			this.enableFHLCheck.addOnClick(new EventHandler(this, "onEnableFHLChecked"));
			this.displayGroupBox.setControlID("displayGroupBox");
			this.displayGroupBox.setLocation(new Point(8, 138));
			this.displayGroupBox.setSize(new Point(225, 60));
			this.displayGroupBox.setTabStop(false);
			this.displayGroupBox.setText(LString.getLocalizedString("DLG_DisplayOptionsPage_Display"));
			this.showReferenceNodesCheck.setControlID("showReferenceNodesCheck");
			this.showReferenceNodesCheck.setLocation(new Point(8, 25));
			this.showReferenceNodesCheck.setSize(new Point(160, 25));
			this.showReferenceNodesCheck.setTabIndex(1);
			this.showReferenceNodesCheck.setText(LString.getLocalizedString("DLG_DisplayOptionsPage_ShowReferenceNodes"));
			this.showReferenceNodesCheck.setChecked(true);
			this.showReferenceNodesCheck.setCheckState(CheckState.CHECKED);
			this.showReferenceNodesCheck.addOnClick(new EventHandler(this, "onShowReferenceNodesChecked"));
			// Each group box holds its own check box, so each check box's location is measured
			// from inside its group box.
			this.curveSmoothnessGroupBox.setNewControls(new Control[]{this.optimizeSegmentationCheck});
			this.enableFHLGroupBox.setNewControls(new Control[]{this.enableFHLCheck});
			this.displayGroupBox.setNewControls(new Control[]{this.showReferenceNodesCheck});
			// The three group boxes sit 65 pixels apart vertically, at y = 8, 73 and 138.
			this.setNewControls(new Control[]{this.curveSmoothnessGroupBox, this.enableFHLGroupBox, this.displayGroupBox});
		} //initForm
		
		[InnerAttribute]
		[JavaFlags(32)]
		public class DisplayPageHelper : PageHelper
		{
		    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		    [JavaFlags(32770)]
		    private DrawingDisplayOptionsPage owner;
		    [JavaFlags(16)]
			public readonly DrawingDisplayOptionsMediator pageMediator;
			
			public override bool canEnableOk(StandardDialog dialog)
			{
				// Unlike the page's own canCommit, which always returns true, this asks the
				// mediator whether committing is allowed.
				return pageMediator.canCommit();
			} //canEnableOk
			
			public override void updatePageHelper(Object argument)
			{
				// Ignores the argument and just rereads every check box from the mediator.
				this.owner.populate();
			} //updatePageHelper
			
			public DisplayPageHelper(DrawingDisplayOptionsPage b, UserControl dummy0, Mediator dummy1, DrawingDisplayOptionsMediator c) : base(dummy0, dummy1)
			{
				this.owner = b;
				this.pageMediator = c;
			} //DisplayPageHelper
		} //InnerClass
	} //DrawingDisplayOptionsPage
}
