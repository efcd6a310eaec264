/*
 * Hosts a page as a strip docked at the top of a browser's contents, with its own OK, Apply,
 * Cancel, reset, Help and Refresh buttons that forward to an IOverlayObserver. The constructor
 * reads the user's saved "Show full overlay" choice, then initForm builds and places the icon,
 * page socket, separators and button panel. setButtons turns a flag word into visible buttons,
 * labels and positions. showOverlay adds the strip to the browser and either places it or slides
 * it in on the shared timer, and refreshLayout stretches it to the contents width. A tall page can
 * collapse to a short band that grows while the mouse is over it, and that choice is written back
 * to the profile.
 */
using System;
using System.Drawing.Printing;
using System.Security.Principal;
using com.ms.com;
using com.ms.win32;
 
using com.ms.wfc.data;
using com.ms.wfc.util;
using com.ms.wfc.ui;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.renvonix.client;
using com.renvonix.executive.locale;
using com.renvonix.app;
using com.renvonix.utils;
using EventHandler = com.ms.wfc.core.EventHandler;

namespace com.renvonix.ui{
	/// <summary>
	/// This version allows for docking to edge of the browser application
	/// </summary>
	public class StandardOverlay : StandardUserControl , ILocalizableDialogHost
	{
		/// <summary>
		/// Current full width and height of the strip; OverlayHeight is read by painting, layout
		/// and the animations, so changing it without resizing the control leaves them out of step.
		/// </summary>
		public int		  OverlayWidth;
		public int		  OverlayHeight;
		/// <summary>
		/// Height of the collapsed band; the hide button and the auto-apply check sit at this y, so
		/// they fall outside the visible area while collapsed.
		/// </summary>
		public readonly int	  OverlayHeight_Small = 34;
		/// <summary>
		/// Expanded height used on mouse-enter; initForm resets it to the page's unclamped height
		/// plus 4.
		/// </summary>
		public int        OverlayHeight_Max = 56;
		/// <summary>
		/// Upper limits for the page area: a page wider than 650 or taller than 70 is clipped to
		/// these in initForm.
		/// </summary>
		public const int MaxPageWidth = 650;
		public const int MaxPageHeight = 70;
		public const int OverlayLocX=0;
		public const int OverlayLocY=0;
		public const int OverlayBorder = 0;
		public const int pageBorder = 2;
		private int pageWidth;
		private int pageHeight;
		/// <summary>
		/// True shows the whole page; false keeps the strip collapsed until the mouse enters it.
		/// Loaded from the user profile in the constructor.
		/// </summary>
		private bool showAll = true;
        
		// common buttons
		public const int NONE		                    = 0X0;
		/// <summary>
		/// Button flags are single bits so they can be ORed into one word for setButtons; HIDEHELP
		/// removes the Help button rather than adding one.
		/// </summary>
		public const int OK			                    = 0X1;
		public const int CANCEL		                    = 0X2;
		public const int APPLY		                    = 0X4;
		public const int CLOSE		                    = 0X8;
		public const int YES		                    = 0X10;
		public const int NO			                    = 0X20;
		public const int HIDEHELP	                    = 0X40;
		public const int CANCELSTAY                     = 0x80;
		public const int RESETSTAY		                = 0X100;
        public const int EXIT                           = 0x200;
        public const int OKCANCEL		                = OK|CANCEL;
		public const int OKCANCELHIDEHELP               = OK|CANCEL|HIDEHELP;
		public const int OKHIDEHELP                     = OK|HIDEHELP;
		public const int CANCELHIDEHELP                 = CANCEL|HIDEHELP;
		/// <summary>
		/// Despite its name this combination also carries HIDEHELP, so it shows no Help button.
		/// </summary>
		public const int OKCANCELAPPLY                  = OK|CANCEL|APPLY|HIDEHELP;
		public const int APPLYCLOSE                     = APPLY|CLOSE;
		public const int APPLYEXIT                      = APPLY|EXIT;
		public const int APPLYCLOSEHIDEHELP             = APPLY|CLOSE|HIDEHELP;
		public const int APPLYHIDEHELP                  = APPLY|HIDEHELP;
		public const int CLOSEHIDEHELP                  = CLOSE|HIDEHELP;
		public const int YESNO			                = YES|NO;
		public const int YESNOHIDEHELP                  = YES|NO|HIDEHELP;
		public const int YESHIDEHELP                    = YES|HIDEHELP;
		public const int NOHIDEHELP                     = NO|HIDEHELP;
		public const int APPLYRESETSTAYOK		        = APPLY|RESETSTAY|OK;
		public const int APPLYRESETSTAYCLOSE	        = APPLY|RESETSTAY|CLOSE;
		public const int APPLYRESETSTAYCANCEL	        = APPLY|RESETSTAY|CANCEL;
		public const int APPLYRESETSTAYEXIT		        = APPLY|RESETSTAY|EXIT;

		public const int	WM_COMMIT_VALUE	= 0x7b77;

		static readonly Font font=null;
		/// <summary>
		/// Masks map the flags onto the four physical buttons: OK or YES drive okButton, CANCEL,
		/// CLOSE, NO or EXIT drive cancelButton, and RESETSTAY or CANCELSTAY drive
		/// cancelStayButton.
		/// </summary>
		const int OK_MASK=OK|YES;
		const int APPLY_MASK=APPLY;
		const int CANCEL_MASK=CANCEL|CLOSE|NO|EXIT;
		const int CANCEL_STAY_MASK=RESETSTAY|CANCELSTAY;


        static float DPI_NORMAL_FONT = 8F;
		/// <summary>
		/// Receives every button action; it is the page itself when the page implements
		/// IOverlayObserver, otherwise a DefaultOverlayObserver.
		/// </summary>
		IOverlayObserver observer=null;

