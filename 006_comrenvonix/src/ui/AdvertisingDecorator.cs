/*
 * Wraps a content control in a panel and pairs it with an embedded web ad view that is shown or
 * hidden as ad URLs become available. At construction the ad view shows a default page only when
 * the Orb mode is not 2 and the client context permits ads. Later, setAdDiscoveryResource names a
 * resource that a background DiscoveryLookup resolves into a URL. NetworkChangeObserver repeats
 * that lookup on each network notification it receives, from handle creation until dispose. Ad
 * view changes that follow a lookup are handed to threadBroker as StoreUrlFunction and
 * SetVisibleFunction objects instead of being made directly.
 */
using System;

namespace com.renvonix.ui
{
    [com.ms.vjsharp.cor.JavaInterfaces("2;com/renvonix/ui/INonLocalizable;com/renvonix/web/ui/IWebCommandInfoProvider;")]
    public class AdvertisingDecorator : com.ms.wfc.ui.UserControl, INonLocalizable, com.renvonix.web.ui.IWebCommandInfoProvider
    {
        private const string DEFAULT_AD_FILE = "offline.html";
        /// <summary>
        /// Built once when the class is loaded, from the Disco singleton's base resource URL
        /// followed by the Advertising folder and the page name.
        /// </summary>
        public static readonly string DEFAULT_AD_FILE_PATH = com.renvonix.executive.Disco.getSingleton().getBaseResourceURL() + "Advertising/" + "offline.html";
        /// <summary>
        /// The caller's control as last passed to setContents; null when none is set or after it
        /// was cleared.
        /// </summary>
        private com.ms.wfc.ui.Control contents;
        /// <summary>
        /// Resource name resolved by DiscoveryLookup; while null or empty, a lookup does nothing.
        /// </summary>
        private string discoveryResource;
        private com.renvonix.utils.IExtendedObserver networkObserver;
        private com.ms.wfc.ui.Panel contentPanel;
        private com.renvonix.web.ui.WebPageControl adControl;
        /// <summary>
        /// Runs StoreUrlFunction and SetVisibleFunction with adControl as the target; every ad
        /// change made after construction goes through it.
        /// </summary>
        private UIThreadBroker threadBroker;

        public AdvertisingDecorator()
           : base()
        {
            // All fields are created before initForm, because initForm configures contentPanel and
            // adControl and adds them as children.
            this.networkObserver = new NetworkChangeObserver(this);
            this.contentPanel = new com.ms.wfc.ui.Panel();
            this.adControl = new com.renvonix.web.ui.WebPageControl(this);
            this.threadBroker = new UIThreadBroker();
            this.initForm();

            // The constructor sets the default page and visibility directly, without threadBroker;
            // if either condition fails, the ad view stays hidden as initForm left it.
            bool showAds = com.renvonix.net.Orb.getSingleton().getMode() != 2 && com.renvonix.client.ClientContext.getSingleton().mayShowAdvertisements();
            if (showAds)
            {
                this.adControl.setURL(DEFAULT_AD_FILE_PATH);
                this.adControl.setVisible(true);
            }

            // Runs after initForm, so links opened from the ad page go to a new window until a
            // caller changes it.
            this.setOpenLinksInNewWindow(true);
        }

        public virtual com.renvonix.web.ui.WebCommand getCommand(string commandID)
        {
            return null;
        }

        public virtual StandardBrowser getBrowser()
        {
            return null;
        }

        /// <summary>
        /// Removes the observer added in onCreateHandle, so network changes no longer start lookups
        /// for a disposed decorator.
        /// </summary>
        public override void dispose()
        {
            com.renvonix.net.NetworkMonitor.getSingleton().deleteObserver(this.networkObserver);
            base.dispose();
        }

        public virtual com.ms.wfc.ui.Control getContent()
        {
            return this.contents;
        }

        public virtual void setAdPosition(bool bottomPosition)
        {
            // Moving back to the top keeps the current height, which is 95 from initForm, or 65 if
            // the ad was moved to the bottom earlier.
            this.adControl.setDock(!bottomPosition ? com.ms.wfc.ui.ControlDock.TOP : com.ms.wfc.ui.ControlDock.BOTTOM);
            if (bottomPosition)
            {
                this.adControl.setHeight(65);
            }
        }

        public virtual void setAdURL(string url)
        {
                // A null or empty URL only hides the ad view. Otherwise the URL is stored and then
                // the view is shown, both queued through threadBroker in that order.
                if (url != null && url.Length > 0)
                {
                    this.loadAdURL(url);
                    this.threadBroker.execute((object)this.adControl, new com.renvonix.ui.AdvertisingDecorator.SetVisibleFunction(this, true), (object)null, (object)null);
                }
                else
                    this.threadBroker.execute((object)this.adControl, new com.renvonix.ui.AdvertisingDecorator.SetVisibleFunction(this, false), (object)null, (object)null);
        }

