/*
 * Options page that edits general and drawing settings held by a GeneralOptionsMediator, using
 * checkboxes, a node-size drop-down and a colour swatch. The constructor builds the controls,
 * fills the size list and sets the title. It then stores the mediator and creates the nested
 * DrawingPageHelper, whose updatePageHelper copies the mediator's current values into the
 * controls. After that, each control's event handler writes its new value straight back to the
 * mediator. commitChanges and cancelChanges only call the mediator's commit and cancel.
 */
using System;
using com.ms.wfc.ui;
using com.ms.wfc.core;
using com.renvonix.ui;
using com.renvonix.design.app;
using com.renvonix.executive.locale;
namespace com.renvonix.drawing.app
{
	/// <summary>
	/// Acts as both a page and an options page; hasChanged, cancelChanges, commitChanges and
	/// canCommit make up the options-page side.
	/// </summary>
	public class GeneralDrawingOptionsPage : com.renvonix.ui.StandardPage, com.renvonix.ui.IOptionsPage
	{
	#region CONSTRUCTOR

		/// <summary>
		/// The order of calls matters. updatePageHelper needs the helper created in initMediator,
		/// and it needs the size items added by initUIScheme, because setNodeSize selects an index
		/// in that list.
		/// </summary>
		public GeneralDrawingOptionsPage(com.renvonix.design.app.GeneralOptionsMediator mediator)
		{

			setLocalizationMode(2);
			initForm();
			
			initUIScheme();
		
			initResources();
			initMediator(mediator);
			helper.updatePageHelper(null);

			// hintsGroup is a sibling of globalGroup on the form but sits inside globalGroup's
			// rectangle (at 16,24 against 8,8), so it is raised to be drawn on top.
			hintsGroup.bringToFront();
			setLayout(0);
		}

		public virtual bool hasChanged()
		{
			// Returns true whatever the controls show; no comparison with earlier values is made.
			return true;
		}

		public virtual void cancelChanges()
		{
           // Handlers have already pushed every edit to the mediator, so undoing them is left to
           // the mediator.
           mediator.cancel();
		}

		public virtual void commitChanges()
		{
            // Nothing is read from the controls here, because every handler has already written
            // its value to the mediator.
            mediator.commit();
		}

        public virtual bool canCommit()
        {
            // Commit is always allowed; the page does no validation of its own.
            return true;
        }
	#endregion CONSTRUCTOR

		public override void onCreateControl()
		{
			base.onCreateControl();
			// Copies the mediator's values into the controls again once the control is created, so
			// the page shows current settings rather than those from construction time.
			helper.updatePageHelper(null);		
		}

		/** @event */
		public override void onCreateHandle(com.ms.wfc.core.Event e) 
		{
			base.onCreateHandle(e);
			// Runs only after the base handle creation, so the window handle exists when the
			// helper checks the dialog's OK state.
			helper.checkDialogOk();
		}

	#region MEMBER VARIABLES
		/// <summary>
		/// Set once in initMediator; every handler reads and writes settings through it.
		/// </summary>
		private GeneralOptionsMediator mediator;
		/// <summary>
		/// Holds a DrawingPageHelper; it is created in initMediator and must exist before the
		/// constructor calls updatePageHelper.
		/// </summary>
		private PageHelper helper;
		public Container components = new Container();
		private FlatGroupBox globalGroup = new FlatGroupBox();
		private FlatGroupBox hintsGroup = new FlatGroupBox();
		private FlatCheckBox statusHintCheck = new FlatCheckBox();
		private FlatCheckBox locationHintCheck = new FlatCheckBox();
		private FlatCheckBox cursorHintCheck = new FlatCheckBox();
		private FlatCheckBox dofHintCheck = new FlatCheckBox();
		private FlatGroupBox drawingGroup = new FlatGroupBox();
		private FlatCheckBox showLargeConstraintSymbolsCheck = new FlatCheckBox();
		private FlatCheckBox newerVersionsCheck = new FlatCheckBox();
		private FlatCheckBox dragAlignAnnotationsCheck = new FlatCheckBox();
		private FlatCheckBox calloutDialogCheck = new FlatCheckBox();
		private FlatComboBox nodeSizeCombo = new FlatComboBox();
		private FlatLabel nodeSizeLabel = new FlatLabel();
		/// <summary>
		/// A list box used only as a colour swatch: its back colour shows the node colour, and a
		/// click opens the colour dialog.
		/// </summary>
		private FlatListBox nodeColorBox = new FlatListBox();
		private FlatLabel nodeColorLabel = new FlatLabel();
	private FlatCheckBox alertOnDragAnnotationsCheck = new FlatCheckBox();
	#endregion MEMBER VARIABLES

