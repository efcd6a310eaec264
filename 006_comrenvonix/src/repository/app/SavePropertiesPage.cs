/*
 * Edits the name, number, description and comment of the items being saved, plus a check box that
 * chooses between making new versions and overwriting. Name changes go straight into the
 * mediator's current save data. The nested SaveMediatorObserver copies all four fields back into
 * the previously shown item through updateLastSaveData, then loads the new current item's values.
 * The check box is inverted into the mediator's overwrite flag. Every handler does nothing while
 * the mediator is null, so setSaveWorkspaceDataMediator must be called before any of this reaches
 * the data.
 */
#pragma warning disable 109

using java.lang;
using com.ms.vjsharp.cor;

namespace com.renvonix.repository.app
{
	public class SavePropertiesPage : CommonSavePropertiesPage
	{

		/// <summary>
		/// Read once when the class is initialized, so every page shares the style sheet's colour
		/// as it was then; initUIScheme applies it as the page background.
		/// </summary>
		private static com.ms.wfc.ui.Color DIALOG_BACKGROUND = com.renvonix.ui.StyleSheet.getSingleton().getDialogBackgroundColor();

		private com.ms.wfc.core.Container components;

		private com.renvonix.ui.FlatGroupBox groupBox;

		private com.renvonix.ui.FlatEdit nameEdit;

		private com.renvonix.ui.FlatEdit numberEdit;

		private com.renvonix.ui.FlatLabel nameLabel;

		private com.renvonix.ui.FlatLabel numberLabel;

		private com.renvonix.ui.FlatEdit commentEdit;

		private com.renvonix.ui.FlatEdit descriptionEdit;

		private com.renvonix.ui.FlatLabel commentLabel;

		private com.renvonix.ui.FlatLabel descriptionLabel;

		[JavaFlags(0)]
		public com.renvonix.ui.FlatGroupBox versionProperties;

		[JavaFlags(0)]
		public com.renvonix.ui.FlatCheckBox versionCheck;

		/// <summary>
		/// The controls must exist before initForm lays them out, and the name handler is attached
		/// only after initForm has cleared the texts. The check box starts as the inverse of the
		/// user's overwrite-on-save option. No mediator exists yet, so that state reaches no save
		/// data until setSaveWorkspaceDataMediator replays it.
		/// </summary>
		public SavePropertiesPage()
		{
			this.components = new com.ms.wfc.core.Container();
			this.groupBox = new com.renvonix.ui.FlatGroupBox();
			this.nameEdit = new com.renvonix.ui.FlatEdit();
			this.numberEdit = new com.renvonix.ui.FlatEdit();
			this.nameLabel = new com.renvonix.ui.FlatLabel();
			this.numberLabel = new com.renvonix.ui.FlatLabel();
			this.commentEdit = new com.renvonix.ui.FlatEdit();
			this.descriptionEdit = new com.renvonix.ui.FlatEdit();
			this.commentLabel = new com.renvonix.ui.FlatLabel();
			this.descriptionLabel = new com.renvonix.ui.FlatLabel();
			this.versionProperties = new com.renvonix.ui.FlatGroupBox();
			this.versionCheck = new com.renvonix.ui.FlatCheckBox();
			base.setLocalizationMode(2);
			this.initForm();
			this.initUIScheme();
			this.nameEdit.addOnTextChanged(new com.ms.wfc.core.EventHandler(this.onNamePropertyTextChanged));
			this.setVersionProperties(!RepositoryOptions.getOverwriteOnSave(com.renvonix.client.ClientContext.getSingleton().getUserProfile()));
			base.setLayout(0);
		}

		public virtual void setVersionProperties(bool value)
		{
			this.versionCheck.setChecked(value);
		}

		/// <summary>
		/// Checked means make new versions, so overwrite is set false; unchecked sets overwrite
		/// true. Without a mediator the choice is only kept in the check box.
		/// </summary>
		public virtual void onVersionCheckChanged(object source, com.ms.wfc.core.Event @event)
		{
			if (this.mediator != null)
			{
				if (!this.versionCheck.getChecked())
				{
					this.mediator.setOverwriteOnSave(true);
				}
				else
				{
					this.mediator.setOverwriteOnSave(false);
				}
			}
		}

		public override void dispose()
		{
			base.dispose();
			this.components.dispose();
		}

		/// <summary>
		/// The getters read the live control text, so they include unsaved typing;
		/// updateLastSaveData relies on this to copy edits into the previous item.
		/// </summary>
		public virtual string getComment()
		{
			return this.commentEdit.getText();
		}

		public virtual string getDescription()
		{
			return this.descriptionEdit.getText();
		}

