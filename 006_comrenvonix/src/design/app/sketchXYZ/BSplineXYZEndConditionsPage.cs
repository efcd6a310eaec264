/*
 * Shows a small dialog page for editing the tangent magnitudes at the start and end of a selected
 * B-spline in a 3D sketch, and passes each edit to the end-conditions mediator held by the sketch
 * listener's context. The static show method builds the page, wraps it in a dialog and posts an
 * activate message to it. The constructor creates the controls, lays them out, binds the mediator
 * and page helper, and then fills the controls from the mediator. Control events push values into
 * the mediator. The helper refreshes the page from the mediator, or cancels the dialog once the
 * mediator is inactive, and commits the mediator when OK is pressed.
 */
namespace com.renvonix.design.app.sketchXYZ
{
	using System;
	using com.ms.vjsharp.cor;
	using com.ms.vjsharp.lang;
	using com.renvonix.design.client.sketchXYZ;
	using com.renvonix.design.sketchXYZ;
	using com.renvonix.geometry;
	using com.renvonix.executive.locale;
	using com.renvonix.ui;
	using com.renvonix.engineering.ui;
	using com.renvonix.utils;
	using com.ms.wfc.app;
	using com.ms.wfc.core;
	using com.ms.wfc.ui;
	using com.fenvovio.jgl;
	using EventHandler = com.ms.wfc.core.EventHandler;
	
	public class BSplineXYZEndConditionsPage : StandardPage
	{
		/// <summary>
		/// Win32 WM_ACTIVATE message number; it is posted with wParam 1 (WA_ACTIVE) so the new
		/// dialog becomes the active window.
		/// </summary>
		private const int WM_ACTIVATE = 6;
		
		private PageHelper helper;
		private IEngineeringWorkspaceEditor owner;
		private SketchXYZListener listener;
		private BSplineXYZEndConditionsMediator mediator;
		private bool insideChange;
		
		/// <summary>
		/// The owner is cast to StandardBrowser, so an owner of any other type makes the cast throw
		/// InvalidCastException. PostMessage queues the activate message instead of sending it, so
		/// it is handled once the dialog's message loop runs.
		/// </summary>
		public static new void  show(IEngineeringWorkspaceEditor owner, SketchXYZListener listener)
		{
			BSplineXYZEndConditionsPage page = new BSplineXYZEndConditionsPage(owner, listener);
			StandardDialog dialog = PageHelper.showPageInDialog((StandardBrowser) owner, page, page.helper);
			com.ms.win32.User32.PostMessage(dialog.getHandle(), WM_ACTIVATE, 1, 0);
		}
		
		[JavaFlags(4)]
		public override void  childGotFocus(Control child)
		{
			base.childGotFocus(child);
			if (child == startMagnitudeEdit)
				mediator.setCurrentInterestArea(BSplineXYZEndConditionsMediator.SET_START_MAGNITUDE);
			else if (child == endMagnitudeEdit)
				mediator.setCurrentInterestArea(BSplineXYZEndConditionsMediator.SET_END_MAGNITUDE);
			else if (child == curveList)
				mediator.setCurrentInterestArea(BSplineXYZEndConditionsMediator.SET_CURVE);
		}
		
		[JavaFlags(4)]
		public override void  onCreateHandle(Event event_Renamed)
		{
			base.onCreateHandle(event_Renamed);
			// Runs the helper's OK check once the window handle exists; updatePageHelper runs the
			// same check after each refresh.
			helper.checkDialogOk();
		}
		
		[JavaFlags(4)]
		public override void  onDispose(Event event_Renamed)
		{
			base.onDispose(event_Renamed);
			components.dispose();
			// Drops the page's references to the editor, listener and shared mediator once the
			// page is disposed.
			owner = null;
			listener = null;
			mediator = null;
		}
		
		/// <summary>
		/// The call order matters. initForm must create and place the controls before anything
		/// writes values into them, and initMediator must set mediator before populate reads it.
		/// </summary>
		private BSplineXYZEndConditionsPage(IEngineeringWorkspaceEditor owner, SketchXYZListener listener)
		{
			this.insideChange = false;
			this.components = new com.ms.wfc.core.Container();
			this.curveLabel = new FlatLabel();
			this.curveList = new IconListBox();
			this.startCheck = new FlatCheckBox();
			this.startMagnitudeEdit = new DistanceEdit();
			this.endCheck = new FlatCheckBox();
			this.endMagnitudeEdit = new DistanceEdit();
			this.baseAngleLabel = new FlatLabel();
			this.baseAngleEdit = new AngleEdit();
			 
			this.setLocalizationMode(2);
			
			this.listener = listener;
			this.owner = owner;
			
			// Set context for measurement edit boxes
			com.renvonix.engineering.client.EngineeringContext context = owner.getEngineeringContext();
			
			// The distance edits are given the engineering context before initForm sets their
			// initial values.
			startMagnitudeEdit.setContext(context);
			endMagnitudeEdit.setContext(context);
			
			initForm();
			initResources();
			initMediator();
			// initMediator has usually populated the page already through updatePageHelper. This
			// second call fills the controls even when that path took the cancel branch instead.
			populate();
			
			this.setLayout(0);
		}
		
