/*
 * Implements a dialog page that collects a layer's name, comment, color and visibility. The
 * constructor creates the controls, lays them out in initForm, assigns the color button's icon and
 * links edits to their caption labels. showPageModal wraps the page in a StandardDialog and
 * returns the dialog's result. The OK button is enabled only while the trimmed name is not empty,
 * and this is checked again after each edit to the name. Callers prefill the fields with the
 * setters before showing the page and read the results with the getters afterwards.
 */
using com.renvonix.executive.locale;
using com.ms.com;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.data;
using com.ms.wfc.ui;
using com.renvonix.ui;
using com.renvonix.executive.locale;
using com.renvonix.engineering.client;

namespace com.renvonix.engineering.app
{
	public class AddLayerPage:StandardPage, IDialogObserver
	{
		/// <summary>
		/// A static image list, so every instance of the page shares the same localized icons.
		/// </summary>
		private static ImageList iconList = LImageList.getLocalizedImageList("DESIGN_ICONS");
		private ConfigurationMediator mediator;
		private StandardDialog dialog;
		private UserControl owner;
		
		internal Container components;
		
		private FlatLabel nameLabel;
		private FlatEdit nameEdit;
		private FlatLabel commentLabel;
		private FlatEdit commentEdit;
		private FlatLabel colorLabel;
		private FlatPanel colorPanel;
		private FlatCheckBox visibleCheck;
		private ImageButton colorButton;

		/// <summary>
		/// The controls must exist before initForm, initResources and initUIScheme run, because
		/// those methods configure them.
		/// </summary>
		public AddLayerPage(UserControl owner, ConfigurationMediator mediator):base()
		{
			this.components = new Container();
			
			this.nameLabel = new FlatLabel();
			this.nameEdit = new FlatEdit();
			this.commentLabel = new FlatLabel();
			this.commentEdit = new FlatEdit();
			this.colorLabel = new FlatLabel();
			this.colorPanel = new FlatPanel();
			this.visibleCheck = new FlatCheckBox();
			this.colorButton = new ImageButton();
			this.setLocalizationMode(2);
			this.initForm();
			this.initResources();
			this.initUIScheme();
			
			this.owner = owner;
			this.mediator = mediator;
			this.setLayout(0);
		}
		
		/// <summary>
		/// Creates a new StandardDialog on every call, parented to the owner's form, and stores it
		/// in the dialog field.
		/// </summary>
		public virtual int showPageModal()
		{
			dialog = new StandardDialog(owner.getForm(), this);
			dialog.setText(getText());
			// Evaluated before the dialog is shown, so the OK button starts in the correct state:
			// disabled for an empty name, enabled if setName already supplied a non-blank one.
			dialog.checkOk();
			
			return dialog.showDialog();
		}
		
		public virtual void  processCancel(StandardDialog dialog)
		{
		}
		
		/// <summary>
		/// The OK button's state depends only on the name field; the comment, color and visibility
		/// values never block it.
		/// </summary>
		public virtual bool canEnableOk(StandardDialog dialog)
		{
			AddLayerPage addLPage = this;
			return addLPage.isNameValid(this.nameEdit.getText());
		}
		
		public virtual bool processOk(StandardDialog dialog)
		{
			return true;
		}
		
		/// <summary>
		/// Blank input is rejected after trimming. For example, "   " trims to "" and is invalid,
		/// while " Walls " is valid.
		/// </summary>
		private bool isNameValid(System.String name)
		{
			name = name.Trim();
			return !name.Equals("");
		}
		
		/// <summary>
		/// The color panel's background color is the only place the chosen color is stored.
		/// </summary>
		public virtual Color getLayerColor()
		{
			return this.colorPanel.getBackColor();
		}
		
		public virtual System.String getComment()
		{
			return this.commentEdit.getText();
		}
		
		public override System.String getName()
		{
			return this.nameEdit.getText();
		}
		
		public virtual bool getLayerVisibility()
		{
			return this.visibleCheck.getChecked();
		}
		
		public virtual void  setLayerVisibility(bool isChecked)
		{
			this.visibleCheck.setChecked(isChecked);
		}
		
		public override void  setName(System.String name)
		{
			this.nameEdit.setText(name);
		}
		
		public virtual void  setComment(System.String comment)
		{
			this.commentEdit.setText(comment);
		}
		
		public virtual void  setLayerColor(Color color)
		{
			this.colorPanel.setBackColor(color);
		}
		
		/// <summary>
		/// Only the name and comment edits are affected; the color button and visibility check stay
		/// enabled.
		/// </summary>
		public virtual void  enableEdit(bool canEdit)
		{
			this.commentEdit.setEnabled(canEdit);
			this.nameEdit.setEnabled(canEdit);
		}
		
		/// <summary>
		/// Returns null until showPageModal has been called.
		/// </summary>
		public virtual StandardDialog getDialog()
		{
			return this.dialog;
		}
		
		#region "Component Designer generated code"
		
		private void  initResources()
		{
			this.colorButton.setImageList(AddLayerPage.iconList);
			this.colorButton.setImageIndex(0);
		}
		