		public override string getName()
		{
			return this.nameEdit.getText();
		}

		public virtual string getNumber()
		{
			return this.numberEdit.getText();
		}

		public override void selectNameControl()
		{
			this.nameEdit.select();
		}

		public virtual void setComment(string comment)
		{
			this.commentEdit.setText(comment);
		}

		public virtual void setCommentEnabled(bool value)
		{
			this.commentEdit.setEnabled(value);
		}

		public virtual void setDescription(string description)
		{
			this.descriptionEdit.setText(description);
		}

		public virtual void setDescriptionEnabled(bool value)
		{
			this.descriptionEdit.setEnabled(value);
		}

		public override void setFolderViewer(com.renvonix.repository.ui.RepositoryFolderViewer folderViewer)
		{
			this.folderViewer = folderViewer;
		}

		public override void setName(string name)
		{
			this.nameEdit.setText(name);
		}

		public virtual void setNameEnabled(bool value)
		{
			this.nameEdit.setEnabled(value);
		}

		public virtual void setNumber(string number)
		{
			this.numberEdit.setText(number);
		}

		public virtual void setNumberEnabled(bool value)
		{
			this.numberEdit.setEnabled(value);
		}

		/// <summary>
		/// Order matters here. The mediator is stored first so that the replayed check-box handler
		/// can push the current check state into it as the overwrite flag. The observer is created
		/// last and receives the mediator twice: once as the observed Mediator and once typed, for
		/// getCurrentSaveData.
		/// </summary>
		public override void setSaveWorkspaceDataMediator(com.renvonix.engineering.client.SaveWorkspaceMediator mediator)
		{
			this.mediator = mediator;
			this.onVersionCheckChanged(null, com.ms.wfc.core.Event.EMPTY);
			this.mediatorObserver = new com.renvonix.repository.app.SavePropertiesPage.SaveMediatorObserver(this, mediator, mediator);
		}

		/// <summary>
		/// The name, number and description controls are children of this group box. The comment
		/// field lives in versionProperties and is switched by setCommentEnabled instead.
		/// </summary>
		public virtual void setItemPropertiesEnabled(bool value)
		{
			this.groupBox.setEnabled(value);
		}

		/// <summary>
		/// Moves the comment controls up into the space left by the check box. With the initForm
		/// layout, commentLabel moves from (12,36) to (12,16). commentEdit's top becomes 16 + 16 =
		/// 32 and its height 56 + 16 = 72, so it still ends near the bottom of the group box, at
		/// 104 instead of 108.
		/// </summary>
		public virtual void hideVersionCheck()
		{
			this.versionCheck.hide();
			this.commentLabel.setLocation(this.versionCheck.getLocation());
			this.commentEdit.setTop(this.commentLabel.getTop() + this.commentLabel.getHeight());
			this.commentEdit.setHeight(this.commentEdit.getHeight() + this.commentLabel.getHeight());
		}

		private void onNewFolderButtonClick(object sender, com.ms.wfc.core.Event @event)
		{
			try
			{
				if (this.folderViewer != null)
				{
					com.renvonix.ui.SingleEditPage singleEditPage = new com.renvonix.ui.SingleEditPage(com.renvonix.executive.locale.LString.getLocalizedString("DLG_RepositoryCommandFactory_1245"));
					singleEditPage.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_NEW_FOLDER"));
					com.renvonix.ui.StandardDialog standardDialog = new com.renvonix.ui.StandardDialog(this.getForm(), singleEditPage, 67);
					standardDialog.checkOk();
					if (standardDialog.showDialog() == 1)
					{
						IRepository currentRepository = this.folderViewer.getCurrentRepository();
						string selectedFolderReference = this.folderViewer.getSelectedFolderReference();
						ReferenceParser referenceParser = new ReferenceParser(selectedFolderReference);
						referenceParser.addFolderToPath(singleEditPage.getEditText());
						FolderThumbnail folderThumbnail = currentRepository.createFolder(com.renvonix.client.ClientContext.getSingleton().getUserContext(), null, referenceParser.getReference());
						com.renvonix.repository.client.RepositoryContext.getSingleton().addFolder(selectedFolderReference, folderThumbnail);
					}
				}
			}
			catch (System.Exception exception)
			{
				Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
				com.renvonix.utils.ApplicationContext.getSingleton().getProblemReporter().report(throwable);
			}
		}

