/*
 * Builds the page for naming a new color scheme and choosing an existing scheme to copy from. The
 * constructor sets messageOffset from the optional message. initForm lays out the controls shifted
 * down by that offset, and initResources fills the combo with existingSchemeNames and preselects
 * copyFromSchemeName. After setStandardDialog, typing a name or changing the combo makes the
 * dialog re-run checkOk, which can use haveValidName to accept or reject the name.
 */
using System;
using com.fenvovio.jgl;
using com.renvonix.engineering.app;
using com.renvonix.executive.locale;
using com.renvonix.ui;
using com.renvonix.utils;
using com.ms.wfc.core;
using com.ms.wfc.ui;


namespace com.renvonix.engineering.app {
	
	
	public class NewColorSchemePage : com.renvonix.ui.StandardPage {
		
		private const int LAYOUT_WITH_MESSAGE = 0;
		
		private const int LAYOUT_WITHOUT_MESSAGE = 1;
		
		/// <summary>
		/// Vertical space reserved for the message label: 40 by default, 0 when there is no
		/// message. The page height is 49 plus this value, so 89 or 49.
		/// </summary>
		private int messageOffset = 40;
		
		private readonly com.renvonix.ui.FlatLabel messageLabel = new com.renvonix.ui.FlatLabel();
		private readonly com.renvonix.ui.FlatLabel nameLabel = new com.renvonix.ui.FlatLabel();
		private readonly com.renvonix.ui.FlatEdit nameEdit = new com.renvonix.ui.FlatEdit();
		private readonly com.renvonix.ui.FlatLabel copyFromLabel = new com.renvonix.ui.FlatLabel();
		private readonly com.renvonix.ui.FlatComboBox copyFromCombo = new com.renvonix.ui.FlatComboBox();

		private readonly string messageText;
		private readonly string copyFromSchemeName;
		/// <summary>
		/// Must not be null: initResources and haveValidName both iterate it. It feeds the combo
		/// and the duplicate-name check.
		/// </summary>
		private Sequence existingSchemeNames;
		
		/// <summary>
		/// Stays null until setStandardDialog is called; the change handlers do nothing until then.
		/// </summary>
		private com.renvonix.ui.StandardDialog dialog;
		
		public NewColorSchemePage(string messageText, string copyFromSchemeName, 
				Sequence existingSchemeNames) : base() {
			this.messageText = messageText;
			this.copyFromSchemeName = copyFromSchemeName;
			this.existingSchemeNames = existingSchemeNames;
			this.setLocalizationMode(2);
			// A null or empty message removes the message row, which moves every other control up
			// by 40.
			if (messageText == null || messageText.Length == 0) {
				this.messageOffset = 0;
			}
			this.initForm();
			this.initResources();
			this.setLayout(this.messageOffset != 0? LAYOUT_WITH_MESSAGE : LAYOUT_WITHOUT_MESSAGE);
		}
		
		public virtual void  setStandardDialog(com.renvonix.ui.StandardDialog dialog) {
			this.dialog = dialog;
		}
		
		/// <summary>
		/// Returns the raw text, untrimmed, even though haveValidName trims it before checking.
		/// </summary>
		public virtual string getNewSchemeName() {
			return this.nameEdit.getText();
		}
		
		public virtual string getCopyFromSchemeName() {
			// Casts the selected combo item to string, which holds because the combo is filled
			// only from existingSchemeNames.
			return ((string)this.copyFromCombo.getSelectedItem());
		}
		
		/// <summary>
		/// Trims the name, rejects an empty result, and compares it without case against each
		/// existing name. For example, " Default " becomes "Default" and is rejected if "default"
		/// exists.
		/// </summary>
		public virtual bool haveValidName() {
			string newName = this.nameEdit.getText();
			newName = newName.Trim();
			if (newName.Length == 0) {
				return false;
			}
			for (ForwardIterator i = this.existingSchemeNames.start(); i.hasMoreElements(); i.advance()) {
				if (System.String.Compare(newName, (string)i.get(), true) == 0) {
					return false;
				}
			}
			return true;
		}
		