		private void  initUIScheme()
		{
			this.nameEdit.setCaptionLabel(this.nameLabel);
			this.commentEdit.setCaptionLabel(this.commentLabel);
			this.colorButton.setCaptionLabel(this.colorLabel);
		}
		
		/// <summary>
		/// The panel color and the saved custom colors change only when the user confirms with OK.
		/// Cancelling leaves both as they were.
		/// </summary>
		private void  chooseLayerColor(System.Object source, Event e)
		{
			ColorDialog dialog = new ColorDialog();
			dialog.setAllowFullOpen(true);
			com.renvonix.ui.ColorDialogHelper.setCustomColors(dialog);
			int ret = dialog.showDialog();
			if (ret == DialogResult.OK)
			{
				this.colorPanel.setBackColor(dialog.getColor());
				com.renvonix.ui.ColorDialogHelper.saveCustomColors(dialog);
			}
		}
		
		private void  nameEditTextChanged(System.Object source, Event e)
		{
			// Text changes made before showPageModal has created the dialog are ignored.
			if (dialog != null)
			{
				dialog.checkOk();
			}
		}
		
		#region "Windows Form Designer generated code "
		
		// NOTE: The following procedure is required by the Windows Form Designer
		// It can be modified using the Windows Form Designer.
		// Do not modify it using the code editor.
		private void  initForm()
		{
			this.setSize(new Point(280, 131));
			this.setText("");
			
			this.nameLabel.setControlID("nameLabel");
			this.nameLabel.setLocation(new Point(16, 0));
			this.nameLabel.setSize(new Point(75, 23));
			this.nameLabel.setTabIndex(0);
			this.nameLabel.setTabStop(false);
			this.nameLabel.setText(LString.getLocalizedString("DLG_CMDialog_365"));
			this.nameLabel.setTextAlign(ContentAlignment.MIDDLE_LEFT);
			
			this.nameEdit.setControlID("nameEdit");
			this.nameEdit.setLocation(new Point(16, 24));
			this.nameEdit.setSize(new Point(248, 20));
			this.nameEdit.setTabIndex(1);
			this.nameEdit.setText("");
			// Connects name edits to nameEditTextChanged, which refreshes the OK button state.
			this.nameEdit.addOnTextChanged(new EventHandler(this, "nameEditTextChanged"));
			
			this.commentLabel.setControlID("commentLabel");
			this.commentLabel.setLocation(new Point(16, 48));
			this.commentLabel.setSize(new Point(75, 23));
			this.commentLabel.setTabIndex(2);
			this.commentLabel.setTabStop(false);
			this.commentLabel.setText(LString.getLocalizedString("DLG_AddLayerPage_859"));
			this.commentLabel.setTextAlign(ContentAlignment.MIDDLE_LEFT);
			
			this.commentEdit.setControlID("commentEdit");
			this.commentEdit.setLocation(new Point(16, 72));
			this.commentEdit.setSize(new Point(248, 20));
			this.commentEdit.setTabIndex(3);
			this.commentEdit.setText("");
			
			this.colorLabel.setControlID("colorLabel");
			this.colorLabel.setLocation(new Point(16, 104));
			this.colorLabel.setSize(new Point(40, 23));
			this.colorLabel.setTabIndex(4);
			this.colorLabel.setTabStop(false);
			this.colorLabel.setText(LString.getLocalizedString("DLG_AddLayerPage_860"));
			this.colorLabel.setTextAlign(ContentAlignment.MIDDLE_LEFT);
			
			this.colorPanel.setControlID("colorPanel");
			this.colorPanel.setLocation(new Point(48, 104));
			this.colorPanel.setSize(new Point(72, 23));
			this.colorPanel.setTabIndex(7);
			this.colorPanel.setText("");
			this.colorPanel.setBorderStyle(1);
			
			this.visibleCheck.setControlID("visibleCheck");
			this.visibleCheck.setLocation(new Point(168, 104));
			this.visibleCheck.setSize(new Point(64, 23));
			this.visibleCheck.setTabIndex(6);
			this.visibleCheck.setText(LString.getLocalizedString("DLG_AddLayerPage_861"));
			// New layers default to visible.
			this.visibleCheck.setChecked(true);
			this.visibleCheck.setThreeState(false);
			this.visibleCheck.setCheckState(1);
			
			this.colorButton.setControlID("colorButton");
			this.colorButton.setLocation(new Point(121, 104));
			this.colorButton.setSize(new Point(24, 23));
			// Tab order runs name, comment, color button, visibility check, then color panel,
			// which differs from their left-to-right position on the row.
			this.colorButton.setTabIndex(5);
			this.colorButton.setText("");
			this.colorButton.setDialogResult(DialogResult.NONE);
			this.colorButton.addOnClick(new EventHandler(this, "chooseLayerColor"));
			
			AddLayerPage addLPage = this;
			// Registers the configured controls with the page.
			addLPage.setNewControls(new Control[]{this.colorButton, this.visibleCheck, this.colorPanel, this.colorLabel, this.commentEdit, this.commentLabel, this.nameEdit, this.nameLabel});
		}
		#endregion
		
		#endregion
	}
}
