/*
 * Edits a folder's cache settings for each object type in a dialog page. The constructor builds
 * one CacheSettings entry for every secure object type except folders, reusing the folder's saved
 * entry or a fresh default, and adds a list item for each in the same order. Selecting a list item
 * loads that slot into the check boxes and radios. Any change to those controls writes a new
 * CacheSettings back into the selected slot, or into every slot through apply-to-all.
 * getCacheFolderSettings packages the folder reference and the array as the result. The list index
 * and the array index must stay aligned, because the handlers use the selected index directly as
 * the array slot.
 */
using com.renvonix.admin;
using com.renvonix.admin.secureObjects;
using com.renvonix.executive;
using com.renvonix.executive.locale;
using com.renvonix.repository;
using com.renvonix.repository.client;
using com.renvonix.ui;
using com.renvonix.utils;

using com.ms.wfc.ui;
using com.ms.wfc.core;

using System;

namespace com.renvonix.repository.ui
{
	/// <summary>Summary description for FolderCachingPage.</summary>
	public class FolderCachingPage : StandardPage
	{
		public FolderCachingPage(CacheFolderSettings cacheFolderSettings) : base()
		{
			setLocalizationMode(2);
			this.folderReference = cacheFolderSettings.folderReference;

			// initialize our object cache settings
			SecureObjectRights[] objectTypes = SecureObjectTypes.getSecureObjectList();
			// The array has one slot fewer than the type list because the folder type is
			// skipped below; this assumes exactly one such entry, or the array is too short or
			// leaves a null slot.
			objectCacheSettings = new CacheSettings[objectTypes.Length - 1];
			// index counts only the non-folder types, so the n-th item added to the list and the
			// n-th array slot hold the same type, which the handlers depend on.
			int index = 0;
			for(int i=0; i < objectTypes.Length; i++)
			{
				int objectType = objectTypes[i].getSecureObjectType();
				if(objectType != SecureObjectTypes.FOLDER)
				{
					CacheSettings settings = cacheFolderSettings.getObjectCacheSettings(objectType);
					if(settings == null)
					{
						// A type with no saved entry gets a default CacheSettings, so every filled
						// slot is non-null before the controls read it.
						settings = new CacheSettings(objectType);
					}

					objectCacheSettings[index++] = settings;

					this.objectTypeList.addItem(new ObjectListItem(this, settings, objectTypes[i].getSecureObjectName()));
				}
			}

			//{{INIT_CONTROLS
			InitForm();
			//}}

			setHelpID("Folder_Cache_Settings");

			folderEdit.setCaptionLabel(folderLabel);

			// Start with the raw reference so that, if parsing fails below, the edit box still
			// shows it.
			String sFolderName = cacheFolderSettings.folderReference;

			// A parse failure is reported rather than thrown, so the page still opens and the
			// unparsed reference stays displayed.
			try
			{
				ReferenceParser parser = new ReferenceParser(cacheFolderSettings.folderReference);
				sFolderName = parser.getFolderReferenceForDisplay();
			}
			catch(System.Exception ex)
			{
				java.lang.Throwable t;
				t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
				ApplicationContext.report(t, false, false);
			}

			folderEdit.setText(sFolderName);

			// pick first object type in the list, and update the controls
			objectTypeList.setSelectedIndex(0);
			// Loads slot 0 into the controls explicitly, whether or not setSelectedIndex raised
			// onSelectedObjectChange.
			onSelectedObjectChange(null, null);

			setLayout(0);
		}

		/// <summary>
		/// Releases the page first, then the designer component container.
		/// </summary>
		public override void dispose()
		{
			base.dispose();

			components.dispose();
		}

		/// <summary>
		/// Builds a new CacheFolderSettings from the folder reference and the current array, so it
		/// includes every edit made through onChange and apply-to-all up to this call.
		/// </summary>
		public virtual CacheFolderSettings getCacheFolderSettings()
		{
			CacheFolderSettings retValue = new CacheFolderSettings(folderReference, objectCacheSettings);

			return retValue;
		}