		StandardPage page=null;
		EventHandler	onResizeEventHandler = null;
		/// <summary>
		/// The flag word last passed to setButtons, after HIDEHELP has been forced in where needed.
		/// </summary>
		int buttons=OK|CANCEL;
        static Color OVERLAY_BACKGROUND=new Color(234, 231, 213);
		bool handleReturn=true;

		bool modalDialog=false;
		bool insideActivate=false;
		StandardBrowser browser = null;

		/// <summary>
		/// Which buttons are shown, derived from the flag word in setButtons and used for layout
		/// widths.
		/// </summary>
		public bool hasOK=false, hasApply=false, hasCancel=false, hasCancelStay=false, hasHelp=false;
        /// <summary>
        /// Set when the page is at least 51 pixels tall; only then does the strip offer the hide
        /// button, the auto-apply check and collapsed mode.
        /// </summary>
        public bool pageHasMore = false;
		// timer to put delays
		DelayTimer slidetimer = new DelayTimer(1,false);

		/************************************
		 * controls associated with the form
		 ***********************************
		 */
		ImageButton		helpButton=new ImageButton();
        FlatPictureBox commandIcon = new FlatPictureBox();
        FlatPictureBox hideButton = new FlatPictureBox();
        /// <summary>
        /// Panel that holds the page itself, between the two vertical separators.
        /// </summary>
        Panel pageSocket=new Panel();
		/// <summary>
		/// Their labels and visibility come from setButtons; initForm only fixes sizes, tab order
		/// and click handlers.
		/// </summary>
		FlatButton	okButton=new FlatButton(), 
			cancelButton=new FlatButton(), 
			applyButton=new FlatButton(), 
			cancelStayButton=new FlatButton();
        ImageButton refreshButton = new ImageButton();

        /// <summary>
        /// The overlay stands in the browser like a dialog: Enter and Escape click these buttons, as a
        /// form's accept and cancel buttons do. It is never modal, and closing it disposes it.
        /// </summary>
        private IButtonControl acceptControl, cancelControl;

        /// <summary>
        /// Sets the button that Enter clicks in processDialogKey; null means Enter is not handled
        /// here.
        /// </summary>
        public virtual void setAcceptButton(IButtonControl button) { acceptControl = button; }

        /// <summary>
        /// Sets the button that Escape clicks in processDialogKey; null means Escape is not handled
        /// here.
        /// </summary>
        public virtual void setCancelButton(IButtonControl button) { cancelControl = button; }

        /// <summary>
        /// Always false, so the OK handler's close condition depends only on the observer result
        /// and the APPLY flag.
        /// </summary>
        public virtual bool getModal() { return false; }

        public virtual void close()
        {
            setVisible(false);
            dispose();
        }

        /// <summary>
        /// Enter clicks acceptControl and Escape clicks cancelControl; when the matching control is
        /// null the key falls through to the base handling, otherwise it is reported as consumed.
        /// </summary>
        public override bool processDialogKey(int keyData)
        {
            IButtonControl button = keyData == Keys.ENTER ? acceptControl : keyData == Keys.ESCAPE ? cancelControl : null;
            if (button != null)
            {
                button.performClick();
                return true;
            }
            return base.processDialogKey(keyData);
        }
        FlatCheckBox autoApplyCheck = new FlatCheckBox();

        SeparatorLine firstSeparator = new SeparatorLine(10,false);
        SeparatorLine endSeparator = new SeparatorLine(10,false);
        SeparatorLine horizontalLine = new SeparatorLine(200, true);

        Panel commonControls1 = new Panel();
        RenvonixToolTip refreshToolTip = new RenvonixToolTip();
        RenvonixToolTip iconToolTip = new RenvonixToolTip();
        RenvonixToolTip fullOverlayToolTip = new RenvonixToolTip();

		/// <summary>
		/// Shows OK and Cancel by default.
		/// </summary>
		public StandardOverlay(Form owner, StandardPage page):this(owner, page, OK|CANCEL)
        {
        }
        
		/// <summary>
		/// Uses the page as observer when it implements IOverlayObserver, so a page can handle its
		/// own buttons; otherwise every action is allowed and ignored.
		/// </summary>
		public StandardOverlay(Form owner, StandardPage page, int buttons) : this(owner, page, (page is IOverlayObserver)?(IOverlayObserver)page: new DefaultOverlayObserver(), buttons)
		{

		}

        public StandardOverlay(Form owner, StandardPage page, IOverlayObserver observer, int buttons)
        {
            this.observer=observer;
            this.page=page;
            // The owner must be a StandardBrowser; any other Form fails this cast.
            this.browser = (StandardBrowser)owner;

            if (page.getHeight() >= 51)
            {
                pageHasMore = true;           
            }

            // The saved display mode is read before initForm because initForm sizes the strip and
            // wires the mouse-enter handlers from showAll and pageHasMore. A missing profile entry
            // or value falls back to showing everything.
            Profile overlay = (Profile)ClientContext.getSingleton().getUserProfile().getValue("Overlay");
            if (overlay != null)
            {
                java.lang.Boolean fullOverlay = (java.lang.Boolean)overlay.getValue("Show full overlay");
                if (fullOverlay != null) showAll = fullOverlay.booleanValue();
                else
                    showAll = true;
            }
            else
            {
                showAll = true;
            }

            initForm();

            int y = this.getHeight();
            // Must follow initForm: the width sums in setButtons read the button sizes that
            // initForm sets.
            setButtons(buttons);
            // Applies the observer's initial enable states; Cancel and the reset button are not
            // checked here.
            checkOk();
            checkApply();
            setBackColor(OVERLAY_BACKGROUND);
        }


