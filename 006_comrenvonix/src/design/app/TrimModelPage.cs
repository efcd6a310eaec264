/*
 * Builds the dialog page where the user picks the trimming surface, chooses whether the kept side
 * is reversed and names the trim model. Every control edit is passed straight to the
 * TrimModelMediator shared through the editor's context, and the nested helper copies values from
 * the mediator back into the controls. The constructor order matters. Controls are created and
 * laid out first. The mediator and helper are then set up before setSurfaceList, which uses both.
 * The default name is applied after that.
 */
using com.ms.wfc.ui;
using com.ms.wfc.core;

using com.renvonix.ui;
using com.renvonix.ui.directX;

using com.renvonix.geometry;
using com.renvonix.utils;

using com.renvonix.executive.locale;

using com.renvonix.design.ui;
using com.renvonix.design.client;

namespace com.renvonix.design.app
{
	public class TrimModelPage : StandardPage {
		public TrimModelPage(DesignEditor owner) {
			this.surfaceLabel = new FlatLabel();
			this.surfaceList = new IconListBox();
			this.nameLabel = new FlatLabel();
			this.nameEditBox = new FlatEdit();
			this.reverseCheckBox = new FlatCheckBox();
			this.setLocalizationMode(2);
			this.owner = owner;
			this.initializeComponent();
			this.initMediator();
			// Seeds the list from whatever surface the mediator already holds, so a reopened page
			// shows the current choice.
			this.setSurfaceList(mediator.getSurfaceInstance());
			initUISchema();
			this.setHelpID("Trim_Model");
			// A null argument is not a Selection, so this call only copies the mediator's values
			// into the controls and rechecks the OK state.
			this.helper.updatePageHelper(null);
		}
		public override void showPage() {
			this.suspendLayout();
			this.helper.updatePageHelper(null);
			PageHelper.showPageInDialog(this.owner, this, helper);
			this.resumeLayout();
		}
		private void initMediator() {
			this.mediator = this.owner.getContext().getTrimModelMediator();
			this.helper = new TrimModelPageHelper(this, this, this.mediator);
		}

		/// <summary>
		/// Keeps at most one entry: the list is emptied, then refilled with the editor's adapter
		/// for the given surface, which is also stored in the mediator. With null the list stays
		/// empty and the mediator's surface is left as it was; the OK state is rechecked in either
		/// case.
		/// </summary>
		private void setSurfaceList(SurfaceInstance surfaceInstance) {
			surfaceList.removeAll();
			if (surfaceInstance != null) {
				IAdapter adapter = this.owner.getAdapterSelector().forceAdapter(surfaceInstance);
				surfaceList.addItem(adapter);
				mediator.setSurface(surfaceInstance);
			}
			this.helper.checkDialogOk();
		}
		private void onClickForReverseCheck(object sender, Event @event) {
			this.mediator.setReversed(this.reverseCheckBox.getChecked());
		}

		/// <summary>
		/// Empties both the visible list and the mediator's contents, keeping the two in step.
		/// </summary>
		private void onClearAllItems(object sender, Event @event) {
			surfaceList.removeAll();
			mediator.removeAll();
		}
		private void onRemoveItems(object sender, Event @event) {
			mediator.selectAll(AdapterSelector.getAllSources(surfaceList.getUnselectedItems()));
		}
		private void onTextChangeForName(object sender, Event @event) {
			// The name is written while holding the mediator's monitor, so other code locking the
			// same object sees the update as one step.
			lock (mediator) {
				mediator.setName(nameEditBox.getText());
			}
		}
		private void populate() {
			this.nameEditBox.setText(mediator.getName());
			this.reverseCheckBox.setChecked(mediator.isReversed());
		}

		private void initUISchema() {
			nameLabel.setText(LString.getLocalizedString("DLG_DimplePage_12"));

			string currentName = mediator.getName();
			// A missing or empty name gets a default from the mediator's getIndexedName, built on
			// the localized trim model title, before it is shown in the edit box.
			if ((currentName == null) || (currentName.Length == 0))
				mediator.setName(mediator.getIndexedName(LString.getLocalizedString("Trim_Model")));

			nameEditBox.setText(mediator.getName());

			surfaceList.setCaptionLabel(surfaceLabel);
			nameEditBox.setCaptionLabel(nameLabel);
		}