		/// <summary>
		/// Writes every name change straight into the mediator's current item, so the name is kept
		/// even if the user never switches items. Number, comment and description reach the data
		/// only through updateLastSaveData. Nothing happens before a mediator is set or while it
		/// has no current item.
		/// </summary>
		private void onNamePropertyTextChanged(object sender, com.ms.wfc.core.Event @event)
		{
			if (this.mediator != null && this.mediator.getCurrentSaveData() != null)
			{
				this.mediator.getCurrentSaveData().setName(((com.renvonix.ui.FlatEdit)sender).getText());
			}
		}

		private void initUIScheme()
		{
			this.setBackColor(SavePropertiesPage.DIALOG_BACKGROUND);
			this.descriptionEdit.setCaptionLabel(this.descriptionLabel);
			this.commentEdit.setCaptionLabel(this.commentLabel);
			this.numberEdit.setCaptionLabel(this.numberLabel);
			this.nameEdit.setCaptionLabel(this.nameLabel);
		}

		/// <summary>
		/// Copies all four fields from the controls into the item they were loaded from. This must
		/// run before lastSaveData is replaced, or the edits would land in the newly current item.
		/// Before any item has been shown, lastSaveData is null and nothing is copied.
		/// </summary>
		private void updateLastSaveData()
		{
			if (this.lastSaveData != null)
			{
				this.lastSaveData.setName(this.getName());
				this.lastSaveData.setNumber(this.getNumber());
				this.lastSaveData.setComment(this.getComment());
				this.lastSaveData.setDescription(this.getDescription());
			}
		}

