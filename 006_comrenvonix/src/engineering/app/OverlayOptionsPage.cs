/*
 * Options page with a group of two overlay checkboxes tied to an OverlayOptionsMediator. The
 * constructor builds the controls and then loads their checked states from the mediator. Each
 * click pushes the new state to the mediator at once, and commitChanges asks the mediator to
 * commit. hasChanged and canCommit always return true.
 */
using System;
using com.renvonix.ui;
using com.renvonix.engineering;
using com.renvonix.engineering.client;
using com.renvonix.executive.locale;
using com.ms.wfc.ui;
using com.ms.wfc.core;
using com.renvonix.drawing.ui;

namespace com.renvonix.engineering.app
{
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/ui/IOptionsPage;")]
	public class OverlayOptionsPage : StandardPage, IOptionsPage
	{
		private FlatCheckBox showFullsizeCheck = new FlatCheckBox();
		private FlatCheckBox showSketchOverlayCheck = new FlatCheckBox();
		private FlatGroupBox overlayGroup = new FlatGroupBox();
		/// <summary>
		/// Holds the overlay settings; the checkboxes write to it as they are clicked.
		/// </summary>
		public OverlayOptionsMediator mediator;
		
		public OverlayOptionsPage(OverlayOptionsMediator mediator) : base()
		{
			OverlayOptionsPage thisPage = this;
			// Properties are set in initForm for localizability and dynamic layout.
			// Set the local mode so the controls will fit when a localized string is a different size.
			this.setLocalizationMode(2);
			this.mediator = mediator;
			thisPage.initForm();
			// Loading from the mediator must follow initForm, which sets both boxes unchecked.
			showFullsizeCheck.setChecked(mediator.getShowFullOverlay());
			showSketchOverlayCheck.setChecked(mediator.getShowSketchOverlay());
			setHelpID("overlays");
		}

		public virtual bool hasChanged()
		{
			return true;
		}
		
		public virtual void cancelChanges()
		{
		}
		
		/// <summary>
		/// Values were already pushed to the mediator on each click, so committing only needs the
		/// mediator.
		/// </summary>
		public virtual void commitChanges()
		{
			mediator.commit();
		}
		
		public virtual bool canCommit()
		{
			return true;
		}
		
		/// <summary>
		/// Bound by its name string in initForm, so renaming this method means updating that
		/// string.
		/// </summary>
		private void onShowFullsizeChecked(System.Object source, Event ev)
		{
			mediator.setShowFullOverlay(showFullsizeCheck.getChecked());
		}
		
		private void onshowSketchOverlayChecked(System.Object source, Event ev)
		{
			mediator.setShowSketchOverlay(showSketchOverlayCheck.getChecked());
		}
		
		
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void initForm()
		{
			// 
			// RC
			// 
			this.setSize(new Point(413, 75));
			this.setText(LString.getLocalizedString("OVERLAY_OPTIONS_TAB_TITLE"));
			
			// 
			// overlayGroup
			// 
			this.overlayGroup.setControlID("overlayGroup");
			this.overlayGroup.setLocation(new Point(8, 8));
			this.overlayGroup.setSize(new Point(398, 47));
			this.overlayGroup.setTabIndex(0);
			this.overlayGroup.setTabStop(false);
			this.overlayGroup.setText(LString.getLocalizedString("OVERLAY_OPTIONS_GROUP_TITLE"));
			
			// 
			// showFullsizeCheck
			// 
			this.showFullsizeCheck.setControlID("showFullsizeCheck");
			this.showFullsizeCheck.setLocation(new Point(10, 20));
			this.showFullsizeCheck.setSize(new Point(300, 18));
			this.showFullsizeCheck.setTabIndex(3);
			this.showFullsizeCheck.setText(LString.getLocalizedString("OVERLAY_OPTIONS_SHOW_FULL_CHECK"));
			this.showFullsizeCheck.setChecked(false);
			this.showFullsizeCheck.setThreeState(false);
			this.showFullsizeCheck.setCheckState(0);
			// The handler is looked up through the method name string, which must match the method
			// exactly.
			showFullsizeCheck.addOnClick(new com.ms.wfc.core.EventHandler(this, "onShowFullsizeChecked"));
			
			// 
			// showSketchOverlayCheck
			// 
			this.showSketchOverlayCheck.setControlID("showSketchOverlayCheck");
			this.showSketchOverlayCheck.setLocation(new Point(10, 40));
			this.showSketchOverlayCheck.setSize(new Point(300, 18));
			this.showSketchOverlayCheck.setTabIndex(4);
			this.showSketchOverlayCheck.setText(LString.getLocalizedString("OVERLAY_OPTIONS_SHOW_SKECH_CHECK"));
			this.showSketchOverlayCheck.setChecked(false);
			this.showSketchOverlayCheck.setThreeState(false);
			this.showSketchOverlayCheck.setCheckState(0);
			// Same by-name binding; the string keeps the method's lower-case first letter.
			this.showSketchOverlayCheck.addOnClick(new com.ms.wfc.core.EventHandler(this, "onshowSketchOverlayChecked"));
			// The sketch-overlay box is built and wired but hidden, so only the full-size option
			// shows; its state is still loaded from the mediator.
			this.showSketchOverlayCheck.setVisible(false);
			
			// 
			// overlayGroup
			// 
			this.overlayGroup.setNewControls(new Control[] {
																									this.showFullsizeCheck, 
																									this.showSketchOverlayCheck});
			
			// 
			// OverlayOptionsPage
			// 
			this.setNewControls(new Control[] {
																				  this.overlayGroup});
		}
	}
}
