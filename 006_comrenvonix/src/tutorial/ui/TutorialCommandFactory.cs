/*
 * Builds the menu commands that act on the tutorial an ITutorialProvider supplies: checking the
 * online manifest for updates, downloading, deleting, opening and showing properties. Each command
 * reports in isAvailable whether it can run now and does its work in execute. The two network
 * commands hand a Runnable to ApplicationContext.assignThreadTo, so the download runs on its own
 * thread. Results from those threads are wrapped in small BinaryFunction message classes and
 * passed to UIThreadBroker.execute, whose function shows a FlatMessageBox. Paths built from
 * tutorial and embedded file names are checked with isWithinDirectory before files are written or
 * deleted, and OpenTutorialCommand chains into DownloadTutorialCommand when a tutorial is missing
 * or outdated.
 */
using System;
using c = System.Object;
using System.ComponentModel;

using vjcor = com.ms.vjsharp.cor;
using vjj = com.ms.vjsharp.lang;
using vjl = com.ms.vjsharp.lang;
using java.io;
using java.util;
using com.renvonix.executive.locale;
using com.renvonix.net;
using com.renvonix.tutorial.client;
using com.renvonix.utils;
using com.renvonix.ui;
using com.renvonix.web.ui;
using com.renvonix.client;
using java.lang;
using com.renvonix.executive;
using com.fenvovio.jgl;


namespace com.renvonix.tutorial.ui
{
    /// <summary>
    /// Static factory whose methods each call one nested command constructor and return it as a
    /// MenuCommand; the factory holds no state of its own.
    /// </summary>
    public class TutorialCommandFactory
    {

        /// <summary>
        /// The command's constructor takes userRequested first and the provider second, the reverse
        /// of this method's parameter order. When userRequested is false, the manifest check
        /// reports nothing to the user.
        /// </summary>
        public static MenuCommand newCheckForUpdates(ITutorialProvider tutorialProvider, bool userRequested)
        {
            return new com.renvonix.tutorial.ui.TutorialCommandFactory.CheckForUpdatesCommand(userRequested, tutorialProvider);
        }

        /// <summary>
        /// When runOnDownload is true, the downloader opens the tutorial once it is available; when
        /// false, it shows a completion message instead.
        /// </summary>
        public static MenuCommand newDownloadTutorial(ITutorialProvider tutorialProvider, bool runOnDownload)
        {
            return new TutorialCommandFactory.DownloadTutorialCommand(tutorialProvider, runOnDownload);
        }

        public static MenuCommand newDeleteTutorial(ITutorialProvider tutorialProvider)
        {
            return new TutorialCommandFactory.DeleteTutorialCommand(tutorialProvider);
        }

        public static MenuCommand newOpenTutorial(ITutorialProvider tutorialProvider)
        {
            return new TutorialCommandFactory.OpenTutorialCommand(tutorialProvider);
        }

        /// <summary>
        /// Nothing is shown here; the properties dialog appears only when the returned command's
        /// execute is called.
        /// </summary>
        public static MenuCommand showProperties(ITutorialProvider tutorialProvider)
        {
            return new TutorialCommandFactory.PropertiesCommand(tutorialProvider);
        }

        /// <summary>
        /// Reports whether file resolves to a location under directoryPath by comparing canonical
        /// paths. It is used before downloading into, and before deleting from, the tutorial
        /// directory. getCanonicalPath may throw java.io.IOException, which callers must handle.
        /// </summary>
        private static bool isWithinDirectory(string directoryPath, java.io.File file)
        {
            // Resolving the directory joined with "." gives the directory's own canonical form, so
            // the "." segment and any ".." segments in directoryPath are resolved away before the
            // comparison.
            string basePath = new java.io.File(directoryPath, ".").getCanonicalPath();
            // The trailing separator keeps a sibling folder from matching. With base
            // "C:\Tutorials\", the path "C:\Tutorials2\x.tut" fails, whereas a bare "C:\Tutorials"
            // prefix would accept it.
            if (!basePath.EndsWith(java.io.File.separator))
            {
                basePath += java.io.File.separator;
            }
            // Canonical resolution removes ".." segments, so a name such as "..\other\x.tut" under
            // the tutorial directory resolves to a path beside it and fails the prefix test.
            string filePath = file.getCanonicalPath();
            // The comparison is ordinal and ignores case, so "c:\tutorials\a.tut" matches the base
            // "C:\Tutorials\".
            return filePath.StartsWith(basePath, System.StringComparison.OrdinalIgnoreCase);
        }


        /// <summary>
        /// Checks whether the local tutorial manifest is outdated and, if so, downloads a fresh one
        /// and reloads the provider's tutorial list. execute only checks the network and starts the
        /// worker thread; the real work happens in ManifestDownloader.run.
        /// </summary>
        [vjcor.Inner, vjcor.JavaFlags(32)]
        public class CheckForUpdatesCommand : MenuCommand
        {


