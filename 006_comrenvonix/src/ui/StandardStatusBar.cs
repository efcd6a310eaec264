/*
 * Builds the browser's status bar from two panels: a progress-and-hint panel holding a cancel
 * button, progress bar and hint text, and a notifications panel with session, mail and
 * online/offline icons. switchToOnline registers the bar with the collaboration-session and
 * mailbox contexts, so their notifications reach update and onUserMessageReceived, which refresh
 * the icons. switchToOffline and dispose unregister it, and switchToOffline also clears the icons.
 * Clicking the cancel button runs every callback added through addOnCancelCallback. An animation
 * panel is also built and sized, but it is not among the panels passed to setPanels.
 */
using System;
using Hashtable = System.Collections.Hashtable;
using java.lang;
using com.fenvovio.jgl;
using com.ms.wfc.app;
using com.ms.wfc.ui;
using com.ms.wfc.core;
using com.renvonix.client;
using com.renvonix.net;
using com.renvonix.messaging;
using com.renvonix.admin;
using com.renvonix.admin.client;
using com.renvonix.utils;
using com.renvonix.messaging.client;
using Math = java.lang.Math;
using Message = com.renvonix.messaging.Message;

namespace com.renvonix.ui
{
	public class StandardStatusBar : StatusBar, IExtendedObserver, com.renvonix.messaging.client.IReceivedMessageListener {

		/// <summary>
		/// Shared layout sizes: item height inside a panel, panel height and overall bar height.
		/// initForm reads them when a bar is built, so a change affects only bars created
		/// afterwards.
		/// </summary>
		public static int itemHeight = 18;
		public static int panelHeight = 22;
		public static int barHeight = 24;

		/// <summary>
		/// Icons are loaded once per class from localized resources. A resource of another type
		/// makes its cast throw during type initialization.
		/// </summary>
		private static readonly Icon mailIcon = (Icon) com.renvonix.executive.locale.LImage.getLocalizedImage("RENVONIX_MAIL_ICON"), sessionIcon = (Icon) com.renvonix.executive.locale.LImage.getLocalizedImage("RENVONIX_SESSION_ICON"), onlineIcon = (Icon) com.renvonix.executive.locale.LImage.getLocalizedImage("RENVONIX_ONLINE_ICON"), offlineIcon = (Icon) com.renvonix.executive.locale.LImage.getLocalizedImage("RENVONIX_OFFLINE_ICON");
		private static readonly Bitmap cancelIcon = (Bitmap) com.renvonix.executive.locale.LImage.getLocalizedImage("RENVONIX_CANCEL_BITMAP");
		private ToolTip tooltip = null;
		/// <summary>
		/// onCancelButtonClick runs these callbacks, calling each BinaryFunction with two null
		/// arguments.
		/// </summary>
		private SList cancelCallbacks = new SList();

		/// <summary>
		/// Fallback text that setHint shows for null or blank input. It stays empty until
		/// setDefaultHint is called.
		/// </summary>
		private String defaultHint = "";

		private FlatImageButton cancelButton = new FlatImageButton(cancelIcon, cancelIcon, true);
		private FlatProgressBar progressBar = new FlatProgressBar();
		private Animation progressAnimation = new Animation();

		private StatusBarItem sessionItem = new StatusBarItem();
		private StatusBarItem mailItem = new StatusBarItem();

		private StatusBarItem hintItem = new StatusBarItem();

		/// <summary>
		/// These items wrap child controls and are created in the constructor, because C# field
		/// initializers cannot refer to the cancelButton, progressBar and progressAnimation
		/// instance fields.
		/// </summary>
		private StatusBarItem cancelButtonItem;

		private StatusBarItem progressAnimationItem;
		private StatusBarItem progressItem;
		private StatusBarItem onlineOfflineItem = new StatusBarItem();

		private StatusBarPanel notificationsPanel = new StatusBarPanel();
		private StatusBarPanel progressHintPanel = null;
		private StatusBarPanel animationPanel = null;

		public StandardStatusBar(StandardBrowser owner) : base(owner) {
			cancelButtonItem = new StatusBarItem(cancelButton);
			progressAnimationItem = new StatusBarItem(progressAnimation);
			progressItem = new StatusBarItem(progressBar);
			// initForm later calls setItems on this panel with the same three items, with the
			// cancel button first.
			progressHintPanel = new ProgressPanel(progressItem, 
				hintItem, cancelButtonItem );
			animationPanel = new AnimationPanel(
				progressAnimationItem);
			// Must run after every panel and item exists, because initForm sizes them and installs
			// the panels.
			initForm();

		}

		/// <summary>
		/// Respond to status updates from observers.
		/// </summary>
		public virtual void update(ExtendedObservable observable, Object argument) {
			// Any change from either context refreshes both the session and the mail icon, not
			// only the one that changed.
			updateNotificationsPanel();
		}//public void update(ExtendedObservable observable , Object argument)

