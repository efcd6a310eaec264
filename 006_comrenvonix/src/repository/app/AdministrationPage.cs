/*
 * Hosts the sharing page and the secure-object-policy page as tabs in one dialog, and keeps them
 * tied to the repository browser's selection. It observes the browser's alerter from handle
 * creation until dispose. Each notification with a null argument checks whether the selection
 * moved; if it did while a page holds changes, the user is asked to save them through processOk or
 * drop them. updateUI rebuilds the tab set each time, showing a page only if non-owners may use it
 * or the signed-in user owns the selected repository. Closing asks the same question unless
 * goOffline forced it.
 */
using java.io;
using com.fenvovio.jgl;
using com.renvonix.executive.locale;
using com.renvonix.repository.client;
using com.renvonix.ui;
using System;
using com.renvonix.utils;
using com.renvonix.client;
using com.renvonix.admin.app;
using com.renvonix.repository.ui;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.ms.win32;
using com.ms.wfc.app;
using com.ms.vjsharp.cor;

namespace com.renvonix.repository.app
{
	public class AdministrationPage : StandardTabControlPage, IDialogObserver, java.util.Observer
	{
		private const int SHARE_REPOSITORY_PAGE_INDEX = 0;

		private const int SECURE_OBJECT_POLICY_PAGE_INDEX = 1;

		private StandardPage[] pages = null;

		private RepositoryBrowser browser = null;

		private StandardDialog dialog = null;

		/// <summary>
		/// Set by goOffline so that prepareToClose returns without prompting.
		/// </summary>
		private bool forceClose = false;

		private ShareRepositoryPage shareRepositoryPage = null;

		private SecureObjectPolicyPage secureObjectPolicyPage = null;

		/// <summary>
		/// Selections recorded at the last notification. update compares against these to decide
		/// whether the selection really moved.
		/// </summary>
		private ItemThumbnail lastSelectedItemThumbnail = null;

		private FolderThumbnail lastSelectedFolderThumbnail = null;

		/// <summary>
		/// Records which kind of selection had focus when last seen; at most one of the two flags
		/// is true. If neither was set at construction, both stay false, and update then counts
		/// every notification as a change.
		/// </summary>
		[JavaFlags(0)]
		public bool lastFocusOnFolder = false;

		[JavaFlags(0)]
		public bool lastFocusOnItem = false;

		[JavaThrownExceptions("1;java/lang/Exception;")]
		public AdministrationPage(RepositoryBrowser browser)
		{
			setLocalizationMode(2);
			this.browser = browser;
			initForm();
			initPages();
			updateUI();
			// The policy tab opens by default. The sharing tab opens only when the focused folder
			// has no parent. The index is checked against the tab count because updateUI may have
			// shown only one page.
			int pagenum = 1;
			if (browser.isFocusOnFolder())
			{
				FolderThumbnail tn = browser.getSelectedFolder();
				if (tn != null && tn.getParent() == null)
				{
					pagenum = 0;
				}

				lastSelectedFolderThumbnail = browser.getSelectedFolder();
				lastFocusOnFolder = true;
			}
			else if (browser.isFocusOnItem())
			{
				lastSelectedItemThumbnail = browser.getSelectedItem();
				lastFocusOnItem = true;
			}

			if (pagenum < getTabControl().getTabCount())
			{
				getTabControl().setSelectedIndex(pagenum);
			}
		}

		public virtual bool canEnableOk(StandardDialog dialog)
		{
			// Before initPages has built the pages, there is nothing to commit.
			if (pages == null)
			{
				return false;
			}

			for (int i = 0; i < pages.Length; i++)
			{
				if (((IAdministrationPage)pages[i]).hasChanges())
				{
					return true;
				}
			}

			return false;
		}

		public virtual void prepareToClose(object sender, CancelEvent @event)
		{
			// A forced close, or pages without changes, closes without asking.
			if (forceClose ||!(canEnableOk(dialog)))
			{
				return;
			}

			int result = FlatMessageBox.show(LString.getLocalizedString("DLG_SecureObjectPolicyPage_86"), LString.getLocalizedString("DLG_SecureObjectPolicyPage_87"), MessageBox.YESNO | MessageBox.ICONQUESTION);
			// Yes commits through processOk, and No discards every page's pending changes.
			if (result == DialogResult.YES)
			{
				processOk(dialog);
			}
			else
			{
				for (int i = 0; i < pages.Length; i++)
				{
					((IAdministrationPage)pages[i]).discardChanges();
				}
			}
		}

		public virtual void processCancel(StandardDialog dialog)
		{
			// With a null sender and event, prepareToClose still uses the stored dialog field when
			// it commits.
			prepareToClose(null, null);
			close();
		}