	#region HELPER METHODS

        private bool insideChange = false;

        private void initMediator(com.renvonix.design.app.GeneralOptionsMediator mediator)
		{
			this.mediator = mediator;
			
			
			// The same mediator is passed twice, once as the base Mediator type and once as the
			// concrete GeneralOptionsMediator. The helper therefore gets the typed getters it
			// needs in updatePageHelper.
			helper = new DrawingPageHelper(this, this, mediator, mediator);
		}

		private void initUIScheme()
		{
			// The position of each item sets its size value: index 0 to 4 maps to mediator sizes 1
			// to 5 through the +1 in onNodeSizeChanged and the -1 in setNodeSize.
			nodeSizeCombo.setItems(new Object[]{LString.getLocalizedString("RENVONIX_NODE_SIZE_XSMALL"),
													LString.getLocalizedString("RENVONIX_NODE_SIZE_SMALL"),
													LString.getLocalizedString("RENVONIX_NODE_SIZE_MEDIUM"),
													LString.getLocalizedString("RENVONIX_NODE_SIZE_LARGE"),
													LString.getLocalizedString("RENVONIX_NODE_SIZE_XLARGE")});
		}

		private void initResources()
		{
			setText(LString.getLocalizedString("General"));
			// The help ID uses the plain key, while the title goes through localization.
			setHelpID("General");
		}

		private void onCursorHintsChanged(Object source, com.ms.wfc.core.Event e)
		{
			// This handler and the other checkbox handlers run on click and send the new checked
			// state to the mediator at once, not at commit.
			mediator.setCursorHints(cursorHintCheck.getChecked());
		}

		private void onDOFHintsChanged(Object source, com.ms.wfc.core.Event e)
		{
			mediator.setDOFHints(dofHintCheck.getChecked());	
		}

		private void onLocationHintsChanged(Object source, com.ms.wfc.core.Event e)
		{
			mediator.setLocationHints(locationHintCheck.getChecked());
		}

		private void onLargeConstraintSymbolChanged(Object souce, com.ms.wfc.core.Event e)
		{
			mediator.setShowLargeConstraintSymbols(showLargeConstraintSymbolsCheck.getChecked());
		}

		private void onNewerVersionsChanged(Object source, com.ms.wfc.core.Event e)
		{
			mediator.setAlertOnNewerVersionForDrawings(newerVersionsCheck.getChecked());
		}

		private void onNodeColorChanged(Object source, com.ms.wfc.core.Event e)
		{
			ColorDialog cDialog = new ColorDialog();
			cDialog.setAllowFullOpen(true);
			cDialog.setSolidColorOnly(true);
			// The swatch's back colour is the current node colour, because setNodeColor keeps it
			// in step. It is both the dialog's starting colour and the value used to spot "no
			// change".
			Color oldColor = nodeColorBox.getBackColor();
			cDialog.setColor(nodeColorBox.getBackColor());
			// Loads the saved custom colours into the dialog before it opens, so user-defined
			// colours persist across openings.
			ColorDialogHelper.setCustomColors(cDialog);
			int result = cDialog.showDialog();
			if (result == com.ms.wfc.ui.DialogResult.OK)
			{
				// Custom colours are saved only when the user confirms with OK; on cancel, both
				// they and the node colour stay untouched.
				ColorDialogHelper.saveCustomColors(cDialog);
				Color newColor = cDialog.getColor();
				// Picking the same colour again sends nothing to the mediator.
				if (!newColor.Equals(oldColor))
				{
					int convertColorToInt = com.renvonix.utils.ColorScheme.convertWFCColorToColorInt(newColor);
					// Forces the top byte to all ones. For example, 0x00123456 becomes 0xFF123456,
					// which is negative as an int. The result is -1 only when the low 24 bits are
					// also all ones.
					convertColorToInt |= unchecked((int)0xFF000000);
					//The Color changes have to be -1 in the alpha channel otherwise it is indistinguishable from a nocolor.
					if (convertColorToInt == -1)
						convertColorToInt = -16843010;
					// The mediator gets the adjusted integer, and the swatch is redrawn from that
					// same value, so both stay consistent.
					mediator.setDrawingNodeColor(convertColorToInt);
					setNodeColor(convertColorToInt);
				}
			}
		}

