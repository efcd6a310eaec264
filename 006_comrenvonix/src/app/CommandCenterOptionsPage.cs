/*
 * Builds a modal Options dialog as a tab control in which each tab wraps one IOptionsPage: two
 * pages when the client cannot go online, five when it can. The pages array is handed to an
 * OptionsPageMediator. When OK is pressed, OptionsDialogHelper commits through that mediator and
 * then offers a restart if the general page reports a locale change. The dialog observes the
 * ClientContext singleton so the user-properties tab is refreshed on the UI thread as the online
 * state changes. Switching tabs is vetoed while the current page cannot commit.
 */
using System;

using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.renvonix.admin;
using com.renvonix.admin.client;
using com.renvonix.admin.ui;
using com.renvonix.client;
using com.renvonix.collaboration.client;
using com.renvonix.collaboration.ui;
using com.renvonix.executive.locale;
using com.renvonix.home.app;
using com.renvonix.ui;
using com.renvonix.utils;

using EventHandler = com.ms.wfc.core.EventHandler;

namespace com.renvonix.app
{
	[JavaInterfaces("1;com/renvonix/utils/IExtendedObserver;")]
	public class CommandCenterOptionsPage : StandardTabControlPage, IExtendedObserver
	{
		/// <summary>
		/// Passed to PageHelper.showPageInModalDialog to choose the OK/Cancel button set.
		/// </summary>
		private const int DIALOG_BUTTONS_OK_CANCEL = 3;

		/// <summary>
		/// Array order is tab order, so element i is tab i; onTabChanging relies on this when it
		/// indexes the array with the selected tab index.
		/// </summary>
		private IOptionsPage[] pages;
		private GeneralOptionsPage generalOptionsPage = null;
		/// <summary>
		/// This and authenticationOptionsPage stay null in the offline layout, which is why update
		/// checks both before using them.
		/// </summary>
		private UserPropertiesPage userPropertiesPage = null;
		private AuthenticationOptionsPage authenticationOptionsPage = null;
		private OptionsPageMediator mediator = new OptionsPageMediator();
		private CollaborationOptionsMediator collaborationOptionsMediator = new CollaborationOptionsMediator();
		private PageHelper helper = null;

		private CommandCenterOptionsPage(bool showDisplayTab)
		{
			// The helper shares the mediator that setPages fills below, so its commit reaches
			// every page in the dialog.
			helper = new CommandCenterOptionsPage.OptionsDialogHelper(this, this, mediator);
			setText(LString.getLocalizedString("Options"));
			getTabControl().addOnTabChanging(new CancelEventHandler(this, "onTabChanging"));
			getTabControl().addOnSelectedIndexChanged(new EventHandler(this, "onTabChanged"));
			setHelpID("Options");
			int pageToSelect = 0;
			// Offline-only layout: General and Rendering pages only.
			if (ClientContext.getSingleton().canGoOnline() == false)
			{
				pages = new IOptionsPage[]{generalOptionsPage = new GeneralOptionsPage(), new RenderingOptionsPage()};
				if (showDisplayTab)
				{
					// Index 1 is the RenderingOptionsPage in this two-page layout; in the
					// five-page layout below it is index 4.
					pageToSelect = 1;
				}
			}
			else
			{
				pages = new IOptionsPage[]{
					generalOptionsPage = new GeneralOptionsPage(),
					userPropertiesPage = new UserPropertiesPage(new CommandCenterOptionsPage.UserPropertiesCallback(this)),
					authenticationOptionsPage = new AuthenticationOptionsPage(),
					new CollaborationOptionsPage(collaborationOptionsMediator),
					new RenderingOptionsPage()
				};
				if (showDisplayTab)
				{
					pageToSelect = 4;
				}
			}

			if (generalOptionsPage != null)
			{
				generalOptionsPage.showStartOfflineCheck(ClientContext.getSingleton().getMayWorkOffline());
			}

			mediator.setPages(pages);
			// Each page is also a Control; its text becomes the tab caption, and its help ID is
			// copied onto the tab so onTabChanged can build a per-tab help topic.
			for (int i=0; i < pages.Length; i++)
			{
				Control page = (Control)pages[i];
				StandardTabPage tabPage = new StandardTabPage(page.getText());
				tabPage.setHelpID(pages[i].getHelpID());
				tabPage.add(page);
				addTab(tabPage);
			}
			if (ClientContext.getSingleton().canGoOnline())
			{
				if (ClientContext.getSingleton().isOnline())
				{
					// Already online, so run the same refresh the observer callback would, with a
					// null argument.
					update(ClientContext.getSingleton(), null);
				}
				else
				{
					// The client can go online but is not online yet, so the user page shows its
					// online prompt and hides the publish checkbox until update sees the online
					// state.
					userPropertiesPage.showOnlineLable(true);
					userPropertiesPage.displayPublishCheckBox(false);
				}
			}
			// pageToSelect stays 0 unless showDisplayTab chose the Rendering tab.
			getTabControl().setSelectedIndex(pageToSelect);
			getTabControl().invalidate();

			// listen for when we go online
			ClientContext.getSingleton().addObserver(this, new UIThreadBroker(), true);
		}