		/// <summary>
		/// List entry pairing a type name with the CacheSettings present when the list was built.
		/// The page reads settings from objectCacheSettings by selected index, not from this field.
		/// Because onChange replaces array slots with new objects, this field keeps the entry from
		/// construction time.
		/// </summary>
		private class ObjectListItem
		{
			private void  InitBlock(FolderCachingPage enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
			public ObjectListItem(FolderCachingPage enclosingInstance, CacheSettings cacheSettings, String name)
			{
				InitBlock(enclosingInstance);
				this.cacheSettings = cacheSettings;
				this.name = name;
			}
			
			/// <summary>
			/// Supplies the text the list shows for this item.
			/// </summary>
			public override String ToString()
			{
				return name;
			}
			
			public readonly CacheSettings cacheSettings;
			public readonly String name;
			private FolderCachingPage enclosingInstance;
		}
		
		/// <summary>
		/// Overwrites every slot with the four option values now in the controls, keeping each
		/// slot's own object type. For example, with enable checked and most-recent chosen, every
		/// type caches the latest version only. The selected type's controls already match the new
		/// values, so nothing is reloaded.
		/// </summary>
		private void  onApplyToAllClick(Object source, Event e)
		{
			for (int i = 0; i < objectCacheSettings.Length; i++) 
			{
				objectCacheSettings[i] = new CacheSettings(objectCacheSettings[i].secureObjectType, enableCheck.getChecked(), mostRecentRadio.getChecked(),
					constituentsCheck.getChecked(), highPriorityCheck.getChecked());
			}
		}
		
		/// <summary>
		/// Shared handler for the enable, constituents and high-priority boxes and both radios.
		/// latestVersionOnly is taken from mostRecentRadio alone; entireHistoryRadio only matters
		/// as the other half of the pair. Switching radios can fire this twice, but each call reads
		/// the current control state, so the last write wins.
		/// </summary>
		private void  onChange(Object sender, Event e)
		{
			int selectedIndex = objectTypeList.getSelectedIndex();
			
			// -1 means no list selection, so there is no slot to write.
			if (selectedIndex != - 1 && !loadingSelection)
			{
				objectCacheSettings[selectedIndex] = new CacheSettings(objectCacheSettings[selectedIndex].secureObjectType, enableCheck.getChecked(), mostRecentRadio.getChecked(), constituentsCheck.getChecked(), highPriorityCheck.getChecked());
			}
			
			// Runs even when nothing was written, so the dependent options follow the enable box
			// in every case.
			updateControls();
		}

		/// <summary>
		/// Loads the selected type's entry into the controls; with no selection every box is
		/// cleared. The setChecked calls raise onChange, which does not write the partially loaded
		/// controls back into the slot while loading is in progress.
		/// </summary>
		private void  onSelectedObjectChange(Object sender, Event e)
		{
			int selectedIndex = objectTypeList.getSelectedIndex();

			// Cleared in finally so an exception while loading cannot leave later edits ignored.
			loadingSelection = true;
			try
			{
			enableCheck.setChecked(selectedIndex != - 1 && objectCacheSettings[selectedIndex].isCachingEnabled);
			mostRecentRadio.setChecked(selectedIndex != - 1 && objectCacheSettings[selectedIndex].latestVersionOnly);
			// Both radios are set from the same flag, so a selected type shows exactly one choice;
			// with no selection, both are cleared.
			entireHistoryRadio.setChecked(selectedIndex != - 1 && !objectCacheSettings[selectedIndex].latestVersionOnly);
			constituentsCheck.setChecked(selectedIndex != - 1 && objectCacheSettings[selectedIndex].cacheConstituents);
			highPriorityCheck.setChecked(selectedIndex != - 1 && objectCacheSettings[selectedIndex].highPriority);
			}
			finally
			{
				loadingSelection = false;
			}

			updateControls();
		}
		