            /// <summary>
            /// Supplies the browser used for the progress display and receives initializeTutorials
            /// and setSelector after a download. A null provider makes isAvailable return false.
            /// </summary>
            [vjcor.JavaFlags(16)]			
            public readonly ITutorialProvider tutorialProvider;
            /// <summary>
            /// True when the user asked for the check. Only then are the network-unavailable,
            /// already-current and updated messages shown, and only automatic checks repeat the
            /// network and offline tests on the worker thread.
            /// </summary>
            [vjcor.JavaFlags(16)]			
            public readonly bool userRequested;

            /// <summary>
            /// Checks the network on the calling thread. If it is down, a user-requested check
            /// shows a message and an automatic one returns silently. Otherwise it starts a
            /// ManifestDownloader thread. Any exception is wrapped and logged rather than thrown to
            /// the menu caller.
            /// </summary>
            public override void execute()
            {
                // One broker is created per execute and given to the downloader, so messages
                // raised on the worker thread go through this same broker.
                UIThreadBroker broker = new UIThreadBroker();

                try
                {
                    if (!NetworkMonitor.getSingleton().isNetworkAvailable())
                    {
                        if (this.userRequested) // user requested?
                        {
                            broker.execute(null, new TutorialCommandFactory.CheckForUpdatesCommand.NetworkUnavailableMessage(this), null, null);
                        }
                        return;
                    }

                    java.lang.Runnable downloader = new TutorialCommandFactory.CheckForUpdatesCommand.ManifestDownloader(this, broker);
                    ApplicationContext.assignThreadTo(downloader, "Tutorial manifest downloader", 1);
                }
                catch (System.Exception whoa)
                {
                    // logException takes a java.lang.Throwable, so the .NET exception is wrapped
                    // first.
                    java.lang.Throwable throwable = vjj.ThrowableWrapper.wrapThrowable(whoa);
                    ApplicationContext.logException(throwable);
                }
            }

            /// <summary>
            /// Depends only on the provider and the network, not on any selected tutorial, so the
            /// check stays enabled when no tutorial is chosen.
            /// </summary>
            public override bool isAvailable()
            {

                bool available;
                if ((this.tutorialProvider == null) || (!NetworkMonitor.getSingleton().isNetworkAvailable()))
                {
                    available = false;
                } else
                {
                    available = true;
                }
                return available;
            }

            public  CheckForUpdatesCommand(bool userRequested, ITutorialProvider tutorialProvider)
            {
                this.userRequested = userRequested;
                this.tutorialProvider = tutorialProvider;
            }
            /// <summary>
            /// Message function passed to the broker when the network is down; its execute ignores
            /// both arguments and the stored command.
            /// </summary>
            [vjcor.Inner, vjcor.JavaInterfaces("1;com/fenvovio/jgl/BinaryFunction;"), vjcor.JavaFlags(32)]
            public class NetworkUnavailableMessage : BinaryFunction
            {
                [vjcor.JavaFlags(32770)]
                [EditorBrowsable(EditorBrowsableState.Never)]
                private TutorialCommandFactory.CheckForUpdatesCommand command;
                /// <summary>
                /// Shows the localized message and title and returns null; the broker calls it with
                /// null arguments.
                /// </summary>
                public virtual c execute(c first, c second)
                {
                    string message = LString.getLocalizedString("RENVONIX_A_CHECK_FOR");
                    string title = LString.getLocalizedString("TUTORIAL_DOWNLOAD_ERROR_TITLE");
                    FlatMessageBox.show(message, title, 64);
                    return null;
                }

                public NetworkUnavailableMessage(TutorialCommandFactory.CheckForUpdatesCommand command)
                {
                    this.command = command;
                    if (command != null)
                    {
                        return;
                    }
                    vjj.ObjectImpl.getClass(command);
                }

