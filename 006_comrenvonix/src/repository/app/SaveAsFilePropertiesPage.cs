/*
 * Supplies the lower part of the file Save As dialog: a name box, a New Folder button and an
 * Advanced button, all laid out inside a group box. Once a save mediator is attached, the name box
 * is filled from the mediator's current save data, and a nested observer keeps it updated whenever
 * the mediator notifies. The New Folder button has no behaviour of its own; its click handler
 * comes from outside through setNewFolderEventHandler.
 */
using System;
using com.renvonix.executive.locale;
using com.renvonix.ui;
using com.ms.vjsharp.cor;
using com.ms.wfc.ui;
using java.io;

namespace com.renvonix.repository.app
{
	public class SaveAsFilePropertiesPage : SaveAsPropertiesPage
	{
		public SaveAsFilePropertiesPage()
		{
			setLocalizationMode(2);
		}

		public override void dispose()
		{
			base.dispose();
			components.dispose();
		}
	
		/// <summary>
		/// set the save mediator for the component, the component uses
		/// it to get save data, handle local properties, etc.
		/// </summary>
		/// <param name="mediator"></param>
		public override void setSaveWorkspaceDataMediator(com.renvonix.engineering.client.SaveWorkspaceMediator mediator)
		{
			this.mediator = mediator;
			// With no current save data, the name box keeps whatever text it already had; the
			// observer created below keeps the name in step with later changes of current data.
			com.renvonix.engineering.client.SaveWorkspaceData data = mediator.getCurrentSaveData();
			if (data != null)
			{
				setName(data.getName());
			}
			mediatorObserver = new PropertiesMediatorObserver(this, mediator, mediator);
		}

		public virtual void setDirectoryPage(DirectoryPage inputDirectoryPage)
		{
			directoryPage = inputDirectoryPage;

			newFolderButton.setVisible(true);
		}
		
		/// <summary>
		/// Each call adds one more click handler rather than replacing earlier ones, so calling it
		/// twice makes one click run both handlers.
		/// </summary>
		public virtual void setNewFolderEventHandler(com.ms.wfc.core.EventHandler newFolderEventHandler)
		{
			newFolderButton.addOnClick(newFolderEventHandler);
		}

		#region From ContainerControl
		[JavaFlags(0x4)]
		public override void initForm()
		{
			this.setSize(new com.ms.wfc.ui.Point(408, 88));
			this.setText("");

			this.setDock(DockStyle.FILL);

			this.addOnResize(new com.ms.wfc.core.EventHandler(this, "onPageResize"));

			groupBox.setDock(DockStyle.FILL);
			groupBox.setSize(new com.ms.wfc.ui.Point(408, 88));
			groupBox.setTabIndex(0);
			groupBox.setTabStop(false);
			groupBox.setText("");

			nameEdit.setLocation(new com.ms.wfc.ui.Point(100, 13));
			nameEdit.setSize(new com.ms.wfc.ui.Point(160, 20));
			nameEdit.setTabIndex(1);
			nameEdit.setText("");

			nameLabel.setLocation(new com.ms.wfc.ui.Point(8, 13));
			nameLabel.setSize(new com.ms.wfc.ui.Point(80, 16));
			nameLabel.setTabIndex(0);
			nameLabel.setTabStop(false);
			nameLabel.setText(LString.getLocalizedString("NAME_LABEL"));
			nameLabel.setTextAlign(com.ms.wfc.ui.HorizontalAlignment.LEFT);

			// New Folder button
			com.ms.wfc.ui.Point newFolderSize = GraphicsHelper.getTextSize(newFolderButton, LString.getLocalizedString("DLG_SavePropertiesPage_1315"));
			com.ms.wfc.ui.Point advancedSize = GraphicsHelper.getTextSize(advancedButton, LString.getLocalizedString("RENVONIX_ADVANCED_1"));
			// Both buttons get the width of the wider localized caption plus 15 pixels, so they
			// line up in one column; for captions measuring 70 and 55 pixels, each button is 85
			// wide.
			com.ms.wfc.ui.Point maxSize = newFolderSize.x > advancedSize.x ? newFolderSize : advancedSize;
			newFolderButton.setLocation(new com.ms.wfc.ui.Point(310, 13));
			newFolderButton.setSize(new com.ms.wfc.ui.Point(maxSize.x + 15, 23));
			newFolderButton.setTabIndex(7);
			newFolderButton.setText(LString.getLocalizedString("DLG_SavePropertiesPage_1315"));
			newFolderButton.setEnabled(true);
			newFolderButton.setVisible(true);
			newFolderButton.setDialogResult(DialogResult.NONE);

			advancedButton.setLocation(new com.ms.wfc.ui.Point(310, 40));
			advancedButton.setSize(new com.ms.wfc.ui.Point(maxSize.x + 15, 23));
			advancedButton.setTabIndex(7);
			advancedButton.setEnabled(true);
			advancedButton.setText(LString.getLocalizedString("RENVONIX_ADVANCED_1"));
			advancedButton.setVisible(true);
			advancedButton.setDialogResult(DialogResult.NONE);
			advancedButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onAdvancedButtonClick"));

			// Only the group box is a direct child of the page; the name controls and buttons sit
			// inside it and move with it as it fills the page.
			this.setNewControls(new com.ms.wfc.ui.Control[]
				{
					groupBox
				}
			);
			groupBox.setNewControls(new com.ms.wfc.ui.Control[]
				{
					this.newFolderButton,
					this.advancedButton,
					this.nameLabel,
					this.nameEdit
				});
		}
		#endregion

		private DirectoryPage directoryPage;

		[JavaFlags(0x20)]
		[InnerAttribute]
		public class PropertiesMediatorObserver : com.renvonix.utils.MediatorObserver
		{
			[JavaFlags(0x10)]
			public readonly com.renvonix.engineering.client.SaveWorkspaceMediator saveMediator;
			public PropertiesMediatorObserver(SaveAsFilePropertiesPage page, com.renvonix.utils.Mediator mediator, com.renvonix.engineering.client.SaveWorkspaceMediator saveMediator) : base(mediator)
			{
				this.page = page;
				this.saveMediator = saveMediator;
			}
			private bool isInside;
			private readonly SaveAsFilePropertiesPage page;

			/// <summary>
			/// When another save item becomes current, its name is shown in the page.
			/// </summary>
			public override void updateMediatorObserver(com.renvonix.utils.Mediator target, object argument)
			{
				com.renvonix.engineering.client.SaveWorkspaceData data = saveMediator.getCurrentSaveData();
				// The isInside flag drops any notification that arrives while setName from an
				// earlier one is still running, so a name change that leads back to the mediator
				// cannot recurse; the finally block clears the flag even if setName throws.
				if (isInside || data == null)
				{
					return;
				}
				isInside = true;
				try
				{
					page.setName(data.getName());
				}
				finally
				{
					isInside = false;
				}
			}
		}
	}
}
