/*
 * Hosts a tutorial browser page: a TutorialExplorer tree with an Open button and a Check for
 * Updates button below it, laid out against the parent's size. The constructor fills the explorer,
 * builds the controls, registers tutorial sponsors on the owner's adapter selector and starts one
 * automatic update check. Once the handle exists, the page observes the NetworkMonitor singleton,
 * and each network notification refreshes the update button's enabled state and repeats the
 * automatic check. The Open button's state is driven by a tree-selection callback, and opening a
 * tutorial disables it again.
 */
using System;
using System.ComponentModel;

using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.fenvovio.jgl;
using com.renvonix.ui;
using com.renvonix.utils;
using com.renvonix.app;
using com.renvonix.executive.locale;
using com.renvonix.net;
using com.renvonix.tutorial.ui;

namespace com.renvonix.home.app
{
    /**
     * Title: TutorialPage
     * Description: Tutorial Page is a user control used for viewing and getting updated tutorials
     */
    public class TutorialPage : CommandCenterPage, IExtendedObserver
    {
		private CommandCenter		owner;
        private TutorialExplorer    tutorialExplorer;
        private FlatButton          openTutorialButton = new FlatButton();
        private FlatButton          checkForUpdatesButton = new FlatButton();
        
        public TutorialPage(CommandCenter owner)
        {
            setLocalizationMode(1);

            this.owner = owner;
            // The explorer must exist before initializeTutorials and initForm, since both use it
            // and initForm adds it to the page's controls.
            tutorialExplorer = new TutorialExplorer(owner);
            
            initializeTutorials();                  
            initForm();                 

            // add sponsor adapters
            AdapterSelector selector = owner.getAdapterSelector();
            TutorialAdapterSponsorFactory.registerAllSponsors(selector);
            // The explorer gets the selector only after every sponsor is registered on it.
            tutorialExplorer.setSelector(selector);

            // Passing false marks the check as automatic rather than requested by the user.
            checkForUpdates(false);
            
            tutorialExplorer.setTreeSelectCallBack(new TreeSelectCallback(this));
        }

        // monitor the network to see if we have a connection
        public virtual void  update(ExtendedObservable observable, System.Object argument)
        {        
            // Notifications from any other observable are ignored.
            if (observable is NetworkMonitor)
            {
                updateCheckForUpdatesButton();
                checkForUpdates(false);
            }
        }
        
        // always want to process an update
        public virtual bool  wantUpdate(ExtendedObservable observable, System.Object argument)
        {
            return true;
        }
        
        public override void  dispose()
        {
            // Removes the observer added in onCreateHandle, so the network monitor no longer calls
            // update on a disposed page.
            NetworkMonitor.getSingleton().deleteObserver(this);
            base.dispose();
        }
        
        virtual public TutorialExplorer getTutorialExplorer()
        {
            return tutorialExplorer;
        }
        
        ////////////////////////////////
        // protected and private members
        ////////////////////////////////
            
        public override void  onCreateControl()
        {
            base.onCreateControl();
            updateCheckForUpdatesButton();
        }
        
        /// <summary>
        /// Network observation starts here rather than in the constructor, so notifications are
        /// only delivered once a window handle exists; they are routed through a UIThreadBroker.
        /// </summary>
        public override void  onCreateHandle(Event event_Renamed)
        {
            base.onCreateHandle(event_Renamed);

            UIThreadBroker broker = new UIThreadBroker();
            NetworkMonitor.getSingleton().addObserver(this, broker, true);
        }

        public override void  onResize(Event event_Renamed)
        {
            // Resize events that arrive before the handle is created are dropped, so layout runs
            // only on a live control.
            if (getHandleCreated())
            {
                base.onResize(event_Renamed);
                placeControls();
            }
        }

        /// <summary>
        /// Example with a 400x300 parent and 21-pixel buttons: the explorer at (8,8) becomes
        /// 384x255, so its bottom is 263 and both buttons sit at top 271, ending at 292 with an
        /// 8-pixel margin. Open is right-aligned at left 272, and Check for Updates sits 8 pixels
        /// to its left at 144.
        /// </summary>
        public override void  placeControls()
        {
            int width = getParent().getWidth();
            int height = getParent().getHeight();

            const int buffer = 8;
            tutorialExplorer.setSize(width-2*buffer, height-openTutorialButton.getHeight()-3*buffer);
            int top = tutorialExplorer.getBottom()+buffer;
            openTutorialButton.setTop(top);
            openTutorialButton.setLeft(tutorialExplorer.getRight()-openTutorialButton.getWidth());
            checkForUpdatesButton.setTop(top);
            checkForUpdatesButton.setLeft(openTutorialButton.getLeft()-checkForUpdatesButton.getWidth()-buffer);
        }