                /// <summary>
                /// Public virtual replacement for Object.MemberwiseClone: it calls ObjectImpl.clone
                /// on this object, then returns the shallow copy made by the base method.
                /// </summary>
                [vjcor.JavaFlags(4227077)]
                [vjcor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
                public virtual c MemberwiseClone()
                {
                    vjj.ObjectImpl.clone(this);
                    return base.MemberwiseClone();
                }

                /// <summary>
                /// Returns the text produced by ObjectImpl.jloToString for this object.
                /// </summary>
                [vjcor.JavaFlags(4227073)]
                public override string ToString()
                {
                    return vjj.ObjectImpl.jloToString(this);
                }
            }
            /// <summary>
            /// Worker run on its own thread by CheckForUpdatesCommand.execute. It reads the
            /// command's userRequested and tutorialProvider and reports results through the shared
            /// broker.
            /// </summary>
            [vjcor.Inner, vjcor.JavaInterfaces("1;java/lang/Runnable;"), vjcor.JavaFlags(32)]
            public class ManifestDownloader : java.lang.Runnable
            {
                [vjcor.JavaFlags(32770)]
                [EditorBrowsable(EditorBrowsableState.Never)]
                private TutorialCommandFactory.CheckForUpdatesCommand command;
                /// <summary>
                /// The broker created in execute, used to deliver the already-current and updated
                /// messages.
                /// </summary>
                [vjcor.JavaFlags(16)]
                public readonly UIThreadBroker broker;
                /// <summary>
                /// Steps run in this order: an optional re-check of the network and offline state,
                /// initDiscoveryResources, the outdated test, the manifest download,
                /// initializeTutorials, setSelector, and finally the updated message. An exception
                /// at any step skips all later steps and only prints a stack trace.
                /// </summary>
                public virtual void run()
                {
                    java.lang.Throwable throwable;
                    try
                    {

                        // execute has already verified the network once; automatic checks test it
                        // again here and also stop when the Executive is running offline.
                        // User-requested checks go ahead even when offline mode is set.
                        if (!this.command.userRequested)
                        {
                            if (!NetworkMonitor.getSingleton().isNetworkAvailable() ||
                                Executive.getSingleton().isRunningOffline())
                                return;
                        }
                        // Runs on every pass before isManifestOutdated and getTutorialManifestURL
                        // are called below.
                        TutorialContext.getSingleton().initDiscoveryResources();

                        // A current manifest ends the run. Only a user-requested check tells the
                        // user so, through ManifestCurrentMessage.
                        if (!TutorialContext.getSingleton().isManifestOutdated())
                        {
                            if (this.command.userRequested) // user requested?
                            {
                                BinaryFunction currentMessage = new TutorialCommandFactory.CheckForUpdatesCommand.ManifestDownloader.ManifestCurrentMessage(this);
                                this.broker.execute(null, currentMessage, null, null);
                            }
                            return;
                        }

                        com.renvonix.ui.StandardBrowser browser = this.command.tutorialProvider.getBrowser();
                        string directory = ApplicationContext.getTutorialDirectoryPath();

                        // No separator is inserted, so the base URL from TutorialContext must
                        // already end with a slash for "Tutorial.manifest" to become its last path
                        // segment.
                        string manifestUrl = com.renvonix.tutorial.client.TutorialContext.getSingleton().getTutorialManifestURL() + "Tutorial.manifest";
                        // This local path is used only to clear the attributes of an existing
                        // copy; the download request itself targets the directory.
                        java.io.File manifestFile = new java.io.File(directory, "Tutorial.manifest");
                        if (manifestFile.exists())
                        {
                            // Attributes are reset to 0 before the download writes a new copy over
                            // the existing file, so a read-only flag left on the old copy is
                            // removed first.
                            com.ms.wfc.io.File.setAttributes(manifestFile.getAbsolutePath(), 0);
                        }

                        // Progress is reported through the busy indicator tied to the provider's
                        // browser context.
                        BusyBodyItem busyBody = com.renvonix.utils.BusyBodyManager.get(browser.getBusyBodyContextObject());
                        WebFileDownloadProgress progress = new WebFileDownloadProgress(busyBody, manifestUrl, -1);
                        NetFileDownloadRequest request = new NetFileDownloadRequest
                        (manifestUrl, directory, // The URL to download, and the path to download to
                        progress, // An object to report the process to
                            false, true, true
                        );

                        // A download exception jumps to the catch below, so the tutorial list is
                        // not reloaded and no updated message is shown.
                        new NetFileDownloader(request).downloadFile();
                        // The tutorial list is rebuilt from the new manifest, then the provider's
                        // selector is set again from the browser's adapter selector.
                        this.command.tutorialProvider.initializeTutorials();
                        this.command.tutorialProvider.setSelector(browser.getAdapterSelector());

                        if (this.command.userRequested) // user requested?
                        {
                            BinaryFunction updatedMessage = new TutorialCommandFactory.CheckForUpdatesCommand.ManifestDownloader.ManifestUpdatedMessage(this);
                            this.broker.execute(null, updatedMessage, null, null);
                        }
                    }
                    catch (System.Exception whoaaa)
                    {
                        // Failures are only printed, even for user-requested checks, so the user
                        // sees no error dialog here.
                        throwable = vjj.ThrowableWrapper.wrapThrowable(whoaaa);
                        throwable.printStackTrace();
                    }
                }

                public  ManifestDownloader(TutorialCommandFactory.CheckForUpdatesCommand command, UIThreadBroker broker)
                {
                    this.command = command;
                    if (command == null)
                    {
                        vjj.ObjectImpl.getClass(command);
                    }
                    this.broker = broker;
                }