		/// <summary>
		/// Accepts every notification, so update is called for all of them.
		/// </summary>
		public virtual bool wantUpdate(ExtendedObservable observable, Object argument) {
			return true;
		}//public boolean wantUpdate(ExtendedObservable observable , Object argument)

		public virtual void onUserMessageReceived(Message newMessage) {


			// Only inbox messages change the icon, and only while it is hidden. The mailbox flag
			// is set to false so that updateMailItem keeps the icon until the mailbox is marked as
			// visited again.
			if (newMessage.getMailbox().isInbox() && mailItem.getIcon() == null) {
				mailItem.setIcon(mailIcon);
				MailboxContext.getSingleton().setMailboxVisitedAfterNewMessage(false);
				mailItem.invalidate();
			}
		}

		public virtual void onRepositoryMessageReceived(Message newMessage) {

		}


		/// <summary>
		/// The animation panel is disposed separately because it is not among the panels given to
		/// setPanels. Removing the observers stops the contexts from calling into the disposed bar.
		/// </summary>
		public override void dispose() {
			base.dispose();
			animationPanel.dispose();
			removeObservers();

		}

		public virtual void addOnCancelCallback(BinaryFunction function) {
			cancelCallbacks.add(function);
		}

		public virtual void clearHint() {
			setHint(defaultHint);
		}

		public virtual StatusBarItem getHintItem() {
			
			return hintItem;
		}

		public virtual StatusBarItem getMailItem() {
			return mailItem;
		}

		public virtual StatusBarItem getOnlineOfflineItem() {
			return onlineOfflineItem;
		}

		/// <summary>
		/// Get the notifications panel
		/// </summary>
		/// <returns>StatusBarPanel</returns>
		public virtual StatusBarPanel getNotificationsPanel() {
			return notificationsPanel;
		}

		public virtual StatusBarPanel getProgressHintPanel() {
			return progressHintPanel;
		}

		public virtual StatusBarPanel getAnimationPanel() {
			return animationPanel;
		}

		public virtual StatusBarItem getProgressItem() {
			return progressItem;
		}

		public virtual StatusBarItem getSessionItem() {
			return sessionItem;
		}

		public virtual StatusBarItem getCancelButtonItem() {
			return cancelButtonItem;
		}

		/// <summary>
		/// Get the tool tip
		/// </summary>
		/// <returns>ToolTip</returns>
		public virtual ToolTip getToolTip() {
			return tooltip;
		}

		public virtual void removeOnCancelCallback(BinaryFunction function) {
			cancelCallbacks.remove(function);
		}

		public virtual void setDefaultHint(String defaultHint) {
			this.defaultHint = defaultHint;
			setHint(defaultHint);
		}

		public virtual void setHint(String hint) {

			// Null, empty or whitespace-only hints fall back to defaultHint. For example,
			// setHint("  ") shows the default text, and clearHint takes the same path.
			if ((hint == null) || (hint.Trim().Length == 0))
				hint = defaultHint;

			hintItem.setText(hint);
			// invalidate marks the item for repaint and update repaints it at once, rather than
			// waiting for the next paint cycle.
			hintItem.invalidate();
			hintItem.update();
		}

		public virtual void switchToOffline() {
			// Observers are removed first so that no later notification can restore the session or
			// mail icon after they are cleared below.
			removeObservers();

			onlineOfflineItem.setIcon(offlineIcon);
			onlineOfflineItem.invalidate();
			onlineOfflineItem.update();

			sessionItem.setIcon(null);
			sessionItem.invalidate();
			sessionItem.update();

			mailItem.setIcon(null);
			mailItem.invalidate();
			mailItem.update();
		}

		public virtual void switchToOnline() {
			// Observers are added before the refresh. updateNotificationsPanel then reads the
			// current session count and mailbox state, because changes made while offline were not
			// observed.
			addObservers();

			onlineOfflineItem.setIcon(onlineIcon);
			onlineOfflineItem.invalidate();
			onlineOfflineItem.update();

			updateNotificationsPanel();
		}

		private void addObservers() {
			// Registration happens only in client mode. All three registrations share one broker
			// instance.
			if ( Orb.getSingleton().getMode() == Orb.CLIENT ) {
				UIThreadBroker broker = new UIThreadBroker();
				CollaborationSessionContext.getSingleton().addObserver(this, broker, true);
				MailboxContext.getSingleton().addReceivedMessageListener(this, broker);
				MailboxContext.getSingleton().addObserver(this, broker, true);
			}
		}

		private void bringCommandCenterToTheTop(Object source , Event @event){
			StandardForm commandCenter = this.getBrowser().getCommandShell();
			commandCenter.select();
		}