		private void onNodeSizeChanged(Object source, com.ms.wfc.core.Event e)
		{
			int selIndex = nodeSizeCombo.getSelectedIndex();
			// Converts the 0-based list index to the mediator's 1-based size: picking the third
			// entry (index 2) sends size 3.
			mediator.setNodeSize(selIndex + 1, true);
		}
		
	
		private void onAlertOnDragAnnotationsCheck(Object source, com.ms.wfc.core.Event e)
		{
			// Sends the new checked state of the drag-annotation prompt option to the mediator on
			// click.
			mediator.setAlertOnDragAnnotations(this.alertOnDragAnnotationsCheck.getChecked());
		}
		
		
		private void onStatusHintsChanged(Object source, com.ms.wfc.core.Event e)
		{
			mediator.setStatusHints(statusHintCheck.getChecked());
		}

		private void onShowCalloutDialogOptionChanged(Object source, com.ms.wfc.core.Event e)
		{
			mediator.setShowCalloutInsertionDialog(calloutDialogCheck.getChecked());
		}

		private void onDragAlingAnnotationsChanged(Object source, com.ms.wfc.core.Event e)
		{
			mediator.setDragAlignAnnotations(dragAlignAnnotationsCheck.getChecked());
		}

		private void setNodeSize(int targetSize)
		{
			// Reverses the +1 in onNodeSizeChanged: a stored size of 3 selects index 2. Sizes
			// outside 1 to 5 fall outside the five items.
			nodeSizeCombo.setSelectedIndex(targetSize - 1);
		}

		private void setNodeColor(int targetColor)
		{
			// Turns the mediator's integer colour back into a WFC Color, so the swatch shows the
			// stored value.
			Color c = com.renvonix.utils.ColorScheme.convertColorIntToWFCColor(targetColor);
			nodeColorBox.setBackColor(c);
		}

	#endregion HELPER METHODS