        /// <summary>
        /// Slides the strip from fully hidden above the contents down to y=0, or from y=0 back up.
        /// For example, with OverlayHeight 40 sliding out, the strip starts at y=-40 and
        /// SlideAnimation moves it 3 pixels per tick until the 14th tick clamps the movement to 40
        /// and leaves it at y=0.
        /// </summary>
        public virtual void slideOverlay(bool slideOut)
        {
            int initialX = 0;
            int initialY = 0;
            int pos = 1;
            if (slideOut)
            {
                initialX = 0;
                initialY = -OverlayHeight;
                this.setLocation(initialX, initialY);
                this.setVisible(true);

                pos = 1;
            }
            else
            {
                initialX = 0;
                initialY = 0;
                this.setLocation(initialX, initialY);

                pos = -1;
            }
            // The travel always equals the strip height, so the strip ends exactly at the top edge
            // or exactly hidden.
            int maxMovement = OverlayHeight + 0;
            // Stops any running animation first, because both animations share slidetimer and a
            // second one cannot run alongside it.
            slidetimer.stopTimer();
            slidetimer.startTimer(new SlideAnimation(this, maxMovement), new java.lang.Integer(pos));
        }

		/// <summary>
		/// Resizes the strip at once or through ResizeAnimation. The request is dropped entirely
		/// while any animation is running, so a mouse-enter during a slide has no effect.
		/// </summary>
		public virtual void setHeight(int newHeight, bool Slide)
		{
            if (slidetimer.isTimerOn()) return;
			if (!Slide)
			{
				OverlayHeight=newHeight;
				// Calls the base one-argument setHeight, not this overload.
				setHeight(OverlayHeight);
                // Separators are kept 4 pixels and the page socket 6 pixels shorter than the
                // strip, leaving room for the two-line bottom border drawn in onPaint.
                endSeparator.setLength(OverlayHeight - 4);
                firstSeparator.setLength(OverlayHeight - 4);
				pageSocket.setHeight(OverlayHeight - 6);
				invalidate();
			}
			else 
			{
				// Direction and distance of the animated resize: going from 34 to 56 gives pos=1
				// and maxMovement=22, so ResizeAnimation grows 3 pixels per tick and lands on 56
				// on the 8th tick.
				int pos = 1;
				if (this.getHeight() < newHeight) pos = 1;
				else pos = -1;
				int maxMovement = java.lang.Math.abs(this.getHeight() - newHeight);
				slidetimer.startTimer(new ResizeAnimation(this, maxMovement), new java.lang.Integer(pos));
			}
		}
		
		/// <summary>
		/// Mouse over the strip while collapsed: expands it, using the larger of the collapsed and
		/// expanded heights so it never shrinks.
		/// </summary>
		public virtual void onMouseEnter(Object object_Renamed, Event event_Renamed)
		{

            setHeight(java.lang.Math.max(OverlayHeight_Small, OverlayHeight_Max), false);
        }

        /// <summary>
        /// Mouse over the browser contents while collapsed: shrinks the strip back to the collapsed
        /// band.
        /// </summary>
        public virtual void onCanvasMouseEnter(Object object_Renamed, Event event_Renamed)
        {
            setHeight(OverlayHeight_Small, false);
        }


		public virtual void checkOk()
		{
			bool ok = observer.canEnableOk(this);
			okButton.setEnabled(ok);
		}
		 
		/// <summary>
		/// Apply is only re-evaluated for observers that also implement IExtendedDialogObserver;
		/// otherwise it keeps whatever enabled state it had.
		/// </summary>
		public virtual void checkApply()
		{
            if (observer is IExtendedDialogObserver)
            {
                bool apply = observer.canEnableApply(this);
                applyButton.setEnabled(apply);
            }
		}

		public virtual void checkCancel()
		{
			bool cancel = (observer is IOverlayObserver)? observer.canEnableCancel(this) : true;
			cancelButton.setEnabled(cancel);
		}
		
		public virtual void checkCancelStay()
		{
			bool cancelStay = (observer is IOverlayObserver)? observer.canEnableCancelStay(this) : true;
			cancelStayButton.setEnabled(cancelStay);
		}

		/// <summary>
		/// canEnableOk is asked again because the click may arrive through Enter even when the OK
		/// state is stale. The strip closes only when processOk returns true and no APPLY flag was
		/// given, so with Apply present OK keeps it open.
		/// </summary>
		void	onClickForOk(Object source, Event event_Renamed)
		{
			//if the observer does not want to close the dialog, then the dialog stays visible
            if (observer.canEnableOk(this))
            {
                
				bool ok = observer.processOk(this);
				if (ok && !getModal() && ((buttons & APPLY) != APPLY))
				{
					this.close();
				}
			}
		}

		void	onClickForApply(Object source, Event event_Renamed)
		{
            if (observer is IOverlayObserver) observer.processApply(this);
        }

		void	onClickForCancel(Object source, Event event_Renamed)
		{
            observer.processCancel(this);
		}

		void	onClickForCancelStay(Object source, Event event_Renamed)
		{
            observer.processCancelStay(this);
		}

		void	onClickForHelp(Object source, Event e)
		{
			loadHelpUrl(true);
		}

		/// <summary>
		/// Toggles between full and collapsed display; XOR with true is a plain negation.
		/// </summary>
		void	onHideButtonClick(Object source, Event e)
		{
            bool show = true;
            setShowAll(showAll ^ show);
        }
		