		private void initializeComponent() {
			this.setSize(new Point(229, 90));
			this.setText(LString.getLocalizedString("Trim_Model"));
			this.setAutoScaleBaseSize(new Point(5, 13));
			surfaceLabel.setLocation(new Point(8, 11));
			surfaceLabel.setSize(new Point(64, 23));
			surfaceLabel.setTabIndex(0);
			surfaceLabel.setTabStop(false);
			surfaceLabel.setTextAlign(com.ms.wfc.ui.ContentAlignment.MIDDLE_LEFT);
			surfaceLabel.setText(LString.getLocalizedString("DLG_TRIM_MODEL_SURAFCE"));
			surfaceList.setLocation(new Point(69, 8));
			surfaceList.setSize(new Point(152, 17));
			surfaceList.setTabIndex(1);
			surfaceList.setIntegralHeight(false);
			surfaceList.setBorderStyle(BorderStyle.FIXED_SINGLE);
			surfaceList.setDrawMode(DrawMode.OWNER_DRAW_FIXED);
			// Extended multi-selection; the owner-drawn items take their icons from the image list
			// set below.
			surfaceList.setSelectionMode(SelectionMode.MULTI_EXTENDED);
			surfaceList.setUseTabStops(true);
			surfaceList.addOnRemoveItems(new EventHandler(this.onClearAllItems));
			surfaceList.addOnClearAllItems(new EventHandler(this.onClearAllItems));
			surfaceList.setImageList(LImageList.getLocalizedImageList("FEATURE_VIEWER_ICONS"));
			reverseCheckBox.setLocation(new Point(69, 36));
			reverseCheckBox.setSize(new Point(80, 21));
			reverseCheckBox.setTabIndex(2);
			reverseCheckBox.setChecked(false);
			reverseCheckBox.setThreeState(false);
			reverseCheckBox.setCheckState(CheckState.UNCHECKED);
			reverseCheckBox.setText(LString.getLocalizedString("DLG_TRIM_MODEL_REVERSE"));
			reverseCheckBox.addOnCheckedChanged(new EventHandler(this.onClickForReverseCheck));
			this.nameLabel.setLocation(new Point(8, 68));
			this.nameLabel.setSize(new Point(56, 23));
			this.nameLabel.setTabIndex(3);
			this.nameLabel.setTabStop(false);
			this.nameLabel.setText(LString.getLocalizedString("DLG_TRIM_MODEL_LABEL"));
			this.nameEditBox.setLocation(new Point(69, 65));
			this.nameEditBox.setSize(new Point(152, 20));
			this.nameEditBox.setTabIndex(4);
			this.nameEditBox.addOnTextChanged(new EventHandler(this.onTextChangeForName));
			this.setNewControls(new Control [] { reverseCheckBox, surfaceList, nameEditBox, nameLabel, surfaceLabel });
		}

		private FlatLabel surfaceLabel;
		private IconListBox surfaceList;
		private FlatLabel nameLabel;
		private FlatEdit nameEditBox;
		private FlatCheckBox reverseCheckBox;
		private TrimModelMediator mediator;
		private PageHelper helper;
		private DesignEditor owner;

		public class TrimModelPageHelper : PageHelper {
			private TrimModelPage page;

			public TrimModelPageHelper(TrimModelPage page, UserControl control, Mediator mediator) : base(control, mediator) {
				this.page = page;
			}

			public override void updatePageHelper(object argument) {
				// When the mediator is no longer active, the dialog is cancelled rather than
				// refreshed.
				if (!page.mediator.isActive()) {
					this.processCancel(getDialog());
				} else {
					// Only a Selection carrying at least one element reloads the surface list from
					// the mediator; any other argument just refreshes the name and reverse
					// controls.
					if (argument is Selection && ((Selection)argument).getSelectedElements().size() != 0) {
						page.setSurfaceList(page.mediator.getSurfaceInstance());
					}
					page.populate();
					page.helper.checkDialogOk();
				}
			}
		}
	}
}
