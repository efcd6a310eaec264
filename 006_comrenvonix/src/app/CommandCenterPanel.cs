/*
 * Hosts the command center's content pages, currently a single WelcomePage, inside a StandardPage
 * and keeps them sized to the panel. Once the handle exists, it starts a background discovery
 * lookup that may replace the static community root URL. It also subscribes to ClientContext,
 * UserStatusContext and NetworkMonitor through a UIThreadBroker. Client state changes are
 * forwarded to every page, and network changes rerun the lookup. The panel gives web controls
 * their browser and commands through IWebCommandInfoProvider. In dispose it stops its timer and
 * removes all three subscriptions.
 */
using System;

using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.renvonix.admin;
using com.renvonix.admin.client;
using com.renvonix.client;
using com.renvonix.executive;
using com.renvonix.executive.locale;
using com.renvonix.executive.locale.resources;
using com.renvonix.home.app;
using com.renvonix.net;
using com.renvonix.ui;
using com.renvonix.utils;
using com.renvonix.web.app;
using com.renvonix.web.ui;

using EventHandler = com.ms.wfc.core.EventHandler;

namespace com.renvonix.app
{
	[JavaInterfaces("3;com/renvonix/utils/IExtendedObserver;com/renvonix/executive/locale/resources/IStrings;com/renvonix/web/ui/IWebCommandInfoProvider;")]
	public class CommandCenterPanel : StandardPage, IExtendedObserver, IStrings, IWebCommandInfoProvider 
	{
		/// <summary>
		/// Consecutive tab indices: 0 through 3.
		/// </summary>
		public const int TAB_WELCOME = 0;
		public const int TAB_TUTORIALS = TAB_WELCOME + 1;
		public const int TAB_SESSIONS = TAB_TUTORIALS + 1;
		public const int TAB_COMMUNITY = TAB_SESSIONS + 1;

		/// <summary>
		/// A height of zero, so getMinSize currently adds no advertisement space.
		/// </summary>
		private const int ADVERTISEMENT_PANEL_HEIGHT = 0;
		private const int CONTROL_SPACING = 8;
		private const int MIN_PANEL_WIDTH = 415;
		private const int LOCALIZATION_MODE_NONE = 1;

		/// <summary>
		/// Static and not readonly because DiscoveryResourcesLoader may overwrite it from its
		/// worker thread.
		/// </summary>
		private static String COMMUNITY_ROOT_URL = "http://www.vendor.example/community/admin.php?";
		private static String ADVERTISEMENT_PANE_URL = "http://www.vendor.example/community/ad.php?ver=";
				
		/// <summary>
		/// Evaluated once at type initialization and reads the Disco singleton's base URL at that
		/// moment; DEFAULT_AD_FILE is a const, so its value is available even though it is declared
		/// below.
		/// </summary>
		private static readonly String DEFAULT_AD_FILE_PATH = Disco.getSingleton().getBaseResourceURL() + "Advertising/" + DEFAULT_AD_FILE;

		private const String DEFAULT_AD_FILE = "messages.html";
		
		private FlatLabel statusTodayLabel = new FlatLabel();
		private FlatPanel hLine1 = new FlatPanel();
		private CommandCenter owner;
		private UIThreadBroker threadBroker;
		private CommandCenterPage[] pages;
		private WebControlCommandMap commandMap = new WebControlCommandMap();
		private Timer dateTimer = new Timer();
		private Rectangle firstTabRect;
		private Point minimumSize = null; 
		private int selectedTabIndex = 0;
		private bool isCommunityPageLoaded = false;
		private bool areDiscoveryResourcesLoaded = false;

		public CommandCenterPanel(CommandCenter owner)
		{
			this.setLocalizationMode(LOCALIZATION_MODE_NONE);

			this.owner = owner;
			// initForm runs before loadPages so each page is sized from the 352x360 size set
			// there.
			this.initForm();
			
			// Starts with the bundled ad file; onCreateHandle later names the
			// "AdvertisementPaneUrl" discovery resource for the owner to use.
			owner.setAdURL(DEFAULT_AD_FILE_PATH);
			owner.setAdPosition(true);
			this.loadPages();

			this.threadBroker = new UIThreadBroker();
		}

