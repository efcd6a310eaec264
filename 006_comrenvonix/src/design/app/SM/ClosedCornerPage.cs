/*
 * Builds the dialog page that edits a closed corner: the selected edge, one of three join types
 * picked with image toggle buttons, and a name. The state lives in a mediator taken from the
 * owner's context. Clicks and text edits write to that mediator, and populate reads it back into
 * the controls. The nested helper reacts to mediator updates by cancelling the dialog or
 * refreshing the page. The constructor must set up the mediator before resources, because resource
 * setup reads and may assign the mediator's name.
 */
namespace com.renvonix.design.app.SM {
	using System;
	using System.Resources;

	using com.renvonix.design.client;
	using com.renvonix.design.client.SM;
	using com.renvonix.design.ui;
	using com.renvonix.ui;
	using com.renvonix.executive;
	using com.renvonix.executive.locale;
	using com.renvonix.utils;

	using com.fenvovio.jgl;

	using com.ms.com;
	using com.ms.wfc.app;
	using com.ms.wfc.core;
	using com.ms.wfc.data;
	using com.ms.wfc.ui;

	/**
	 * <code>ClosedCornerPage</code> implements a user interface for the
	 * Closed Corner Operation.
	 */
	public class ClosedCornerPage : com.renvonix.ui.StandardPage {
		/// <summary>
		/// Join type codes used both for the button state and for mediator.setCornerType, and read
		/// back from mediator.getCornerType; any other value leaves the buttons as they are.
		/// </summary>
		private const int CLOSED_CORNER_OVERHANG = 0;
		private const int CLOSED_CORNER_BUTT = 1;
		private const int CLOSED_CORNER_UNDERHANG = 2;

		private com.renvonix.design.client.SM.ClosedCornerMediator mediator;
		private com.renvonix.ui.PageHelper helper;
		private DesignEditor owner;

		/** Required by designer. */
		public com.renvonix.ui.IconListBox edgeList = new com.renvonix.ui.IconListBox();
		public com.renvonix.ui.FlatLabel edgeLabel = new com.renvonix.ui.FlatLabel();
		public com.renvonix.ui.FlatEdit nameEdit = new com.renvonix.ui.FlatEdit();
		public com.renvonix.ui.FlatLabel nameLabel = new com.renvonix.ui.FlatLabel();
		public com.renvonix.ui.CheckBoxButton overhangRadioButton = new com.renvonix.ui.CheckBoxButton();
		public com.renvonix.ui.CheckBoxButton buttRadioButton = new com.renvonix.ui.CheckBoxButton();
		public com.renvonix.ui.CheckBoxButton underhangRadioButton = new com.renvonix.ui.CheckBoxButton();
		public com.renvonix.ui.FlatLabel joinLabel = new com.renvonix.ui.FlatLabel();

		/// <summary>
		/// Page-specific helper that ties mediator updates back to this page through the page
		/// reference given at construction.
		/// </summary>
		public class PageHelper : com.renvonix.ui.PageHelper {
			private ClosedCornerPage page;

			/// <summary>
			/// When the mediator is no longer active the dialog is cancelled; otherwise the
			/// controls are refilled from the mediator and the OK state is checked again.
			/// </summary>
			public override void updatePageHelper(object argument) {
				if (!page.mediator.isActive())
					processCancel(getDialog());
				else {
					page.populate();
					checkDialogOk();
				}
			}

			public PageHelper(ClosedCornerPage page, UserControl control, com.renvonix.utils.Mediator mediator) : base(control, mediator) {
				this.page = page;
			}
		} //class PageHelper

		/// <summary>
		/// Order matters: the form is built before the UI scheme links captions, and initMediator
		/// runs before initResources, which uses the mediator for the default name.
		/// </summary>
		public ClosedCornerPage(DesignEditor owner) {
			setLocalizationMode(2);
			this.owner = owner;

			// Required for Visual J++ Form Designer support
			initForm();
			setLayout(0);
			initUIScheme();

			initMediator();
			initResources();
		} //ClosedCornerPage

		/// <summary>
		/// Populating after the dialog is shown makes the controls reflect the mediator's current
		/// edge, join type and name.
		/// </summary>
		public override void showPage() {
			PageHelper.showPageInDialog(owner, this, helper);
			populate();
		} //showPage

