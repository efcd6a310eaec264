/*
 * Lists an item's history in a five-column details view and exposes the single selected entry and
 * a show-history checkbox to its host. displayVersionHistory clears and refills the list, turning
 * labels and versions into rows whose attached object is the history entry itself, which
 * getSelectedVersion hands back. The host attaches its own handlers through the addOn methods, and
 * list clicks also notify an optional Alerter. Background colours come from the StyleSheet and are
 * reapplied on application setting changes; dispose unregisters that handler before disposing the
 * base.
 */
using java.lang;

using java.util;
using java.text;

using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.ms.wfc.app;

using com.fenvovio.jgl;

using com.renvonix.repository;

using com.renvonix.utils;
using com.renvonix.ui;


namespace com.renvonix.repository.ui
{
	public class VersionHistoryPage : ResourceControl
	{
		/// <summary>
		/// Shared by every instance; rows use image index 0 for pinned versions, 1 for labels and 2
		/// for unpinned versions.
		/// </summary>
		private static ImageList imageList = com.renvonix.executive.locale.LImageList.getLocalizedImageList("VERSION_HISTORY_ICONS");
		/// <summary>
		/// Optional; alert does nothing while it is null.
		/// </summary>
		private Alerter alerter;

		private com.ms.wfc.core.Container components = new com.ms.wfc.core.Container();

		private FlatCheckBox showHistoryCheckBox = new FlatCheckBox();
		private FlatListView versionHistoryList = new FlatListView();

		public VersionHistoryPage():base()
		{
			this.setLocalizationMode(2);
			
			initForm();
			this.versionHistoryList.setSmallImageList(imageList);
			this.versionHistoryList.setLargeImageList(imageList);
			
			Application.addOnSettingChange(new EventHandler(this, "refreshStyleSheetSettings"));
		}

		public override void dispose()
		{
			Application.removeOnSettingChange(new EventHandler(this, "refreshStyleSheetSettings"));
			base.dispose();
		}

		public virtual void addOnCheckedChanged(EventHandler handler)
		{
			showHistoryCheckBox.addOnClick(handler);
		}

		public virtual void addOnListClick(EventHandler handler)
		{
			versionHistoryList.addOnClick(handler);
		}

		public virtual void addOnVersionGotFocus(EventHandler handler)
		{
			versionHistoryList.addOnGotFocus(handler);
		}

		/// <summary>
		/// Rows follow the order in which the history sequence enumerates them, and entries that
		/// are neither labels nor versions are skipped. A null thumbnail leaves the list empty.
		/// Afterwards the first row is selected, so getSelectedVersion returns it until the user
		/// picks another.
		/// </summary>
		public virtual void displayVersionHistory(ItemThumbnail thumbnail)
		{
			this.versionHistoryList.removeAllItems();

			if (null != thumbnail)
			{
				Sequence versions = thumbnail.getHistory();
				Enumeration versionsEnum = versions.elements();
				
				while (versionsEnum.hasMoreElements())
				{
					HistoryThumbnail historyThumbnail = (HistoryThumbnail)versionsEnum.nextElement();
					
					if (historyThumbnail is LabelThumbnail)
					{
						addLabelItemToList((LabelThumbnail)historyThumbnail);
					}
					else if (historyThumbnail is VersionThumbnail)
					{
						addVersionItemToList((VersionThumbnail)historyThumbnail);
					}
				}
				
				if (this.versionHistoryList.getItemCount() > 0)
				{
					this.versionHistoryList.getItem(0).setSelected(true);
				}
			}
		}

		public virtual HistoryThumbnail getSelectedVersion()
		{
			// Multi-select is turned off in initForm, so index 0 holds the whole selection.
			ListItem[] selectedItems = this.versionHistoryList.getSelectedItems();
			if (selectedItems.Length == 0)
			{
				return null;
			}
			
			GenericListItem selectedListItem = (GenericListItem)selectedItems[0];
			// The cast holds because both add methods attach the HistoryThumbnail itself as the
			// item's object.
			return (HistoryThumbnail)selectedListItem.getObject();
		}

		public virtual bool getShowHistoryStatus()
		{
			return showHistoryCheckBox.getChecked();
		}

		public virtual ListView getVersionHistoryList()
		{
			return this.versionHistoryList;
		}

		public virtual void setAlerter(Alerter alerter)
		{
			this.alerter = alerter;
		}

		/// <summary>
		/// Page, list and checkbox all get the same dialog background so no control stands out
		/// against the others.
		/// </summary>
		public virtual void setColorScheme()
		{
			StyleSheet singleton = StyleSheet.getSingleton();
			Color bkColor = singleton.getDialogBackgroundColor();
			setBackColor(bkColor);
			this.versionHistoryList.setBackColor(bkColor);
			this.showHistoryCheckBox.setBackColor(bkColor);
		}

		public virtual void setEnableShowHistory(bool enabled)
		{
			showHistoryCheckBox.setEnabled(enabled);
		}

		public virtual void setShowHistoryStatus(bool showHistory)
		{
			showHistoryCheckBox.setChecked(showHistory);
		}

		public virtual void setShowHistoryVisible(bool visible)
		{
			showHistoryCheckBox.setVisible(visible);
		}

		public virtual void setVersionHistoryContextMenu(ContextMenu menu)
		{
			versionHistoryList.setContextMenu(menu);
		}