		public virtual void update(ExtendedObservable observable, Object argument)
		{
			if (observable is ClientContext)
			{
				// A client state change is forwarded to every page so each can refresh itself.
				for (int i = 0; i < pages.Length; i++)
				{
					pages[i].noteStateChange();
				}
			}
			else if (observable is NetworkMonitor)
			{
				// Network availability changed, so the discovery lookup is run again in the
				// background.
				getDiscoveryResources();
			}
		}

		public virtual bool wantUpdate(ExtendedObservable observable, Object argument)
		{
			return true;
		}

		public virtual StandardBrowser getBrowser()
		{
			return owner;
		}

		/// <summary>
		/// Resolves the ID through commandMap.
		/// </summary>
		public virtual WebCommand getCommand(String commandID)
		{
			return commandMap.getCommand(commandID);
		}

		public override void dispose()
		{
			// The null check plus nulling the field lets dispose run more than once without
			// touching a disposed timer.
			if (dateTimer != null)
			{
				dateTimer.stop();
				dateTimer.dispose();
				dateTimer = null;
			}
			// Undoes the three registrations made in onCreateHandle.
			ClientContext.getSingleton().deleteObserver(this);
			UserStatusContext.getSingleton().deleteObserver(this);
			NetworkMonitor.getSingleton().deleteObserver(this);
			base.dispose();
		}

		public virtual RenvonixCommunityPage getRenvonixCommunityPage()
		{
			for (int i = 0; i < pages.Length; i++)
			{
				if (pages[i] is RenvonixCommunityPage)
					return (RenvonixCommunityPage)pages[i];
			}
			return null;
		}

		public virtual Point getMinSize()
		{
			// Computed on the first call and cached, so later moves of hLine1 are not reflected.
			// For example, if hLine1's bottom is 40, the result is (415, 40 + 8 + 0) = (415, 48).
			if (this.minimumSize == null)
			{
				this.minimumSize = new Point(MIN_PANEL_WIDTH,
					this.hLine1.getBottom() + CONTROL_SPACING + 
					ADVERTISEMENT_PANEL_HEIGHT);
			}
			return this.minimumSize;
		}

		public virtual void noteStateChange()
		{

		}

		[JavaFlags(4)]
		public virtual void onImageButtonRollover(Object sender, FlatImageButton.ImageButtonAdapterEvent _Event)
		{
			owner.setHint(_Event.adapter.getTooltipHintText());
		}

		[JavaFlags(4)]
		public virtual void onImageButtonRollOff(Object sender, FlatImageButton.ImageButtonAdapterEvent _Event)
		{
			owner.clearHint();
		}

		[JavaFlags(4)]
		public virtual void onCommandCenterPanelGotFocus(Object sender, Event _Event)
		{
			// Gaining focus re-runs the layout pass.
			onResize(_Event);
		}

		[JavaFlags(4)]
		public override void onCreateControl()
		{
			base.onCreateControl();
			// Pages are told after base creation that the panel exists, then laid out once.
			for (int i = 0; i < pages.Length; i++)
			{
				pages[i].notePanelCreated();
			}
			this.onResize(Event.EMPTY);
		}

		[JavaFlags(4)]
		public override void onCreateHandle(Event _Event)
		{
			base.onCreateHandle(_Event);

			// The lookup runs on another thread, and the observers are registered with the UI
			// thread broker so their callbacks arrive on the UI thread.
			getDiscoveryResources();
			owner.setAdDiscoveryResource("AdvertisementPaneUrl");
			ClientContext.getSingleton().addObserver(this, threadBroker, true);
			UserStatusContext.getSingleton().addObserver(this, threadBroker, true);
			NetworkMonitor.getSingleton().addObserver(this, threadBroker, true);

			Point size = this.getSize();
			for (int i = 0; i < pages.Length; i++)
			{
				pages[i].setSize(size);
			}
		}

		[JavaFlags(4)]
		public override void onResize(Event _Event)
		{
			base.onResize(_Event);

			// Before the handle exists nothing is laid out; onCreateControl and the focus handler
			// call this again later.
			if (getHandleCreated())
			{
				// Resize the controls...
				Point size = this.getSize();
				// The line spans the width minus an 8-pixel margin on each side; for example, a
				// 500-pixel panel gives a 484-pixel line.
				hLine1.setWidth(size.x - (2 * CONTROL_SPACING));

				// Right-aligns the label 8 pixels from the right edge and places its bottom at the
				// top of hLine1.
				statusTodayLabel.setLocation(size.x - statusTodayLabel.getSize().x - CONTROL_SPACING, 
											 hLine1.getLocation().y - (statusTodayLabel.getSize().y));

				for (int i = 0; i < pages.Length; i++)
				{
					pages[i].setSize(size);
					pages[i].customizePage();
				}
			}
		}

