/*
 * Shows and edits the cache settings of one repository item in a fixed-size dialog page. The
 * constructor reads the item's current settings and cached status from the cache manager
 * singleton, builds the controls, copies the settings into them and then enables or disables the
 * dependent options. Each toggle of the enable box, either radio or the two option boxes runs
 * onChange, which replaces the held settings with a new object built from the control states;
 * callers read the result through getCacheItemSettings. Folder and item name are read-only text
 * split out of the item reference.
 */
using System;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.ui;


using com.renvonix.executive.locale;
using com.renvonix.repository.client;
using com.renvonix.ui;
using com.renvonix.repository.ui;
using EventHandler = com.ms.wfc.core.EventHandler;
namespace com.renvonix.repository.ui
{
	public class ItemCachingPage : StandardPage
	{
		/// <summary>
		/// Kept from the constructor; its repository reference selects the settings and the
		/// thumbnail itself is passed to the status query.
		/// </summary>
		private ItemThumbnail itemThumbnail;
		/// <summary>
		/// Current settings, replaced as a whole on every control change rather than mutated in
		/// place; the item reference is carried over unchanged from the manager's copy.
		/// </summary>
		private CacheItemSettings cacheItemSettings;
		/// <summary>
		/// True when the manager reports any status other than not cached; computed once in the
		/// constructor and read only when setting the cache label's visibility.
		/// </summary>
		private bool isCached;

		private Container components = new Container();
		private FlatLabel itemLabel = new FlatLabel();
		private FlatEdit itemEdit = new FlatEdit();
		private FlatLabel cacheLabel = new FlatLabel();
		private FlatCheckBox constituentsCheck = new FlatCheckBox();
		private FlatRadioButton entireHistoryRadio = new FlatRadioButton();
		private FlatGroupBox settingsGroup = new FlatGroupBox();
		private FlatRadioButton mostRecentRadio = new FlatRadioButton();
		private FlatCheckBox enableCheck = new FlatCheckBox();
		private FlatLabel folderLabel = new FlatLabel();
		private FlatEdit folderEdit = new FlatEdit();
		private FlatCheckBox highPriorityCheck = new FlatCheckBox();

		public ItemCachingPage( ItemThumbnail itemThumbnail )
		{
			//! A gratuitous Page (tm) must do this fist.
			setLocalizationMode(2);

			this.itemThumbnail = itemThumbnail;
			RepositoryCacheManager manager
					= RepositoryCacheManager.getSingleton();
			cacheItemSettings
					= manager.getCacheItemSettings(
							itemThumbnail.getRepositoryReference() );
			isCached = manager.getItemStatus( itemThumbnail )
					!= RepositoryCacheManager.STATUS_ITEM_NOT_CACHED;

			// done before localization
			initForm();

			initUIScheme();
			// We expect these definitions on ALL dialogs...
			setHelpID("Item_Cache_Settings");

			this.itemEdit.setCaptionLabel( this.itemLabel );
			this.folderEdit.setCaptionLabel( this.folderLabel );

			// Order matters: loadData puts the stored settings into the controls that initForm
			// created, and updateControls then enables the option controls from the loaded enable
			// box, so on opening the options are greyed when caching is off.
			loadData();
			updateControls();

			setLocalizationMode(0);
		}

		// Required by the Win Form Designer
		public override void  dispose()
		{
			base.dispose();
			components.dispose();
		}

		/// <summary>
		/// Returns the settings as last rebuilt by onChange, or the manager's settings if no
		/// control has changed.
		/// </summary>
		public virtual CacheItemSettings getCacheItemSettings()
		{
			return this.cacheItemSettings;
		}

		private void initUIScheme()
		{
		}