        /// <summary>
        /// Switches display mode and stores it in the profile. Collapsed mode hooks mouse-enter on
        /// the strip to expand and on the browser contents to collapse; full mode unhooks both.
        /// Only OverlayHeight changes here: the control itself is not resized by this method.
        /// </summary>
        private void setShowAll(bool showall)
        {
            showAll = showall;
            if (!showall)
            {
                // show limited 
                this.addOnMouseEnter(new EventHandler(this.onMouseEnter));
                Control canvas = browser.getContents();
                canvas.addOnMouseEnter(new EventHandler(this.onCanvasMouseEnter));

                OverlayHeight =  OverlayHeight_Small;
                this.hideButton.setImage(LImage.getLocalizedImage("OVERLAY_NON_ANCHORED"));
            }
            else
            {
                // show full
                this.removeOnMouseEnter(new EventHandler(this.onMouseEnter));

                Control canvas = browser.getContents();
                canvas.removeOnMouseEnter(new EventHandler(this.onCanvasMouseEnter));

                // Full mode uses the clamped page height plus 4, the same value initForm uses.
                OverlayHeight = pageHeight + 4;
                this.hideButton.setImage(LImage.getLocalizedImage("OVERLAY_ANCHORED"));
            }

            Profile overlay = (Profile)ClientContext.getSingleton().getUserProfile().getValue("Overlay");
            if (overlay != null) overlay.setValue("Show full overlay", new java.lang.Boolean(showAll));
        }







		/// <summary>
		/// Builds "&lt;help dir&gt;\dialogs\&lt;help id&gt;.htm", adding "#&lt;suffix&gt;" when the
		/// page gives a suffix; returns null when no help directory is known, and callers then skip
		/// the help browser.
		/// </summary>
		string getHelpURL()
		{
			string url = ApplicationContext.getHelpDirectoryPath();
			if (url!=null)
			{
				url=url+"\\dialogs\\"+page.getHelpID()+".htm";
				string suffix=page.getHelpIDSuffix();
				if (suffix!=null) url+="#"+suffix;
			}
			return url;
		}

		/// <summary>
		/// Opens the page's help. A failure to open the registry key is logged and the method
		/// carries on without it.
		/// </summary>
		void	loadHelpUrl(bool startUpIfNotRunning)
		{
			string url=getHelpURL();
            
            RegistryKey appRegKey = null;
			try
			{
				appRegKey=ApplicationContext.getRenvonixRegistryKeyFromLocalMachine(true);
			}
			catch (Exception e)
			{
				ApplicationContext.logException(e);
			
			}

			RegistryKey HelpReleaseVerKey=(appRegKey != null) ? appRegKey.getSubKey("Help") : null;
			// now check to see if there is a defined registry key_value for HELP_LOCATION_IDENTIFIER, if so show the help ID and help file mapping
			if (HelpReleaseVerKey !=null)
			{
				object objVal=HelpReleaseVerKey.getValue("HELP_LOCATION_IDENTIFIER");
				if (objVal!=null)
				{
					// java.lang.Boolean parses only "true", ignoring case, as true; any other text
					// leaves the mapping message off.
					bool bActivateToolTip=new java.lang.Boolean(objVal.ToString()).booleanValue();
					if (bActivateToolTip)
					{
						string szHelpFileName=page.getHelpID();
						string szHelpFileNameSuffix=page.getHelpIDSuffix();
						if (szHelpFileNameSuffix!=null)
							szHelpFileName+="#"+szHelpFileNameSuffix;

						// The mapping message is shown only when the caller asked to start help if
						// it is not running, as the Help button does.
						if(startUpIfNotRunning)
							FlatMessageBox.show("Help ID and Help File Mappings "+"\n\n\n Dialog Title : "+page.getText()+" \n\n Help ID used: "+page.getHelpID()+" \n\n Help File name : "+szHelpFileName+".htm ","Help File");
					}				
				}

				// Both registry keys are closed here whether or not the value was present.
				HelpReleaseVerKey.close();
				
			}
			
			if (appRegKey != null) appRegKey.close();

            // The help browser is opened only with a URL, a running CommandCenter and a visible
            // Help button.
            if (url != null && CommandCenter.getSingleton() != null && helpButton.getVisible()) CommandCenter.getSingleton().activateHelpBrowser(null, url, startUpIfNotRunning);
 		}
		