        private void  checkForUpdates(bool userRequested)
        {
            MenuCommand updateCommand = TutorialCommandFactory.newCheckForUpdates(tutorialExplorer, userRequested);
            updateCommand.execute();
        }
        
        private void  initializeTutorials()
        {
            tutorialExplorer.initializeTutorials();
        }

        private void onCheckForUpdatesClick(object source, Event event_Renamed)
        {
            updateCheckForUpdatesButton();
            // The button state is refreshed first, and the user-requested check runs only when the
            // network is reported available.
            if ( NetworkMonitor.getSingleton().isNetworkAvailable() == true )
            {
                checkForUpdates(true);
            }
        }
      
        private void onOpenTutorialClick(object source, Event event_Renamed)
        {
            MenuCommand openCommand = TutorialCommandFactory.newOpenTutorial(tutorialExplorer);
            // The command runs only when it is both required and available, but the button is
            // disabled in every case until the next tree selection enables it.
            if ( openCommand.isRequired() && openCommand.isAvailable() == true )
            {
                openCommand.execute();
            }
            openTutorialButton.setEnabled(false);
        }
        
        /// <summary>
        /// The enabled state is set through UIThreadBroker using the button as the target control,
        /// because update can be called from network notifications as well as from UI events.
        /// </summary>
        private void updateCheckForUpdatesButton()
        {
            UIThreadBroker broker = new UIThreadBroker();
            broker.execute(checkForUpdatesButton, new CheckForUpdatesButtonUpdater(this), null, null);
        }
        
        private void initForm( )
        {
            setText(LString.getLocalizedString("Tutorial_Page_1"));

            tutorialExplorer.setLocation(new Point(8, 8));
            tutorialExplorer.setTabIndex(0);           

            openTutorialButton.setControlID("openTutorialButton");
            openTutorialButton.setSize(new Point(120, 21));
            openTutorialButton.setTabIndex(1);
            openTutorialButton.setText(LString.getLocalizedString("Tutorial_Page_2"));
            // Starts disabled; only TreeSelectCallback enables it.
            openTutorialButton.setEnabled(false);
            openTutorialButton.addOnClick(new com.ms.wfc.core.EventHandler(this.onOpenTutorialClick));

            checkForUpdatesButton.setControlID("checkForUpdatesButton");
            checkForUpdatesButton.setSize(new Point(120, 21));
            checkForUpdatesButton.setTabIndex(2);
            checkForUpdatesButton.setText(LString.getLocalizedString("Tutorial_Page_3"));
            checkForUpdatesButton.addOnClick(new com.ms.wfc.core.EventHandler(this.onCheckForUpdatesClick));

            // Tab order follows the indices set above: explorer, then Open, then Check for
            // Updates.
            setNewControls(new Control[]{
                                            tutorialExplorer,
                                            openTutorialButton,
                                            checkForUpdatesButton
                                        });
        }

        // enables the open button when a tutorial that is not downloading is selected
        public class TreeSelectCallback : TutorialExplorer.ITreeSelectCallback
        {
            private TutorialPage page;

            public TreeSelectCallback(TutorialPage page)
            {
                this.page = page;
            }

            /// <summary>
            /// The button stays enabled while it holds mouse capture, so a click already in
            /// progress is not cut off. Otherwise it is enabled only when the explorer has focus
            /// and the selected node wraps a tutorial that is not downloading.
            /// </summary>
            public virtual void onTreeSelect()
            {
                object selectedTreeNodeSource = page.tutorialExplorer.getSelectedTreeNodeSource();
                page.openTutorialButton.setEnabled(page.openTutorialButton.getCapture() || 
                                                   (page.tutorialExplorer.getFocused() && 
                                                    selectedTreeNodeSource is TutorialWrapper &&
                                                    ((TutorialWrapper)selectedTreeNodeSource).getTutorial().isDownloading() == false));
            }
        }

        // enables the check for updates button according to network availability
        public class CheckForUpdatesButtonUpdater : BinaryFunction
        {
            private TutorialPage page;

            public CheckForUpdatesButtonUpdater(TutorialPage page)
            {
                this.page = page;
            }

            /// <summary>
            /// Both arguments are ignored, and null is always returned; the only effect is to match
            /// the button's enabled state to network availability.
            /// </summary>
            public virtual object execute(object dummy1, object dummy2)
            {
                bool networkIsAvailable = NetworkMonitor.getSingleton().isNetworkAvailable();
                page.checkForUpdatesButton.setEnabled(networkIsAvailable);
                return null;
            }
        }
    }
}