	#region FORM DATA
		private void initForm() 
		{
            

			//Form methods...
			setSize(new com.ms.wfc.ui.Point(420, 345));
			
			//globalGroup methods...
			globalGroup.setControlID("globalGroup");
			globalGroup.setLocation(new com.ms.wfc.ui.Point(8, 8));
			globalGroup.setSize(new com.ms.wfc.ui.Point(396, 112));
			globalGroup.setTabIndex(0);
			globalGroup.setTabStop(false);
			globalGroup.setText(LString.getLocalizedString("DLG_GeneralOptionsPage_553"));
			

			//hintsGroup methods...
			hintsGroup.setControlID("hintsGroup");
			// Placed relative to globalGroup's corner, at (8+8, 8+16) = (16,24), while remaining a
			// child of the form.
			hintsGroup.setLocation(new com.ms.wfc.ui.Point(globalGroup.getLeft() + 8, globalGroup.getTop() + 16));
			hintsGroup.setSize(new com.ms.wfc.ui.Point(150, 88));
			hintsGroup.setTabIndex(0);
			hintsGroup.setTabStop(false);
			hintsGroup.setText(LString.getLocalizedString("DLG_GeneralOptionsPage_551"));
		
			

			//statusHintCheck methods...
			statusHintCheck.setControlID("statusHintCheck");
			statusHintCheck.setLocation(new com.ms.wfc.ui.Point(8, 16));
			statusHintCheck.setSize(new com.ms.wfc.ui.Point(130, 18));
			statusHintCheck.setTabIndex(0);
			statusHintCheck.setText(LString.getLocalizedString("DLG_GeneralOptionsPage_557"));
			// These unchecked states are only placeholders; updatePageHelper overwrites them with
			// the mediator's values.
			statusHintCheck.setChecked(false);
			statusHintCheck.setThreeState(false);
			statusHintCheck.setCheckState(CheckState.UNCHECKED);
			statusHintCheck.addOnClick(new com.ms.wfc.core.EventHandler(this.onStatusHintsChanged));
			
			//locationHintCheck methods...
			locationHintCheck.setControlID("locationHintCheck");
			locationHintCheck.setLocation(new com.ms.wfc.ui.Point(8, 32));
			locationHintCheck.setSize(new com.ms.wfc.ui.Point(130, 18));
			locationHintCheck.setTabIndex(1);
			locationHintCheck.setText(LString.getLocalizedString("DLG_GeneralOptionsPage_555"));
			locationHintCheck.setChecked(false);
			locationHintCheck.setThreeState(false);
			locationHintCheck.setCheckState(CheckState.UNCHECKED);
			locationHintCheck.addOnClick(new com.ms.wfc.core.EventHandler(this.onLocationHintsChanged));
			
			//cursorHintCheck methods...
			cursorHintCheck.setControlID("cursorHintCheck");
			cursorHintCheck.setLocation(new com.ms.wfc.ui.Point(8, 48));
			cursorHintCheck.setSize(new com.ms.wfc.ui.Point(130, 18));
			cursorHintCheck.setTabIndex(2);
			cursorHintCheck.setText(LString.getLocalizedString("DLG_GeneralOptionsPage_552"));
			cursorHintCheck.setChecked(false);
			cursorHintCheck.setThreeState(false);
			cursorHintCheck.setCheckState(CheckState.UNCHECKED);
			cursorHintCheck.addOnClick(new com.ms.wfc.core.EventHandler(this.onCursorHintsChanged));
			
			//dofHintCheck methods...
			dofHintCheck.setControlID("dofHintCheck");
			dofHintCheck.setLocation(new com.ms.wfc.ui.Point(8, 64));
			dofHintCheck.setSize(new com.ms.wfc.ui.Point(130, 18));
			dofHintCheck.setTabIndex(3);
			dofHintCheck.setText(LString.getLocalizedString("DLG_GeneralOptionsPage_568"));
			dofHintCheck.setChecked(false);
			dofHintCheck.setThreeState(false);
			dofHintCheck.setCheckState(CheckState.UNCHECKED);
			dofHintCheck.addOnClick(new com.ms.wfc.core.EventHandler(this.onDOFHintsChanged));
			
			//drawingGroup methods...
			drawingGroup.setControlID("drawingGroup");
			// Starts at y = 128, which is globalGroup's bottom (8 + 112 = 120) plus an 8-pixel
			// gap.
			drawingGroup.setLocation(new com.ms.wfc.ui.Point(8, 128));
			drawingGroup.setSize(new com.ms.wfc.ui.Point(396, 184));
			drawingGroup.setTabIndex(1);
			drawingGroup.setTabStop(false);
			drawingGroup.setText(LString.getLocalizedString("DLG_GeneralDrawingOptionsPage_827"));
			
			//showLargeConstraintSymbolsCheck methods...
			showLargeConstraintSymbolsCheck.setControlID("largeConstraintSymbolCheck");
			showLargeConstraintSymbolsCheck.setLocation(new com.ms.wfc.ui.Point(8, 16));
			showLargeConstraintSymbolsCheck.setSize(new com.ms.wfc.ui.Point(195, 18));
			showLargeConstraintSymbolsCheck.setTabIndex(0);
			showLargeConstraintSymbolsCheck.setText(LString.getLocalizedString("DLG_GeneralOptionsPage_SHOW_LARGE_CONSTRAINT_SYMBOLS"));
			// The checked defaults in this group are also replaced when updatePageHelper runs.
			showLargeConstraintSymbolsCheck.setChecked(true);
			showLargeConstraintSymbolsCheck.setTabStop(true);
			showLargeConstraintSymbolsCheck.addOnClick(new com.ms.wfc.core.EventHandler(this.onLargeConstraintSymbolChanged));
			//newerVersionsCheck methods...
			newerVersionsCheck.setControlID("newerVersionsCheck");
			newerVersionsCheck.setLocation(new com.ms.wfc.ui.Point(8, 38));
			newerVersionsCheck.setSize(new com.ms.wfc.ui.Point(180, 18));
			newerVersionsCheck.setTabIndex(1);
			newerVersionsCheck.setText(LString.getLocalizedString("DLG_GeneralOptionsPage_550"));
			newerVersionsCheck.setChecked(true);
			newerVersionsCheck.setTabStop(true);
			newerVersionsCheck.addOnClick(new com.ms.wfc.core.EventHandler(this.onNewerVersionsChanged));
			//
			// alertOnDragAnnotationsCheck
			// 
			this.alertOnDragAnnotationsCheck.setControlID("alertOnDragAnnotationsCheck");
			// This box is 370 wide, wider than the other checkboxes, so its prompt text fits on
			// one line.
			this.alertOnDragAnnotationsCheck.setLocation(new com.ms.wfc.ui.Point(8, 60));
			this.alertOnDragAnnotationsCheck.setSize(new com.ms.wfc.ui.Point(370, 18));
			this.alertOnDragAnnotationsCheck.setTabIndex(2);
			this.alertOnDragAnnotationsCheck.setText(LString.getLocalizedString("PROMPT_ON_DRAG_ANNOTATIONS"));
			this.alertOnDragAnnotationsCheck.setTabStop(true);
			this.alertOnDragAnnotationsCheck.addOnClick(new com.ms.wfc.core.EventHandler(this.onAlertOnDragAnnotationsCheck));
			//calloutDialogCheck methods...
			calloutDialogCheck.setControlID("calloutDialogCheck");
			calloutDialogCheck.setLocation(new com.ms.wfc.ui.Point(8, 82));
			calloutDialogCheck.setSize(new com.ms.wfc.ui.Point(230, 18));
			calloutDialogCheck.setTabIndex(3);
			calloutDialogCheck.setText(LString.getLocalizedString("RENVONIX_SHOW_DIALOG_WHEN"));
			calloutDialogCheck.setChecked(true);
			calloutDialogCheck.setTabStop(true);
			calloutDialogCheck.addOnClick(new com.ms.wfc.core.EventHandler(this.onShowCalloutDialogOptionChanged));
			
			//dragAlignAnnotationsCheck methods...
			dragAlignAnnotationsCheck.setControlID("dragAlignAnnotationsCheck");
			dragAlignAnnotationsCheck.setLocation(new com.ms.wfc.ui.Point(8, 104));
			dragAlignAnnotationsCheck.setSize(new com.ms.wfc.ui.Point(230, 18));
			dragAlignAnnotationsCheck.setTabIndex(4);
			dragAlignAnnotationsCheck.setText(LString.getLocalizedString("ALIGN_ANNOTATION_ON_DRAG"));
			dragAlignAnnotationsCheck.setChecked(true);
			dragAlignAnnotationsCheck.addOnClick(new com.ms.wfc.core.EventHandler(this.onDragAlingAnnotationsChanged));
			
			//nodeSizeCombo methods...
			nodeSizeCombo.setControlID("nodeSizeCombo");
			nodeSizeCombo.setLocation(new com.ms.wfc.ui.Point(8, 126));
			nodeSizeCombo.setSize(new com.ms.wfc.ui.Point(80, 18));
			nodeSizeCombo.setTabIndex(5);
			nodeSizeCombo.setText("");
			nodeSizeCombo.setTabStop(true);
			// A drop-down list takes no typed text, so the selected index always refers to one of
			// the five size items.
			nodeSizeCombo.setStyle(com.ms.wfc.ui.ComboBoxStyle.DROPDOWNLIST);
			nodeSizeCombo.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this.onNodeSizeChanged));
				//nodeSizeCombo Caption methods...
				nodeSizeCombo.setCaptionLabel(nodeSizeLabel);
				nodeSizeLabel.setControlID("flatLabel1");
				nodeSizeLabel.setLocation(new com.ms.wfc.ui.Point(92, 129));
				nodeSizeLabel.setSize(new com.ms.wfc.ui.Point(70, 18));
				nodeSizeLabel.setTabStop(false);
				nodeSizeLabel.setText(LString.getLocalizedString("RENVONIX_NODE_SIZE"));
				nodeSizeLabel.setTextAlign(com.ms.wfc.ui.ContentAlignment.MIDDLE_LEFT);
			//nodeColorBox methods...
			nodeColorBox.setControlID("nodeColorBox");
			nodeColorBox.setLocation(new com.ms.wfc.ui.Point(8, 156));
			nodeColorBox.setSize(new com.ms.wfc.ui.Point(80, 17));
			nodeColorBox.setTabIndex(6);
			nodeColorBox.setText("");
			nodeColorBox.setUseTabStops(true);
			// Click and double-click both open the colour dialog, so a double-click can open it
			// twice.
			nodeColorBox.addOnClick(new com.ms.wfc.core.EventHandler(this.onNodeColorChanged));
			nodeColorBox.addOnDoubleClick(new com.ms.wfc.core.EventHandler(this.onNodeColorChanged));
				//nodeColorBox Caption methods...
				nodeColorLabel.setControlID("nodeColorLabel");
				nodeColorLabel.setLocation(new com.ms.wfc.ui.Point(92, 156));
				nodeColorLabel.setSize(new com.ms.wfc.ui.Point(76, 21));
				nodeColorLabel.setTabStop(false);
				nodeColorLabel.setText(LString.getLocalizedString("RENVONIX_NODE_COLOR"));
				nodeColorLabel.setTextAlign(com.ms.wfc.ui.ContentAlignment.MIDDLE_LEFT);

		
			//hintsGroup control array...
			hintsGroup.setNewControls(new com.ms.wfc.ui.Control[] {cursorHintCheck, locationHintCheck,
				statusHintCheck, dofHintCheck});
			