		private void loadData()
		{
			// Splits the stored item reference into a display form of its folder and the bare item
			// name for the two read-only edits.
			ReferenceParser parser = new ReferenceParser(
					cacheItemSettings.itemReference.getItemReference() );
			folderEdit.setText( parser.getFolderReferenceForDisplay() );
			itemEdit.setText( parser.getItemName() );

			CacheItemSettings settings = cacheItemSettings;
			enableCheck.setChecked( settings
					.cacheSettings.isCachingEnabled );
			mostRecentRadio.setChecked( settings
					.cacheSettings.latestVersionOnly );
			// The two radios encode one flag: most recent when latestVersionOnly is true, entire
			// history otherwise.
			entireHistoryRadio.setChecked( ! settings
					.cacheSettings.latestVersionOnly );
			constituentsCheck.setChecked( settings
					.cacheSettings.cacheConstituents );
			highPriorityCheck.setChecked( settings
					.cacheSettings.highPriority);

			// Visible only when caching is off for this item yet the item is still cached: enabled
			// false and isCached true gives !(false || false) = true, while enabled true hides it.
			// It is evaluated here only; onChange leaves it as loaded.
			cacheLabel.setVisible(!(enableCheck.getChecked() || ! isCached));
		}

		private void onChange( Object sender, Event @event )
		{
			// Only mostRecentRadio is read for the version flag, entireHistoryRadio being its
			// complement; controls disabled by updateControls still contribute their checked
			// state.
			cacheItemSettings = new CacheItemSettings( cacheItemSettings.itemReference,
					new CacheSettings(
							enableCheck.getChecked(),
							mostRecentRadio.getChecked(),
							constituentsCheck.getChecked(),
							highPriorityCheck.getChecked() ) );
			updateControls();
		}

		private void updateControls()
		{
			// The caching options are editable only while caching is enabled; their checked states
			// are kept, not cleared, when they are disabled.
			constituentsCheck.setEnabled( enableCheck.getChecked() );
			entireHistoryRadio.setEnabled( enableCheck.getChecked() );
			mostRecentRadio.setEnabled( enableCheck.getChecked() );
			highPriorityCheck.setEnabled( enableCheck.getChecked() );

		}

