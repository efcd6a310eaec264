/*
 * Provides an abstract browser window that takes part in a shared collaboration session. It
 * observes a CollaborationContextHolder, passes each update argument through a Router, and maps
 * participant property names such as ArrowBase and ArrowUpdate to connector objects that create or
 * move other participants' arrows, keyed by peer end point. Session-wide state lives as local
 * properties on the shared CollaborationContext, so every browser on that context sees the same
 * values. This state includes the baton holder, the followed participant and a registry of
 * baton-holder forms. Closing, going offline and disposal check how many primary-editor browsers
 * share the context, and may ask the user before the session is ended or left. Static helpers map
 * participant IDs to palette colors, and a static key-filter hook exists while at least one
 * browser holds a window handle.
 */
namespace com.renvonix.collaboration.ui 
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using com.ms.vjsharp.cor;
    using com.ms.wfc.ui;
    
    
    /// <summary>
    /// Base class for collaboration browsers. Subclasses supply the replicated session, the
    /// workspace properties and the drawing of arrows, snapshots and status text, because those
    /// members here are abstract or have empty bodies.
    /// </summary>
    [JavaInterfaces("3;com/renvonix/utils/IExtendedObserver;java/lang/Runnable;com/renvonix/collaboration/ui/ICollaborationBrowser;")]
    public abstract class CollaborationBrowser : com.renvonix.ui.StandardBrowser, 
        com.renvonix.utils.IExtendedObserver, 
        java.lang.Runnable, 
        ICollaborationBrowser
    {
        public const string COLLABORATION_STATUS_TEXT_ID = "collaborationStatusText";
        
        public const string COLLABORATION_IMAGE_CURSOR_ID = "participantCursor";
        
        public const int MB_ICONASTERISK = 0x40;
        
        public static readonly com.renvonix.utils.Alerter APPLICANT_ALERTER;
        
        public static readonly Point SNAPSHOT_IMAGE_SIZE;

        public static readonly Point SNAPSHOT_BITMAP_SIZE;

        /// <summary>
        /// Has five entries and is indexed by participant ID modulo its length (see
        /// getColorIndexForParticipantID).
        /// </summary>
        private static readonly Color[] userPalette = new Color[] { Color.RED, Color.BLUE, Color.GREEN, Color.MAGENTA, Color.CYAN };
        
        /// <summary>
        /// Separator between a property name and its channel number in names that
        /// makeChannelProperty builds and that the getChannelProperty helpers parse.
        /// </summary>
        private const string CHANNEL_PROPERTY_TERMINATOR = "|";
        
        private const int SPI_GETSCREENSAVERRUNNING = 0x72;
        
        /// <summary>
        /// Interval of chatTimer in milliseconds; each tick lets onChatTimer expire stale typing
        /// entries.
        /// </summary>
        private const int CHAT_TIMER_INTERVAL = 5000;
        
        /// <summary>
        /// Interval of updateTimer in milliseconds, applied in the constructor.
        /// </summary>
        private const int UPDATE_TIMER_INTERVAL = 1000;
        
        /// <summary>
        /// Milliseconds. Used both as the sleep step in run and as the quiet time after the last
        /// F12 press that makes run exit.
        /// </summary>
        private const long SPEAK_TIMEOUT = 1000;
        
        private const double DEFAULT_CHAT_PROPORTION = 0.2;
        
        private const double MAX_CHAT_PROPORTION = 0.75;
        
        private const int MIN_CHAT_HEIGHT = 150;
        
        /// <summary>
        /// Static, so all browsers share it. run compares the current time in milliseconds against
        /// it.
        /// </summary>
        private static long lastF12KeyPress;

        /// <summary>
        /// Receives every argument passed to update, before the screen-saver handling runs.
        /// </summary>
        private readonly com.renvonix.utils.Router updateRouter;

        /// <summary>
        /// Maps a property name to an IRouteConnector. The constructor fills it with the ArrowBase
        /// and ArrowUpdate connectors.
        /// </summary>
        private readonly com.fenvovio.jgl.HashMap propertyUpdateRouter;
        
        private readonly com.renvonix.net.collaboration.ICollaborationContextHost collaborationContextHost;

        private readonly com.renvonix.net.collaboration.CollaborationContextHolder collaborationContextHolder;
        
        private readonly com.ms.wfc.app.Timer updateTimer;
        
        private readonly com.ms.wfc.app.Timer chatTimer;
        
        /// <summary>
        /// Null while not collaborating. getCollaborating and most session methods test it before
        /// touching the session.
        /// </summary>
        private com.renvonix.net.collaboration.CollaborationContext collaborationContext;

        private com.renvonix.utils.Alerter collaborationAlerter;

        private com.renvonix.ui.CommandMap currentCommandMap;

        private com.renvonix.ui.CommandMap editCommandMap;

        private com.renvonix.ui.CommandMap viewOnlyCommandMap;

        private bool isClosed;

        /// <summary>
        /// Marks this browser as the channel's primary editor. It decides whether closing or going
        /// offline may end the session, and whether getPrimaryBrowserCount counts this browser.
        /// </summary>
        private bool isChannelPrimaryEditor;

        private bool isRecording;

        /// <summary>
        /// Guarded by lock(this). run clears it when it exits after the quiet period.
        /// </summary>
        private bool speakingDelayThreadLaunched;

        /// <summary>
        /// Holds the last inputs to moveArrow while collaborating. It is stored before the arrow
        /// lookup, so it is kept even when no local arrow exists yet.
        /// </summary>
        private ArrowSample lastArrowSample;

        private Control principalControl;

        /// <summary>
        /// Maps a peer end point to a ParticipantArrow. It holds the local arrow under
        /// localPeerEndPoint and the remote arrows that onArrowBaseProperty adds.
        /// </summary>
        private readonly com.fenvovio.jgl.HashMap arrowMap;

        /// <summary>
        /// When set, onClosing lets the close go ahead without asking the user.
        /// </summary>
        private bool forceClose;

        private com.renvonix.ui.AfterActivationHook afterActivationHook;

        private ChannelOrientation lastOrientation;

        private bool wasFollowing;

        private bool wasActiveChannel;

        private bool isOutOfSync;
        
        /// <summary>
        /// Last index returned by assignSnapshotIndex. It starts at 0, so the first index handed
        /// out is 1.
        /// </summary>
        private int nextSnapshot;
        
        private long lastChatTypingOutAt;
        
        /// <summary>
        /// Maps a BoundUser to a java.lang.Long holding that user's last typing signal in
        /// milliseconds. onChatTimer drops entries older than 15 seconds.
        /// </summary>
        private readonly com.fenvovio.jgl.HashMap chatTypingMap;

        /// <summary>
        /// Five images, the same count as userPalette, so a color index from 0 to 4 picks a cursor
        /// directly.
        /// </summary>
        private Image[] cursorIcons;

        [System.Runtime.InteropServices.DllImport("USER32", EntryPoint="MapVirtualKey", CharSet=System.Runtime.InteropServices.CharSet.Auto)]
        [JavaFlags(0x109)]
        public static extern int MapVirtualKey(int uCode, int uMapType);
        
        /// <summary>
        /// Builds the routers, timers, maps and the five localized cursor images, and wires the two
        /// arrow property connectors. When contents is non-empty, its first control becomes the
        /// principal control. collaborationContextHost must be non-null, because its holder is read
        /// here.
        /// </summary>
        public CollaborationBrowser(com.renvonix.net.collaboration.ICollaborationContextHost collaborationContextHost, com.renvonix.utils.AdapterSelector selector, Control primaryControl, Control[] contents, com.renvonix.ui.StandardBrowser.CreationProperties creationProps) : 
                base(selector, primaryControl, contents, creationProps)
        {
            this.updateRouter = new com.renvonix.utils.Router();
            this.propertyUpdateRouter = new com.fenvovio.jgl.HashMap();
            this.updateTimer = new com.ms.wfc.app.Timer();
            this.chatTimer = new com.ms.wfc.app.Timer();
            this.collaborationAlerter = new com.renvonix.utils.Alerter();
            this.arrowMap = new com.fenvovio.jgl.HashMap();
            this.chatTypingMap = new com.fenvovio.jgl.HashMap();
            Image[] cursorImages = new Image[]{com.renvonix.executive.locale.LImage.getLocalizedImage("PARTICIPANT_CURSOR_ORANGE_ICON"), com.renvonix.executive.locale.LImage.getLocalizedImage("PARTICIPANT_CURSOR_BLUE_ICON"), com.renvonix.executive.locale.LImage.getLocalizedImage("PARTICIPANT_CURSOR_GREEN_ICON"), com.renvonix.executive.locale.LImage.getLocalizedImage("PARTICIPANT_CURSOR_PURPLE_ICON"), com.renvonix.executive.locale.LImage.getLocalizedImage("PARTICIPANT_CURSOR_BROWN_ICON")};
            this.cursorIcons = cursorImages;
            if ((((contents != null) 
                        && (contents.Length >= 1)))) {
                this.principalControl = contents[0];
            }
            this.propertyUpdateRouter.put("ArrowBase", new ArrowBasePropertyConnector(this));
            this.propertyUpdateRouter.put("ArrowUpdate", new ArrowUpdatePropertyConnector(this));
            this.collaborationContextHost = collaborationContextHost;
            this.collaborationContextHolder = collaborationContextHost.getCollaborationContextHolder();
            this.updateTimer.setInterval(UPDATE_TIMER_INTERVAL);
            this.chatTimer.setInterval(CHAT_TIMER_INTERVAL);
            // The handler is bound by the method name string, so onChatTimer must keep this name
            // and its (object, Event) signature for the timer to reach it.
            this.chatTimer.addOnTimer(new com.ms.wfc.core.EventHandler(this, "onChatTimer"));
        }
        
        public virtual bool getCollaborating()
        {
            return (this.getCollaborationContext() != null);
        }
        
        /// <summary>
        /// Example: ID 7 with five colors gives 7 % 5 = 2, which getColorForParticipantID maps to
        /// GREEN.
        /// </summary>
        public static int getColorIndexForParticipantID(int participantID)
        {
            return (participantID % CollaborationBrowser.userPalette.Length);
        }
        
        public static Color getColorForParticipantID(int participantID)
        {
            return CollaborationBrowser.userPalette[CollaborationBrowser.getColorIndexForParticipantID(participantID)];
        }
        
        public virtual com.renvonix.utils.Alerter getCollaborationAlerter()
        {
            return this.collaborationAlerter;
        }

        public virtual com.renvonix.net.collaboration.CollaborationChannel getCollaborationChannel()
        {
            return this.collaborationContextHolder.getCollaborationChannel();
        }

        public virtual com.renvonix.net.collaboration.CollaborationContext getCollaborationContext()
        {
            return this.collaborationContext;
        }

        public virtual com.renvonix.net.collaboration.CollaborationContextHolder getCollaborationContextHolder()
        {
            return this.collaborationContextHolder;
        }
        
        public virtual com.renvonix.net.collaboration.ICollaborationContextHost getCollaborationContextHost()
        {
            return this.collaborationContextHost;
        }
        
        /// <summary>
        /// The replicated session whose agent onCreateHandle notifies once the window handle
        /// exists.
        /// </summary>
        public abstract com.renvonix.net.collaboration.IReplicatingSession getCollaborationTarget();

        /// <summary>
        /// Returns null without a session, or when no arrow has been stored under the local peer
        /// end point.
        /// </summary>
        public virtual ParticipantArrow getParticipantArrow()
        {
            if ((this.collaborationContext != null))
            {
                return ((ParticipantArrow)(this.arrowMap.get(this.collaborationContext.localPeerEndPoint)));
            }
            return null;
        }
        
        public abstract object getWorkspaceProperty(string key);
        
        public virtual string getTitleString()
        {
            return com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_RENVONIX");
        }
        
        /// <summary>
        /// Returns an empty string without a session. Otherwise it returns one of four localized
        /// strings, chosen by whether this peer is the leader and whether it holds the baton.
        /// </summary>
        [JavaFlags(0x11)]
        public string getTitleExtension()
        {
            if ((this.collaborationContext == null))
            {
                return "";
            }
            else if (this.collaborationContext.isLeader())
            {
                return (this.collaborationContext.isBatonHolder()) 
                            ? com.renvonix.executive.locale.LString.getLocalizedString("DLG_CollaborationBrowser_265") 
                            : com.renvonix.executive.locale.LString.getLocalizedString("DLG_CollaborationBrowser_266");
            }
            else
            {
                return (this.collaborationContext.isBatonHolder()) 
                            ? com.renvonix.executive.locale.LString.getLocalizedString("DLG_CollaborationBrowser_267") 
                            : com.renvonix.executive.locale.LString.getLocalizedString("DLG_CollaborationBrowser_268");
            }
        }
        
        public virtual bool isChatControlVisible()
        {
            return false;
        }
        
        public virtual bool isChatSession()
        {
            return false;
        }

        public abstract com.renvonix.ui.StandardBrowser getStandardBrowser();
        
        /// <summary>
        /// True only when a followed participant is stored on the context and equals the given one.
        /// Without a session the stored value is null, so the result is false.
        /// </summary>
        public virtual bool isFollowingOrientationOf(com.renvonix.net.collaboration.CollaborationParticipant participant)
        {
            com.renvonix.net.collaboration.CollaborationParticipant following = this.getCurrentlyFollowingParticipant();
            bool isFollowing = (((following != null) 
                        && following.Equals(participant)));
            return isFollowing;
        }
        
        /// <summary>
        /// Polls once per SPEAK_TIMEOUT and exits after more than SPEAK_TIMEOUT has passed since
        /// the last F12 press. Example: with a press at t=0, the check at 1000 ms sees a difference
        /// of exactly 1000, which is not greater, so the loop continues. The check at 2000 ms
        /// exits. An interrupt ends the loop with no further action.
        /// </summary>
        public virtual void run()
        {
            try
            {
                for (
                ; true; 
                )
                {
                    java.lang.Thread.sleep(SPEAK_TIMEOUT);
                    if (((java.lang.System.currentTimeMillis() - CollaborationBrowser.lastF12KeyPress) 
                                > SPEAK_TIMEOUT))
                    {
                        // Takes the same monitor that guards speakingDelayThreadLaunched
                        // elsewhere, so the flag changes together with any check made under that
                        // lock.
                        lock (this)
                        {
                            this.speakingDelayThreadLaunched = false;
                        }
                        break;
                    }
                }
            }
            catch (java.lang.InterruptedException )
            {
            }
        }
        
        /// <summary>
        /// Routes the observed argument first, then closes a running screen saver if there is one.
        /// It posts a message to the window found by class name, or else to every visible window on
        /// the screen-saver desktop. Any exception from the Win32 calls is swallowed, so it never
        /// reaches the observable that called update.
        /// </summary>
        public virtual void update(com.renvonix.utils.ExtendedObservable sender, object argument)
        {
            this.updateRouter.execute(argument);
            try
            {
                // One-element array into which SystemParametersInfo writes the
                // screen-saver-running flag; a nonzero value means one is running.
                int[] screenSaverRunning = new int[1];
                if ((com.ms.win32.User32.SystemParametersInfo(SPI_GETSCREENSAVERRUNNING, 0, screenSaverRunning, 0) 
                            && (screenSaverRunning[0] != 0)))
                {
                    int screenSaverWindow = com.ms.win32.User32.FindWindow("WindowsScreenSaverClass", null);
                    if ((screenSaverWindow != 0))
                    {
                        com.ms.win32.User32.PostMessage(screenSaverWindow, 16, 0, 0);
                    }
                    else
                    {
                        // Fallback for when no window of that class is found. The desktop handle
                        // is closed only after the enumeration finishes.
                        int desktop = com.ms.win32.User32.OpenDesktop("Screen-saver", 0, false, 129);
                        if ((desktop != 0))
                        {
                            com.ms.win32.User32.EnumDesktopWindows(desktop, new ScreenSaverWindowCloser(this), 0);
                            com.ms.win32.User32.CloseDesktop(desktop);
                        }
                    }
                }
                com.ms.win32.User32.SystemParametersInfo(17, 1, screenSaverRunning, 2);
            }
            catch (Exception )
            {
            }
        }
        
        /// <summary>
        /// Accepts every notification, so the observable always calls update.
        /// </summary>
        public virtual bool wantUpdate(com.renvonix.utils.ExtendedObservable sender, object argument)
        {
            return true;
        }
        
        /// <summary>
        /// Increments before returning, so successive calls yield 1, 2, 3 and so on. There is no
        /// lock, so concurrent callers could receive the same index.
        /// </summary>
        public virtual int assignSnapshotIndex()
        {
            this.nextSnapshot = (this.nextSnapshot + 1);
            return this.nextSnapshot;
        }
        
        /// <summary>
        /// A refusal from the base class wins. Without a session, or when this browser is not the
        /// primary editor, going offline needs no session action. Otherwise the session is
        /// terminated: directly when cancelling is not allowed, or after the user confirms. If the
        /// user declines, the method returns false and the session stays open.
        /// </summary>
        public override bool goOffline(bool allowCancel)
        {
            if (!base.goOffline(allowCancel))
            {
                return false;
            }
            if ((this.collaborationContext == null))
            {
                return true;
            }
            else if (!this.isChannelPrimaryEditor)
            {
                return true;
            }
            if (!allowCancel)
            {
                this.collaborationContext.terminate();
            }
            else if (this.promptWantToEnd(this.collaborationContext.isLeader()))
            {
                this.collaborationContext.terminate();
            }
            else
            {
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// Does nothing without a session. Exceptions from the arrow update or placement are
        /// swallowed, so moving the view never fails because of the arrow.
        /// </summary>
        public virtual void moveArrow(com.renvonix.geometry.PointXYZ interestPoint, com.renvonix.geometry.TransformXYZ orientation, com.renvonix.geometry.TransformXYZ sceneFrameTransform)
        {
            if ((this.collaborationContext != null))
            {
                this.lastArrowSample = new ArrowSample(interestPoint, orientation, sceneFrameTransform);
                try
                {
                    ParticipantArrow arrow = ((ParticipantArrow)(this.arrowMap.get(this.collaborationContext.localPeerEndPoint)));
                    if ((arrow != null))
                    {
                        arrow.setInterestPoint(interestPoint);
                        arrow.setOrientation(orientation);
                        this.placeArrow(arrow);
                    }
                }
                catch (Exception )
                {
                }
            }
        }
        
        /// <summary>
        /// The registrar is created on first use and stored on the context. Without a session there
        /// is no registrar and the form is not registered.
        /// </summary>
        public virtual void registerBatonHolderForm(com.renvonix.ui.StandardForm form)
        {
            CollaborationBrowser.BatonHolderFormRegistrar registrar = this.getBatonHolderFormRegistrar();
            if ((registrar != null))
            {
                registrar.registerStandardForm(form);
            }
        }
        
        public virtual void saveJPGSnapshot(java.io.File toFile)
        {
        }
        
        public virtual void saveJPGSnapshot(java.io.File toFile, Point size)
        {
        }

        /// <summary>
        /// Stores the map for later use. It becomes the current map only when a session exists and
        /// this peer holds the baton. setViewOnlyCommandMap is the mirror case, for a peer without
        /// the baton.
        /// </summary>
        public virtual void setEditCommandMap(com.renvonix.ui.CommandMap editCommandMap)
        {
            this.editCommandMap = editCommandMap;
            if (((this.collaborationContext != null) 
                        && this.collaborationContext.isBatonHolder()))
            {
                this.currentCommandMap = editCommandMap;
                this.setCommandMap(this.currentCommandMap);
            }
        }
        
        /// <summary>
        /// Hands a PlaybackDialogLauncher to a UIThreadBroker instead of creating the dialog here;
        /// both null arguments are passed through to the launcher, which ignores them.
        /// </summary>
        public virtual void setEventPlayer(com.renvonix.net.collaboration.EventPlayer player)
        {
            new com.renvonix.ui.UIThreadBroker().execute(null, new PlaybackDialogLauncher(this, player), null, null);
        }
        
        public virtual void setViewOnlyCommandMap(com.renvonix.ui.CommandMap viewOnlyCommandMap)
        {
            this.viewOnlyCommandMap = viewOnlyCommandMap;
            if (((this.collaborationContext != null) 
                        && !this.collaborationContext.isBatonHolder()))
            {
                this.currentCommandMap = viewOnlyCommandMap;
                this.setCommandMap(this.currentCommandMap);
            }
        }
        
        public override void setVisible(bool visible)
        {
            base.setVisible(visible);
        }
        
        public virtual void unregisterBatonHolderForm(com.renvonix.ui.StandardForm form)
        {
            CollaborationBrowser.BatonHolderFormRegistrar registrar = this.getBatonHolderFormRegistrar();
            if ((registrar != null))
            {
                registrar.unregisterStandardForm(form);
            }
        }
        
        /// <summary>
        /// The base class handles the status change first; the collaboration alerter then reports
        /// its changes.
        /// </summary>
        public override void noteConnectionStatusChange()
        {
            base.noteConnectionStatusChange();
            this.collaborationAlerter.noteChanges();
        }
        
        [JavaFlags(4)]
        [JavaThrownExceptions("1;java/lang/Exception;")]
        public virtual void addArrow(ParticipantArrow arrow, Color color)
        {
        }
        
        /// <summary>
        /// Out-of-range indices fall back to the first icon. Example: index 4 returns the fifth
        /// icon, while -1 or 5 returns the first.
        /// </summary>
        [JavaFlags(4)]
        public virtual Image getCursorForColorIndex(int colorIndex)
        {
            return ((colorIndex < 0) 
                        || (colorIndex >= this.cursorIcons.Length)) 
                        ? this.cursorIcons[0] 
                        : this.cursorIcons[colorIndex];
        }
        
        [JavaFlags(4)]
        [JavaThrownExceptions("1;java/lang/Exception;")]
        public virtual ChannelOrientation getOrientation()
        {
            return null;
        }
        
        /// <summary>
        /// Returns 0 without a session. Otherwise it returns this peer's participant ID modulo the
        /// palette size; for example, ID 12 gives 2.
        /// </summary>
        [JavaFlags(4)]
        public virtual int getSelfColorIndex()
        {
            if ((this.collaborationContext == null))
            {
                return 0;
            }
            com.renvonix.net.collaboration.CollaborationParticipant self = ((com.renvonix.net.collaboration.CollaborationParticipant)(this.collaborationContext.getSelfMember()));
            return CollaborationBrowser.getColorIndexForParticipantID(self.participantID);
        }
        
        /// <summary>
        /// Marks the browser closed before the session work. A primary editor clears its
        /// channel-scoped property, and a leader closes the channel, with failures reported rather
        /// than thrown. The session ends only when no other primary-editor browser shares the
        /// context. The base handler runs last.
        /// </summary>
        [JavaFlags(4)]
        public override void onClosed(com.ms.wfc.core.Event @event)
        {
            this.isClosed = true;
            if ((this.collaborationContext != null))
            {
                if (this.isChannelPrimaryEditor)
                {
                    // Setting the value to null clears this browser's entry. For channel 3 the key
                    // would be ChannelPrimaryEditor|3.
                    this.collaborationContext.setLocalProperty(this.makeChannelProperty("ChannelPrimaryEditor", this.getCollaborationChannel()), null);
                }
                try
                {
                    if (this.collaborationContext.isLeader())
                    {
                        this.collaborationContext.closeChannel(this.getCollaborationChannel());
                    }
                }
                catch (Exception e)
                {
                    com.renvonix.utils.ApplicationContext.report(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e), false, false);
                }
                // This browser still counts itself, because its isChannelPrimaryEditor flag is
                // unchanged. A count of 1 therefore means no other primary editor shares this
                // context.
                if ((this.isChannelPrimaryEditor && (this.getPrimaryBrowserCount() == 1)))
                {
                    this.collaborationContext.terminate();
                }
            }
            base.onClosed(@event);
        }
        
        /// <summary>
        /// Events that are already cancelled are ignored. The conditions short-circuit in order, so
        /// the prompt appears only when the close is not forced, cancelling is allowed, this is the
        /// only primary editor and the window is not already closing. If the user declines, the
        /// close is cancelled. A browser that is not the primary editor skips the base handler.
        /// </summary>
        [JavaFlags(4)]
        public override void onClosing(com.ms.wfc.core.CancelEvent @event)
        {
            if (!@event.cancel)
            {
                if ((this.collaborationContext == null))
                {
                    base.onClosing(@event);
                }
                else if (this.isChannelPrimaryEditor)
                {
                    if ((((((this.forceClose 
                                    || !this.allowCloseCancel()) 
                                    || (this.getPrimaryBrowserCount() > 1)) 
                                    || this.isClosing()) 
                                    || this.promptWantToEnd(this.collaborationContext.isLeader()))))
                    {
                        base.onClosing(@event);
                    }
                    else
                    {
                        @event.cancel = true;
                    }
                }
            }
        }
        
        [JavaFlags(4)]
        public override void onActivate(com.ms.wfc.core.Event @event)
        {
            base.onActivate(@event);
        }
        
        /// <summary>
        /// Starts observing the holder before the base creation runs. dispose removes this
        /// observer.
        /// </summary>
        [JavaFlags(4)]
        public override void onCreateControl()
        {
            this.collaborationContextHolder.addObserver(this);
            base.onCreateControl();
        }
        
        /// <summary>
        /// Registers with the shared key filter once a handle exists, then tells the session agent
        /// that the browser is initialized. A failure is reported, so handle creation still
        /// completes.
        /// </summary>
        [JavaFlags(4)]
        public override void onCreateHandle(com.ms.wfc.core.Event @event)
        {
            base.onCreateHandle(@event);
            CollaborationBrowser.KeyFilter.registerBrowser(this);
            try
            {
                this.getCollaborationTarget().getCollaborationSessionAgent().noteInitialized();
            }
            catch (Exception e)
            {
                com.renvonix.utils.ApplicationContext.report(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e), false, false);
            }
        }
        
        /// <summary>
        /// Undoes the registration made in onCreateHandle, and ends an activation hook if one was
        /// set.
        /// </summary>
        [JavaFlags(4)]
        public override void onDestroyHandle(com.ms.wfc.core.Event @event)
        {
            base.onDestroyHandle(@event);
            CollaborationBrowser.KeyFilter.unregisterBrowser(this);
            if ((this.afterActivationHook != null))
            {
                this.afterActivationHook.terminate();
            }
        }
        
        [JavaFlags(4)]
        public virtual void placeArrow(ParticipantArrow arrow)
        {
        }
        
        [JavaFlags(4)]
        public virtual void removeArrows(com.renvonix.net.PeerEndPoint memberPeerEndPoint)
        {
        }
        
        [JavaFlags(4)]
        public virtual void saveBitmapSnapshot(Bitmap bitmap)
        {
        }
        
        [JavaFlags(4)]
        public virtual void setCollaborationStatusText(int foregroundColor, int backgroundColor, string text)
        {
        }
        
        [JavaFlags(4)]
        public virtual void setShowCollaborationStatusText(bool showStatusText)
        {
        }
        
        /// <summary>
        /// Stops both timers before the base disposal. While a session exists, it stops observing
        /// the context and turns repository caching and system sleeping back on for this browser.
        /// </summary>
        public override void dispose()
        {
            this.updateTimer.dispose();
            this.chatTimer.dispose();
            base.dispose();
            if ((this.collaborationContext != null))
            {
                this.collaborationContext.deleteObserver(this);
                com.renvonix.repository.client.RepositoryCacheManager.getSingleton().enableCaching(this, true);
                com.renvonix.utils.ApplicationContext.getSingleton().enableSystemSleeping(this, true);
            }
            if ((this.collaborationContextHolder != null))
            {
                this.collaborationContextHolder.deleteObserver(this);
            }
        }
        
        /// <summary>
        /// Read from the shared context, so every browser on it sees the same holder. Returns null
        /// without a session.
        /// </summary>
        private com.renvonix.net.collaboration.CollaborationParticipant getBatonHolder()
        {
            return (this.collaborationContext == null) 
                        ? null 
                        : ((com.renvonix.net.collaboration.CollaborationParticipant)(this.collaborationContext.getLocalProperty("BatonHolder")));
        }
        
        private com.renvonix.net.collaboration.CollaborationParticipant getBatonRequestor()
        {
            return (this.collaborationContext == null) 
                        ? null 
                        : ((com.renvonix.net.collaboration.CollaborationParticipant)(this.collaborationContext.getLocalProperty("BatonRequestor")));
        }
        
        /// <summary>
        /// Creates the registrar and stores it on the context the first time it is needed, so later
        /// calls from any browser on that context get the same instance.
        /// </summary>
        private CollaborationBrowser.BatonHolderFormRegistrar getBatonHolderFormRegistrar()
        {
            if ((this.collaborationContext == null))
            {
                return null;
            }
            CollaborationBrowser.BatonHolderFormRegistrar registrar = ((CollaborationBrowser.BatonHolderFormRegistrar)(this.collaborationContext.getLocalProperty("BatonHolderFormRegistrar")));
            if ((registrar == null))
            {
                registrar = new CollaborationBrowser.BatonHolderFormRegistrar();
                this.collaborationContext.setLocalProperty("BatonHolderFormRegistrar", registrar);
            }
            return registrar;
        }
        
        /// <summary>
        /// Example: "ChannelPrimaryEditor|3" yields 3, and a name without the separator yields 0. A
        /// non-numeric suffix makes parseInt throw.
        /// </summary>
        private int getChannelPropertyChannel(string name)
        {
            int index = name.IndexOf("|", StringComparison.Ordinal);
            int channel = (index != -1) 
                        ? java.lang.Integer.parseInt(name.Substring((index + 1))) 
                        : 0;
            return channel;
        }
        
        /// <summary>
        /// Expects the separator to be present; isChannelProperty tests for it. Example:
        /// "ChannelPrimaryEditor|3" yields "ChannelPrimaryEditor".
        /// </summary>
        private string getChannelPropertyName(string name)
        {
            int index = name.IndexOf("|", StringComparison.Ordinal);
            return name.Substring(0, index);
        }
        
        private com.renvonix.net.collaboration.CollaborationParticipant getCurrentlyFollowingParticipant()
        {
            return (this.collaborationContext == null) 
                        ? null 
                        : ((com.renvonix.net.collaboration.CollaborationParticipant)(this.collaborationContext.getLocalProperty("CurrentlyFollowingPartitipant")));
        }
        
        /// <summary>
        /// True only when the stored value equals Boolean.TRUE. A missing value, Boolean.FALSE or
        /// no session all give false.
        /// </summary>
        private bool getIsTakingBaton()
        {
            bool isTakingBaton = ((((this.collaborationContext != null) 
                        && java.lang.Boolean.TRUE.Equals(this.collaborationContext.getLocalProperty("IsTakingBaton")))) 
                        ? true 
                        : false);
            return isTakingBaton;
        }
        
        /// <summary>
        /// Counts the CollaborationBrowsers in the shell that hold the same context instance,
        /// compared by reference, and are marked as primary editor. Browsers of other types are
        /// skipped. This browser counts itself when its flag is set.
        /// </summary>
        private int getPrimaryBrowserCount()
        {
            int count = 0;
            com.renvonix.app.ClientShell clientShell = ((com.renvonix.app.ClientShell)(this.getCommandShell()));
            java.util.Enumeration browsers = clientShell.getBrowsers().elements();
            while (browsers.hasMoreElements())
            {
                object value = browsers.nextElement();
                if ((value is CollaborationBrowser))
                {
                    CollaborationBrowser browser = ((CollaborationBrowser)(value));
                    com.renvonix.net.collaboration.CollaborationContext cc = browser.getCollaborationContext();
                    if ((((cc != null) 
                                && (this.collaborationContext == cc)) 
                                && browser.isChannelPrimaryEditor))
                    {
                        count++;
                    }
                }
            }
            return count;
        }
        
        private bool isChannelProperty(string name)
        {
            return (name.IndexOf("|", StringComparison.Ordinal) != -1);
        }
        
        /// <summary>
        /// Without a channel the plain name is returned, which isChannelProperty then reports as
        /// not channel-scoped.
        /// </summary>
        private string makeChannelProperty(string name, com.renvonix.net.collaboration.CollaborationChannel channel)
        {
            return (channel == null) 
                        ? name 
                        : ((name + "|") 
                            + channel.channel);
        }
        
        /// <summary>
        /// Adds a remote participant's arrow the first time one arrives for that peer on this
        /// browser's channel. The peer's own arrows, other channels and repeat arrivals are
        /// ignored. The fill color is the arrow's color index reduced modulo the palette size. Any
        /// exception, including a missing session, is reported rather than thrown.
        /// </summary>
        private void onArrowBaseProperty(com.renvonix.net.collaboration.MemberProperty property, com.renvonix.net.collaboration.CollaborationChannel channel)
        {
            try
            {
                if (((!this.collaborationContext.isSelf(property.owner) 
                            && channel.Equals(this.getCollaborationChannel())) 
                            && (this.arrowMap.get(property.owner.peerEndPoint) == null)))
                {
                    ParticipantArrow participantArrow = ((ParticipantArrow)(property.value));
                    this.arrowMap.put(property.owner.peerEndPoint, participantArrow);
                    int fillColorIndex = participantArrow.getColorIndex();
                    Color fillColor = CollaborationBrowser.getColorForParticipantID(fillColorIndex);
                    this.addArrow(participantArrow, fillColor);
                }
            }
            catch (Exception e)
            {
                com.renvonix.utils.ApplicationContext.report(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e), false, false);
            }
        }
        
        /// <summary>
        /// Moves an arrow that onArrowBaseProperty already added. It copies only the interest point
        /// and orientation onto the stored instance, so the arrow object that addArrow received
        /// stays the one that placeArrow repositions. Updates for unknown peers are ignored.
        /// </summary>
        private void onArrowUpdateProperty(com.renvonix.net.collaboration.MemberProperty property, com.renvonix.net.collaboration.CollaborationChannel channel)
        {
            try
            {
                if (((!this.collaborationContext.isSelf(property.owner) 
                            && channel.Equals(this.getCollaborationChannel())) 
                            && (this.arrowMap.get(property.owner.peerEndPoint) != null)))
                {
                    ParticipantArrow newArrow = ((ParticipantArrow)(property.value));
                    ParticipantArrow existingArrow = ((ParticipantArrow)(this.arrowMap.get(property.owner.peerEndPoint)));
                    existingArrow.setInterestPoint(newArrow.getInterestPoint());
                    existingArrow.setOrientation(newArrow.getOrientation());
                    this.placeArrow(existingArrow);
                }
            }
            catch (Exception e)
            {
                com.renvonix.utils.ApplicationContext.report(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e), false, false);
            }
        }
        
        /// <summary>
        /// Stale keys are collected first and removed after the loop, so the map is not changed
        /// while it is being iterated. Example: at 20000 ms, an entry stamped 4000 is 16000 ms old
        /// and is removed, while one stamped 6000 is kept. When no entries remain, the hint is
        /// cleared and the timer is stopped.
        /// </summary>
        private void onChatTimer(object sender, com.ms.wfc.core.Event @event)
        {
            long msNow = java.lang.System.currentTimeMillis();
            com.fenvovio.jgl.Array keysToRemove = new com.fenvovio.jgl.Array();
            com.fenvovio.jgl.ForwardIterator chatTypingIt = this.chatTypingMap.start();
            while (!chatTypingIt.atEnd())
            {
                com.fenvovio.jgl.Pair pair = ((com.fenvovio.jgl.Pair)(chatTypingIt.get()));
                java.lang.Long signalTime = ((java.lang.Long)(pair.second));
                if (((msNow - signalTime.longValue()) 
                            > 15000))
                {
                    keysToRemove.add(pair.first);
                }
                chatTypingIt.advance();
            }
            for (
            int i = 0; i < keysToRemove.size(); 
            i++)
            {
                this.chatTypingMap.remove(keysToRemove.at(i));
            }
            if (!this.chatTypingMap.isEmpty())
            {
                this.updateChatTyping();
            }
            else
            {
                this.setDefaultHint("");
                this.chatTimer.setEnabled(false);
            }
        }
        
        private void onDeactivated(object @object, com.ms.wfc.core.Event @event)
        {
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        private void onFilterKey(bool isDown)
        {
        }
        
        /// <summary>
        /// The wording depends on whether the user is the leader, who ends the session, or another
        /// participant, who leaves it. Only a dialog result of 1 counts as confirmation; any other
        /// result returns false.
        /// </summary>
        private bool promptWantToEnd(bool isLeader)
        {
            string message = (isLeader) 
                        ? com.renvonix.executive.locale.LString.getLocalizedString("COLL_BROWSER_WANT_TO_TERMINATE") 
                        : com.renvonix.executive.locale.LString.getLocalizedString("COLL_BROWSER_WANT_TO_LEAVE");
            com.renvonix.ui.SingleLabelPage singleLabelPage = new com.renvonix.ui.SingleLabelPage(message);
            com.renvonix.ui.StandardDialog sessionModifyDialog = new com.renvonix.ui.StandardDialog(this, singleLabelPage, 67);
            sessionModifyDialog.setText((isLeader) 
                            ? com.renvonix.executive.locale.LString.getLocalizedString("DLG_END_SESSION") 
                            : com.renvonix.executive.locale.LString.getLocalizedString("DLG_LEAVE_SESSION"));
            sessionModifyDialog.setOKButtonText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_Common_5"));
            sessionModifyDialog.setCancelButtonText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_Common_6"));
            sessionModifyDialog.checkOk();
            sessionModifyDialog.enableHelp(false);
            bool confirmed = (((sessionModifyDialog.showDialog(this) 
                        == 1)) 
                        ? true 
                        : false);
            return confirmed;
        }
        
        /// <summary>
        /// Like the other property setters below, this does nothing without a session, and it
        /// writes to the shared context rather than to this browser.
        /// </summary>
        private void setBatonHolder(com.renvonix.net.collaboration.CollaborationParticipant participant)
        {
            if ((this.collaborationContext != null))
            {
                this.collaborationContext.setLocalProperty("BatonHolder", participant);
            }
        }
        
        private void setBatonRequestor(com.renvonix.net.collaboration.CollaborationParticipant participant)
        {
            if ((this.collaborationContext != null))
            {
                this.collaborationContext.setLocalProperty("BatonRequestor", participant);
            }
        }
        
        private void setCurrentlyFollowingParticipant(com.renvonix.net.collaboration.CollaborationParticipant participant)
        {
            if ((this.collaborationContext != null))
            {
                // The key string must match the one in getCurrentlyFollowingParticipant exactly,
                // including its spelling, or the getter will read null.
                this.collaborationContext.setLocalProperty("CurrentlyFollowingPartitipant", participant);
            }
        }
        
        private void setIsTakingBaton(bool isTakingBaton)
        {
            if ((this.collaborationContext != null))
            {
                this.collaborationContext.setLocalProperty("IsTakingBaton", isTakingBaton 
                                ? java.lang.Boolean.TRUE 
                                : java.lang.Boolean.FALSE);
            }
        }
        
        /// <summary>
        /// With one typist, the hint names that user alone. With more, every name but the last is
        /// joined by the locale's list separator and the last name is passed separately. Example
        /// with A, B and C: i=1 appends A, i=2 appends the separator and B, and i=3 takes C as the
        /// last name, giving the list "A, B" and the last name "C". With two typists the list is
        /// "A" and the last name is "B".
        /// </summary>
        private void updateChatTyping()
        {
            java.util.Enumeration keys = this.chatTypingMap.keys();
            string hint = "";
            if ((this.chatTypingMap.size() == 1))
            {
                com.renvonix.admin.BoundUser key = ((com.renvonix.admin.BoundUser)(keys.nextElement()));
                hint = com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_IS_TYPING_A", key.toShortestString());
            }
            else
            {
                java.lang.StringBuffer sb = new java.lang.StringBuffer();
                string last = "";
                int i = 1;
                while (keys.hasMoreElements())
                {
                    // No separator goes before the first name, and the last name never goes into
                    // the buffer, so the separator count is always two fewer than the number of
                    // typists.
                    if (((i != 1) 
                                && (i < this.chatTypingMap.size())))
                    {
                        sb.append(com.ms.wfc.app.Locale.getUserDefaultLocale().getListSeparator());
                    }
                    else if ((i == this.chatTypingMap.size()))
                    {
                        last = ((com.renvonix.admin.BoundUser)(keys.nextElement())).toShortestString();
                        break;
                    }
                    com.renvonix.admin.BoundUser user = ((com.renvonix.admin.BoundUser)(keys.nextElement()));
                    sb.append(user.toShortestString());
                    i++;
                }
                hint = com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_ARE_TYPING_MESSAGES", sb.ToString(), last);
            }
            this.setDefaultHint(hint);
        }

        /// <summary>
        /// Process-wide hook shared by all browsers. It is created when the first browser registers
        /// and terminated when the last one unregisters. The registeredBrowsers monitor guards both
        /// the set and the singleton.
        /// </summary>
        [JavaFlags(0x2A)]
        private class KeyFilter : com.renvonix.ui.Hook
        {
            private static readonly com.fenvovio.jgl.HashSet registeredBrowsers = new com.fenvovio.jgl.HashSet();

            private static CollaborationBrowser.KeyFilter keyFilterSingleton;

            private static bool isDown;

            [JavaFlags(0)]
            public KeyFilter() :
                    base(2)
            {
            }
            
            public static void unregisterBrowser(CollaborationBrowser browser)
            {
                // Holding the set's lock means a registration cannot create the singleton while
                // this call is terminating and clearing it.
                lock (CollaborationBrowser.KeyFilter.registeredBrowsers)
                {
                    browser.onFilterKey(false);
                    CollaborationBrowser.KeyFilter.registeredBrowsers.remove(browser);
                    if (((CollaborationBrowser.KeyFilter.keyFilterSingleton != null) 
                                && CollaborationBrowser.KeyFilter.registeredBrowsers.isEmpty()))
                    {
                        CollaborationBrowser.KeyFilter.keyFilterSingleton.terminate();
                        CollaborationBrowser.KeyFilter.keyFilterSingleton = null;
                    }
                }
            }
            
            public static void registerBrowser(CollaborationBrowser browser)
            {
                lock (CollaborationBrowser.KeyFilter.registeredBrowsers)
                {
                    CollaborationBrowser.KeyFilter.registeredBrowsers.put(browser);
                    if ((CollaborationBrowser.KeyFilter.keyFilterSingleton == null))
                    {
                        CollaborationBrowser.KeyFilter.keyFilterSingleton = new CollaborationBrowser.KeyFilter();
                    }
                }
            }

            private void onKey(bool isDown)
            {
            }
        }
        
        /// <summary>
        /// Immutable record of the three inputs to one moveArrow call.
        /// </summary>
        [JavaFlags(0x2A)]
        private class ArrowSample
        {
            [JavaFlags(0x10)]
            public readonly com.renvonix.geometry.PointXYZ interestPoint;
            
            [JavaFlags(0x10)]
            public readonly com.renvonix.geometry.TransformXYZ orientation;
            
            [JavaFlags(0x10)]
            public readonly com.renvonix.geometry.TransformXYZ sceneFrameTransform;
            
            [JavaFlags(0)]
            public ArrowSample(com.renvonix.geometry.PointXYZ interestPoint, com.renvonix.geometry.TransformXYZ orientation, com.renvonix.geometry.TransformXYZ sceneFrameTransform)
            {
                this.interestPoint = interestPoint;
                this.orientation = orientation;
                this.sceneFrameTransform = sceneFrameTransform;
            }
            
            [JavaFlags(0x408005)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            
            [JavaFlags(0x408001)]
            public override string ToString()
            {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
        }
        
        /// <summary>
        /// One instance per context, stored as the context's BatonHolderFormRegistrar local
        /// property, so forms registered from any browser in the session share the same set.
        /// </summary>
        [JavaFlags(0x2A)]
        private class BatonHolderFormRegistrar
        {
            private readonly com.fenvovio.jgl.HashSet registeredFormSet;
            
            /// <summary>
            /// Force-closes every registered form. A failure is reported and skipped, so one
            /// failing form does not stop the rest. The set is then emptied.
            /// </summary>
            public virtual void execute()
            {
                java.util.Enumeration registrants = this.registeredFormSet.elements();
                while (registrants.hasMoreElements())
                {
                    com.renvonix.ui.StandardForm form = ((com.renvonix.ui.StandardForm)(registrants.nextElement()));
                    try
                    {
                        form.forceClose();
                    }
                    catch (Exception e)
                    {
                        com.renvonix.utils.ApplicationContext.report(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e), false, false);
                    }
                }
                this.registeredFormSet.clear();
            }
            
            [JavaFlags(0)]
            public virtual void registerStandardForm(com.renvonix.ui.StandardForm form)
            {
                this.registeredFormSet.put(form);
            }
            
            [JavaFlags(0)]
            public virtual void unregisterStandardForm(com.renvonix.ui.StandardForm form)
            {
                this.registeredFormSet.remove(form);
            }
            
            [JavaFlags(2)]
            public BatonHolderFormRegistrar()
            {
                this.registeredFormSet = new com.fenvovio.jgl.HashSet();
            }
            
            [JavaFlags(0x408005)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            
            [JavaFlags(0x408001)]
            public override string ToString()
            {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
        }
        
        /// <summary>
        /// Route target for ArrowBase properties. It casts the routed object to MemberProperty and
        /// the argument to CollaborationChannel, so arguments of any other type throw at the cast.
        /// </summary>
        [InnerAttribute()]
        [JavaFlags(0x20)]
        [JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
        public class ArrowBasePropertyConnector : com.renvonix.utils.IRouteConnector
        {
            [JavaFlags(0x8002)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            private CollaborationBrowser browser;
            
            public virtual void execute(object @object, object argument)
            {
                this.browser.onArrowBaseProperty(((com.renvonix.net.collaboration.MemberProperty)(@object)), ((com.renvonix.net.collaboration.CollaborationChannel)(argument)));
            }

            public ArrowBasePropertyConnector(CollaborationBrowser b)
            {
                this.browser = b;
                if ((b == null))
                {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(b);
                }
            }

            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            [JavaFlags(0x408005)]
            public virtual object MemberwiseClone()
            {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(0x408001)]
            public override string ToString()
            {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
        }
        
        /// <summary>
        /// Route target for ArrowUpdate properties, with the same casts as
        /// ArrowBasePropertyConnector, forwarding to onArrowUpdateProperty.
        /// </summary>
        [InnerAttribute()]
        [JavaFlags(0x20)]
        [JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
        public class ArrowUpdatePropertyConnector : com.renvonix.utils.IRouteConnector
        {
            [JavaFlags(0x8002)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            private CollaborationBrowser browser;
            
            public virtual void execute(object @object, object argument)
            {
                this.browser.onArrowUpdateProperty(((com.renvonix.net.collaboration.MemberProperty)(@object)), ((com.renvonix.net.collaboration.CollaborationChannel)(argument)));
            }
            
            public ArrowUpdatePropertyConnector(CollaborationBrowser b)
            {
                this.browser = b;
                if ((b == null))
                {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(b);
                }
            }
            
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            [JavaFlags(0x408005)]
            public virtual object MemberwiseClone()
            {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            
            [JavaFlags(0x408001)]
            public override string ToString()
            {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
        }
        
        /// <summary>
        /// Enumeration callback for the case in update where no screen-saver window is found by
        /// class name and the screen-saver desktop's windows are enumerated instead.
        /// </summary>
        [InnerAttribute()]
        [JavaFlags(0x20)]
        public class ScreenSaverWindowCloser : com.ms.win32.WNDENUMPROC
        {
            
            [JavaFlags(0x8002)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            private CollaborationBrowser browser;
            
            /// <summary>Callback Function </summary>
            /// <param name="hWindow">handle to the enumerated window </param>
            /// <param name="lParam">application-defined value</param>
            /// <returns>Return true  to continue enumeration; 
            ///          return false to stop enumeration.</returns>
            public override bool wndenumproc(int hWindow, int lParam)
            {
                // Hidden windows are skipped; every visible one gets the same message that update
                // posts in the direct case.
                if (com.ms.win32.User32.IsWindowVisible(hWindow))
                {
                    com.ms.win32.User32.PostMessage(hWindow, 16, 0, 0);
                }
                return true;
            }

            public ScreenSaverWindowCloser(CollaborationBrowser b)
            {
                this.browser = b;
                if ((b == null))
                {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(b);
                }
            }

            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            [JavaFlags(0x408005)]
            public new virtual object MemberwiseClone()
            {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(0x408001)]
            public override string ToString()
            {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Deferred action for setEventPlayer. execute ignores its arguments, opens a
        /// SessionPlaybackDialog for the stored browser and player, and returns null.
        /// </summary>
        [InnerAttribute()]
        [JavaInterfaces("1;com/fenvovio/jgl/BinaryFunction;")]
        [JavaFlags(0x20)]
        public class PlaybackDialogLauncher : com.fenvovio.jgl.BinaryFunction
        {
            
            [EditorBrowsable(EditorBrowsableState.Never)]
            [JavaFlags(0x8002)]
            private CollaborationBrowser browser;
            
            [JavaFlags(0x10)]
            public readonly com.renvonix.net.collaboration.EventPlayer player;
            
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            [JavaFlags(0x408005)]
            public virtual object MemberwiseClone()
            {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            
            [JavaFlags(0x408001)]
            public override string ToString()
            {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
            
            public virtual object execute(object first, object second)
            {
                SessionPlaybackDialog dialog = new SessionPlaybackDialog(this.browser, this.player);
                dialog.show();
                return null;
            }
            
            public PlaybackDialogLauncher(CollaborationBrowser b, com.renvonix.net.collaboration.EventPlayer c)
            {
                this.browser = b;
                if ((b == null))
                {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(b);
                }
                this.player = c;
            }
        }
    }
}