			//drawingGroup control array...
			drawingGroup.setNewControls(new com.ms.wfc.ui.Control[] {showLargeConstraintSymbolsCheck,
				newerVersionsCheck, this.alertOnDragAnnotationsCheck, calloutDialogCheck, dragAlignAnnotationsCheck,
				nodeSizeCombo, nodeSizeLabel, nodeColorBox, nodeColorLabel});

			
			//Form control array...
			setNewControls(new com.ms.wfc.ui.Control[] {globalGroup, hintsGroup, drawingGroup});
		} //initForm

	#endregion FORM DATA

	#region PAGE HELPER
		/// <summary>
		/// As a nested class it can reach the page's private controls, setNodeSize and setNodeColor
		/// directly.
		/// </summary>
		public class DrawingPageHelper : PageHelper
		{
			private GeneralDrawingOptionsPage page;
			public readonly GeneralOptionsMediator mediator;

			public DrawingPageHelper(GeneralDrawingOptionsPage page, UserControl control, com.renvonix.utils.Mediator baseMediator, GeneralOptionsMediator mediator)
				: base(control, baseMediator)
			{
				this.page = page;
				this.mediator = mediator;
			}

			/// <summary>
			/// The argument is ignored. Each call reads every setting from the mediator and writes
			/// it into its control, so it can be called repeatedly to refresh the page.
			/// </summary>
			public override void updatePageHelper(Object argument)
			{
				page.newerVersionsCheck.setChecked(mediator.getAlertOnNewerVersionForDrawings());
				page.alertOnDragAnnotationsCheck.setChecked(mediator.getAlertOnDragAnnotations());
				page.cursorHintCheck.setChecked(mediator.getCursorHints());
				page.locationHintCheck.setChecked(mediator.getLocationHints());
				page.statusHintCheck.setChecked(mediator.getStatusHints());
				page.dofHintCheck.setChecked(mediator.getDOFHints());
				page.calloutDialogCheck.setChecked(mediator.getShowCalloutInsertionDialog());
				page.dragAlignAnnotationsCheck.setChecked(mediator.getDragAlignAnnotations());
				page.showLargeConstraintSymbolsCheck.setChecked(mediator.getShowLargeConstraintSymbols());
				// Passes true, just as onNodeSizeChanged does when it writes the size, so reads
				// and writes use the same flag.
				page.setNodeSize(mediator.getNodeSize(true));
				page.setNodeColor(mediator.getDrawingNodeColor());
			}
		}
	#endregion PAGE HELPER
	}
}