		/// <summary>
		/// Turns the flag word into shown buttons, labels, Enter and Escape targets and positions.
		/// For APPLY|RESETSTAY|CLOSE (0x10C): no OK, Apply shown, cancelButton labelled from CLOSE,
		/// cancelStayButton labelled reset, and since there is OK-less Cancel, Enter clicks
		/// cancelButton.
		/// </summary>
		void setButtons(int buttons)
		{
			// Help is hidden when the help system is unavailable, and also for an empty flag word,
			// so 0 shows no buttons at all except Refresh.
			if (!com.renvonix.utils.ApplicationContext.isHelpAvailable() || buttons == 0)
				buttons|=HIDEHELP;

			this.buttons=buttons;
			hasOK=((buttons&OK_MASK)!=0);
			hasApply=((buttons&APPLY)!=0);
			hasCancel=((buttons&CANCEL_MASK)!=0);
			hasCancelStay=((buttons&(CANCEL_STAY_MASK)) != 0);
      
			hasHelp=((buttons&HIDEHELP)!=HIDEHELP);

			// With OK and no Cancel, Escape does nothing; with Cancel and no OK, Enter clicks
			// Cancel. With both or neither the targets set in initForm stay.
			if (hasOK && !hasCancel) setCancelButton(null);
			else if (!hasOK && hasCancel) setAcceptButton(cancelButton);

			okButton.setVisible(hasOK);
            okButton.setTabStop(hasOK);
			
			cancelButton.setVisible(hasCancel);
            cancelButton.setTabStop(hasCancel);
			
			helpButton.setVisible(hasHelp);
            helpButton.setTabStop(hasHelp);
			
			applyButton.setVisible(hasApply);
            applyButton.setTabStop(hasApply);
			
			cancelStayButton.setVisible(hasCancelStay);
            cancelStayButton.setTabStop(hasCancelStay);

            // Labels depend on exactly one bit in each mask; a word with two bits in the same
            // mask, such as CANCEL|CLOSE, falls to the default label.
            switch (buttons&OK_MASK)
			{
				case YES:
					okButton.setText(LString.getLocalizedString("YES"));
					break;
				case OK:
				default:
					okButton.setText(LString.getLocalizedString("DLG_Common_0"));
					break;
			}
			switch (buttons&CANCEL_MASK)
			{
				case CLOSE:
					cancelButton.setText(LString.getLocalizedString("DLG_StandardDialog_1445"));
					break;
				case NO:
					cancelButton.setText(LString.getLocalizedString("NO"));
					break;
                case EXIT:
                    cancelButton.setText(LString.getLocalizedString("OVERLAY_EXIT_BUTTON"));
                    break;
				case CANCEL:
				default:
					cancelButton.setText(LString.getLocalizedString("DLG_Common_1"));
					break;
			}

			// CANCELSTAY and the default both use the plain Cancel label; only RESETSTAY gets the
			// reset label.
			switch (buttons & CANCEL_STAY_MASK)
			{
				case RESETSTAY:
					cancelStayButton.setText(LString.getLocalizedString("OVERLAY_RESET_BUTTON"));
					break;
				case CANCELSTAY:
					cancelStayButton.setText(LString.getLocalizedString("DLG_Common_1"));
					break;
				default:
					cancelStayButton.setText(LString.getLocalizedString("DLG_Common_1"));
					break;
			}


            if (hasHelp)
            {
                helpButton.setImageList(LImageList.getLocalizedImageList("HELP_ICONS"));
                helpButton.setImageIndex(LInteger.getLocalizedInteger("HELP_BUTTON_ICON"));
            }

            int x, y;

            // Panel width is the refresh button plus each shown button, each with a 5 pixel gap,
            // plus 5. With the initForm sizes and OK, Cancel and Help shown: 25 + 55 + 55 + 25 + 5
            // = 165.
            int commonControlsWidth = refreshButton.getWidth() + 5 + ((hasOK) ? okButton.getWidth()+5: 0) + ((hasApply) ? applyButton.getWidth() + 5 : 0) + ((hasCancel) ? cancelButton.getWidth() + 5 : 0) + ((hasCancelStay) ? cancelStayButton.getWidth() + 5 : 0) + ((hasHelp) ? helpButton.getWidth() + 5 : 0) + 5;
            commonControls1.setWidth(commonControlsWidth );

            // Buttons are laid left to right inside commonControls1 from (3,3) in this order:
            // Refresh, OK, Apply, reset, Cancel, Help, each 5 pixels after the previous one.
            x = 3;
            y = 3;
            refreshButton.setLocation(new Point(x, y)); x += refreshButton.getWidth() + 5;
            if (hasOK)
            {
                okButton.setLocation(new Point(x, y)); x += okButton.getWidth() + 5;
            }
            if (hasApply)
            {
                applyButton.setLocation(new Point(x, y)); x += applyButton.getWidth() + 5;
            }
            if (hasCancelStay)
            {
                cancelStayButton.setLocation(new Point(x, y)); x += cancelStayButton.getWidth() + 5;
            }
            if (hasCancel)
            {
                cancelButton.setLocation(new Point(x, y)); x += cancelButton.getWidth() + 5;
            }
            if (hasHelp)
            {
                helpButton.setLocation(new Point(x, y)); x += helpButton.getWidth() + 5;
            }

            
        }

        /// <summary>
        /// Guards refreshLayout against being entered again while it is running, since resizing
        /// here can raise the page resize event that calls it.
        /// </summary>
        bool refreshingLayout = false;

        /// <summary>
        /// Stretches the strip to the browser contents width and fits the page socket between the
        /// icon area and the button panel. With contents 1000 wide, a 165 wide panel and a 600 wide
        /// page: socket width min(1000-175-50, 600) = 600, end separator at x=635, panel and
        /// auto-apply check at x=643.
        /// </summary>
        public virtual void refreshLayout()
        {
            if (refreshingLayout) return;
            try
            {
                refreshingLayout = true;
                int commonControlsWidth = commonControls1.getWidth();

                int commonControlLocX = 0;
                commonControlLocX = commonControlsWidth + 10;

                var size = browser.getContentsSize();
                int contentsWidth = size.x;

                OverlayWidth = (contentsWidth - OverlayLocX);
                setWidth(OverlayWidth);
                // Applies OverlayHeight to the control, which is how a mode change from setShowAll
                // reaches the screen.
                setHeight(OverlayHeight);
                
                int pswidth = contentsWidth - commonControlLocX - 50;
                pswidth = (pswidth <= page.getWidth()) ? pswidth : page.getWidth();
                pageSocket.setWidth(pswidth); 

                int startX = pageSocket.getWidth() + 35;
                endSeparator.setLocation(startX, 1); startX += 8;
                commonControls1.setLocation(startX, 2);
                autoApplyCheck.setLocation(startX, OverlayHeight_Small + 1);
            }
            finally
            {
                refreshingLayout = false;
            }
        }

        public virtual void setColor(Control control, Color color)
        {
            Control[] child = control.getControls();
            for (int i = 0; i < child.Length; ++i)
                setColor(child[i], color);
            setBackColor(color);
        }

        /// <summary>
        /// Adds the strip to the browser first so it has a parent, then slides it in from above or
        /// places it at the top-left, and finally sizes it to the contents.
        /// </summary>
        public virtual void showOverlay(bool slide)
        {
            browser.addOverlay(this);

            if (slide)
            {
                slideOverlay(true);
            }
            else
            {
                this.setLocation(OverlayLocX, OverlayLocY);
            }

            refreshLayout();
            return;
        }