		private void getDiscoveryResources()
		{
			java.lang.Runnable getDiscoveryResourcesProc = new DiscoveryResourcesLoader(this);
			// The lookup runs on a thread assigned by ApplicationContext under this name, keeping
			// network I/O off the UI thread.
			ApplicationContext.assignThreadTo(getDiscoveryResourcesProc, "Discovery Resources:CommandCenterPanel");
		}

		private void handleLogOnRequest(Object source, Event e)
		{
			// Goes online only from the offline state; user cancellation and restart requests are
			// swallowed.
			if (!ClientContext.getSingleton().isOnline())
			{
				try
				{
					ClientContext.getSingleton().goOnline();
				}
				catch (UserCanceledOperationException _uco)
				{
				}
				catch (RestartException _re)
				{
				}
			}
		}

		/// <summary>
		/// Tests reachability by downloading the URL into the user's non-roaming Downloads/Cache
		/// directory. It returns false without downloading when no network is available, and false
		/// if the download throws.
		/// </summary>
		private bool isUrlAccessible(String url)
		{
			if (!NetworkMonitor.getSingleton().isNetworkAvailable())
			{
				return false;
			}
			String directory = ClientContext.getSingleton().getCurrentUserNonRoamingDirectory(true).getAbsolutePath() + java.io.File.separator + "Downloads" + java.io.File.separator + "Cache";
			try
			{
				NetFileDownloadRequest downloadRequest = new NetFileDownloadRequest(url, directory, null, false, false, true);
				NetFileDownloader downloader = new NetFileDownloader(downloadRequest);
				downloader.downloadFile();
			}
			catch (Exception _x)
			{
				Console.Out.WriteLine("Error getting url = " + url);
				ThrowableWrapper.wrapThrowable(_x).printStackTrace();
				return false;
			}
			return true;
		}

		private void loadPages()
		{
			// Only the welcome page is created; each page is sized to the panel and added as a
			// child control.
			pages = (new CommandCenterPage[]{new WelcomePage(this.owner)});
			for (int i = 0; i < pages.Length; i++)
			{
				Control control = pages[i];
				control.setSize(this.getSize());
				this.add(control);
			}
		}

		private void initForm()
		{
			this.setSize(new Point(352, 360));
			this.setText(LString.getLocalizedString("Design_Options"));
			this.addOnGotFocus(new EventHandler(this, "onCommandCenterPanelGotFocus"));
			this.setNewControls(new Control[]{});
		}

		[JavaInterfaces("1;java/lang/Runnable;")]
		[JavaFlags(32)]
		[InnerAttribute]
		public class DiscoveryResourcesLoader : java.lang.Runnable
		{

			private CommandCenterPanel owner;

			public virtual void run()
			{
				try
				{
					// Requests one resource; resourceExceptions is a parallel array into which
					// lookupResources can place a per-resource error, and each error found is
					// printed.
					String[] discoveryResources = new String[]{"CommunityRootUrl"};
					java.lang.Throwable[] resourceExceptions = new java.lang.Throwable[discoveryResources.Length];
					String[] discoveryValues = Disco.getSingleton().lookupResources(discoveryResources, null, resourceExceptions);
					for (int i = 0; i < resourceExceptions.Length; i++)
					{
						if (resourceExceptions[i] != null)
						{
							resourceExceptions[i].printStackTrace();
						}
					}
					// The URL is replaced only with a non-empty value and only while the community
					// page is not marked loaded, so a loaded page keeps the URL it started with.
					if (discoveryValues[0] != null && discoveryValues[0].Length > 0 && !owner.isCommunityPageLoaded)
					{
						CommandCenterPanel.COMMUNITY_ROOT_URL = discoveryValues[0];
					}
				}
				catch (Exception _ex)
				{
					java.lang.Throwable _ex_1;
					// Errors are printed rather than rethrown because this runs on a worker thread
					// with no caller to receive them.
					_ex_1 = ThrowableWrapper.wrapThrowable(_ex);
					_ex_1.printStackTrace();
				}
			}	//run

			public DiscoveryResourcesLoader(CommandCenterPanel owner)
			{
				this.owner = owner;
			}

		}	//DiscoveryResourcesLoader

	}	//CommandCenterPanel
}
