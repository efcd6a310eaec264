/*
 * Lets the user pick one browser window from a Sequence, shown by title in a list box inside a
 * modal StandardDialog. The page acts as its own dialog observer: OK is enabled only while a row
 * is selected, and processOk stores the chosen browser. Callers call showPageModal and then read
 * getSelectedBrowser. Double-clicking a row runs the same OK path through the dialog kept from
 * showPageModal.
 */
using System;
using com.renvonix.executive.locale;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.fenvovio.jgl;
using EventHandler = com.ms.wfc.core.EventHandler;
namespace com.renvonix.ui
{
	public class WindowListPage:StandardPage, IDialogObserver
	{
		public com.ms.wfc.core.Container components = new com.ms.wfc.core.Container();
		private Sequence browsers;
		/// <summary>
		/// Set by showPageModal; the double-click handler passes it to canEnableOk and processOk.
		/// </summary>
		private StandardDialog dialog = null;
		private StandardBrowser selectedBrowser = null;
		private FlatListBox windowList;

		public WindowListPage(Sequence browsers)
		{
			windowList = new FlatListBox();
			setLocalizationMode(2);
			this.browsers = browsers;
			initForm();
			setLayout(0);
			initWindowList();
			setHelpID("Workspaces");
		}
		
		public virtual  bool canEnableOk(StandardDialog dialog)
		{
			// getSelectedIndex returns -1 when nothing is selected, so OK is enabled only while a
			// row is selected.
			return (windowList.getSelectedIndex() > - 1)?true:false;
		}
		/// <summary>
		/// Attemps to process the choice of OK on behalf of the defining window. Always returns true. If multiple pages are associated with a dialog then only the last page is questioned to determine the return value for processOK.
		/// </summary>
		
		public virtual  bool processOk(StandardDialog dialog)
		{
			BrowserWrapper bWrapper = (BrowserWrapper) windowList.getSelectedItem();
			// Remembered so getSelectedBrowser can return it after the dialog closes.
			selectedBrowser = bWrapper.getBrowser();
			dialog.setDialogResult(DialogResult.OK);
			return true;
		}
		/// <summary>
		/// The associated dialog is going to close because the user selected the Cancel button instead of the OK button.
		/// </summary>
		
		public virtual  void  processCancel(StandardDialog dialog)
		{
		}
		
		public override  void  dispose()
		{
			base.dispose();
			components.dispose();
			browsers = null;
			dialog = null;
			windowList = null;
		}
		
		public virtual  int showPageModal(Form owner)
		{
			// Uses the default button set 3.
			return showPageModal(owner, 3);
		}
		
		public virtual  int showPageModal(Form owner, int buttons)
		{
			dialog = new StandardDialog(owner, this, this, buttons);
			return dialog.showDialog(owner, null);
		}
		
		public virtual  StandardBrowser getSelectedBrowser()
		{
			return selectedBrowser;
		}
		
		private void  initWindowList()
		{
			if (browsers != null)
			{
				ForwardIterator it = browsers.start();
				while (!it.atEnd())
				{
					StandardBrowser browser = (StandardBrowser) it.get();
					// When several browsers are visible, each one selects its row in turn, so the
					// last visible one stays selected.
					int index = windowList.addItem(new BrowserWrapper(this, browser));
					if (browser.getVisible() == true)
					{
						windowList.setSelectedIndex(index);
					}
					it.advance();
				}
			}
		}
		
		private void  onListDoubleClick(System.Object sender, Event event_Renamed)
		{
			// Does nothing when no row is selected, so processOk always sees a selection.
			if (canEnableOk(dialog))
			{
				processOk(dialog);
			}
		}
		
		private void  initForm()
		{
			setSize(new Point(280, 114));
			setText(LString.getLocalizedString("Workspaces"));
			setVisible(false);
			windowList.setSize(new Point(260, 93));
			windowList.setTabIndex(0);
			windowList.setText("");
			windowList.setUseTabStops(true);
			windowList.addOnDoubleClick(new EventHandler(this, "onListDoubleClick"));
			setNewControls(new Control[]{windowList});
		}
		
		/// <summary>
		/// Holds one browser in the list; ToString gives the row's text, the browser's title.
		/// </summary>
		private class BrowserWrapper
		{
			private WindowListPage enclosingInstance;
			private StandardBrowser browser;

			public BrowserWrapper(WindowListPage enclosingInstance, StandardBrowser browser)
			{
				this.enclosingInstance = enclosingInstance;
				this.browser = browser;
			}
			
			public virtual  StandardBrowser getBrowser()
			{
				return browser;
			}

			public override System.String ToString()
			{
				
				return browser.getTitle();
			}
		}
	}
}