		private void onCancelButtonClick(Object sender , Event e) {
			// Each callback gets null arguments. An exception from one callback stops the
			// remaining ones.
			ForwardIterator i = cancelCallbacks.start();
			while (!i.atEnd()) {
				BinaryFunction function = (BinaryFunction)i.nextElement();
				function.execute(null, null);
			}
		}

		private void removeObservers() {
			if ( Orb.getSingleton().getMode() != Orb.SERVER ) {
				CollaborationSessionContext.getSingleton().deleteObserver(this);
				MailboxContext.getSingleton().removeReceivedMessageListener(this);
				MailboxContext.getSingleton().deleteObserver(this);
			}
		}

		private void updateMailItem() {
			// The icon is cleared only once the mailbox has been visited after the latest new
			// message. Otherwise it stays as onUserMessageReceived set it.
			if ( MailboxContext.getSingleton().getMailboxVisitedAfterNewMessage() ) {
				mailItem.setIcon(null);
				mailItem.invalidate();
				mailItem.update();
			}
		}

		/// <summary>
		/// Invoke this method any time a update has been notified
		/// in the form of a fully qualified operation name
		/// </summary>
		private void updateNotificationsPanel() {
			updateSessionItem();
			updateMailItem();
		}

		private void updateSessionItem() {
			Sequence collaborationSessions = CollaborationSessionContext.getSingleton().getCollaborationSessions(58);
			int collaborationSessionCount = collaborationSessions.size();
			// With one or more sessions the icon is set only if it is absent; with zero sessions
			// it is cleared. Both paths repaint the item at once.
			if ( collaborationSessionCount > 0 ) {
				if ( sessionItem.getIcon() == null )
					sessionItem.setIcon(sessionIcon);
			} else {
				sessionItem.setIcon(null);
			}
			sessionItem.invalidate();
			sessionItem.update();
		}


		private void initForm() {
			
			Graphics g = Graphics.createScreenGraphics();
			// Scale factors are the ratio of getLogicalSizeX/Y(1f) to 96. If the screen reports
			// 120, dx is 1.25, so the animation panel is 18 × 1.25 = 22.5 wide before conversion
			// to int. Only the animation panel and its item are scaled; all other sizes are fixed.
			double dx = g.getLogicalSizeX(1f) / 96d;
			double dy = g.getLogicalSizeY(1f) / 96d;
			g.dispose();
			
			setHeight(barHeight);

			setTabStop(false);
			
			progressHintPanel.setSize(300, panelHeight);
			notificationsPanel.setSize(75, panelHeight);
			animationPanel.setSize(com.ms.vjsharp.util.Utilities.doubleToInt(18 * dx), com.ms.vjsharp.util.Utilities.doubleToInt(panelHeight * dy));

			progressBar.setSize(200, StatusBarItem.STANDARD_HEIGHT);
			progressBar.setTabIndex(0);
			progressBar.setBorderStyle(BorderStyle.FIXED_SINGLE);
			progressBar.setText("");

			
			progressItem.setSize(200, itemHeight);
			hintItem.setSize(300, itemHeight);

			cancelButton.setSize(20, itemHeight);
			cancelButton.addOnClick(new com.ms.wfc.core.EventHandler(this.onCancelButtonClick));
			cancelButtonItem.setSize(22, itemHeight);

			progressAnimation.setSize(18, itemHeight);
			progressAnimation.setVisible(true);

			progressAnimationItem.setSize(com.ms.vjsharp.util.Utilities.doubleToInt(16 * dx), com.ms.vjsharp.util.Utilities.doubleToInt(itemHeight * dy));
			progressAnimationItem.setVisible(true);

			// The progress bar and cancel button start hidden, so the progress panel shows only
			// the hint until other code shows them.
			progressItem.hide();
			cancelButtonItem.hide();
			
			sessionItem.setSize(22, itemHeight);
			mailItem.setSize(22, itemHeight);
			onlineOfflineItem.setSize(22, itemHeight);
			// Clicking the online/offline icon brings the browser's command shell forward via
			// select.
			onlineOfflineItem.addOnClick(new com.ms.wfc.core.EventHandler(this.bringCommandCenterToTheTop));
				
			progressHintPanel.setItems(new StatusBarItem[] { cancelButtonItem, progressItem, hintItem });
			notificationsPanel.setItems(new StatusBarItem[] { sessionItem, mailItem, onlineOfflineItem });
			animationPanel.setItems(new StatusBarItem[] { progressAnimationItem });

			// Only these two panels are installed. The animation panel is built and sized but not
			// added.
			setPanels(new StatusBarPanel[] { progressHintPanel, notificationsPanel });
		}
}//public class StandardStatusBar
}//namespace com.renvonix.ui
