/*
 * Builds and runs the dialog page for editing a callout annotation: a style choice, an upper item
 * number, an optional lower custom text and the leader settings. The constructor builds the
 * controls, gets the owner context's callout mediator, fills labels and the item list, then copies
 * the mediator's current callout into the controls. Each control handler writes one value back
 * into that callout and calls noteChanges. The nested helper repopulates the page when it is
 * updated, cancels when the mediator is no longer active, and commits on OK. A shared insideChange
 * flag keeps programmatic control updates from being written back as user edits.
 */
using System;
using System.ComponentModel;
using System.Drawing;

using com.renvonix.drawing.client;

namespace com.renvonix.drawing.app
{
	public class CalloutAnnotationPage : com.renvonix.ui.StandardPage
	{
		/// <summary>
		/// Read from the style sheet once, when the class is first used; later calls in this class
		/// read the dialog background color again instead of using this field.
		/// </summary>
		private static com.ms.wfc.ui.Color DIALOG_BACKGROUND = com.renvonix.ui.StyleSheet.getSingleton().getDialogBackgroundColor();
		private com.renvonix.drawing.client.CalloutAnnotationMediator mediator;
		private com.renvonix.ui.PageHelper helper;
		private com.renvonix.drawing.app.DrawingBrowser owner;
		/// <summary>
		/// Set while populateDialog or a handler is changing controls or the callout, so the change
		/// events those writes raise are ignored by the other handlers.
		/// </summary>
		private bool insideChange = false;

		public CalloutAnnotationPage(com.renvonix.drawing.app.DrawingBrowser owner) : base()
		{
			// Every control is created before initForm runs, because initForm only configures and
			// arranges these existing instances.
			this.components = new com.ms.wfc.core.Container();
			this.styleLabel = new com.renvonix.ui.FlatLabel();
			this.styleComboBox = new com.renvonix.ui.FlatComboBox();
			this.textGroupBox = new com.renvonix.ui.FlatGroupBox();
			this.upperTextLabel = new com.renvonix.ui.FlatLabel();
			this.upperTextComboBox = new com.renvonix.ui.FlatComboBox();
			this.upperTextEdit = new com.renvonix.ui.FlatEdit();
			this.overrideCheck = new com.renvonix.ui.FlatCheckBox();
			this.lowerTextLabel = new com.renvonix.ui.FlatLabel();
			this.lowerTextEdit = new com.renvonix.ui.FlatEdit();
			this.leaderBox = new com.renvonix.engineering.app.LeaderBox(true, true);
			this.showDialogCheck = new com.renvonix.ui.FlatCheckBox();
			this.setLocalizationMode(2);
			this.owner = owner;
			// The init order matters: leaderBox must exist before initMediator hands it the
			// mediator, the mediator must be set before initUIScheme reads the BOM item numbers,
			// and the helper must exist before populateDialog asks it for the dialog.
			initForm();
			initMediator();
			initUIScheme();
			this.setHelpID("Callout_Annotation");
			populateDialog();
			this.setLayout(0);
		}

		/// <summary>
		/// Builds a new page for the owner and shows it in a dialog through its helper, passing 3
		/// when an existing annotation is being modified and 12 otherwise.
		/// </summary>
		public static void  show(com.renvonix.drawing.app.DrawingBrowser owner)
		{
			com.renvonix.drawing.app.CalloutAnnotationPage page = new com.renvonix.drawing.app.CalloutAnnotationPage(owner);
			bool modifying = owner.getContext().getCalloutAnnotationMediator().isModifyingAnnotation();
			if (modifying)
				com.renvonix.ui.PageHelper.showPageInDialog(owner, page, page.helper, 3);
			else
				com.renvonix.ui.PageHelper.showPageInDialog(owner, page, page.helper, 12);
		} 

		/// <summary>
		///    <para> Clean up any resources being used.</para>
		/// </summary>
		public override void  dispose()
		{
			// The base is disposed before the designer components container.
			base.dispose();
			this.components.dispose();
		}