        public virtual void setAdDiscoveryResource(string discoveryResource)
        {
            this.discoveryResource = discoveryResource;
            // Looks up the new resource at once; NetworkChangeObserver repeats the lookup on later
            // network changes.
            this.retrieveUrlFromDiscovery();
        }

        public virtual void setContents(com.ms.wfc.ui.Control contents)
        {
            this.contents = contents;

            // Null empties the panel and leaves the decorator's text as it was.
            if (contents == null)
                this.contentPanel.setControls(new com.ms.wfc.ui.Control[0]);
            else
            {
                // The decorator takes the content's text as its own, and the content fills the
                // panel as its only child.
                this.setText(contents.getText());
                contents.setDock(com.ms.wfc.ui.ControlDock.FILL);
                this.contentPanel.setControls(new com.ms.wfc.ui.Control[1]
            {
        contents
            });
            }
        }

        public virtual void setOpenLinksInNewWindow(bool openLinksInNewWindow)
        {
            this.adControl.setOpenLinksInNewWindow(openLinksInNewWindow);
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void onCreateHandle(com.ms.wfc.core.Event @event)
        {
            base.onCreateHandle(@event);
            // Asks for the ad view's handle right after the decorator's own handle is created; the
            // network observer is registered only after that.
            this.adControl.getHandle();
            com.renvonix.net.NetworkMonitor.getSingleton().addObserver(this.networkObserver);
        }

        /// <summary>
        /// Tests a URL by downloading it into Downloads/Cache under the user's non-roaming
        /// directory. It returns false without trying when the network is down, and also when the
        /// download throws, after printing the URL and the stack trace.
        /// </summary>
        private bool isUrlAccessible(string url)
        {
            if (!com.renvonix.net.NetworkMonitor.getSingleton().isNetworkAvailable())
                return false;

            string zombieInstallationDir = com.renvonix.client.ClientContext.getSingleton().getCurrentUserNonRoamingDirectory(true).getAbsolutePath();
            string cacheDir = zombieInstallationDir + java.io.File.separator + "Downloads" + java.io.File.separator + "Cache";
            try
            {
                com.renvonix.net.NetFileDownloadRequest netFileDownloadRequest = new com.renvonix.net.NetFileDownloadRequest(url, cacheDir, null, false, false, true);
                new com.renvonix.net.NetFileDownloader(netFileDownloadRequest).downloadFile();
            }
            catch (Exception ex)
            {
                java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
                java.lang.System.@out.println("Error getting url = " + url);
                throwable.printStackTrace();
                return false;
            }
            return true;
        }

        private void loadAdURL(string url)
        {
            // Queued rather than applied directly, because setAdURL is also reached from the
            // DiscoveryLookup thread.
            this.threadBroker.execute((object)this.adControl, new com.renvonix.ui.AdvertisingDecorator.StoreUrlFunction(this, url), (object)null, (object)null);
        }

        private void retrieveUrlFromDiscovery()
        {
            try
            {
                // Skips the lookup when the network is down or the executive runs offline.
                if (!com.renvonix.net.NetworkMonitor.getSingleton().isNetworkAvailable() || com.renvonix.executive.Executive.getSingleton().isRunningOffline())
                    return;
            }
            catch (Exception ex)
            {
                // If the check itself throws, the exception is wrapped and dropped, and the lookup
                // still starts.
                com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
            }

            // The lookup runs on a thread assigned through ApplicationContext, so the caller does
            // not wait for discovery.
            java.lang.Runnable runnable = new com.renvonix.ui.AdvertisingDecorator.DiscoveryLookup(this);
            com.renvonix.utils.ApplicationContext.assignThreadTo(runnable, "Discovery Resources:AdvertisingDecorator");
        }

        private void initForm()
        {
            this.setBackColor(com.ms.wfc.ui.Color.CONTROL);
            this.setDock(com.ms.wfc.ui.ControlDock.FILL);
            this.setSize(new com.ms.wfc.ui.Point(200, 200));
            this.setText("");
            this.contentPanel.setDock(com.ms.wfc.ui.ControlDock.FILL);
            this.contentPanel.setLocation(new com.ms.wfc.ui.Point(0, 0));
            this.contentPanel.setSize(new com.ms.wfc.ui.Point(200, 140));
            this.contentPanel.setTabIndex(0);
            this.contentPanel.setText("");
            this.adControl.setDock(com.ms.wfc.ui.ControlDock.TOP);
            this.adControl.setLocation(new com.ms.wfc.ui.Point(0, 150));
            this.adControl.setSize(new com.ms.wfc.ui.Point(200, 95));
            this.adControl.setTabIndex(1);
            this.adControl.setText("");
            this.adControl.setShowScrollBars(false);
            // Hidden until the constructor or setAdURL decides ads may be shown; the default URL
            // is the same page as DEFAULT_AD_FILE_PATH.
            this.adControl.setVisible(false);
            this.adControl.setDefaultURL(AdvertisingDecorator.DEFAULT_AD_FILE_PATH);
            this.adControl.addEventHandler("help_file");
            this.adControl.addEventHandler("step_file");
            this.adControl.addEventHandler("send_message");
            this.adControl.addEventHandler("lead_chat_session");
            this.adControl.addEventHandler("view_user_information");
            this.adControl.addEventHandler("add_to_contacts");
            this.adControl.addEventHandler("activate_home_tab");
            this.adControl.addEventHandler("open_message_center");
            this.adControl.addEventHandler("open_repository");
            this.adControl.addEventHandler("open_team_manager");
            // Installs both children in one call: the content panel first, then the ad view.
            this.setNewControls(new com.ms.wfc.ui.Control[2] { this.contentPanel, this.adControl });
        }

        [com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/utils/IExtendedObserver;")]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class NetworkChangeObserver : com.renvonix.utils.IExtendedObserver
		{
			[com.ms.vjsharp.cor.JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AdvertisingDecorator owner;
			
			/// <summary>
			/// Accepts every notification, whatever the sender or the argument.
			/// </summary>
			public virtual bool wantUpdate(com.renvonix.utils.ExtendedObservable sender, object argument)
			{
				return true;
			}
			
			public virtual void update(com.renvonix.utils.ExtendedObservable sender, object argument)
			{
				// Any network change reruns discovery, which returns early while the network is
				// unavailable or the executive is offline.
				this.owner.retrieveUrlFromDiscovery();
			}
			
			public NetworkChangeObserver(AdvertisingDecorator owner)
			{
				this.owner = owner;
			}
		}
        
        [com.ms.vjsharp.cor.InnerAttribute]
        [com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/BinaryFunction;")]
        [com.ms.vjsharp.cor.JavaFlags(32)]
        public class StoreUrlFunction : com.fenvovio.jgl.BinaryFunction
        {
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            private AdvertisingDecorator owner;
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly string url;

            public virtual object execute(object dummy1, object dummy2)
            {
                // Compared ignoring case, so a URL that differs from the stored one only in case
                // is not set again. Repeated lookups that give the same answer leave the ad view
                // alone.
                if (!com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(this.url, this.owner.adControl.getStoredURL()))
                    this.owner.adControl.setStoredURL(this.url);

                return null;
            }

            public StoreUrlFunction(AdvertisingDecorator owner, string url)
            {
                this.owner = owner;
                this.url = url;
            }
        }

        private class SetVisibleFunction : com.fenvovio.jgl.BinaryFunction
        {
            private AdvertisingDecorator owner;
            private bool visible;

            public virtual object execute(object dummy1, object dummy2)
            {
                // Both arguments from threadBroker are ignored; only the flag captured at
                // construction is used.
                this.owner.adControl.setVisible(this.visible);
                return null;
            }

            public SetVisibleFunction(AdvertisingDecorator owner, bool visible)
            {
                this.owner = owner;
                this.visible = visible;
            }
        }

        [com.ms.vjsharp.cor.JavaFlags(32)]
        [com.ms.vjsharp.cor.InnerAttribute]
        [com.ms.vjsharp.cor.JavaInterfaces("1;java/lang/Runnable;")]
        public class DiscoveryLookup : java.lang.Runnable
        {
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            private AdvertisingDecorator owner;
            
            public virtual void run()
            {
                try
                {
                    // The resource is read when the thread runs, so a setAdDiscoveryResource call
                    // made before then changes what is looked up.
                    if (this.owner.discoveryResource != null && this.owner.discoveryResource.Length > 0)
                    {
                        string[] strArray = new string[1] {
                        this.owner.discoveryResource
                      };
                        // Same length as the request array; after the lookup, each non-null slot
                        // is printed as a stack trace.
                        java.lang.Throwable[] throwableArray = new java.lang.Throwable[strArray.Length];

                        string[] urls = com.renvonix.executive.Disco.getSingleton().lookupResources(strArray, null, throwableArray);

                        for (int index = 0; index < throwableArray.Length; ++index)
                        {
                            if (throwableArray[index] != null)
                                throwableArray[index].printStackTrace();
                        }

                        // Only the first result is used. If it is null or empty, setAdURL hides
                        // the ad view instead of loading anything.
                        this.owner.setAdURL(urls[0]);
                    }
                }
                catch (System.Exception ex) {
                   // Any exception, including one from the lookup or from setAdURL, is wrapped and
                   // dropped.
                   com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
                }
            }
            
            public DiscoveryLookup(AdvertisingDecorator owner)
            {
                this.owner = owner;
            }
        }
    }
}