		public virtual bool processOk(StandardDialog dialog)
		{
			Cursor previousCursor = dialog.getCursor();
			try
			{
				// Finds principals that have access under the policy page but are missing from the
				// share list. If there are any and the user confirms, they are added to the share
				// list before the commit loop.
				Sequence publishedPrincipals = isSharedToPublishedPrincipals();
				if (publishedPrincipals.size() > 0 && RepositoryNotSharedPage.showModal(browser, shareRepositoryPage.getRepositoryName(), publishedPrincipals) == DialogResult.OK)
				{
					shareRepositoryPage.addSharedToPrincipals(publishedPrincipals);
				}

				dialog.setCursor(Cursor.WAIT);
				// Every page is discarded after its commit as well, which clears its change state.
				// A page without changes is only discarded.
				for (int i = 0; i < pages.Length; i++)
				{
					IAdministrationPage page = (IAdministrationPage)pages[i];
					if (page.hasChanges())
					{
						page.commitChanges();
					}

					page.discardChanges();
				}
			}
			catch (System.Exception e)
			{
				ApplicationContext.report(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
			}
			finally
			{
				dialog.setCursor(previousCursor);
			}

			return true;
		}

		public virtual void update(java.util.Observable source, object argument)
		{
			// Only notifications with a null argument are handled; any other argument is ignored.
			if (argument != null)
			{
				return;
			}

			// changed starts true, so a switch between folder focus and item focus always counts
			// as a move. Staying on the same kind counts only when the new selection is non-null
			// and differs from the last one.
			bool changed = true;
			try
			{
				if (lastFocusOnFolder)
				{
					if (browser.isFocusOnItem())
					{
						lastFocusOnFolder = false;
						lastFocusOnItem = true;
						lastSelectedItemThumbnail = browser.getSelectedItem();
						changed = true;
					}
					else
					{
						FolderThumbnail newThumb = browser.getSelectedFolder();
						if (newThumb == null || newThumb.Equals(lastSelectedFolderThumbnail))
						{
							changed = false;
						}

						// The stored selection is replaced even when the new one is null.
						lastSelectedFolderThumbnail = newThumb;
					}
				}
				else if (lastFocusOnItem)
				{
					if (browser.isFocusOnFolder())
					{
						lastFocusOnFolder = true;
						lastFocusOnItem = false;
						lastSelectedFolderThumbnail = browser.getSelectedFolder();
						changed = true;
					}
					else
					{
						ItemThumbnail newThumb = browser.getSelectedItem();
						if (newThumb == null || newThumb.Equals(lastSelectedItemThumbnail))
						{
							changed = false;
						}

						lastSelectedItemThumbnail = newThumb;
					}
				}

				// The prompt appears only when a page holds unsaved changes and the selection
				// moved.
				if (canEnableOk(dialog))
				{
					if (changed)
					{
						int result = FlatMessageBox.show(LString.getLocalizedString("DLG_SecureObjectPolicyPage_86"), LString.getLocalizedString("DLG_SecureObjectPolicyPage_87"), MessageBox.YESNO | MessageBox.ICONQUESTION);
						if (result == DialogResult.YES)
						{
							processOk(dialog);
						}
						else
						{
							for (int i = 0; i < pages.Length; i++)
							{
								((IAdministrationPage)pages[i]).discardChanges();
							}
						}
					}
				}

				// The tabs are rebuilt after every handled notification, whether or not anything
				// moved.
				updateUI();
			}
			catch (System.Exception e)
			{
				ApplicationContext.report(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
			}
		}

		public virtual void checkOk()
		{
			if (dialog != null)
			{
				dialog.checkOk();
			}
		}

		public override void dispose()
		{
			base.dispose();
			// Removes the observer added in onCreateHandle, so the alerter stops calling update.
			browser.getAlerter().deleteObserver(this);
			lock (com.ms.vjsharp.lang.ObjectImpl.getClass(this))
			{
				dialog = null;
				browser.setAdministrationDialog(null);
			}
		}

		public override bool goOffline(bool allowCancel)
		{
			// Setting forceClose first makes prepareToClose skip its save prompt.
			forceClose = true;
			dialog.close();
			return true;
		}

		public virtual void setStandardDialog(StandardDialog dialog)
		{
			this.dialog = dialog;
		}

		[JavaFlags(4)]
		public override void onCreateHandle(Event @event)
		{
			base.onCreateHandle(@event);
			// Observation starts only once the window handle exists.
			browser.getAlerter().addObserver(this);
		}

		private void initForm()
		{
			setText(LString.getLocalizedString("Sharing_Security"));
			// The handler is looked up by method name, so renaming onTabChanged breaks this
			// wiring.
			getTabControl().addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "onTabChanged"));
		}