                [vjcor.JavaFlags(4227077)]
                [vjcor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
                public virtual c MemberwiseClone()
                {
                    vjj.ObjectImpl.clone(this);
                    return base.MemberwiseClone();
                }

                [vjcor.JavaFlags(4227073)]
                public override string ToString()
                {
                    return vjj.ObjectImpl.jloToString(this);
                }
                /// <summary>
                /// Message function sent when a user-requested check finds the manifest current;
                /// the stored downloader is not read.
                /// </summary>
                [vjcor.Inner, vjcor.JavaFlags(32), vjcor.JavaInterfaces("1;com/fenvovio/jgl/BinaryFunction;")]
                public class ManifestCurrentMessage : BinaryFunction
                {
                    [EditorBrowsable(EditorBrowsableState.Never)]
                    [vjcor.JavaFlags(32770)]
                    private TutorialCommandFactory.CheckForUpdatesCommand.ManifestDownloader downloader;
                    public virtual c execute(c first, c second)
                    {
                        string message = LString.getLocalizedString("RENVONIX_THE_LOCAL_INFORMATIO");
                        string title = LString.getLocalizedString("RENVONIX_STRING");
                        FlatMessageBox.show(message, title, 64);
                        return null;
                    }

                    public ManifestCurrentMessage(TutorialCommandFactory.CheckForUpdatesCommand.ManifestDownloader downloader)
                    {
                        this.downloader = downloader;
                        if (downloader != null)
                        {
                            return;
                        }
                        vjj.ObjectImpl.getClass(downloader);
                    }

                    [vjcor.JavaFlags(4227077)]
                    [vjcor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
                    public virtual c MemberwiseClone()
                    {
                        vjj.ObjectImpl.clone(this);
                        return base.MemberwiseClone();
                    }

                    [vjcor.JavaFlags(4227073)]
                    public override string ToString()
                    {
                        return vjj.ObjectImpl.jloToString(this);
                    }
                }
                /// <summary>
                /// Message function sent after a user-requested check downloads the manifest and
                /// reloads the tutorials; the stored downloader is not read.
                /// </summary>
                [vjcor.Inner, vjcor.JavaFlags(32), vjcor.JavaInterfaces("1;com/fenvovio/jgl/BinaryFunction;")]
                public class ManifestUpdatedMessage : BinaryFunction
                {
                    [EditorBrowsable(EditorBrowsableState.Never)]
                    [vjcor.JavaFlags(32770)]
                    private TutorialCommandFactory.CheckForUpdatesCommand.ManifestDownloader downloader;
                    public virtual c execute(c first, c second)
                    {
                        string message = LString.getLocalizedString("RENVONIX_INFORMATIO_ABOUT_THE");
                        string title = LString.getLocalizedString("RENVONIX_STRING");
                        FlatMessageBox.show(message, title, 64);
                        return null;
                    }

                    public ManifestUpdatedMessage(TutorialCommandFactory.CheckForUpdatesCommand.ManifestDownloader downloader)
                    {
                        this.downloader = downloader;
                        if (downloader != null)
                        {
                            return;
                        }
                        vjj.ObjectImpl.getClass(downloader);
                    }

                    [vjcor.JavaFlags(4227077)]
                    [vjcor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
                    public virtual c MemberwiseClone()
                    {
                        vjj.ObjectImpl.clone(this);
                        return base.MemberwiseClone();
                    }

                    [vjcor.JavaFlags(4227073)]
                    public override string ToString()
                    {
                        return vjj.ObjectImpl.jloToString(this);
                    }
                }
            }
        }


        /// <summary>
        /// Downloads the provider's current tutorial and its embedded files on a worker thread, or
        /// reopens it when it is already open.
        /// </summary>
        [vjcor.Inner, vjcor.JavaFlags(32)]
        public class DownloadTutorialCommand : MenuCommand
        {


            /// <summary>
            /// Read by TutorialDownloader: true opens the tutorial after a successful download,
            /// false shows a completion message instead.
            /// </summary>
            [vjcor.JavaFlags(16)]			
            public readonly bool runOnDownload;
            [vjcor.JavaFlags(16)]			
            public readonly ITutorialProvider tutorialProvider;

            /// <summary>
            /// An open tutorial is not downloaded again: the user is told and the provider opens
            /// it. A null, empty or whitespace-only URL ends execute with no message. Otherwise a
            /// TutorialDownloader thread is started.
            /// </summary>
            public override void execute()
            {
                Tutorial tutorial = this.tutorialProvider.getTutorial();

                // The file name is appended as is here, while the downloader replaces '/' with the
                // platform separator, so names containing '/' may not match an open tutorial's
                // path.
                string tutorialPath = ApplicationContext.getTutorialDirectoryPath()+
                                java.io.File.separator + tutorial.getFileName();
                if(TutorialManager.getSingleton().isTutorialOpen(tutorialPath))
                {
                    string message = LString.getLocalizedString("TutorialCommandFactory_1", tutorial.getTitle());
                    string title = LString.getLocalizedString("RENVONIX_STRING");
                    FlatMessageBox.show(message, title, 64);
                    this.tutorialProvider.openTutorial(tutorial);
                    return;
                }

                string url = tutorial.getURL();
                // The URL is written to standard output only at log level 3 or higher.
                if(ApplicationContext.getSingleton().getLogLevel()>=3)
                {
                    java.lang.System.@out.println("Tutorial Download URL: "+url);
                }
                if(url != null && vjl.StringImpl.length(vjl.StringImpl.trim(url))>0)
                {
                    java.lang.Runnable downloader = new TutorialCommandFactory.DownloadTutorialCommand.TutorialDownloader(this, tutorial, url);
                    // The thread name carries the tutorial's unique ID, so concurrent downloads of
                    // different tutorials get distinct names.
                    ApplicationContext.assignThreadTo(downloader,"Tutorial downloader:" +
                        tutorial.getUniqueID(), 5);
                }
            }

            /// <summary>
            /// Enabled only when there is a provider, the network is up, a tutorial is selected, it
            /// is not downloading, and it is either not available or outdated.
            /// </summary>
            public override bool isAvailable()
            {
                bool available;
                if ((this.tutorialProvider == null) || (!NetworkMonitor.getSingleton().isNetworkAvailable()))
                {
                    available = false;
                } else
                {
                    Tutorial tutorial = this.tutorialProvider.getTutorial();
                    // Example: available true, outdated true, downloading false gives (true &&
                    // false) || false = false, so the command is enabled; available true with
                    // outdated false gives true, so it is disabled.
                    if ((!(tutorial != null)) || ((tutorial.isAvailable() && (!tutorial.isOutdated()) || (tutorial.isDownloading()))))
                    {
                        available = false;
                    } else
                    {
                        available = true;
                    }
                }
                return available;
            }

            public  DownloadTutorialCommand(ITutorialProvider tutorialProvider, bool runOnDownload)
            {
                this.tutorialProvider = tutorialProvider;
                this.runOnDownload = runOnDownload;
            }
            /// <summary>
            /// Worker that downloads one tutorial file and then each of its embedded files, keeping
            /// the tutorial's downloading flag set for the whole run.
            /// </summary>
            [vjcor.Inner, vjcor.JavaFlags(32), vjcor.JavaInterfaces("1;java/lang/Runnable;")]
            public class TutorialDownloader : java.lang.Runnable
            {
                [vjcor.JavaFlags(32770)]
                [EditorBrowsable(EditorBrowsableState.Never)]
                private TutorialCommandFactory.DownloadTutorialCommand command;
                [vjcor.JavaFlags(16)]
                public readonly Tutorial tutorial;
                /// <summary>
                /// Download URL of the main tutorial file, taken from the tutorial in execute.
                /// </summary>
                [vjcor.JavaFlags(16)]
                public readonly string url;
                /// <summary>
                /// The downloading flag and noteStateChange at the start are undone in finally on
                /// every exit, so the provider sees the state drop back whether the run succeeds,
                /// fails on a path check or fails on a download.
                /// </summary>
                public virtual void run()
                {
                    // Set only when the tutorial is available after the download and runOnDownload
                    // is false; finally then shows DownloadCompleteMessage.
                    bool downloadComplete = false;
                    string fileName;
                    java.io.File file;
                    string directory;
                    BusyBodyItem busyBody;
                    WebFileDownloadProgress progress;
                    NetFileDownloadRequest request;
                    java.util.Enumeration embeddedNames;
                    string embeddedUrl;
                    WebFileDownloadProgress embeddedProgress;
                    NetFileDownloadRequest embeddedRequest;
                    NetFileDownloader.DownloadNoConnectionException noConnection;
                    NetFileDownloader.DownloadException downloadError;
                    java.lang.Throwable throwable;
                    UIThreadBroker broker;
                    try
                    {
                        this.tutorial.setDownloading(true);
                        this.command.tutorialProvider.noteStateChange();

                        fileName = this.tutorial.getFileName();

                        // Forward slashes become the platform separator, so a name like
                        // "sub/a.tut" lands in a subfolder of the tutorial directory.
                        file = new java.io.File(ApplicationContext.getTutorialDirectoryPath(),
                                            fileName.Replace('/', java.io.File.separatorChar));
                        // A name resolving outside the tutorial directory raises IOException
                        // before anything is written. The general catch below only prints it, so
                        // the user sees no message.
                        if (!TutorialCommandFactory.isWithinDirectory(ApplicationContext.getTutorialDirectoryPath(), file))
                        {
                            throw new System.IO.IOException("Tutorial file is outside the tutorial directory: " + fileName);
                        }
                        if (file.exists())
                        {
                            com.ms.wfc.io.File.setAttributes(file.getAbsolutePath(), 0);
                        }
                        // The request targets the file's parent folder, so nested names download
                        // into their subfolder rather than the top tutorial directory.
                        directory = file.getParent();
                        busyBody = com.renvonix.utils.BusyBodyManager.get(this.command.tutorialProvider.getBrowser().getBusyBodyContextObject());
                        progress = new WebFileDownloadProgress(busyBody, this.tutorial.getTitle(), -1);
                        request = new NetFileDownloadRequest
                        (
                            this.url, directory, null,
                            false, true, true
                        );

                        new NetFileDownloader(request).downloadFile();
                        // Embedded files are fetched one after another. A failure on any of them
                        // stops the rest and skips onTutorialDownload, though files already
                        // fetched stay on disk.
                        embeddedNames = this.tutorial.getEmbeddedFileNames().elements();
                        while (embeddedNames.hasMoreElements())
                        {
                            fileName = (string)embeddedNames.nextElement();
                            // The URL keeps the name's original '/' characters, while the local
                            // path below uses the converted separators.
                            embeddedUrl = TutorialContext.getSingleton().getTutorialDownloadURL() + fileName;

                            file = new java.io.File(ApplicationContext.getTutorialDirectoryPath(),
                                                fileName.Replace('/', java.io.File.separatorChar));
                            if (!TutorialCommandFactory.isWithinDirectory(ApplicationContext.getTutorialDirectoryPath(), file))
                            {
                                throw new System.IO.IOException("Embedded file is outside the tutorial directory: " + fileName);
                            }
                            if (file.exists())
                            {
                                com.ms.wfc.io.File.setAttributes(file.getAbsolutePath(), 0);
                            }
                            directory = file.getParent();
                            embeddedProgress = new WebFileDownloadProgress(busyBody, fileName, -1);
                            embeddedRequest = new NetFileDownloadRequest
                            (
                                embeddedUrl, directory, // The URL to download, and the path to download to
                                embeddedProgress, // An object to report the process to
                                    false, true, true
                            );

                            new NetFileDownloader(embeddedRequest).downloadFile();
                        }

                        // TutorialContext is told about the download first; the isAvailable test
                        // after it decides between opening the tutorial and reporting completion.
                        TutorialContext.getSingleton().onTutorialDownload(this.tutorial);
                        // If the tutorial is still not available, the run ends with neither an
                        // open nor a message.
                        if(this.tutorial.isAvailable())
                        {
                            if(this.command.runOnDownload)
                            {
                                this.command.tutorialProvider.openTutorial(this.tutorial);
                            } else {
                                downloadComplete = true;
                            }
                        }
                    }
                    catch (NetFileDownloader.DownloadNoConnectionException ex)
                    {
                        // A missing connection is shown to the user only when no usable local copy
                        // exists; otherwise the trace is printed and the existing copy stays.
                        noConnection = ex;
                        if (!this.tutorial.isAvailable())
                        {
                            string message = LString.getLocalizedString("TUTORIAL_DOWNLOAD_ERROR_MESSAGE");
                            string title = LString.getLocalizedString("TUTORIAL_SERVER_CONNECTION_UNAVAILABLE_TITLE");
                            FlatMessageBox.show(message, title, 64);
                        }
                        else
                            noConnection.printStackTrace();
                    }
                    catch (NetFileDownloader.DownloadException ex)
                    {
                        // For other download errors an available local copy is opened, even when
                        // runOnDownload is false.
                        downloadError = ex;
                        if (this.tutorial.isAvailable())
                        {
                            this.command.tutorialProvider.openTutorial(this.tutorial);
                        }
                        else
                            downloadError.printStackTrace();
                    }
                    catch (System.Exception whoa)
                    {
                        // Any other failure, including the path checks above, is only printed.
                        throwable = vjj.ThrowableWrapper.wrapThrowable(whoa);
                        throwable.printStackTrace();
                    }
                    finally
                    {
                        // Clearing the flag before noteStateChange lets the provider see the
                        // finished state.
                        this.tutorial.setDownloading(false);
                        this.command.tutorialProvider.noteStateChange();
                        if (downloadComplete)
                        {
                            // The completion message is created only after the downloading state
                            // is cleared.
                            broker = new UIThreadBroker();
                            broker.execute(null, new TutorialCommandFactory.DownloadTutorialCommand.TutorialDownloader.DownloadCompleteMessage(this), null, null);
                        }
                    }
                }

                public  TutorialDownloader(TutorialCommandFactory.DownloadTutorialCommand command, Tutorial tutorial, string url)
                {
                    this.command = command;
                    if (command == null)
                    {
                        vjj.ObjectImpl.getClass(command);
                    }
                    this.tutorial = tutorial;
                    this.url = url;
                }

                [vjcor.JavaFlags(4227077)]
                [vjcor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
                public virtual c MemberwiseClone()
                {
                    vjj.ObjectImpl.clone(this);
                    return base.MemberwiseClone();
                }

                [vjcor.JavaFlags(4227073)]
                public override string ToString()
                {
                    return vjj.ObjectImpl.jloToString(this);
                }
                /// <summary>
                /// Message function shown after a download that did not open the tutorial; it reads
                /// the finished tutorial's title through the stored downloader.
                /// </summary>
                [vjcor.JavaInterfaces("1;com/fenvovio/jgl/BinaryFunction;"), vjcor.JavaFlags(32), vjcor.Inner]
                public class DownloadCompleteMessage : BinaryFunction
                {
                    [EditorBrowsable(EditorBrowsableState.Never)]
                    [vjcor.JavaFlags(32770)]
                    private TutorialCommandFactory.DownloadTutorialCommand.TutorialDownloader downloader;
                    public virtual c execute(c first, c second)
                    {
                        string message = LString.getLocalizedString("TutorialCommandFactory_2", this.downloader.tutorial.getTitle());
                        string title = LString.getLocalizedString("TutorialCommandFactory_3");
                        FlatMessageBox.show(message, title, 64);
                        return null;
                    }

                    public DownloadCompleteMessage(TutorialCommandFactory.DownloadTutorialCommand.TutorialDownloader downloader)
                    {
                        this.downloader = downloader;
                        if (downloader != null)
                        {
                            return;
                        }
                        vjj.ObjectImpl.getClass(downloader);
                    }

                    [vjcor.JavaFlags(4227077)]
                    [vjcor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
                    public virtual c MemberwiseClone()
                    {
                        vjj.ObjectImpl.clone(this);
                        return base.MemberwiseClone();
                    }

                    [vjcor.JavaFlags(4227073)]
                    public override string ToString()
                    {
                        return vjj.ObjectImpl.jloToString(this);
                    }
                }
            }
        }

        /// <summary>
        /// Deletes the provider's current non-standard tutorial file after confirmation and tells
        /// TutorialContext it was removed.
        /// </summary>
        [vjcor.Inner, vjcor.JavaFlags(32)]
        public class DeleteTutorialCommand : MenuCommand
        {


            [vjcor.JavaFlags(16)]			
            public readonly ITutorialProvider tutorialProvider;
            /// <summary>
            /// Standard tutorials are left alone. A path outside the tutorial directory gets an
            /// error message. An existing file is confirmed, cleared of attributes and deleted. A
            /// file that is already missing skips the prompt and goes straight to onTutorialDelete.
            /// </summary>
            public override void execute()
            {
                string message;
                string title;
                Tutorial tutorial = this.tutorialProvider.getTutorial();
                bool standard = tutorial.isStandard();
                if (standard)
                {
                    return;

                }
                else
                {
                    // The file name is used without the '/' conversion the downloader applies.
                    File file = new java.io.File(ApplicationContext.getTutorialDirectoryPath(), tutorial.getFileName());
                    if (!TutorialCommandFactory.isWithinDirectory(ApplicationContext.getTutorialDirectoryPath(), file))
                    {
                        message = LString.getLocalizedString("TUTORIAL_DELETION_ERROR_MESSAGE", tutorial.getTitle());
                        title = LString.getLocalizedString("RENVONIX_STRING");
                        FlatMessageBox.show(message, title, 64);
                        return;
                    }
                    // Only an existing file needs the confirmation and deletion steps; a missing
                    // one is treated as already deleted.
                    if(file.exists())
                    {
                        message = LString.getLocalizedString("RENVONIX_ARE_YOU_SURE");
                        title = LString.getLocalizedString("RENVONIX_CONFIRM_TUTORIAL_FILE");
                        if(FlatMessageBox.show(message, title, 52/*MB_YESNO|MB_ICONEXCLAMATION*/) != 6/*DialogResult.Yes*/)
                        {
                            return;
                        }

                        //Clear attributes on the file, (if they are set)
                        com.ms.wfc.io.File.setAttributes(file.getAbsolutePath(), 0);
                        //Delete file
                        if(!file.delete())
                        {
                            message = LString.getLocalizedString("TUTORIAL_DELETION_ERROR_MESSAGE", tutorial.getTitle());
                            title = LString.getLocalizedString("RENVONIX_STRING");
                            FlatMessageBox.show(message, title, 64);
                            return;
                        }

                    }

                    // Reached after a successful delete and also when the file was already
                    // missing.
                    TutorialContext.getSingleton().onTutorialDelete(tutorial);

                    this.tutorialProvider.noteStateChange();
                }
            }

            /// <summary>
            /// Enabled only for a selected tutorial that is available, not standard and not
            /// downloading.
            /// </summary>
            public override bool isAvailable()
            {
                bool available;
                if (this.tutorialProvider == null)
                {
                    available = false;
                } else
                {
                    Tutorial tutorial = this.tutorialProvider.getTutorial();
                    if ((!(tutorial != null)) || (!tutorial.isAvailable()) || (tutorial.isStandard()) ||
                        (tutorial.isDownloading()))
                    {
                        available = false;
                    } else
                    {
                        available = true;
                    }
                }
                return available;
            }

            public  DeleteTutorialCommand(ITutorialProvider tutorialProvider)
            {
                this.tutorialProvider = tutorialProvider;
            }
        }

        /// <summary>
        /// Opens the provider's current tutorial, downloading it first when it is missing, or when
        /// it is outdated and the user profile allows automatic download.
        /// </summary>
        [vjcor.JavaFlags(32), vjcor.Inner]
        public class OpenTutorialCommand : MenuCommand
        {


            [vjcor.JavaFlags(16)]			
            public readonly ITutorialProvider tutorialProvider;

            /// <summary>
            /// Decision order, traced for outdated true, autoDownload false, network up, available
            /// true: the first test gives (false || false) &amp;&amp; true = false, the second
            /// gives true, so the outdated copy is opened as is.
            /// </summary>
            public override void execute()
            {
                Tutorial tutorial = this.tutorialProvider.getTutorial();

                bool networkAvailable = NetworkMonitor.getSingleton().isNetworkAvailable();

                Profile profile = ClientContext.getSingleton().getUserProfile();
                // The profile key joins the section and the option name with the platform path
                // separator.
                java.lang.Boolean autoDownloadValue = (java.lang.Boolean)profile.getValue("Tutorial Options" + java.io.File.separatorChar + "Automatically download outdated tutorials");
                // A missing setting counts as true, and the next statement writes true into the
                // profile, so later reads find a stored value.
                bool autoDownload = (autoDownloadValue != null) ? autoDownloadValue.booleanValue() : true;
                if (autoDownloadValue == null)
                {
                    profile.setValue("Tutorial Options" + java.io.File.separatorChar + "Automatically download outdated tutorials",
                                    new java.lang.Boolean(true));
                }
                // With the network up, a missing tutorial or an outdated one with auto-download on
                // is downloaded with runOnDownload true, so it opens when done.
                if (((tutorial.isOutdated() && autoDownload) || (!tutorial.isAvailable())) && networkAvailable)
                {
                    TutorialCommandFactory.newDownloadTutorial(this.tutorialProvider, true).execute();

                }
                else if ((tutorial.isOutdated()) && ((!autoDownload || !networkAvailable)))
                {
                    // Outdated, but auto-download is off or the network is down: the existing copy
                    // is opened.
                    this.tutorialProvider.openTutorial(tutorial);
                }
                else if (tutorial.isAvailable())
                {
                    // A current, available tutorial opens directly.
                    this.tutorialProvider.openTutorial(tutorial);
                }
                else if ((!tutorial.isAvailable()) && !networkAvailable)
                {
                    // A missing tutorial with no network cannot be fetched, so only the download
                    // error is shown.
                    string message = LString.getLocalizedString("TUTORIAL_DOWNLOAD_ERROR_MESSAGE");
                    string title = LString.getLocalizedString("TUTORIAL_DOWNLOAD_ERROR_TITLE");
                    FlatMessageBox.show(message, title, 64);
                }
            }
            /// <summary>
            /// Opening needs only a selected tutorial that is not downloading; network state is
            /// checked later in execute.
            /// </summary>
            public override bool isAvailable()
            {
                bool available;
                if (this.tutorialProvider == null)
                {
                    available = false;
                } else
                {
                    Tutorial tutorial = this.tutorialProvider.getTutorial();
                    if ((!(tutorial != null)) || (tutorial.isDownloading()))
                    {
                        available = false;
                    } else
                    {
                        available = true;
                    }
                }
                return available;
            }

            public  OpenTutorialCommand(ITutorialProvider tutorialProvider)
            {
                this.tutorialProvider = tutorialProvider;
            }
        }

        /// <summary>
        /// Shows a properties page for the provider's current tutorial in a dialog owned by the
        /// provider's browser.
        /// </summary>
        [vjcor.Inner, vjcor.JavaFlags(32)]
        public class PropertiesCommand : MenuCommand
        {


            [vjcor.JavaFlags(16)]			
            public readonly ITutorialProvider tutorialProvider;

            /// <summary>
            /// The browser is passed both to the dialog constructor and as the parent for
            /// showDialog.
            /// </summary>
            public override void execute()
            {
                Tutorial tutorial = this.tutorialProvider.getTutorial();
                TutorialPropertiesPage page = new TutorialPropertiesPage(tutorial);
                StandardDialog dialog = new StandardDialog(this.tutorialProvider.getBrowser(), page, 65);
                dialog.showDialog(this.tutorialProvider.getBrowser(), null);
            }

            /// <summary>
            /// getTutorial is called on each check, so availability follows the provider's current
            /// selection.
            /// </summary>
            public override bool isAvailable()
            {
                bool available;
                if ((this.tutorialProvider == null) || (this.tutorialProvider.getTutorial() == null))
                {
                    available = false;
                } else
                {
                    available = true;
                }
                return available;
            }

            public  PropertiesCommand(ITutorialProvider tutorialProvider)
            {
                this.tutorialProvider = tutorialProvider;
            }
        }
    }
}
