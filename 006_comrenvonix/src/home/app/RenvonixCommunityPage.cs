/*
 * Hosts an embedded web page control for a community site, with Back, Forward and Home buttons
 * below it. The constructor builds and wires the controls through initForm. setCommunityURL stores
 * an address and loads it, and Home reloads that stored address. The browser's command-state
 * events turn Back and Forward on or off, and the isXAvailable methods read those button states,
 * so availability follows the browser's own history. placeControls sizes the browser and lines up
 * the buttons on create and resize, and customizePage, run once the handle exists, widens buttons
 * to fit their localized text.
 */
namespace com.renvonix.home.app {
    using System;
    using com.renvonix.app;
    using com.renvonix.ui;
    using com.renvonix.web.ui;
    using com.ms.wfc.ui;
    using com.ms.wfc.html;
    using com.renvonix.web.app;
    using com.ms.wfc.core;
    using com.fenvovio.jgl;
    using com.renvonix.executive.locale;
    
    
    public class RenvonixCommunityPage : com.renvonix.home.app.CommandCenterPage, com.renvonix.web.ui.IWebCommandInfoProvider {
        
        /// <summary>
        /// Command IDs matched against the browser's command-state events in onCommandStateChange:
        /// 1 drives the Forward button, 2 drives the Back button.
        /// </summary>
        private const int NavigateForwardCommand = 1;
        
        private const int NavigateBackCommand = 2;
        
        /// <summary>
        /// Returned by getBrowser as the StandardBrowser for web commands.
        /// </summary>
        private com.renvonix.app.CommandCenter owner;
        
        /// <summary>
        /// Null until setCommunityURL is called; Home reloads whatever is stored here.
        /// </summary>
        private string communityURL;
        
        private com.renvonix.web.ui.WebPageControl browser;
        
        /// <summary>
        /// getCommand resolves command IDs through this map.
        /// </summary>
        private com.renvonix.web.app.WebControlCommandMap commandMap = new com.renvonix.web.app.WebControlCommandMap();
        
        private readonly com.fenvovio.jgl.Array history = new com.fenvovio.jgl.Array();
        
        private com.renvonix.ui.FlatButton backButton = new com.renvonix.ui.FlatButton();
        
        private com.renvonix.ui.FlatButton forwardButton = new com.renvonix.ui.FlatButton();
        
        private com.renvonix.ui.FlatButton homeButton = new com.renvonix.ui.FlatButton();
        
        private bool wasRelativeChange;
        
        private int historyPointer;
        
        /// <summary>
        /// The browser must exist before initForm, which configures it and adds it to the page.
        /// </summary>
        public RenvonixCommunityPage(com.renvonix.app.CommandCenter owner) {
            this.browser = new com.renvonix.web.ui.WebPageControl(this);
            this.setLocalizationMode(2);
            this.owner = owner;
            this.initForm();
            this.setLayout(0);
        }
        
        public virtual com.renvonix.ui.StandardBrowser getBrowser() {
            return owner;
        }
        
        public virtual WebCommand getCommand(string commandID) {
            return commandMap.getCommand(commandID);
        }
        
        public override void customizePage() {
            // Each button becomes max(text width + 20, 70) wide and max(text height + 8, 21) tall,
            // so a 100x13 text gives 120x21.
            com.ms.wfc.ui.Point p = GraphicsHelper.getTextSize(this, LString.getLocalizedString("RENVONIX_HOME"));
            homeButton.setSize(Math.Max(p.x + 20, 70), Math.Max(p.y + 8, 21));
            p = GraphicsHelper.getTextSize(this, LString.getLocalizedString("RENVONIX_FORWARD_"));
            forwardButton.setSize(Math.Max(p.x + 20, 70), Math.Max(p.y + 8, 21));
            p = GraphicsHelper.getTextSize(this, LString.getLocalizedString("RENVONIX__BACK"));
            backButton.setSize(Math.Max(p.x + 20, 70), Math.Max(p.y + 8, 21));
            // Back moves left by how much all three buttons grew past 70 each; with Home at 100
            // and the others at 70, it shifts 30.
            int xallign = ((backButton.getWidth() + homeButton.getWidth()) 
                        + (forwardButton.getWidth() - 210));
            backButton.setLocation(new com.ms.wfc.ui.Point((backButton.getLocation().x - xallign), backButton.getLocation().y));
            // Forward moves left by the growth of itself and Home, and Home by its own growth,
            // which keeps the row's right end fixed.
            xallign = ((forwardButton.getWidth() + homeButton.getWidth()) 
                        - 140);
            forwardButton.setLocation(new com.ms.wfc.ui.Point((forwardButton.getLocation().x - xallign), forwardButton.getLocation().y));
            xallign = (homeButton.getWidth() - 70);
            homeButton.setLocation(new com.ms.wfc.ui.Point((homeButton.getLocation().x - xallign), homeButton.getLocation().y));
        }
        
        public virtual string getCommunityURL() {
            return communityURL;
        }
        
        /// <summary>
        /// Back, forward and home pass throwaway sender and event objects; the handlers ignore
        /// both.
        /// </summary>
        public virtual void back() {
            this.onBack(new object(), new Event());
        }
        
        public virtual void forward() {
            this.onForward(new object(), new Event());
        }
        
        public virtual void home() {
            this.onHome(new object(), new Event());
        }
        
        /// <summary>
        /// Reflects the button's enabled state, which onCommandStateChange keeps in step with the
        /// browser.
        /// </summary>
        public virtual bool isBackAvailable() {
            return backButton.getEnabled();
        }
        