		/// <summary>
		/// Sizing waits until the handle exists and the base handler has run, because it measures
		/// text against this control.
		/// </summary>
		public override void  onCreateHandle(Event e)
		{
			base.onCreateHandle(e);
			customizePage();
		}
	
	
		private void  customizePage()
		{
		    Point textSize = GraphicsHelper.getTextSize(this, com.renvonix.executive.locale.LString.getLocalizedString("DLG_VersionHistoryPage_1339"));
		    // Width pads the text by 20 pixels; height pads by 10 but never drops below 18.
		    // Example: text 80x12 gives 100x22, while text 80x6 gives 100x18.
		    showHistoryCheckBox.setSize(new Point(textSize.x + 20, java.lang.Math.max(textSize.y + 10, 18)));
		}
	
		private void  addLabelItemToList(LabelThumbnail thumbnail)
		{
			DateFormat formatter = DateFormat.getDateTimeInstance(DateFormat.MEDIUM, DateFormat.MEDIUM, java.util.Locale.getDefault());
			formatter.setTimeZone(TimeZone.getDefault());
			
			// Label rows leave the version and size columns empty and put the label text where
			// versions show their comment.
			string[] displayData = new string[]{"", thumbnail.getUser().ToString(), 
				                                   TimeHelper.dateToTime(thumbnail.getTimestamp()).ToString(), 
				                                   thumbnail.getLabel(), ""};
			
			GenericListItem item = new GenericListItem(thumbnail, displayData);
			item.setImageIndex(1);
			versionHistoryList.addItem(item);
		}
	
		private void  addVersionItemToList(VersionThumbnail thumbnail)
		{
			DateFormat df = DateFormat.getDateTimeInstance(DateFormat.MEDIUM, DateFormat.MEDIUM, java.util.Locale.getDefault());
			df.setTimeZone(TimeZone.getDefault());
			
			string[] displayData = new string[5];
			// Entries follow the column order set in initForm: version, user, time, comment and
			// size.
			displayData[0] = java.lang.Integer.toString(thumbnail.getVersionID());
			displayData[1] = thumbnail.getUser().ToString();
			displayData[2] = TimeHelper.dateToTime(thumbnail.getTimestamp()).ToString();
			displayData[3] = thumbnail.getComment();
			displayData[4] = ControlTextFormatter.getKBStringFromBytes(thumbnail.getTotalSizeInBytes());
			
			GenericListItem item = new GenericListItem(thumbnail, displayData);
			// Pinned versions get image 0 and other versions image 2; image 1 is kept for labels.
			item.setImageIndex(thumbnail.isPinned() ? 0 : 2);
			this.versionHistoryList.addItem(item);
		}
	
		private void  alert(System.Object changedObject)
		{
			if (alerter != null)
			{
				alerter.noteChanges(changedObject);
			}
		}
		
		private void  onClickVersionHistoryList(System.Object sender, Event e)
		{
			try
			{
				// Exceptions from the alerter are wrapped and sent to the application's problem
				// reporter rather than escaping the click handler.
				alert(null);
			}
			catch (System.Exception ex)
			{
				Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
				ApplicationContext.getSingleton().getProblemReporter().report(t);
			}
		}

		private void refreshStyleSheetSettings(System.Object source, Event e)
		{
			setColorScheme();
		}
	
		private void  initForm()
		{
			this.setSize(new Point(311, 155));
			this.setText("");
			
			showHistoryCheckBox.setControlID("showHistoryCheckBox");
			showHistoryCheckBox.setDock(DockStyle.TOP);
			// This 18-pixel height is only the starting size; customizePage replaces it from the
			// measured text once the handle exists.
			showHistoryCheckBox.setSize(new Point(311, 18));
			showHistoryCheckBox.setTabIndex(0);
			showHistoryCheckBox.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_VersionHistoryPage_1339"));
			showHistoryCheckBox.setBackColor(StyleSheet.getSingleton().getDialogBackgroundColor());
			
			// versionHistoryList
			versionHistoryList.setControlID("versionHistoryList");
			// With FILL the list takes whatever space the top-docked checkbox leaves; the location
			// (0,20) plus height 135 add up to the 155-pixel page height.
			versionHistoryList.setDock(DockStyle.FILL);
			versionHistoryList.setLocation(new Point(0, 20));
			versionHistoryList.setSize(new Point(311, 135));
			versionHistoryList.setTabIndex(1);
			versionHistoryList.setText("");
			versionHistoryList.setFullRowSelect(true);
			versionHistoryList.setMultiSelect(false);
			versionHistoryList.setHideSelection(false);
			versionHistoryList.setView(com.ms.wfc.ui.View.DETAILS);
			// Column order must match the five-element displayData arrays built in
			// addLabelItemToList and addVersionItemToList.
			versionHistoryList.addColumn(com.renvonix.executive.locale.LString.getLocalizedString("DLG_VersionHistoryPage_1340"), 50, com.ms.wfc.ui.HorizontalAlignment.LEFT);
			versionHistoryList.addColumn(com.renvonix.executive.locale.LString.getLocalizedString("DLG_JoinSessionPage_305"), 150, com.ms.wfc.ui.HorizontalAlignment.LEFT);
			versionHistoryList.addColumn(com.renvonix.executive.locale.LString.getLocalizedString("DLG_CMApprovalPage_352"), 150, com.ms.wfc.ui.HorizontalAlignment.LEFT);
			versionHistoryList.addColumn(com.renvonix.executive.locale.LString.getLocalizedString("DLG_VersionHistoryPage_1341"), 250, com.ms.wfc.ui.HorizontalAlignment.LEFT);
			versionHistoryList.addColumn(com.renvonix.executive.locale.LString.getLocalizedString("DLG_VersionHistoryPage_Size_Column"), 60, com.ms.wfc.ui.HorizontalAlignment.RIGHT);
			versionHistoryList.addOnClick(new EventHandler(this, "onClickVersionHistoryList"));
			
			this.setNewControls(new Control[]{this.versionHistoryList, this.showHistoryCheckBox});
		}
	}
}