		/// <summary>
		/// Builds the designer layout: a 400 by 160 centred dialog with folder and item rows at the
		/// top and a settings group below.
		/// </summary>
		private void  initForm()
		{
			this.setText(LString.getLocalizedString("Item_Cache_Settings"));
			this.setAutoScaleBaseSize(new Point(5, 13));
			this.setClientSize(new Point(400, 160));
			this.setMaximizeBox(false);
			this.setMinimizeBox(false);
			this.setStartPosition(FormStartPosition.CENTER_SCREEN);

			this.folderLabel.setControlID("folderLabel");
			this.folderLabel.setLocation(new Point(8, 8));
			this.folderLabel.setSize(new Point(40, 20));
			this.folderLabel.setTabStop(false);
			this.folderLabel.setText(LString.getLocalizedString("DLG_ItemCachingPage_Folder"));

			this.folderEdit.setControlID("folderEdit");
			this.folderEdit.setLocation(new Point(68, 8));
			this.folderEdit.setSize(new Point(324, 20));
			this.folderEdit.setTabStop(false);
			this.folderEdit.setText("");
			this.folderEdit.setReadOnly(true);

			this.itemLabel.setControlID("itemLabel");
			this.itemLabel.setLocation(new Point(8, 30));
			this.itemLabel.setSize(new Point(40, 20));
			this.itemLabel.setTabStop(false);
			this.itemLabel.setText(LString.getLocalizedString("DLG_ItemCachingPage_Item"));

			this.itemEdit.setControlID("itemEdit");
			this.itemEdit.setLocation(new Point(68, 30));
			this.itemEdit.setSize(new Point(324, 20));
			this.itemEdit.setTabStop(false);
			this.itemEdit.setText("");
			this.itemEdit.setReadOnly(true);

			this.mostRecentRadio.setControlID("mostRecentRadio");
			this.mostRecentRadio.setLocation(new Point(18, 43));
			this.mostRecentRadio.setSize(new Point(210, 20));
			this.mostRecentRadio.setTabIndex(1);
			this.mostRecentRadio.setText(LString.getLocalizedString("DLG_ItemCachingPage_MostRecent"));
			// Both radios and all three check boxes report to onChange so the held settings track
			// every toggle.
			this.mostRecentRadio.addOnCheckedChanged(new EventHandler(this.onChange));


			this.constituentsCheck.setControlID("constituentsCheck");
			this.constituentsCheck.setLocation(new Point(236, 43));
			this.constituentsCheck.setSize(new Point(130, 20));
			this.constituentsCheck.setTabIndex(3);
			this.constituentsCheck.setText(LString.getLocalizedString("DLG_ItemCachingPage_CacheConstituents"));
			this.constituentsCheck.setChecked(false);
			this.constituentsCheck.setThreeState(false);
			this.constituentsCheck.setCheckState(CheckState.UNCHECKED);
			this.constituentsCheck.addOnCheckedChanged(new EventHandler(this.onChange));

			this.entireHistoryRadio.setControlID("entireHistoryRadio");
			this.entireHistoryRadio.setLocation(new Point(18, 62));
			this.entireHistoryRadio.setSize(new Point(210, 20));
			this.entireHistoryRadio.setTabIndex(2);
			this.entireHistoryRadio.setText(LString.getLocalizedString("DLG_ItemCachingPage_Entire"));
			this.entireHistoryRadio.addOnCheckedChanged(new EventHandler(this.onChange));

			this.settingsGroup.setControlID("settingsGroup");
			this.settingsGroup.setLocation(new Point(8, 56));
			this.settingsGroup.setSize(new Point(386, 88));
			this.settingsGroup.setTabStop(false);
			this.settingsGroup.setText(LString.getLocalizedString("DLG_ItemCachingPage_Settings"));

			this.enableCheck.setControlID("enableCheck");
			this.enableCheck.setLocation(new Point(18, 21));
			this.enableCheck.setSize(new Point(128, 20));
			this.enableCheck.setTabIndex(0);
			this.enableCheck.setText(LString.getLocalizedString("DLG_ItemCachingPage_Enable"));
			this.enableCheck.setChecked(false);
			this.enableCheck.setThreeState(false);
			this.enableCheck.setCheckState(CheckState.UNCHECKED);
			this.enableCheck.addOnCheckedChanged(new EventHandler(this.onChange));

			this.cacheLabel.setControlID("cacheLabel");
			this.cacheLabel.setLocation(new Point(154, 21));
			this.cacheLabel.setSize(new Point(216, 20));
			this.cacheLabel.setTabStop(false);
			this.cacheLabel.setText(LString.getLocalizedString("DLG_ItemCachingPage_CacheReason"));
			this.cacheLabel.setTextAlign(ContentAlignment.MIDDLE_RIGHT);
			this.cacheLabel.setVisible(true);

			this.highPriorityCheck.setControlID("highPriorityCheck");
			this.highPriorityCheck.setLocation(new Point(236, 62));
			this.highPriorityCheck.setSize(new Point(130, 20));
			this.highPriorityCheck.setTabIndex(4);
			this.highPriorityCheck.setText(LString.getLocalizedString("DLG_ItemCachingPage_High"));
			this.highPriorityCheck.setChecked(false);
			this.highPriorityCheck.setThreeState(false);
			this.highPriorityCheck.setCheckState(CheckState.UNCHECKED);
			this.highPriorityCheck.addOnCheckedChanged(new EventHandler(this.onChange));

			// Only the labels, edits and group go on the page; the option controls and cache label
			// are added to the group, so their locations above are inside it.
			this.setNewControls(new Control[] {this.folderLabel,
				this.folderEdit,
				this.settingsGroup,
				this.itemLabel,
				this.itemEdit});
			this.settingsGroup.setNewControls(new Control[] {this.highPriorityCheck,
				this.enableCheck,
				this.mostRecentRadio,
				this.entireHistoryRadio,
				this.constituentsCheck,
				this.cacheLabel});
		}
	}
}
