/*
 * Edits the comment, description and number of the root session's save data through an embedded
 * SavePropertiesPage. The constructor copies the current values into that page, locks its name and
 * item properties, and hides the version check for file references. processOk copies the three
 * editable values back, while Cancel leaves the save data as it was.
 */
using com.ms.wfc.app;
using com.ms.wfc.ui;
using com.ms.wfc.core;
using com.renvonix.app;
using com.renvonix.executive;
using com.renvonix.tutorial;
using com.renvonix.repository.app;
using com.renvonix.engineering;
using com.renvonix.executive.locale;
using com.renvonix.engineering.client;
using com.renvonix.ui;
using com.renvonix.client;
using com.renvonix.utils;
using com.renvonix.net;
namespace com.renvonix.engineering.app{
	public class SavePage : com.renvonix.ui.StandardPage, com.renvonix.ui.IDialogObserver{
		private SaveWorkspaceData saveData;
		private SavePropertiesPage propertiesPage;
		private Container components = new Container();
		public SavePage(SavePropertiesPage propertiesPage, SaveWorkspaceMediator mediator) {
			this.setLocalizationMode(2);
			initForm();
			this.setHelpID("SAVE");
			this.saveData = mediator.getSaveData(mediator.getRootSession());
			this.propertiesPage = propertiesPage;
			this.add(propertiesPage);
			this.setText(LString.getLocalizedString("DLG_SAVE"));
			propertiesPage.setName(saveData.getName());
			propertiesPage.setComment(saveData.getComment());
			propertiesPage.setNameEnabled(false);
			propertiesPage.setDescription(saveData.getDescription());
			propertiesPage.setNumber(saveData.getNumber());
			propertiesPage.setItemPropertiesEnabled(false);
			propertiesPage.setSaveWorkspaceDataMediator(mediator);
			if (saveData.isFileReference()) {
				propertiesPage.hideVersionCheck();
			}
			this.setLayout(0);
		}
		public virtual bool canEnableOk(StandardDialog dialog) {
			return true;
		}
			/// <summary>
			/// The name is not copied back, which matches setNameEnabled(false) in the constructor.
			/// </summary>
			public virtual bool processOk(StandardDialog dialog) {
				this.saveData.setComment(propertiesPage.getComment());
				this.saveData.setDescription(propertiesPage.getDescription());
				this.saveData.setNumber(propertiesPage.getNumber());
				return true;
		}
		public virtual void processCancel(StandardDialog dialog) {
		}
		public override void onCreateHandle(Event @event) {
		}
		/// <summary>
		/// The base page and the component container are disposed first; the two references are
		/// then dropped.
		/// </summary>
		public override void dispose() {
			base.dispose();
			components.dispose();
			saveData = null;
			propertiesPage = null;
		}
		private void initForm() {
			setSize(new Point(350, 278));
		}
	}
}