		public override void onCreateHandle(com.ms.wfc.core.Event @event)
		{
			base.onCreateHandle(@event);
			// The OK button state is checked once the window handle exists, since the page was
			// populated before any handle was created.
			helper.checkDialogOk();
		}

		private void  initForm()
		{
			//
			// CalloutAnnotationPage
			//
			this.setAutoScaleBaseSize(new com.ms.wfc.ui.Point(5, 13));
			// This is the full height that includes the bottom check box row; initUIScheme may
			// shrink it afterwards.
			this.setClientSize(new com.ms.wfc.ui.Point(276, 186));
			//
			// styleLabel
			//
			this.styleLabel.setControlID("styleLabel");
			this.styleLabel.setLocation(new com.ms.wfc.ui.Point(4, 4));
			this.styleLabel.setSize(new com.ms.wfc.ui.Point(40, 23));
			this.styleLabel.setTabStop(false);
			this.styleLabel.setTextAlign(com.ms.wfc.ui.ContentAlignment.MIDDLE_RIGHT);
			//
			// styleComboBox
			//
			this.styleComboBox.setControlID("styleComboBox");
			this.styleComboBox.setLocation(new com.ms.wfc.ui.Point(50, 4));
			this.styleComboBox.setSize(new com.ms.wfc.ui.Point(80, 21));
			this.styleComboBox.setTabIndex(0);
			this.styleComboBox.setTabStop(true);
			this.styleComboBox.setStyle(2);
			// Style index 1 is the only one that enables the lower text edit (see populateDialog),
			// so this handler's value decides whether custom text can be entered.
			this.styleComboBox.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "onStyleComboSelectionChanged"));
			//
			// textGroupBox
			//
			this.textGroupBox.setControlID("textGroupBox");
			this.textGroupBox.setLocation(new com.ms.wfc.ui.Point(4, 30));
			this.textGroupBox.setSize(new com.ms.wfc.ui.Point(272, 70));
			this.textGroupBox.setTabStop(false);
			//
			// upperTextLabel
			//
			this.upperTextLabel.setControlID("upperTextLabel");
			this.upperTextLabel.setLocation(new com.ms.wfc.ui.Point(4, 18));
			this.upperTextLabel.setSize(new com.ms.wfc.ui.Point(128, 23));
			this.upperTextLabel.setTabStop(false);
			this.upperTextLabel.setTextAlign(com.ms.wfc.ui.ContentAlignment.MIDDLE_RIGHT);
			//
			// upperTextEdit
			//
			this.upperTextEdit.setControlID("upperTextEdit");
			// The read-only edit and the combo box below share the same location; populateDialog
			// shows exactly one of them, depending on the callout's override flag.
			this.upperTextEdit.setLocation(new com.ms.wfc.ui.Point(136, 18));
			this.upperTextEdit.setSize(new com.ms.wfc.ui.Point(60, 21));
			this.upperTextEdit.setReadOnly(true);
			this.upperTextEdit.setTabStop(false);
			//
			// upperTextComboBox
			//
			this.upperTextComboBox.setControlID("upperTextComboBox");
			this.upperTextComboBox.setLocation(new com.ms.wfc.ui.Point(136, 18));
			this.upperTextComboBox.setSize(new com.ms.wfc.ui.Point(60, 21));
			this.upperTextComboBox.setTabIndex(2);
			this.upperTextComboBox.setTabStop(true);
			this.upperTextComboBox.setStyle(2);
			this.upperTextComboBox.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "onUpperTextComboSelectionChanged"));
			//
			// overrideCheck
			//
			this.overrideCheck.setControlID("overrideCheck");
			this.overrideCheck.setLocation(new com.ms.wfc.ui.Point(200, 18));
			this.overrideCheck.setSize(new com.ms.wfc.ui.Point(70, 16));
			this.overrideCheck.setTabIndex(3);
			this.overrideCheck.setTabStop(true);
			this.overrideCheck.setChecked(false);
			this.overrideCheck.setThreeState(false);
			this.overrideCheck.setCheckState(com.ms.wfc.ui.CheckState.UNCHECKED);
			// The click event, not a checked-changed event, drives the override flag, so only user
			// clicks update the callout.
			this.overrideCheck.addOnClick(new com.ms.wfc.core.EventHandler(this, "onOverrideCheckChanged"));
			//
			// lowerTextLabel
			//
			this.lowerTextLabel.setControlID("lowerTextLabel");
			this.lowerTextLabel.setLocation(new com.ms.wfc.ui.Point(4, 45));
			this.lowerTextLabel.setSize(new com.ms.wfc.ui.Point(120, 23));
			this.lowerTextLabel.setTabStop(false);
			this.lowerTextLabel.setTextAlign(com.ms.wfc.ui.ContentAlignment.MIDDLE_RIGHT);
			//
			// lowerTextEdit
			//
			this.lowerTextEdit.setControlID("lowerTextEdit");
			this.lowerTextEdit.setLocation(new com.ms.wfc.ui.Point(136, 45));
			this.lowerTextEdit.setSize(new com.ms.wfc.ui.Point(80, 20));
			this.lowerTextEdit.setTabIndex(4);
			this.lowerTextEdit.addOnTextChanged(new com.ms.wfc.core.EventHandler(this, "onLowerTextEditChanged"));
			//
			// leaderBox
			//
			this.leaderBox.setControlID("leaderBox");
			this.leaderBox.setLocation(new com.ms.wfc.ui.Point(4, 104));
			this.leaderBox.setSize(new com.ms.wfc.ui.Point(272, 56));
			this.leaderBox.setTabStop(false);
			//
			// showDialogCheck
			//
			this.showDialogCheck.setControlID("showDialogCheck");
			this.showDialogCheck.setLocation(new com.ms.wfc.ui.Point(4, 166));
			this.showDialogCheck.setSize(new com.ms.wfc.ui.Point(230, 16));
			this.showDialogCheck.setTabIndex(1);
			this.showDialogCheck.setChecked(false);
			this.showDialogCheck.setThreeState(false);
			this.showDialogCheck.setCheckState(com.ms.wfc.ui.CheckState.UNCHECKED);
			// This box is inverted when it is stored: checked means the insertion dialog should
			// not be shown.
			this.showDialogCheck.addOnClick(new com.ms.wfc.core.EventHandler(this, "onShowDialogCheckChanged"));

			// Repositions the LeaderBox's checkboxes to match the original design
			this.leaderBox.showLeaderCheck.setLocation(8, 18);
			this.leaderBox.checkBoxBent.setLocation(8, 38);
			this.leaderBox.smartAnchorCheck.setVisible(false);
			
			// This hides and repositions the box for the override options which are not being used
			this.leaderBox.labelArrow.setLocation(114, 18);
			this.leaderBox.arrowComboBox.setLocation(162, 18);
			this.leaderBox.labelPosition.setVisible(false);
			this.leaderBox.positionComboBox.setVisible(false);

			//
			// add controls
			//
			this.textGroupBox.setNewControls(new com.ms.wfc.ui.Control[]{this.upperTextLabel, this.upperTextComboBox, this.upperTextEdit, this.overrideCheck, this.lowerTextLabel, this.lowerTextEdit});
			this.setNewControls(new com.ms.wfc.ui.Control[]{this.styleLabel, this.styleComboBox, this.textGroupBox, this.leaderBox, this.showDialogCheck});
		}
		private com.renvonix.ui.FlatLabel styleLabel;
		private com.renvonix.ui.FlatComboBox styleComboBox;
		private com.renvonix.ui.FlatGroupBox textGroupBox;
		private com.renvonix.ui.FlatLabel upperTextLabel;
		private com.renvonix.ui.FlatComboBox upperTextComboBox;
		private com.renvonix.ui.FlatEdit upperTextEdit;
		private com.renvonix.ui.FlatCheckBox overrideCheck;
		private com.renvonix.ui.FlatLabel lowerTextLabel;
		private com.renvonix.ui.FlatEdit lowerTextEdit;
		private com.renvonix.engineering.app.LeaderBox leaderBox;
		private com.renvonix.ui.FlatCheckBox showDialogCheck;
		public com.ms.wfc.core.Container components;


		private void  initMediator()
		{
			// The page reads and edits the mediator held by the owner's context, so the page, the
			// leader box and the helper all work on the same callout.
			this.mediator = owner.getContext().getCalloutAnnotationMediator();
			leaderBox.setMediator(mediator);
			// The page is passed twice: once as the outer page whose fields the helper reads, and
			// once as the control for the PageHelper base.
			helper = new CalloutAnnotationPageHelper(this, this, mediator);
		}

		private void  initUIScheme()
		{
            // The "do not show" check box only makes sense when a new callout is being inserted
            // with the dialog enabled. Otherwise the height is cut from 186 to 164, so the box at
            // y 166 falls outside the client area and is also hidden.
            bool showDoNotShowCheckBox = (mediator.isShowingDialog() && !mediator.isModifyingAnnotation());
            this.setClientSize(showDoNotShowCheckBox ? new com.ms.wfc.ui.Point(276, 186) : new com.ms.wfc.ui.Point(276, 164));
			this.setBackColor(DIALOG_BACKGROUND);
			this.setText(com.renvonix.executive.locale.LString.getLocalizedString("Callout_Annotation"));

			styleLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_CalloutAnnotationPage_1"));
			styleComboBox.setItems(new object[]{com.renvonix.executive.locale.LString.getLocalizedString("DLG_CalloutAnnotationPage_2"), com.renvonix.executive.locale.LString.getLocalizedString("DLG_CalloutAnnotationPage_3")});
			textGroupBox.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_CalloutAnnotationPage_4"));
			upperTextLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_CalloutAnnotationPage_5"));
			upperTextEdit.setText("");
			upperTextEdit.setBackColor(com.renvonix.ui.StyleSheet.getSingleton().getDialogBackgroundColor());
			overrideCheck.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_CalloutAnnotationPage_7"));
			lowerTextLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_CalloutAnnotationPage_6"));
			lowerTextEdit.setText("");
			leaderBox.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_CalloutAnnotationPage_8"));
			
			// Index 0 of the combo is a localized placeholder, so BOM item i sits at combo index i
			// + 1. For example, item numbers ["A", "B"] give the items [placeholder, "A", "B"].
			int numberOfItems = mediator.getBOMItemNumbers().size();
			string[] itemArray = new string[numberOfItems + 1];
			itemArray[0] = com.renvonix.executive.locale.LString.getLocalizedString("DLG_CalloutAnnotationPage_Select");
			
			for (int i = 0; i < numberOfItems; i++)
				itemArray[i + 1] = ((string) mediator.getBOMItemNumbers().at(i));
			
			upperTextComboBox.setItems(itemArray);

			showDialogCheck.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_DO_NOT_SHOW"));
			showDialogCheck.setVisible(showDoNotShowCheckBox);

			styleComboBox.setCaptionLabel(styleLabel);
			upperTextComboBox.setCaptionLabel(upperTextLabel);
			lowerTextEdit.setCaptionLabel(lowerTextLabel);

		}
		private void  populateDialog()
		{
			insideChange = true;
			// The mediator's callout is the single source for every control value; the handlers
			// below write back into the same object.
			CalloutAnnotation callout = mediator.getCallout();
			com.renvonix.BOM.IBOMTable table = mediator.getBOMTable();
			// The cancel button text is set only when the page is already in a dialog and a new
			// callout is being inserted. It reads Close while the mediator's interest area is
			// SELECT_TARGET, and Cancel otherwise.
			if(helper.getDialog() != null && !mediator.isModifyingAnnotation())
			{
				helper.getDialog().setCancelButtonText(mediator.getCurrentInterestArea().Equals(com.renvonix.engineering.client.AnnotationMediator.SELECT_TARGET)
					? com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_CLOSE")
					: com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_CANCEL"));
			}

			leaderBox.populateBox(mediator);
			styleComboBox.setSelectedIndex(callout.getStyle());
			// The combo's color is reset to white first, so a red warning from an earlier populate
			// does not remain after the state has changed.
			upperTextComboBox.setBackColor(com.ms.wfc.ui.Color.WHITE);
			if (!callout.getOverride())
			{
				upperTextComboBox.setVisible(false);
				upperTextEdit.setVisible(true);
				string txt = callout.getItemNumber();
				// Red marks an item number with no BOM table behind it, or a callout dissociated
				// from its record; otherwise the read-only edit blends with the dialog background.
				upperTextEdit.setBackColor((table != null && !callout.isDissociated()) ? com.renvonix.ui.StyleSheet.getSingleton().getDialogBackgroundColor() : com.ms.wfc.ui.Color.RED);
				upperTextEdit.setText(txt);
				overrideCheck.setChecked(false);
			}
			else
			{
				upperTextEdit.setVisible(false);
				upperTextComboBox.setVisible(true);
				com.fenvovio.jgl.Sequence bomItemNumbers = mediator.getBOMItemNumbers();
				string recordOverride = callout.getItemNumberOverride();
				// An override that is null or not in the current BOM list falls back to the
				// placeholder. The combo turns red only when there is no table or the callout is
				// dissociated.
				if (!bomItemNumbers.contains(recordOverride))
				{
					upperTextComboBox.setSelectedIndex(0);
					upperTextComboBox.setBackColor((table != null && !callout.isDissociated()) ? com.ms.wfc.ui.Color.WHITE : com.ms.wfc.ui.Color.RED);
				}
				else
				{
					// This shifts past the placeholder. For example, an override "B" in ["A", "B"]
					// has indexOf 1 and so selects combo index 2.
					upperTextComboBox.setSelectedIndex(bomItemNumbers.indexOf(recordOverride) + 1);
				}
				overrideCheck.setChecked(true);
			}


			lowerTextEdit.setText(callout.getCustomText());
			// The lower custom text can be edited only for style 1; for other styles the text is
			// still shown but is disabled.
			if (callout.getStyle() == 1)
			{
				lowerTextEdit.setEnabled(true);
				lowerTextEdit.setBackColor(com.renvonix.ui.StyleSheet.getSingleton().getEditBackgroundColor());
			}
			else
			{
				lowerTextEdit.setEnabled(false);
				lowerTextEdit.setBackColor(com.renvonix.ui.StyleSheet.getSingleton().getDisabledTextColor());
			}

			// This is cleared only at the end, so every control write above is ignored by the
			// change handlers.
			insideChange = false;

		}
		private void onLowerTextEditChanged(object source, com.ms.wfc.core.Event e)
		{
			if(!insideChange)
			{
				insideChange = true;
				CalloutAnnotation callout = mediator.getCallout();
				// The text is written on every text change, keystroke by keystroke, straight into
				// the mediator's callout.
				callout.setCustomText(((com.renvonix.ui.FlatEdit)source).getText());
				
				// Note that things changed. This will cause the dialog's okButton to be enabled.
				mediator.noteChanges();
			
				insideChange = false;
			}
		}

		private void onStyleComboSelectionChanged(object source, com.ms.wfc.core.Event e)
		{
			if(!insideChange)
			{
				insideChange = true;
				CalloutAnnotation callout = mediator.getCallout();
				int selectedIndex = ((com.ms.wfc.ui.ComboBox)source).getSelectedIndex();
				// The combo index is stored as the style value, so item order in initUIScheme must
				// match the style numbers; populateDialog reads it back with setSelectedIndex.
				callout.setStyle(selectedIndex);
			
				// Note that things changed. This will cause the dialog's okButton to be enabled.
				mediator.noteChanges();

				insideChange = false;
			}
		}

		private void onUpperTextComboSelectionChanged(object source, com.ms.wfc.core.Event e)
		{
			if(!insideChange)
			{
				insideChange = true;
				CalloutAnnotation callout = mediator.getCallout();

				int selectedIndex = ((com.ms.wfc.ui.ComboBox)source).getSelectedIndex();
				// Index 0 is the placeholder, so it clears both the record ID and the item number
				// override. Any other index maps back to BOM item index selectedIndex - 1.
				if (selectedIndex > 0)
				{
					string itemNumber = ((string)mediator.getBOMItemNumbers().at(selectedIndex - 1));
					// The record ID is looked up from the BOM table by item number, so the ID and
					// the item number override stay paired.
					callout.setBOMRecordIDOverride(mediator.getBOMTable().getBOMRecordIDForItemNumber(itemNumber));
					callout.setItemNumberOverride(itemNumber);
				}
				else
				{
					callout.setBOMRecordIDOverride(null);
					callout.setItemNumberOverride(null);
				}
				mediator.noteChanges();
				insideChange = false;
			}
		}
		private void onOverrideCheckChanged(object source, com.ms.wfc.core.Event e)
		{
			if (!insideChange)
			{
				insideChange = true;
				CalloutAnnotation callout = mediator.getCallout();
				// Only the flag is stored here; which upper control is visible is switched the
				// next time populateDialog runs.
				callout.setOverride(((com.renvonix.ui.FlatCheckBox)source).getChecked());
				mediator.noteChanges();
				insideChange = false;
			}
		}

		private void onShowDialogCheckChanged(object source, com.ms.wfc.core.Event e)
		{
			if (!insideChange)
			{
				insideChange = true;
				bool showDialogOnInsert = !((com.renvonix.ui.FlatCheckBox)source).getChecked();

				// The preference is saved at once in the user profile's general options,
				// independent of OK or Cancel, and the options profile is then stored back under
				// its key.
				com.renvonix.utils.Profile userProfile = com.renvonix.client.ClientContext.getSingleton().getUserProfile();
				com.renvonix.utils.Profile generalOptions = (com.renvonix.utils.Profile) userProfile.getValue(com.renvonix.client.IUserProfileKeys.GENERAL_OPTIONS_PROFILE_KEY);
				generalOptions.setValue("Show Callout Insertion Dialog", showDialogOnInsert);
				userProfile.setValue(com.renvonix.client.IUserProfileKeys.GENERAL_OPTIONS_PROFILE_KEY, generalOptions);

				insideChange = false;
			}
		}
		/// <summary>
		/// Connects the page to the PageHelper dialog flow: updatePageHelper repopulates the page,
		/// and processOk commits the callout through the outer page's mediator.
		/// </summary>
		public class CalloutAnnotationPageHelper : com.renvonix.ui.PageHelper
		{
			
			public override void updatePageHelper(object argument)
			{
				// First, check to see if the mediator is still active.
				// This might seem silly, but if the user deletes the mediator
				// behind the dialog there are situations where the dialog does
				// not properly disappear. This method fixes that problem.
				if (!outerPage.mediator.isActive())
				{
					// The method returns at once, so an inactive mediator's callout is never read
					// by populateDialog.
					processCancel(getDialog());
					return;
				}
        
				// Repopulate each time a change is made. (The window can be changed
				// via the context menu.
				outerPage.populateDialog();
        
				// Validate the state of the OK button.
				outerPage.helper.checkDialogOk();
			}
			
			/// <summary>
			/// The method always returns true, so OK is never refused here; which commit runs
			/// depends on whether an existing annotation is being modified.
			/// </summary>
			public override bool processOk(com.renvonix.ui.StandardDialog dialog)
			{
				// We only need to commit the callout if it is already instantiated.
				// New Callouts are not created until the user clicks "commit",
				// in which case we commit them at that time.
				if (outerPage.mediator.isModifyingAnnotation())
				{
					// Must remove the observer before we commit the changes.
					// Otherwise, flickering may occur.
					outerPage.mediator.deleteObserver(this);
					outerPage.mediator.commit();
				}
				else
				{
					// A new callout is committed through its own mediator call, without removing
					// this helper as an observer first.
					outerPage.mediator.commitCurrentCallout();
				}
				return true;
			}
			/// <summary>
			/// The outer page is stored separately, because this nested class reaches the page's
			/// private mediator, helper and populateDialog through it.
			/// </summary>
			public CalloutAnnotationPageHelper(CalloutAnnotationPage __outerPage, com.ms.wfc.ui.UserControl dummy0, com.renvonix.utils.Mediator dummy1) : base(dummy0, dummy1)
			{
				this.outerPage = __outerPage;
			}
			
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)] 
			private readonly CalloutAnnotationPage outerPage;
		}

	}
}