        public virtual void closeOverlay(bool slide)
        {
            // The slide argument is replaced by false here, so this method removes the strip at
            // once: it leaves the browser, drops the contents mouse-enter handler and is disposed.
            bool b = false;
            slide = b;
            if (slide)
            {
                slideOverlay(false);
            }
            else
            {
                browser.removeOverlay(this);
                browser.getContents().removeOnMouseEnter(new EventHandler(this.onCanvasMouseEnter));
                this.close();
            }
        }

		
		/// <summary>
		/// Repaints the strip background and its bottom border: a line in the stylesheet pen two
		/// pixels above the bottom with a white line under it, shifted one pixel right.
		/// </summary>
		void onPaint(Object object_Renamed, PaintEvent e)
		{
            Graphics graphics = e.graphics;
            com.ms.wfc.ui.Pen pen = StyleSheet.getSingleton().getStandardPen(43);
            com.ms.wfc.ui.Pen pen2 = new com.ms.wfc.ui.Pen(Color.WHITE);

            Graphics graphics1 = e.graphics;
            graphics1.clearRect(new Rectangle(0, 0, OverlayWidth, OverlayHeight));
            // The previous pen is saved and put back so later painting with the same Graphics is
            // not affected.
            Pen REVERT_PEN = graphics1.getPen();
            graphics1.setPen(pen);
            
            graphics1.drawLine(0, OverlayHeight - 2, OverlayWidth, OverlayHeight - 2);

            graphics1.setPen(pen2);
            graphics1.drawLine(1, OverlayHeight - 1, OverlayWidth + 1, OverlayHeight - 1);

            graphics1.setPen(REVERT_PEN);
		}

        /// <summary>
        /// Draws a one-pixel frame in the stylesheet pen around the edge of the button panel, using
        /// the panel's own width and height.
        /// </summary>
        void onPanelPaint(Object object_Renamed, PaintEvent e)
        {
            Graphics graphics = e.graphics;
            com.ms.wfc.ui.Pen pen = StyleSheet.getSingleton().getStandardPen(43);
            com.ms.wfc.ui.Pen pen2 = new com.ms.wfc.ui.Pen(Color.WHITE);

            Graphics graphics1 = e.graphics;
            int cwidth = commonControls1.getWidth();
            int cheight = commonControls1.getHeight();
            graphics1.clearRect(new Rectangle(0, 0, OverlayWidth, OverlayHeight));
            Pen REVERT_PEN = graphics1.getPen();
            graphics1.setPen(pen);

            graphics1.drawLine(0, cheight, 0, 0);
            graphics1.drawLine(0, 0, cwidth - 1, 0);
            graphics1.drawLine(cwidth - 1, 0, cwidth - 1, cheight - 1);
            graphics1.drawLine(cwidth - 1, cheight - 1, 0, cheight - 1);

            graphics1.setPen(REVERT_PEN);
        }

		/// <summary>
		/// Any page resize re-runs the layout so the socket and button panel follow the page.
		/// </summary>
		void	onPageResize(Object object_Renamed, Event event_Renamed)
		{
			refreshLayout();
		}

		/// <summary>
		/// Passes the new checked state of the auto-apply box to the observer.
		/// </summary>
		void	onAutoApplyChecked(Object object_Renamed, Event event_Renamed)
		{
            observer.processAutoApply(((FlatCheckBox)object_Renamed).getChecked());
		}

		void	onRefreshClick(Object object_Renamed, Event event_Renamed)
		{
            observer.processRefresh(this);
		}

