/*
 * Shows one user's information as a tab control holding a single UserPropertiesPage. The
 * constructor lays out the tab control first, and then loadPages fills it. Each page is wrapped in
 * a tab titled with that page's text.
 */
using System;
using com.renvonix.client;
using com.renvonix.admin.ui;
using com.renvonix.admin.client;
using com.renvonix.executive.locale;
using com.renvonix.ui;
using com.renvonix.utils;
using com.ms.vjsharp.lang;
using com.ms.wfc.ui;

namespace com.renvonix.admin.app
{
	public class UserInformationPage : StandardPage
	{
		private BoundUser user;
		private StandardPage[] pages;
		public FlatTabControl tabControl;
		public UserInformationPage(BoundUser user)
		{
			this.tabControl = new FlatTabControl();
			this.setLocalizationMode(1);
			this.user = user;
			this.initForm();
			this.loadPages();
		}
		/// <summary>
		/// If the status lookup throws, the exception is logged and the properties page is built
		/// with null properties rather than failing the page.
		/// </summary>
		private void loadPages()
		{
			UserProperties userProperties = null;
			try
			{
				userProperties = UserStatusContext.getSingleton().getUserStatus(this.user, true).userProperties;
			}
			catch (Exception ex)
			{
				ApplicationContext.logException(ThrowableWrapper.wrapThrowable(ex));
			}
			UserPropertiesPage userPropertiesPage = new UserPropertiesPage(userProperties);
			userPropertiesPage.setDock(ControlDock.FILL);
			userPropertiesPage.showOnlineLable(false);
			BoundUser user = ClientContext.getSingleton().getUserContext().getUser();
			// The publish check box appears only when the shown user equals the logged-in user;
			// with no logged-in user it stays hidden.
			userPropertiesPage.displayPublishCheckBox(user != null && user.Equals(this.user));
			StandardPage[] array = new StandardPage[1];
			array[0] = userPropertiesPage;
			this.pages = array;
			// Adding more entries to pages would add one tab per entry in this loop.
			for (int i = 0; i < this.pages.Length; i++)
			{
				StandardPage page = this.pages[i];
				StandardTabPage standardTabPage = new StandardTabPage(page.getText());
				standardTabPage.add(page);
				standardTabPage.setDock(ControlDock.FILL);
				this.tabControl.add(standardTabPage);
			}
        }
		private void initForm()
		{
			this.setSize(new Point(322, 356));
			this.setText(LString.getLocalizedString("DLG_UserInformationPage_Text"));
			this.tabControl.setControlID("tabControl");
			this.tabControl.setDock(ControlDock.FILL);
			this.tabControl.setSize(new Point(322, 336));
			this.tabControl.setTabIndex(0);
			this.tabControl.setText("");
			Control[] array = new Control[1];
			array[0] = this.tabControl;
			this.setNewControls(array);
		}
	}
}