		public override void  onCreateHandle(com.ms.wfc.core.Event e) {
			base.onCreateHandle(e);
		}
		
		private void  onNameTextChanged(object source, com.ms.wfc.core.Event e) {
			if (this.dialog != null) {
				this.dialog.checkOk();
			}
		}
		
		private void  onCopyFromChanged(object source, com.ms.wfc.core.Event e) {
			if (this.dialog != null) {
				this.dialog.checkOk();
			}
		}
		
		private void  initResources() {
			this.setText(LString.getLocalizedString("DLG_COLOR_SCHEME_NEW_COLOR_SCHEME"));
			for (ForwardIterator i = this.existingSchemeNames.start(); i.hasMoreElements(); i.advance()) {
				this.copyFromCombo.addItem(i.get());
			}
			// Preselects the scheme to copy from; the combo is a drop-down list, so only listed
			// names can be chosen.
			this.copyFromCombo.setSelectedItem(copyFromSchemeName);
		}
		
		private void  initForm() {
			// Width is fixed at 280. Each row's y value adds messageOffset, so the rows sit at 2
			// and 26 without a message and at 42 and 66 with one.
			this.setSize(new com.ms.wfc.ui.Point(280, 49 + this.messageOffset));
			this.setText("");
			this.messageLabel.setControlID("messageLabel");
			this.messageLabel.setLocation(8, 0);
			this.messageLabel.setSize(260, 40);
			this.messageLabel.setTabStop(false);
			this.messageLabel.setText(this.messageText);
			this.messageLabel.setBackColor(StyleSheet.getSingleton().getDialogBackgroundColor());
			this.nameLabel.setControlID("nameLabel");
			this.nameLabel.setLocation(8, 2 + this.messageOffset);
			this.nameLabel.setSize(70, 20);
			this.nameLabel.setTabStop(false);
			this.nameLabel.setText(LString.getLocalizedString("DLG_COLOR_SCHEME_NAME"));
			this.nameLabel.setBackColor(StyleSheet.getSingleton().getDialogBackgroundColor());
			this.nameEdit.setControlID("nameEdit");
			this.nameEdit.setLocation(80, 2 + this.messageOffset);
			this.nameEdit.setSize(190, 20);
			this.nameEdit.setTabIndex(0);
			this.nameEdit.setCaptionLabel(this.nameLabel);
			this.nameEdit.addOnTextChanged(new com.ms.wfc.core.EventHandler(this, "onNameTextChanged"));
			this.copyFromLabel.setControlID("copyFromLabel");
			this.copyFromLabel.setLocation(8, 26 + this.messageOffset);
			this.copyFromLabel.setSize(70, 20);
			this.copyFromLabel.setTabStop(false);
			this.copyFromLabel.setText(LString.getLocalizedString("DLG_COLOR_SCHEME_COPY_FROM"));
			this.copyFromLabel.setBackColor(StyleSheet.getSingleton().getDialogBackgroundColor());
			this.copyFromCombo.setControlID("backgroundColorCombo");
			this.copyFromCombo.setLocation(new com.ms.wfc.ui.Point(80, 26 + this.messageOffset));
			this.copyFromCombo.setSize(new com.ms.wfc.ui.Point(190, 20));
			this.copyFromCombo.setTabIndex(6);
			this.copyFromCombo.setStyle(com.ms.wfc.ui.ComboBoxStyle.DROPDOWNLIST);
			this.copyFromCombo.setCaptionLabel(this.copyFromLabel);
			this.copyFromCombo.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, 
					"onCopyFromChanged"));
			// The message label is added to the page only when there is room for it.
			if (this.messageOffset > 0) {
				this.setNewControls(new com.ms.wfc.ui.Control[] {
							this.messageLabel,
							this.nameLabel,
							this.nameEdit,
							this.copyFromLabel,
							this.copyFromCombo});
			}
			else {
				this.setNewControls(new com.ms.wfc.ui.Control[] {
							this.nameLabel,
							this.nameEdit,
							this.copyFromLabel,
							this.copyFromCombo});
			}
		}
	}
}