        /// <summary>
        /// Builds the strip from left to right: icon (and hide button) at x=2, first separator at
        /// 28, page socket at 36, then the end separator and button panel after the page width.
        /// Must run before setButtons, which reads the sizes set here.
        /// </summary>
        void initForm()
        {
            int x = 2;

            // Page area clipped to 650 by 70. For a 60 pixel tall page shown collapsed:
            // OverlayHeight 34 and OverlayHeight_Max 64; shown full: OverlayHeight 64.
            pageWidth = (page.getWidth() <= MaxPageWidth) ? page.getWidth() : MaxPageWidth;
            pageHeight = (page.getHeight() <= MaxPageHeight) ? page.getHeight() : MaxPageHeight;
            if (showAll || !pageHasMore)
            {
                OverlayHeight = pageHeight + 4;
            }
            else{
                OverlayHeight = OverlayHeight_Small;
            }
            OverlayHeight_Max = page.getHeight() + 4;
            OverlayWidth =  pageWidth;

            setText("StandardDialog");

            setAcceptButton(okButton);
            setBorderStyle(FormBorderStyle.FIXED_TOOLWINDOW);
            setCancelButton(cancelButton);
            setAutoScale(true);
            setSize(new Point(OverlayWidth, OverlayHeight));
            // Starts one strip height above the contents so a slide-in can begin from here.
            setLocation(OverlayLocX, -OverlayHeight);
            setBorderStyle(BorderStyle.FIXED_SINGLE);
            addOnPaint(new PaintEventHandler(this.onPaint));
            this.setBackColor(new Color(234, 231, 213));
            // Collapsed mode needs the mouse-enter pair from the start; setShowAll adds or removes
            // the same pair later.
            if (pageHasMore && !showAll)
            {
                this.addOnMouseEnter(new EventHandler(this.onMouseEnter));
                browser.getContents().addOnMouseEnter(new EventHandler(this.onCanvasMouseEnter));
            }

            commandIcon.setEnabled(true);
            commandIcon.setSize(24,24);
            commandIcon.setLocation(x, 2);

            // The icon is the one the page set for its dialog.
            commandIcon.setImage(page.getIcon());
            if (pageHasMore)
            {
                hideButton.setEnabled(true);
                hideButton.setSize(24, 24);
                // The hide button sits under the icon at the collapsed height, so it is only
                // reachable once the strip is expanded.
                hideButton.setLocation(x, OverlayHeight_Small);
                if (showAll) hideButton.setImage(LImage.getLocalizedImage("OVERLAY_ANCHORED"));
                else hideButton.setImage(LImage.getLocalizedImage("OVERLAY_NON_ANCHORED"));
                hideButton.addOnClick(new EventHandler(this.onHideButtonClick));
                fullOverlayToolTip.setToolTip(hideButton, LString.getLocalizedString("TOOLTIP_OVERLAY_SHOWFULL"));
            }
            x += 26;

            firstSeparator.setLength(OverlayHeight - 4);
            firstSeparator.setVisible(true);
            firstSeparator.setLocation(x, 1);
            firstSeparator.setTabStop(false);
            x += 8;

            page.setVisible(true);
            page.setLocation(0,0);
            page.setTabStop(true);
            page.addOnResize(new EventHandler(this.onPageResize));
            this.setText((page).getText());
            
            pageSocket.add(page);
            pageSocket.setVisible(true);
            pageSocket.setFont(Font.DEFAULT_GUI);
            pageSocket.setLocation(new Point(x, 2));
            pageSocket.setSize(new Point(pageWidth, OverlayHeight - 4));
            pageSocket.setTabIndex(0);
            pageSocket.setTabStop(false);
            pageSocket.setText("");

            okButton.setEnabled(true);
            okButton.setSize(new Point(50, 20));
            okButton.setTabIndex(1);
            okButton.addOnClick(new EventHandler(this.onClickForOk));
            cancelButton.setSize(new Point(50, 20));
            cancelButton.setTabIndex(4);
            cancelButton.addOnClick(new EventHandler(this.onClickForCancel));
            cancelStayButton.setSize(new Point(50, 20));
            cancelStayButton.setTabIndex(3);
            cancelStayButton.addOnClick(new EventHandler(this.onClickForCancelStay));
            // Apply starts disabled until checkApply or the observer enables it.
            applyButton.setEnabled(false);
            applyButton.setLocation(new Point(pageWidth + 120, 3));
            applyButton.setSize(new Point(60, 20));
            applyButton.setTabIndex(2);
            applyButton.setText(LString.getLocalizedString("DLG_StandardDialog_1444"));
            applyButton.addOnClick(new EventHandler(this.onClickForApply));

            helpButton.setEnabled(true);
            helpButton.setSize(new Point(20, 20));
            helpButton.setLocation(new Point(pageWidth + 175, 4));
            helpButton.setTabIndex(5);
            helpButton.addOnClick(new EventHandler(this.onClickForHelp));

            refreshButton.setEnabled(true);
            refreshButton.setSize(20, 20);
            refreshButton.setImageList(LImageList.getLocalizedImageList("REFRESH_BUTTON_ICONS"));
            refreshButton.setImageIndex(LInteger.getLocalizedInteger("OVERLAY_REFRESH"));
            // This position is replaced by setButtons, which places the refresh button inside the
            // button panel.
            refreshButton.setLocation(new Point(x, 32));
            refreshButton.addOnClick(new EventHandler(this.onRefreshClick));
            refreshToolTip.setToolTip(refreshButton, LString.getLocalizedString("TOOLTIP_OVERLAY_REFRESH"));
            x += pageWidth;

            endSeparator.setLength(OverlayHeight - 4);
            endSeparator.setVisible(true);
            endSeparator.setLocation(x, 1);
            endSeparator.setTabStop(false);
          
            x += 8;
            commonControls1.setLocation(new Point(x, 1));
            commonControls1.setSize(new Point(398, 28));
            commonControls1.setTabIndex(2);
            commonControls1.setTabStop(false);
            commonControls1.addOnPaint(new PaintEventHandler(this.onPanelPaint));

            autoApplyCheck.setControlID("autoApplyCheck");
            // Placed at the collapsed height, so like the hide button it is seen only when the
            // strip is expanded; refreshLayout later moves it in x only.
            autoApplyCheck.setLocation(new Point(x, OverlayHeight_Small));
            autoApplyCheck.setSize(new Point(180, 18));
            autoApplyCheck.setTabIndex(1);
            autoApplyCheck.setText(LString.getLocalizedString("OVERLAY_AUTO_APPLY_CHECK"));
            autoApplyCheck.setChecked(true);
            autoApplyCheck.addOnCheckedChanged(new EventHandler(this.onAutoApplyChecked));

            // Every button belongs to the panel; setButtons decides which of them are visible.
            commonControls1.setNewControls(new Control[]{refreshButton, cancelButton, okButton, applyButton, cancelStayButton, helpButton});
            // Short pages get neither the hide button nor the auto-apply check as controls of the
            // strip.
            if (pageHasMore)
            {
                setNewControls(new Control[] { commandIcon, hideButton, firstSeparator, pageSocket, endSeparator, commonControls1, autoApplyCheck });
            }
            else
            {
                setNewControls(new Control[] { commandIcon, firstSeparator, commonControls1, endSeparator, pageSocket});
            }

        }

        /// <summary>
        /// Observer used when the page does not implement IOverlayObserver: every button is
        /// allowed, OK and Apply report success, and the other actions do nothing. With it, OK
        /// closes the strip unless APPLY is among the buttons.
        /// </summary>
        public class DefaultOverlayObserver : IOverlayObserver
        {
            public virtual bool canEnableOk(StandardOverlay overlay)
            {
                return true;
            }

            public virtual bool processOk(StandardOverlay overlay)
            {
                return true;
            }

            public virtual void processCancel(StandardOverlay overlay)
            {
            }

            public virtual void processCancelStay(StandardOverlay overlay)
            {
            }

            public virtual bool canEnableApply(StandardOverlay overlay)
            {
                return true;
            }

            public virtual bool processApply(StandardOverlay overlay)
            {
                return true;
            }

            public virtual bool canEnableCancel(StandardOverlay overlay)
            {
                return true;
            }

            public virtual bool canEnableCancelStay(StandardOverlay overlay)
            {
                return true;
            }

            public virtual bool canEnableAutoApply(StandardOverlay overlay)
            {
                return true;
            }