		/// <summary>
		/// Runs on the UI thread through the UIThreadBroker. It does nothing when the client cannot
		/// go online, since authenticationOptionsPage and userPropertiesPage exist only when it can.
		/// </summary>
		public virtual void update(ExtendedObservable observable, Object @object)
		{
			if (observable is ClientContext && authenticationOptionsPage != null && userPropertiesPage != null)
			{
				authenticationOptionsPage.checkState();
				if (ClientContext.getSingleton().isOnline())
				{   
					if (ClientContext.getSingleton().getUserContext() != null)
					{
						BoundUser user = ClientContext.getSingleton().getUserContext().getUser();
						try
						{
							// The status is fetched twice with the same arguments. The page
							// receives a MemberwiseClone (a shallow copy), so edits made in the
							// page do not touch the cached status; they reach UserStatusContext
							// only through the callback's onSave.
							if (user != null && UserStatusContext.getSingleton().getUserStatus(user, true) != null)
							{
								UserProperties userProperties = UserStatusContext.getSingleton().getUserStatus(user, true).userProperties;
								userPropertiesPage.setUserProperties(userProperties != null ? (UserProperties)userProperties.MemberwiseClone() : null);
								((StandardTabPage)getTabControl().getTabs()[1]).setEnabled(true, false);
								userPropertiesPage.showOnlineLable(false);
								userPropertiesPage.displayPublishCheckBox(true);
								getTabControl().invalidate();
							}
						}
						catch (Exception e)
						{
							// Errors are logged and swallowed, so a failed status lookup leaves
							// the tab unchanged rather than closing the dialog.
							ApplicationContext.logException(ThrowableWrapper.wrapThrowable(e));
						}
					}
				}
				else
				{
					userPropertiesPage.showOnlineLable(true);
					userPropertiesPage.displayPublishCheckBox(false);
				}
			}
		}   
		
		/// <summary>
		/// Accepts every notification; update does the filtering.
		/// </summary>
		public virtual bool wantUpdate(ExtendedObservable observable, Object @object)
		{
			return true;
		}

		/// <summary>
		/// Opens with the first tab selected.
		/// </summary>
		public static void show(CommandCenter owner)
		{
			show(owner, false);
		}

		public static void show(CommandCenter owner, bool showDisplayTab)
		{
			// A fresh page and helper are built for each call, and the page's own helper drives
			// the modal dialog.
			CommandCenterOptionsPage page = new CommandCenterOptionsPage(showDisplayTab);
			PageHelper.showPageInModalDialog(owner, page, page.helper, DIALOG_BUTTONS_OK_CANCEL, null);
		}

		public override void dispose()
		{
			base.dispose();
			// Removes the registration made in the constructor so the ClientContext singleton
			// stops notifying this disposed page.
			ClientContext.getSingleton().deleteObserver(this);
		}

		[JavaFlags(4)]
		public override void onCreateHandle(Event _Event)
		{
			base.onCreateHandle(_Event);
			// The explicit onTabChanged call sets the help ID for the initially selected tab even
			// if no selection-change event has fired yet.
			helper.checkDialogOk();
			onTabChanged(null, new Event());
		}