		/** @exclude */
		private void initMediator() {
			// The mediator comes from the owner's shared context, and the helper is bound to the
			// same instance so its updates reach this page.
			mediator = owner.getContext().getClosedCornerMediator();
			helper = new PageHelper(this, this, mediator);
		} //initMediator

		private void initResources() {
			ImageList imageList = LImageList.getLocalizedImageList("CLOSED_CORNER_ICONS");
			overhangRadioButton.setImageList(imageList);
			buttRadioButton.setImageList(imageList);
			underhangRadioButton.setImageList(imageList);
			overhangRadioButton.setImageIndex(LInteger.getLocalizedInteger("CLOSED_CORNER_ICON_OVERHANG"));
			buttRadioButton.setImageIndex(LInteger.getLocalizedInteger("CLOSED_CORNER_ICON_BUTT"));
			underhangRadioButton.setImageIndex(LInteger.getLocalizedInteger("CLOSED_CORNER_ICON_UNDERHANG"));

			setText(LString.getLocalizedString("Closed_Corner"));
			setHelpID("Closed_Corner");

			edgeList.setImageList(LImageList.getLocalizedImageList("FEATURE_VIEWER_ICONS"));
			edgeLabel.setText(LString.getLocalizedString("DLG_ClosedCornerPage_1"));
			joinLabel.setText(LString.getLocalizedString("DLG_ClosedCornerPage_2"));
			nameLabel.setText(LString.getLocalizedString("DLG_ClosedCornerPage_3"));
			overhangRadioButton.setToolTip(LString.getLocalizedString("RENVONIX_OVERHANG"));
			buttRadioButton.setToolTip(LString.getLocalizedString("RENVONIX_BUTT"));
			underhangRadioButton.setToolTip(LString.getLocalizedString("RENVONIX_UNDERHANG"));

			/* Reset Default Name for Closed_Corner. */
			string constantModelName = mediator.getName();
			// A null or empty name is replaced by an indexed name built from the localized
			// default, so a new closed corner opens with a name already set.
			if (constantModelName == null || constantModelName.Length == 0) {
				mediator.setName(mediator.getIndexedName(LString.getLocalizedString("DLG_ClosedCornerPage_Default_Name")));
			}
		} //initResources

		/** @exclude */
		private void initUIScheme() {
			edgeList.setCaptionLabel(edgeLabel);
			nameEdit.setCaptionLabel(nameLabel);
		} //initUIScheme

		/// <summary>
		/// All three image buttons share this handler; the sender picks the type, which is shown on
		/// the buttons first and then stored in the mediator. A different sender changes nothing.
		/// </summary>
		private void onImageButton_Click(object sender, Event e) {
			if (sender == overhangRadioButton) {
				setCornerType(CLOSED_CORNER_OVERHANG);
				mediator.setCornerType(CLOSED_CORNER_OVERHANG);
			} else if (sender == buttRadioButton) {
				setCornerType(CLOSED_CORNER_BUTT);
				mediator.setCornerType(CLOSED_CORNER_BUTT);
			} else if (sender == underhangRadioButton) {
				setCornerType(CLOSED_CORNER_UNDERHANG);
				mediator.setCornerType(CLOSED_CORNER_UNDERHANG);
			} //if
		} //onImageButton_Click

		/// <summary>
		/// Every text change is pushed straight to the mediator, so the name stays in step while
		/// typing.
		/// </summary>
		private void onNameEdit_TextChanged(object sender, Event e) {
			mediator.setName(nameEdit.getText());
		} //onNameEdit_TextChanged

		/** @exclude */
		private void populate() {
			// Only the first topology object is shown; an empty sequence passes null, which leaves
			// the edge list empty.
			Sequence edges = mediator.getTopologyObjects();
			setSelectedEdge(edges.size() > 0 ? ((TopologyInstance) edges.front()) : null);
			
			setCornerType(mediator.getCornerType());
			nameEdit.setText(mediator.getName());
		} //populate        