            public virtual void processAutoApply(bool autoapply)
            {
            }

            public virtual bool canEnableRefresh(StandardOverlay overlay)
            {
                return true;
            }

            public virtual void processRefresh(StandardOverlay overlay)
            {
            }

            public DefaultOverlayObserver()
            {
            }
        }

        /// <summary>
        /// Timer callback that moves the strip vertically 3 pixels per tick from where it stood on
        /// the first tick. pos is +1 to move down and -1 to move up; on reaching maxMovement the
        /// strip is placed exactly, an upward slide removes and closes the strip, and the shared
        /// timer is stopped.
        /// </summary>
        public class SlideAnimation : com.fenvovio.jgl.UnaryPredicate
        {
            public int currDisplacement = 0;
            public int initialY = 0;
            private StandardOverlay _StandardOverlay;
            public readonly int maxMovement;
            public virtual bool execute(Object argument)
            {
                int pos = ((java.lang.Integer)argument).intValue();
                // currDisplacement is 0 only on the first tick, so the start position is captured
                // once.
                if (currDisplacement == 0) initialY = _StandardOverlay.getLocation().y;
                currDisplacement += 3;
                if (currDisplacement >= maxMovement)
                {
                    currDisplacement = maxMovement;
                    _StandardOverlay.setLocation(0, initialY + pos * currDisplacement);
                    if (pos == -1)
                        _StandardOverlay.closeOverlay(false);
                    _StandardOverlay.slidetimer.stopTimer();
                }

                else
                {
                    _StandardOverlay.setLocation(0, initialY + pos * currDisplacement);
                }

                return true;
            }

            public SlideAnimation(StandardOverlay paramInner, int maxMovement)
            {
                _StandardOverlay = paramInner;
                this.maxMovement = maxMovement;
                currDisplacement = 0;
                initialY = 0;
            }
        }

        /// <summary>
        /// Timer callback that changes the strip height 3 pixels per tick from its height on the
        /// first tick, in the direction of pos. Intermediate ticks only resize the control;
        /// OverlayHeight and the page socket are updated on the last tick, when the height is
        /// clamped to the exact target and the timer stopped.
        /// </summary>
        public class ResizeAnimation : com.fenvovio.jgl.UnaryPredicate
        {
            public int currDisplacement = 0;
            public int initialY = 0;
            private StandardOverlay _StandardOverlay;
            public readonly int maxMovement;
            public virtual bool execute(Object argument)
            {
                int pos = ((java.lang.Integer)argument).intValue();
                if (currDisplacement == 0)
                    initialY = _StandardOverlay.getHeight();

                currDisplacement += 3;
                if (currDisplacement >= maxMovement)
                {
                    currDisplacement = maxMovement;
                    _StandardOverlay.OverlayHeight = initialY + pos * currDisplacement;
                    _StandardOverlay.setHeight(_StandardOverlay.OverlayHeight);
                    _StandardOverlay.pageSocket.setHeight(_StandardOverlay.OverlayHeight - 6);
                    _StandardOverlay.slidetimer.stopTimer();
                }

                else
                {
                    _StandardOverlay.setHeight(initialY + pos * currDisplacement);
                }

                return true;
            }

            public ResizeAnimation(StandardOverlay paramInner, int maxMovement)
            {
                _StandardOverlay = paramInner;
                this.maxMovement = maxMovement;
                currDisplacement = 0;
                initialY = 0;
            }
        }

        /// <summary>
        /// Thin panel used as a divider: 4 pixels thick and length pixels long, across or down
        /// depending on the horizontal flag.
        /// </summary>
        private class SeparatorLine : Panel
        {
            private bool horizontal = true;
            private int BORDER_OFFSET = 1;
            private Pen SEPARATOR_PEN = StyleSheet.getSingleton().getStandardPen(43);
            private Pen WHITE_PEN = new Pen(Color.WHITE);
            private readonly int SEPARATOR_SIZE = 4;

            public SeparatorLine(int length, bool horizontal)
            {
                this.horizontal = horizontal;
                if (horizontal) setSize(new Point(length, SEPARATOR_SIZE)); 
                else setSize(new Point(SEPARATOR_SIZE, length));

            }

            /// <summary>
            /// Changes only the long side, keeping the 4 pixel thickness.
            /// </summary>
            public virtual void setLength(int length)
            {
                if (horizontal)
                {
                    setSize(new Point(length, SEPARATOR_SIZE));
                }
                else
                {
                    setSize(new Point(SEPARATOR_SIZE, length));
                }
            }

            /// <summary>
            /// vertical is fixed false here, so the drawing is always a dark line down x=2 from y=1
            /// towards the bottom with a white line beside it at x=3, whatever the horizontal flag.
            /// </summary>
            public override void onPaint(PaintEvent @event)
            {
                bool vertical = false;
                Point iOffset = new Point(0, 0);
                Point p1 = (!vertical) ? new Point(iOffset.x + BORDER_OFFSET + 1, iOffset.y + BORDER_OFFSET) : new Point(iOffset.x + BORDER_OFFSET, iOffset.y + BORDER_OFFSET + 1);
                Point p2 = (!vertical) ? new Point(iOffset.x + BORDER_OFFSET + 1, this.getBottom() - 1) : new Point(this.getRight() - 1, iOffset.y + BORDER_OFFSET + 1);
                Graphics graphics = @event.graphics;
                Pen currentPen = graphics.getPen();
                graphics.setPen(SEPARATOR_PEN);
                graphics.drawLine(p1, p2);
                graphics.setPen(WHITE_PEN);
                if (!vertical) graphics.drawLine(p1.x + 1, p1.y, p2.x + 1, p2.y);
                else graphics.drawLine(p1.x, p1.y + 1, p2.x, p2.y + 1);
                graphics.setPen(currentPen);
            }

        }
	
	}
}