        public virtual bool isForwardAvailable() {
            return forwardButton.getEnabled();
        }
        
        public virtual bool isHomeAvailable() {
            return homeButton.getEnabled();
        }
        
        /// <summary>
        /// Loads the new address at once, so the browser navigates on every call.
        /// </summary>
        public virtual void setCommunityURL(string communityURL) {
            this.communityURL = communityURL;
            this.loadUrl();
        }
        
        /// <summary>
        /// Called when the visible window handle is created.
        /// </summary>
        public override void onCreateHandle(Event @event) {
            base.onCreateHandle(@event);
            // Runs after base handle creation, so button sizes are measured on a live page.
            this.customizePage();
        }
        
        public override void placeControls() {
            // Padding is taken on both sides horizontally, and vertically above the browser,
            // between browser and buttons, and below them. A 600x400 parent with 25-high buttons
            // gives a 584x351 browser.
            int width = (this.getParent().getWidth() - (CommandCenterPage.BORDER_PADDING * 2));
            int height = ((this.getParent().getHeight() - backButton.getHeight()) 
                        - (CommandCenterPage.BORDER_PADDING * 3));
            // If the parent is too small the browser keeps its previous size instead of getting a
            // zero or negative one.
            if (((width > 0) 
                        && (height > 0))) {
                browser.setSize(width, height);
            }
            // The buttons sit one padding below the browser; in the example above their top is 8 +
            // 351 + 8 = 367.
            int baseline = (browser.getBottom() + CommandCenterPage.BORDER_PADDING);
            homeButton.setTop(baseline);
            // Home's right edge lines up with the browser's right edge; Forward and Back follow
            // leftward with one padding between each.
            homeButton.setLeft((browser.getRight() - homeButton.getWidth()));
            forwardButton.setTop(baseline);
            forwardButton.setLeft(((homeButton.getLeft() - forwardButton.getWidth()) 
                            - CommandCenterPage.BORDER_PADDING));
            backButton.setTop(baseline);
            backButton.setLeft(((forwardButton.getLeft() - backButton.getWidth()) 
                            - CommandCenterPage.BORDER_PADDING));
        }
        
        private void loadUrl() {
            this.browser.setURL(this.communityURL);
        }
        
        private void onBack(object sender, Event @event) {
            this.browser.GoBack();
        }
        
        private void onDocumentReady(object sender, DocumentReadyEvent @event) {
        }
        
        private void onCommandStateChange(object sender, CommandStateChangeEvent @event) {
            // Only the back and forward commands change a button; any other command is ignored.
            switch (@event.Command) {
                case NavigateBackCommand:
                    {
                        this.backButton.setEnabled(@event.Enable);
                        break;
                    }
                case NavigateForwardCommand:
                    {
                        this.forwardButton.setEnabled(@event.Enable);
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }
        
        private void onForward(object sender, Event @event) {
            this.browser.GoForward();
        }
        
        private void onHome(object sender, Event @event) {
            // Home reloads the stored community address rather than using browser history.
            this.loadUrl();
        }
        
        private void initForm() {
            this.browser.setControlID("browser");
            this.browser.setLocation(new com.ms.wfc.ui.Point(CommandCenterPage.BORDER_PADDING, CommandCenterPage.BORDER_PADDING));
            this.browser.setTabIndex(0);
            // Handlers are bound by method name as a string, so renaming these private methods
            // would break the link without a compile error.
            this.browser.addOnDocumentReady(new DocumentReadyEventHandler(this, "onDocumentReady"));
            this.browser.addOnCommandStateChange(new CommandStateChangeHandler(this, "onCommandStateChange"));
            // Registers named events that pages loaded in the browser can raise.
            this.browser.addEventHandler("help_file");
            this.browser.addEventHandler("step_file");
            this.browser.addEventHandler("send_message");
            this.browser.addEventHandler("lead_chat_session");
            this.browser.addEventHandler("view_user_information");
            this.browser.addEventHandler("add_to_contacts");
            this.browser.addEventHandler("activate_home_tab");
            this.browser.addEventHandler("open_message_center");
            this.browser.addEventHandler("open_repository");
            this.browser.addEventHandler("open_team_manager");
            this.backButton.setControlID("backButton");
            this.backButton.setSize(new com.ms.wfc.ui.Point(70, 25));
            this.backButton.setTabIndex(1);
            this.backButton.setText(LString.getLocalizedString("RENVONIX__BACK"));
            // Back starts disabled until the browser reports it can go back.
            this.backButton.setEnabled(false);
            this.backButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onBack"));
            this.forwardButton.setControlID("forwardButton");
            this.forwardButton.setSize(new com.ms.wfc.ui.Point(70, 25));
            this.forwardButton.setTabIndex(2);
            this.forwardButton.setText(LString.getLocalizedString("RENVONIX_FORWARD_"));
            this.forwardButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onForward"));
            this.homeButton.setControlID("homeButton");
            this.homeButton.setSize(new com.ms.wfc.ui.Point(70, 25));
            this.homeButton.setTabIndex(3);
            this.homeButton.setText(LString.getLocalizedString("RENVONIX_HOME"));
            this.homeButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onHome"));
            // All four controls are added in one call, after each is fully configured.
            this.setNewControls(new Control[] {
                        this.browser,
                        this.backButton,
                        this.forwardButton,
                        this.homeButton});
        }
    }
}