		/// <summary>
		/// Fixed pixel layout in a 350 by 278 client area: the item group box covers y 2 to 146 and
		/// the version group box y 156 to 276. Child positions are relative to the group box that
		/// holds them, as assigned at the end.
		/// </summary>
		private void initForm()
		{
			this.setClientSize(new com.ms.wfc.ui.Point(350, 278));
			this.numberEdit.setControlID("numberEdit");
			this.numberEdit.setLocation(new com.ms.wfc.ui.Point(68, 38));
			this.numberEdit.setSize(new com.ms.wfc.ui.Point(256, 20));
			this.numberEdit.setTabIndex(1);
			this.numberEdit.setText("");
			this.numberEdit.setAcceptsReturn(false);
			this.numberEdit.setMultiline(true);
			this.numberEdit.setCaptionLabel(this.numberLabel);
			this.descriptionLabel.setControlID("descriptionLabel");
			this.descriptionLabel.setLocation(new com.ms.wfc.ui.Point(12, 62));
			this.descriptionLabel.setSize(new com.ms.wfc.ui.Point(80, 16));
			this.descriptionLabel.setTabIndex(4);
			this.descriptionLabel.setTabStop(false);
			this.descriptionLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_DESCRIPTIO"));
			this.descriptionLabel.setTextAlign(17);
			this.descriptionEdit.setControlID("descriptionEdit");
			this.descriptionEdit.setFont(com.ms.wfc.ui.Font.DEFAULT_GUI);
			this.descriptionEdit.setForeColor(com.ms.wfc.ui.Color.WINDOWTEXT);
			this.descriptionEdit.setLocation(new com.ms.wfc.ui.Point(12, 78));
			this.descriptionEdit.setSize(new com.ms.wfc.ui.Point(312, 56));
			this.descriptionEdit.setTabIndex(5);
			this.descriptionEdit.setText("");
			this.descriptionEdit.setAcceptsReturn(false);
			this.descriptionEdit.setMultiline(true);
			this.descriptionEdit.setCaptionLabel(this.descriptionLabel);
			this.numberLabel.setControlID("numberLabel");
			this.numberLabel.setLocation(new com.ms.wfc.ui.Point(12, 38));
			this.numberLabel.setSize(new com.ms.wfc.ui.Point(48, 16));
			this.numberLabel.setTabIndex(0);
			this.numberLabel.setTabStop(false);
			this.numberLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_NUMBER_1"));
			this.numberLabel.setTextAlign(17);
			this.nameEdit.setControlID("nameEdit");
			this.nameEdit.setLocation(new com.ms.wfc.ui.Point(68, 14));
			this.nameEdit.setSize(new com.ms.wfc.ui.Point(256, 20));
			this.nameEdit.setTabIndex(3);
			this.nameEdit.setText("");
			this.nameEdit.setCaptionLabel(this.nameLabel);
			this.nameLabel.setControlID("nameLabel");
			this.nameLabel.setLocation(new com.ms.wfc.ui.Point(12, 14));
			this.nameLabel.setSize(new com.ms.wfc.ui.Point(48, 20));
			this.nameLabel.setTabIndex(2);
			this.nameLabel.setTabStop(false);
			this.nameLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_NAME_1"));
			this.nameLabel.setTextAlign(17);
			this.groupBox.setControlID("groupBox");
			this.groupBox.setLocation(new com.ms.wfc.ui.Point(8, 2));
			this.groupBox.setSize(new com.ms.wfc.ui.Point(336, 144));
			this.groupBox.setTabIndex(1);
			this.groupBox.setTabStop(false);
			this.groupBox.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_ITEM_PROPERTIES"));
			this.versionProperties.setControlID("versionProperties");
			this.versionProperties.setLocation(new com.ms.wfc.ui.Point(8, 156));
			this.versionProperties.setSize(new com.ms.wfc.ui.Point(336, 120));
			this.versionProperties.setTabIndex(0);
			this.versionProperties.setTabStop(false);
			this.versionProperties.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_VERSION_PROPERTIES"));
			this.versionCheck.setControlID("versionCheck");
			this.versionCheck.setLocation(new com.ms.wfc.ui.Point(12, 16));
			this.versionCheck.setSize(new com.ms.wfc.ui.Point(168, 16));
			this.versionCheck.setTabIndex(0);
			this.versionCheck.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_MAKE_NEW_VERSIONS_1"));
			this.versionCheck.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this.onVersionCheckChanged));
			this.commentLabel.setControlID("commentLabel");
			this.commentLabel.setLocation(new com.ms.wfc.ui.Point(12, 36));
			this.commentLabel.setSize(new com.ms.wfc.ui.Point(112, 16));
			this.commentLabel.setTabIndex(1);
			this.commentLabel.setTabStop(false);
			this.commentLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_COMMENT_1"));
			this.commentLabel.setTextAlign(17);
			this.commentEdit.setControlID("commentEdit");
			this.commentEdit.setLocation(new com.ms.wfc.ui.Point(12, 52));
			this.commentEdit.setSize(new com.ms.wfc.ui.Point(312, 56));
			this.commentEdit.setTabIndex(2);
			this.commentEdit.setText("");
			this.commentEdit.setMultiline(true);
			this.commentEdit.setCaptionLabel(this.commentLabel);
			// Only the two group boxes are direct children of the page; the other controls are
			// added to them below, splitting the item fields from the version fields.
			this.setNewControls(new com.ms.wfc.ui.Control[] { this.versionProperties, this.groupBox });
			this.groupBox.setNewControls(new com.ms.wfc.ui.Control[] { this.nameLabel, this.nameEdit, this.descriptionLabel, this.numberLabel, this.descriptionEdit, this.numberEdit });
			this.versionProperties.setNewControls(new com.ms.wfc.ui.Control[] { this.commentEdit, this.commentLabel, this.versionCheck });
		}

		/// <summary>
		/// Keeps the page in step with the mediator. On each notification it saves the page's edits
		/// into the item shown so far and loads the mediator's current item into the fields.
		/// </summary>
		public class SaveMediatorObserver : com.renvonix.utils.MediatorObserver
		{
			/// <summary>
			/// Guards against re-entry, so a notification raised while the page is saving or
			/// loading fields returns at once.
			/// </summary>
			private bool isInside;

			private SavePropertiesPage page;

			[JavaFlags(16)]
			public readonly com.renvonix.engineering.client.SaveWorkspaceMediator saveMediator;

			public SaveMediatorObserver(SavePropertiesPage page, com.renvonix.utils.Mediator observedMediator, com.renvonix.engineering.client.SaveWorkspaceMediator saveMediator)
				: base(observedMediator)
			{
				this.page = page;
				if (page == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(page);
				}
				this.saveMediator = saveMediator;
			}

			/// <summary>
			/// When another save item becomes current, the page's edits are kept in the item it
			/// showed (updateLastSaveData) and the new item's values are shown.
			/// </summary>
			public override void updateMediatorObserver(com.renvonix.utils.Mediator target, object argument)
			{
				com.renvonix.engineering.client.SaveWorkspaceData data = saveMediator.getCurrentSaveData();
				// Returns early for a re-entrant call, when there is no current item, or when the
				// current item is already the one shown, so fields being edited are not
				// overwritten by their stored values.
				if (isInside || data == null || data == page.lastSaveData)
				{
					return;
				}
				isInside = true;
				try
				{
					// Save first, then switch. Example: the user edits item A's comment and the
					// mediator then makes B current; A receives the edited comment, lastSaveData
					// becomes B, and the fields show B's values.
					page.updateLastSaveData();
					page.lastSaveData = data;
					page.setName(data.getName());
					page.setNumber(data.getNumber());
					page.setComment(data.getComment());
					page.setDescription(data.getDescription());
				}
				finally
				{
					// Reset in finally, so an exception from a setter does not leave every later
					// notification ignored.
					isInside = false;
				}
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
	}
}