		private void  initMediator()
		{
			// The plugin fetches its mediator through the same context call, so values set here
			// drive the plugin's viewport preview.
			mediator = listener.getContext().getBSplineXYZEndConditionsMediator();
			// The page is passed twice: once as the enclosing instance the helper calls back into,
			// and once as the UserControl the base PageHelper manages.
			helper = new AnonymousClassPageHelper(this, this, mediator);
			// The selection passed here is ignored by the override, which reads everything from
			// the mediator.
			helper.updatePageHelper(listener.getContext().getCurrentSelectedElements());
		}
		
		private void  initResources()
		{
			curveList.setCaptionLabel(curveLabel);
		}
		
		/// <summary>
		/// Sends every value change straight to the mediator, with no local validation or clamping.
		/// </summary>
		private void  onChangeStartMagnitude(System.Object source, Event e)
		{
			mediator.setStartMagnitude(startMagnitudeEdit.getDoubleValue());
		}
		
		private void  onChangeEndMagnitude(System.Object source, Event e)
		{
			mediator.setEndMagnitude(endMagnitudeEdit.getDoubleValue());
		}
		
		private void  onStartCheckChanged(System.Object source, Event event_Renamed)
		{
			// This handler only updates the mediator flag. The magnitude edit's enabled state
			// follows it only when populate runs again and reads isStartEnabled.
			mediator.setStartEnabled(startCheck.getChecked());
		}
		
		private void  onEndCheckChanged(System.Object source, Event event_Renamed)
		{
			mediator.setEndEnabled(endCheck.getChecked());
		}
		
		private void  onListClearAllItems(System.Object sender, Event event_Renamed)
		{
			// The list's clear-all action empties the mediator's selection completely.
			mediator.clearSelectedItems();
		}
		
		private void  onListRemoveItems(System.Object sender, Event event_Renamed)
		{
			// Removing items works by reselecting what is left. The sources of the list items that
			// were not selected for removal become the mediator's whole new selection. For
			// example, with curves A, B and C listed and B selected, removing leaves A and C
			// selected.
			mediator.selectAll(AdapterSelector.getAllSources(curveList.getUnselectedItems()));
		}
		
		private void  setCurveList(IFigurePrimitiveXYZ primitive)
		{
			curveList.removeAll();
		}
		
		/// <summary>
		/// Copies the mediator state into the controls. With a primitive, both checkboxes are
		/// enabled and each magnitude edit is editable only when its end is enabled: start enabled
		/// and end disabled leaves the end checkbox clickable but the end edit greyed out. With no
		/// primitive, both edits are zeroed and every checkbox and edit is disabled.
		/// </summary>
		private void  populate()
		{
			if (mediator.getPrimitive() != null)
			{
				startMagnitudeEdit.setValue(mediator.getStartMagnitude());
				endMagnitudeEdit.setValue(mediator.getEndMagnitude());
				
				startCheck.setChecked(mediator.isStartEnabled());
				endCheck.setChecked(mediator.isEndEnabled());
				
				startCheck.setEnabled(true);
				endCheck.setEnabled(true);
				startMagnitudeEdit.setEnabled(mediator.isStartEnabled());
				endMagnitudeEdit.setEnabled(mediator.isEndEnabled());
				
				setCurveList(mediator.getPrimitive());
			}
			else
			{
				startMagnitudeEdit.setValue(0);
				endMagnitudeEdit.setValue(0);
				
				startCheck.setChecked(false);
				endCheck.setChecked(false);
				startMagnitudeEdit.setEnabled(false);
				endMagnitudeEdit.setEnabled(false);
				
				startCheck.setEnabled(false);
				endCheck.setEnabled(false);
			}
		}
		