		private void onTabChanged(Object source, Event _Event)
		{
			TabPage tab = getTabControl().getSelectedTab();
			if (tab is StandardTabPage)
			{
				StandardTabPage page = (StandardTabPage)tab;
				// For a tab whose help ID is "X", the dialog help ID becomes "Home_Options_X".
				setHelpID("Home_Options" + "_" + page.getHelpID());
			}
		}

		private void onTabChanging(Object source, CancelEvent _Event)
		{
			bool cancel = true;
			if (_Event != null && pages != null)
			{
				int selectedIndex = getTabControl().getSelectedIndex();
				if (selectedIndex >= 0 && selectedIndex <= pages.Length)
				{
					IOptionsPage page = pages[selectedIndex];
					if (page != null)
					{
						// Because cancel is true, the event is cancelled exactly when the current
						// page's canCommit returns false, so the user cannot leave a tab whose
						// values cannot be committed.
						_Event.cancel = page.canCommit() != cancel;
					}
				}
			}
		}

		[JavaFlags(32)]
		[InnerAttribute]
		public class OptionsDialogHelper : PageHelper
		{

			private CommandCenterOptionsPage owner;

			/// <summary>
			/// Shows a wait cursor while the mediator commits, and the finally block restores the
			/// previous cursor even if commit throws. When the mediator cannot commit, nothing is
			/// saved, yet the method still returns true.
			/// </summary>
			public override bool processOk(StandardDialog dialog)
			{
				Cursor cursor = dialog.getCursor();
				try {
                    dialog.setCursor(Cursor.WAIT);

					if (getMediator().canCommit()) {
						getMediator().commit();
					}
				} finally {
                    dialog.setCursor(cursor);
				}

				try
				{
					// A changed locale takes effect only after a restart, so the user is asked
					// yes/no first; a RestartException raised by the restart call is swallowed
					// here.
					if (owner.generalOptionsPage != null && owner.generalOptionsPage.hasLocaleChanged())
					{
						int selection = FlatMessageBox.show(LString.getLocalizedString("RENVONIX_LANGUAGE_CHANGED_MSG"),
							LString.getLocalizedString("RENVONIX_LANGUAGE_CHANGED_CAPTION"), com.ms.wfc.ui.MessageBox.YESNO | com.ms.wfc.ui.MessageBox.ICONQUESTION);
						if (selection == com.ms.wfc.ui.DialogResult.YES)
						{
							ClientContext.getSingleton().restartObnoFen(false);
						}
					}
				}
				catch (RestartException _re)
				{
				}

				return true;
			}	//processOk

			/// <summary>
			/// Intentionally does nothing; this helper needs no per-argument refresh.
			/// </summary>
			public override void updatePageHelper(Object argument)
			{
				;
			}	//updatePageHelper

			/// <summary>
			/// dummy0 is the page control and dummy1 the mediator; both are forwarded unchanged to
			/// PageHelper.
			/// </summary>
			public OptionsDialogHelper(CommandCenterOptionsPage owner, UserControl dummy0, Mediator dummy1)
				:
				base(dummy0, dummy1)
			{
				this.owner = owner;
			}

		}	//OptionsDialogHelper

		[InnerAttribute]
		[JavaInterfaces("1;com/renvonix/admin/ui/UserPropertiesPage+ICallback;")]
		[JavaFlags(32)]
		public class UserPropertiesCallback : UserPropertiesPage.ICallback
		{

			private CommandCenterOptionsPage owner;

			/// <summary>
			/// Changes are not tracked; only an explicit save has an effect.
			/// </summary>
			public virtual void onChange()
			{
			}

			/// <summary>
			/// Stores the edited properties in the UserStatusContext singleton, which update later
			/// reads back through getUserStatus.
			/// </summary>
			public virtual void onSave(UserProperties userProperties)
			{
				UserStatusContext.getSingleton().setUserProperties(userProperties);
			}

			public UserPropertiesCallback(CommandCenterOptionsPage owner)
			{
				this.owner = owner;
			}

		}	//UserPropertiesCallback


	}	//CommandCenterOptionsPage

}