		/// <summary>
		/// Enables the two radios and the constituents and high-priority boxes only while caching
		/// is checked. Their checked values are left untouched, so disabling and then re-enabling
		/// keeps them.
		/// </summary>
		private void  updateControls()
		{
			mostRecentRadio.setEnabled(enableCheck.getChecked());
			entireHistoryRadio.setEnabled(enableCheck.getChecked());
			constituentsCheck.setEnabled(enableCheck.getChecked());
			highPriorityCheck.setEnabled(enableCheck.getChecked());
		}

		/// <summary>
		/// Creates, places and wires the controls. Each control's own initial checked state is set
		/// before its handler is attached, so it does not invoke onChange. The constructor's later
		/// load replaces these defaults with the first type's values.
		/// </summary>
		private void InitForm()
		{
			this.setText(LString.getLocalizedString("Folder_Cache_Settings"));
			this.setAutoScaleBaseSize(new Point(5, 13));
			this.setClientSize(new Point(405, 276));
			this.setMaximizeBox(false);
			this.setMinimizeBox(false);

			folderLabel.setControlID("folderLabel");
			folderLabel.setLocation(new Point(13, 3));
			folderLabel.setSize(new Point(40, 20));
			folderLabel.setTabIndex(0);
			folderLabel.setTabStop(false);
			folderLabel.setText(LString.getLocalizedString("DLG_ItemCachingPage_Folder"));
			folderEdit.setControlID("folderEdit");
			folderEdit.setLocation(new Point(73, 3));
			folderEdit.setSize(new Point(304, 20));
			folderEdit.setTabIndex(0);
			folderEdit.setTabStop(false);
			folderEdit.setText("");
			folderEdit.setReadOnly(true);
			constituentsCheck.setControlID("constituentsCheck");
			constituentsCheck.setLocation(new Point(244, 47));
			constituentsCheck.setSize(new Point(128, 20));
			constituentsCheck.setTabIndex(3);
			constituentsCheck.setText(LString.getLocalizedString("DLG_ItemCachingPage_CacheConstituents"));
			constituentsCheck.setChecked(true);
			constituentsCheck.setCheckState(CheckState.CHECKED);
			constituentsCheck.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this, "onChange"));
			entireHistoryRadio.setControlID("entireHistoryRadio");
			entireHistoryRadio.setLocation(new Point(18, 66));
			entireHistoryRadio.setSize(new Point(210, 20));
			entireHistoryRadio.setTabIndex(0);
			entireHistoryRadio.setText(LString.getLocalizedString("DLG_ItemCachingPage_Entire"));
			entireHistoryRadio.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this, "onChange"));
			mostRecentRadio.setControlID("mostRecentRadio");
			mostRecentRadio.setLocation(new Point(18, 47));
			mostRecentRadio.setSize(new Point(210, 20));
			mostRecentRadio.setTabIndex(1);
			mostRecentRadio.setTabStop(true);
			mostRecentRadio.setText(LString.getLocalizedString("DLG_FolderCachingPage_MostRecent"));
			mostRecentRadio.setChecked(true);
			mostRecentRadio.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this, "onChange"));
			settingsGroup.setControlID("settingsGroup");
			settingsGroup.setLocation(new Point(8, 152));
			settingsGroup.setSize(new Point(388, 124));
			settingsGroup.setTabIndex(2);
			settingsGroup.setTabStop(false);
			settingsGroup.setText(LString.getLocalizedString("DLG_ItemCachingPage_Settings"));
			objectTypeGroup.setControlID("objectTypeGroup");
			objectTypeGroup.setLocation(new Point(8, 26));
			objectTypeGroup.setSize(new Point(388, 112));
			objectTypeGroup.setTabIndex(1);
			objectTypeGroup.setTabStop(false);
			objectTypeGroup.setText(LString.getLocalizedString("DLG_ItemCachingPage_ObjectType"));
			objectTypeList.setControlID("objectTypeList");
			objectTypeList.setLocation(new Point(16, 18));
			objectTypeList.setSize(new Point(356, 82));
			objectTypeList.setTabIndex(0);
			objectTypeList.setText("");
			objectTypeList.setUseTabStops(true);
			// A selection change reloads the controls from the matching array slot.
			objectTypeList.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "onSelectedObjectChange"));
			enableCheck.setControlID("enableCheck");
			enableCheck.setLocation(new Point(18, 20));
			enableCheck.setSize(new Point(200, 20));
			enableCheck.setTabIndex(4);
			enableCheck.setText(LString.getLocalizedString("DLG_ItemCachingPage_Enable"));
			enableCheck.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this, "onChange"));
			highPriorityCheck.setControlID("highPriorityCheck");
			highPriorityCheck.setLocation(new Point(244, 67));
			highPriorityCheck.setSize(new Point(128, 20));
			highPriorityCheck.setTabIndex(2);
			highPriorityCheck.setText(LString.getLocalizedString("DLG_ItemCachingPage_High"));
			highPriorityCheck.setCheckState(CheckState.CHECKED);
			highPriorityCheck.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(this, "onChange"));
			applyToAllButton.setControlID("applyToAllButton");
			applyToAllButton.setLocation(new Point(26, 93));
			applyToAllButton.setSize(new Point(336, 24));
			applyToAllButton.setTabIndex(5);
			applyToAllButton.setText(LString.getLocalizedString("DLG_FolderCachingPage_ApplyAll"));
			applyToAllButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onApplyToAllClick"));

			// Top-level controls; the options and the type list are placed inside their group
			// boxes below.
			this.setNewControls(new com.ms.wfc.ui.Control [] { objectTypeGroup,
						 folderLabel,
						 folderEdit,
						 settingsGroup});
			settingsGroup.setNewControls(new Control[] { applyToAllButton,
							 highPriorityCheck,
							 enableCheck,
							 constituentsCheck,
							 entireHistoryRadio,
							 mostRecentRadio});
			objectTypeGroup.setNewControls(new Control[] { objectTypeList});
		}

		/// <summary>
		/// Passed through unchanged into the result of getCacheFolderSettings.
		/// </summary>
		private readonly String folderReference;
		/// <summary>
		/// One entry per non-folder type, in list order; the handlers replace slots rather than
		/// changing the objects in them.
		/// </summary>
		private CacheSettings[] objectCacheSettings;
		/// <summary>
		/// True only inside onSelectedObjectChange's try block; onChange checks it to skip writing
		/// back.
		/// </summary>
		private bool loadingSelection = false;
		//{{DECLARE_CONTROLS
		[com.ms.vjsharp.cor.JavaFlags(0)] public Container components = new Container();
		[com.ms.vjsharp.cor.JavaFlags(0)] public FlatLabel folderLabel = new FlatLabel();
		[com.ms.vjsharp.cor.JavaFlags(0)] public FlatEdit folderEdit = new FlatEdit();
		[com.ms.vjsharp.cor.JavaFlags(0)] public FlatCheckBox constituentsCheck = new FlatCheckBox();
		[com.ms.vjsharp.cor.JavaFlags(0)] public FlatRadioButton entireHistoryRadio = new FlatRadioButton();
		[com.ms.vjsharp.cor.JavaFlags(0)] public FlatRadioButton mostRecentRadio = new FlatRadioButton();
		[com.ms.vjsharp.cor.JavaFlags(0)] public FlatGroupBox settingsGroup = new FlatGroupBox();
		[com.ms.vjsharp.cor.JavaFlags(0)] public FlatGroupBox objectTypeGroup = new FlatGroupBox();
		[com.ms.vjsharp.cor.JavaFlags(0)] public FlatListBox objectTypeList = new FlatListBox();
		[com.ms.vjsharp.cor.JavaFlags(0)] public FlatCheckBox enableCheck = new FlatCheckBox();
		[com.ms.vjsharp.cor.JavaFlags(0)] public FlatCheckBox highPriorityCheck = new FlatCheckBox();
		[com.ms.vjsharp.cor.JavaFlags(0)] public FlatButton applyToAllButton = new FlatButton();
		//}}
	}
}