		/// <summary>
		/// Lays out a 210 by 68 pixel page: the label and curve list on the top row, the start row
		/// at y 25 and the end row at y 50. Tab order visits the list, both checkboxes and then
		/// both edits.
		/// </summary>
		private void  initForm()
		{
			this.setText(LString.getLocalizedString("RENVONIX_BSPLINEENDCONDITIONSPAGE_END_CONDITIONS"));
			this.setClientSize(new Point(210, 68));

			curveLabel.setControlID("curveLabel");
			curveLabel.setLocation(new Point(0, 2));
			curveLabel.setSize(new Point(35, 25));
			curveLabel.setTabIndex(0);
			curveLabel.setTabStop(false);
			curveLabel.setText(LString.getLocalizedString("RENVONIX_BSPLINEENDCONDITIONSPAGE_CURVE"));
			curveLabel.setTextAlign(com.ms.wfc.ui.ContentAlignment.MIDDLE_LEFT);

			curveList.setControlID("curveList");
			curveList.setLocation(new Point(39, 0));
			curveList.setSize(new Point(165, 28));
			curveList.setTabIndex(1);
			curveList.setText("");
			curveList.setDrawMode(com.ms.wfc.ui.DrawMode.OWNERDRAWFIXED);
			// Multi-select lets the user mark several curves at once, which the remove handler
			// relies on through getUnselectedItems.
			curveList.setSelectionMode(SelectionMode.MULTIEXTENDED);
			curveList.setUseTabStops(true);
			curveList.addOnRemoveItems(new EventHandler(onListRemoveItems));
			curveList.addOnClearAllItems(new EventHandler(onListClearAllItems));

			startCheck.setControlID("startCheck");
			startCheck.setLocation(new Point(0, 25));
			startCheck.setSize(new Point(113, 18));
			startCheck.setTabIndex(2);
			startCheck.setText(LString.getLocalizedString("RENVONIX_BSPLINEENDCONDITIONSPAGE_START_MAGNITUDE"));
			startCheck.setChecked(false);
			startCheck.setThreeState(false);
			startCheck.setCheckState(com.ms.wfc.ui.CheckState.INDETERMINATE);
			// Toggling is handled on Click, so user clicks reach the mediator through
			// onStartCheckChanged.
			startCheck.addOnClick(new EventHandler(onStartCheckChanged));

			startMagnitudeEdit.setControlID("magnitudeEdit");
			startMagnitudeEdit.setCursor(Cursor.DEFAULT);
			startMagnitudeEdit.setLocation(new Point(115, 23));
			startMagnitudeEdit.setSize(new Point(95, 20));
			startMagnitudeEdit.setTabIndex(4);
			startMagnitudeEdit.setSpinnerWidth(16);
			startMagnitudeEdit.setValue(0);
			startMagnitudeEdit.addOnValueChanged(new EventHandler(onChangeStartMagnitude));

			endCheck.setControlID("endCheck");
			endCheck.setLocation(new Point(0, 50));
			endCheck.setSize(new Point(113, 18));
			endCheck.setTabIndex(3);
			endCheck.setText(LString.getLocalizedString("RENVONIX_BSPLINEENDCONDITIONSPAGE_END_MAGNITUDE"));
			endCheck.setChecked(false);
			endCheck.setThreeState(false);
			endCheck.setCheckState(com.ms.wfc.ui.CheckState.INDETERMINATE);
			endCheck.addOnClick(new EventHandler(onEndCheckChanged));
			
			endMagnitudeEdit.setControlID("endMagnitudeEdit");
			endMagnitudeEdit.setCursor(Cursor.DEFAULT);
			endMagnitudeEdit.setLocation(new Point(115, 48));
			endMagnitudeEdit.setSize(new Point(95, 20));
			endMagnitudeEdit.setTabIndex(5);
			endMagnitudeEdit.setSpinnerWidth(16);
			endMagnitudeEdit.setValue(0);
			endMagnitudeEdit.addOnValueChanged(new EventHandler(onChangeEndMagnitude));

			this.setNewControls(new Control[]{curveLabel, curveList, startCheck, startMagnitudeEdit, endCheck, endMagnitudeEdit});
		}
		
		[JavaFlags(0)]
		public com.ms.wfc.core.Container components;
		private FlatLabel curveLabel;
		private IconListBox curveList;
		private FlatCheckBox startCheck;
		private DistanceEdit startMagnitudeEdit;
		private FlatCheckBox endCheck;
		private DistanceEdit endMagnitudeEdit;
		private FlatLabel baseAngleLabel;
		private AngleEdit baseAngleEdit;
		/// <summary>
		/// Page helper that ties the dialog's refresh and OK handling back to this page and its
		/// mediator.
		/// </summary>
		[JavaFlags(32), InnerAttribute()]
		public class AnonymousClassPageHelper:PageHelper
		{
			/// <summary>
			/// When the mediator is inactive, the dialog is cancelled and the controls are left
			/// untouched. Otherwise the page is repopulated and the OK check is run again.
			/// </summary>
			public override void  updatePageHelper(System.Object argument)
			{
				if (!outerInstance.mediator.isActive())
				{
					processCancel(getDialog());
					return ;
				}
				
				outerInstance.populate();
				checkDialogOk();
			}
			
			/// <summary>
			/// Writes the pending end-condition edits through the mediator; returning true reports
			/// that OK processing succeeded.
			/// </summary>
			public override bool processOk(StandardDialog dialog)
			{
				outerInstance.mediator.commit();
				return true;
			}
			
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), JavaFlags(32770)]
			private BSplineXYZEndConditionsPage outerInstance;
			
			public AnonymousClassPageHelper(BSplineXYZEndConditionsPage enclosingInstance, UserControl dummy0, Mediator dummy1):base(dummy0, dummy1)
			{
				InitBlock(enclosingInstance);
			}
			private void  InitBlock(BSplineXYZEndConditionsPage enclosingInstance)
			{
				this.outerInstance = enclosingInstance;
				if (enclosingInstance == null)
					ObjectImpl.getClass(enclosingInstance);
			}
		}
	}
}
