/*
 * Builds the repository options dialog as a tab control holding one tab that wraps the general
 * options page for the given user profile. The constructor first lets initForm set the base size
 * and hook the tab-change handler, then grows the dialog so the general page and the tab strip
 * fit. The help ID follows the selected tab, and getOverwriteVersion passes the general page's
 * setting through to callers.
 */
using System;

using com.ms.vjsharp.cor;
using com.renvonix.executive.locale;
using com.renvonix.ui;
using com.ms.wfc.ui;

using com.renvonix.utils;

namespace com.renvonix.repository.app
{	
	/// <summary>
	/// Summary description for RepositoryOptionsPage.
	/// </summary>
	public class RepositoryOptionsPage : StandardPage
	{

		/// <summary>
		/// Created when the object is built, so initForm can configure it before the constructor
		/// adds any tab to it.
		/// </summary>
		private FlatTabControl tabControl = new FlatTabControl();
		private com.renvonix.repository.ui.RepositoryGeneralOptionsPage generalPage;
		
		public RepositoryOptionsPage(Profile userProfile)
		{
			// Required for Designer support - just leave as is!
			this.setLocalizationMode(1);
			// Must run before the sizing code below, because it sets the 344x90 base size those
			// checks compare against and registers onTabChanged.
			this.initForm();
			setHelpID( "Repository_Options" );
			
			// The tab strip sits above the page content, so its height is added to the general
			// page's height when sizing.
			int tabHeight = FlatTabControl.getTabHeight();
			
			//Create the tabs
			generalPage = new com.renvonix.repository.ui.RepositoryGeneralOptionsPage(userProfile);
			generalPage.createControl();
			StandardTabPage page1 = new StandardTabPage( generalPage.getText() );
			
			// Size only ever grows: a general page 200 high with a 20-high tab strip gives 220 >
			// 90, so the height becomes 220, while a smaller page keeps the base size.
			if (generalPage.getHeight() + tabHeight > getHeight()) {
				setHeight(generalPage.getHeight() + tabHeight);
			}
			if (generalPage.getWidth() > getWidth()) {
				setWidth(generalPage.getWidth());
			}

			// General Page
			page1.add( generalPage );
			tabControl.add( page1 );
			
			// always show general page first
			onTabChanged(null, com.ms.wfc.core.Event.EMPTY);
		}

		public virtual bool getOverwriteVersion()
		{			
			return generalPage.getOverwriteVersion();
		}
	
		/// <summary>
		/// Sets the help ID to "Repository_Options_" plus the selected tab's own ID; if the
		/// selection is not a StandardTabPage the previous ID, such as the constructor's plain one,
		/// stays in place.
		/// </summary>
		private void onTabChanged(Object source, com.ms.wfc.core.Event @event)
		{
			TabPage tab = tabControl.getSelectedTab();
			if (tab is StandardTabPage)
			{
				StandardTabPage thetab = (StandardTabPage)tab;
				setHelpID( "Repository_Options" + "_" + thetab.getHelpID() );
			}
		}
		
		#region Windows Form Designer generated code
		private void initForm()
		{
			this.setSize(new Point(344,90));
			this.setText(LString.getLocalizedString("Repository_Options"));
			
			this.tabControl.setControlID("tabControl");
			this.tabControl.setDock(DockStyle.FILL);
			this.tabControl.setSize(new Point(344,90));
			this.tabControl.setTabIndex(0);
			this.tabControl.setText("");
			this.tabControl.setSelectedIndex(0);
			this.tabControl.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this.onTabChanged));
			this.setNewControls(new Control[] {this.tabControl});
		}
		#endregion
	}
	
}