		[JavaThrownExceptions("1;java/lang/Exception;")]
		private void initPages()
		{
			shareRepositoryPage = new ShareRepositoryPage(browser);
			secureObjectPolicyPage = new SecureObjectPolicyPage(browser);
			// This order sets each page's index, which updateUI uses when it restores the selected
			// tab.
			pages = new StandardPage[] {shareRepositoryPage, secureObjectPolicyPage};
			for (int i = 0; i < pages.Length; i++)
			{
				((IAdministrationPage)pages[i]).setAdminPage(this);
			}
		}

		/// <summary>
		/// Collects, in the policy page's order, each principal with access that the share list
		/// does not contain. An empty result means the two lists agree.
		/// </summary>
		private com.fenvovio.jgl.Array isSharedToPublishedPrincipals()
		{
			com.fenvovio.jgl.Array changedPrincipals = new com.fenvovio.jgl.Array();
			Sequence sharedRepositoryPrincipals = shareRepositoryPage.getSharedRepositoryPrincipals();
			java.util.Enumeration secureObjectPolicyPrincipals = secureObjectPolicyPage.getPrincipalsWithAccess().elements();
			while (secureObjectPolicyPrincipals.hasMoreElements())
			{
				object principal = secureObjectPolicyPrincipals.nextElement();
				if (!(sharedRepositoryPrincipals.contains(principal)))
				{
					changedPrincipals.add(principal);
				}
			}

			return changedPrincipals;
		}

		private void onTabChanged(object source, Event @event)
		{
			// Example: a tab whose help ID is Share sets the page's help ID to
			// Sharing_Security_Share. Tabs that are not StandardTabPage leave the help ID
			// unchanged.
			TabPage tab = getTabControl().getSelectedTab();
			if (tab is StandardTabPage)
			{
				StandardTabPage stp = (StandardTabPage)tab;
				setHelpID("Sharing_Security" + "_" + stp.getHelpID());
			}
		}

		private void updateUI()
		{
			// A call from another thread is posted to the UI thread and returns at once, before
			// the rebuild is done.
			if (getInvokeRequired())
			{
				invokeAsync(new MethodInvoker(this, "updateUI"));
				return;
			}

			try
			{
				// Window redraw is locked during the rebuild and released in finally, even on
				// error.
				User32.LockWindowUpdate(getHandle());
				secureObjectPolicyPage.noteChanges();
				shareRepositoryPage.noteChanges();
				ClientContext context = ClientContext.getSingleton();
				FolderThumbnail selectedFolderThumbnail = browser.getSelectedFolder();
				// With no folder selected, the tabs are left unchanged.
				if (selectedFolderThumbnail != null)
				{
					RepositoryIdentifier id = selectedFolderThumbnail.getRepositoryIdentifier();
					DesignRepositoryThumbnail repositoryThumbnail = RepositoryContext.getSingleton().getRepositoryThumbnail(id);
					// When offline, when the repository is unknown, or when another user owns it,
					// only the pages that non-owners may use are added.
					bool repositoryOwnerIsUser = context.isOnline() && repositoryThumbnail != null && repositoryThumbnail.getOwner().Equals(context.getUserContext().getUser());
					StandardPage currentSelStandardPage = null;
					int currentSelTVPindex = 0;
					// Remembers the page inside the selected tab so that its tab can be selected
					// again after the rebuild.
					if (getTabControl().getTabCount() > 0)
					{
						TabPage currentSelTVP = getTabControl().getSelectedTab();
						if (currentSelTVP != null && currentSelTVP.getControlCount() > 0)
						{
							currentSelStandardPage = (StandardPage)currentSelTVP.getControl(0);
						}
						else
						{
							currentSelStandardPage = null;
						}
					}

					getTabControl().setNewControls(new com.ms.wfc.ui.Control[0]);
					for (int i = 0; i < pages.Length; i++)
					{
						IAdministrationPage candidatePage = (IAdministrationPage)pages[i];
						if (candidatePage.isNonRepositoryOwnerAccessible() || repositoryOwnerIsUser)
						{
							Control page = (Control)candidatePage;
							if (page.Equals(currentSelStandardPage))
							{
								// The index recorded is the page's position in pages, and it is
								// applied only if it is below the new tab count. Example: with
								// only the policy page shown, its index 1 is not below a count of
								// 1, so the selection is not set.
								currentSelTVPindex = i;
							}

							StandardTabPage tp = new StandardTabPage(page.getText());
							tp.setHelpID(((StandardPage)candidatePage).getHelpID());
							tp.add(page);
							addTab(tp);
						}
					}

					if (currentSelTVPindex < getTabControl().getTabCount())
					{
						getTabControl().setSelectedIndex(currentSelTVPindex);
					}

					if (getTabControl().getTabCount() > 0)
					{
						// Updates the help ID for whichever tab is now selected.
						onTabChanged(null, new Event());
					}

					getTabControl().invalidate();
				}
			}
			catch (System.Exception e)
			{
				ApplicationContext.report(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
			}
			finally
			{
				User32.LockWindowUpdate(0);
			}
		}
	}
}