		/** @exclude */
		private void setCornerType(int type) {
			// The three buttons behave as a radio group by hand: exactly one is checked for a
			// known type.
			if (type == CLOSED_CORNER_OVERHANG) {
				overhangRadioButton.setChecked(true);
				buttRadioButton.setChecked(false);
				underhangRadioButton.setChecked(false);
			} else if (type == CLOSED_CORNER_BUTT) {
				overhangRadioButton.setChecked(false);
				buttRadioButton.setChecked(true);
				underhangRadioButton.setChecked(false);
			} else if (type == CLOSED_CORNER_UNDERHANG) {
				overhangRadioButton.setChecked(false);
				buttRadioButton.setChecked(false);
				underhangRadioButton.setChecked(true);
			} //if
		} //setCornerType

		/** @exclude */
		private void setSelectedEdge(TopologyInstance topologyInstance) {
			// The list is cleared and refilled inside beginUpdate and endUpdate; only an
			// EdgeInstance adds an item, so null or another topology type leaves it empty.
			edgeList.beginUpdate();
			edgeList.removeAll();

			if (topologyInstance is EdgeInstance) {
				EdgeInstance edge = (EdgeInstance) topologyInstance;
				com.renvonix.utils.IAdapter adapter = owner.getAdapterSelector().forceAdapter(topologyInstance);
				edgeList.addItem(adapter);
			} //if

			edgeList.endUpdate();
			// The OK state is checked again because the edge selection has just changed.
			helper.checkDialogOk();
		} //setSelectedEdge

		/** @exclude */
		private void initForm() {
			// Fixed pixel layout; the three join buttons sit in one row at y 36, 44 pixels apart,
			// and labels are excluded from tab stops.
			this.setSize(new Point(232, 102));

			edgeLabel.setControlID("edgeLabel");
			edgeLabel.setLocation(new Point(8, 11));
			edgeLabel.setSize(new Point(64, 20));
			edgeLabel.setTabIndex(0);
			edgeLabel.setTabStop(false);

			edgeList.setControlID("edgeList");
			edgeList.setLocation(new Point(72, 8));
			edgeList.setSize(new Point(152, 20));
			edgeList.setTabIndex(1);

			nameEdit.setControlID("nameEdit");
			nameEdit.setLocation(new Point(72, 72));
			nameEdit.setSize(new Point(152, 20));
			nameEdit.setTabIndex(7);
			// Handlers are bound by method name string, so renaming onNameEdit_TextChanged or
			// onImageButton_Click breaks the binding without a compile error.
			nameEdit.addOnTextChanged(new com.ms.wfc.core.EventHandler(this, "onNameEdit_TextChanged"));

			nameLabel.setControlID("nameLabel");
			nameLabel.setLocation(new Point(8, 76));
			nameLabel.setSize(new Point(64, 20));
			nameLabel.setTabIndex(6);
			nameLabel.setTabStop(false);

			overhangRadioButton.setControlID("overhangRadioButton");
			overhangRadioButton.setLocation(new Point(88, 36));
			overhangRadioButton.setSize(new Point(24, 24));
			overhangRadioButton.setTabIndex(3);
			overhangRadioButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onImageButton_Click"));

			buttRadioButton.setControlID("buttRadioButton");
			buttRadioButton.setLocation(new Point(132, 36));
			buttRadioButton.setSize(new Point(24, 24));
			buttRadioButton.setTabIndex(4);
			buttRadioButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onImageButton_Click"));

			underhangRadioButton.setControlID("underhangRadioButton");
			underhangRadioButton.setLocation(new Point(176, 36));
			underhangRadioButton.setSize(new Point(24, 24));
			underhangRadioButton.setTabIndex(5);
			underhangRadioButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onImageButton_Click"));

			joinLabel.setControlID("joinLabel");
			joinLabel.setLocation(new Point(8, 44));
			joinLabel.setSize(new Point(64, 20));
			joinLabel.setTabIndex(2);
			joinLabel.setTabStop(false);

			// Registers every control created above with the page.
			setNewControls(new Control[] { joinLabel, underhangRadioButton, buttRadioButton, overhangRadioButton, nameLabel, nameEdit, edgeList, edgeLabel });
		} //initForm
	} //ClosedCornerPage
} //com.renvonix.design.app.SM
