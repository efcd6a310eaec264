/*
 * Restores each browser window's position and client size from two static tables keyed by window
 * text and loaded from the user profile on first handle creation. getBrowserPosition decides
 * between the stored position, a fresh placement at the work-area origin, and a re-clamped copy.
 * It uses isBrowserVisibleOnScreen and isBrowserMaximized to make that choice. getBrowserSize caps
 * the stored size against the work area. onMove and onResize keep the entries current, and dispose
 * writes both tables back to the profile.
 */
using System.Collections;
using com.renvonix.utils;
using com.renvonix.client;

using vjlib = com.ms.vjsharp.util;

namespace com.renvonix.ui {
    public abstract class PlacedStandardBrowser : com.renvonix.ui.StandardBrowser {
        /// <summary>
        /// This is the Win32 SystemParametersInfo action that fills a RECT (left, top, right,
        /// bottom) with the primary monitor's work area, which excludes taskbars.
        /// </summary>
        private const int SPI_GETWORKAREA = 48;
        /// <summary>
        /// With a scale of 1, client sizes are stored exactly as measured.
        /// </summary>
        private static readonly double logicalScaleX = 1d;
        private static readonly double logicalScaleY = 1d;
        /// <summary>
        /// Shared by all browser instances and keyed by getText(), with BrowserPosition values
        /// holding the top-left corner.
        /// </summary>
        private static Hashtable browserPositions = null;
        /// <summary>
        /// Holds client-area sizes, as measured by getClientSize in onResize and restored with
        /// setClientSize.
        /// </summary>
        private static Hashtable browserSizes = null;
        
        /// <summary>
        /// Unlike the dialog version, both tables are saved whenever they were loaded, regardless
        /// of the window's state.
        /// </summary>
        public override void dispose() {
            
            base.dispose();
            
            if (ClientContext.isClassInitialized()) {
                
                Profile profile = ClientContext.getSingleton().getUserProfile();
                
                if (profile!=null) {
                    
                    if (browserPositions!=null)
                        profile.setValue("standardBrowserPositions",browserPositions);
                    if (browserSizes!=null)
                        profile.setValue("standardBrowserSize",browserSizes);
                };
            };
        }
        
        /// <summary>
        /// The point is used as the desired top-left corner. It is kept when the window fits inside
        /// the work area, and otherwise pulled back from the right or bottom edge. For example,
        /// with a work area right of 1024, a border of 4 and a width of 800, x=0 stays 0, while
        /// x=500 gives 1300≥1024, so x=1024-4-800=220.
        /// </summary>
        public virtual void centerToScreen(com.ms.wfc.ui.Point center) {
            
            com.ms.wfc.ui.Point size = getSize();
            
            com.ms.wfc.ui.Point position = new com.ms.wfc.ui.Point();
            
            // Adding the size turns the point into the far corner, so the checks below compare the
            // right and bottom edges.
            position.x = center.x + size.x;
            position.y = center.y + size.y;
            
            com.ms.wfc.ui.Point maxPos = com.ms.wfc.app.SystemInformation.getMaxWindowTrackSize();
            
            com.ms.wfc.ui.Point borderSize = com.ms.wfc.app.SystemInformation.getFrameBorderSize();
            
            // The array serves as the RECT buffer. Right and bottom are preset to the maximum
            // track size so they still hold usable values if the call doesn't fill the array.
            int[] screenRegion = new int[4];
            screenRegion[2] = maxPos.x;
            screenRegion[3] = maxPos.y;
            
            com.ms.win32.User32.SystemParametersInfo(SPI_GETWORKAREA,0,screenRegion,0);
            
            if (position.x >= screenRegion[2]) {
                
                position.x = screenRegion[2] - borderSize.x - size.x;
            } else if (position.x < 0) {
                
                position.x = 0;
            } else {
                
                position.x = position.x - size.x;
            };
              
            if (position.y >= screenRegion[3]) {
                
                position.y = screenRegion[3] - borderSize.y - size.y;
            } else if (position.y < 0) {
                
                position.y = 0;
            } else {
                
                position.y = position.y - size.y;
            };

            setLocation(position);
        }
        
        /// <summary>
        /// Order matters: a maximized browser skips recentring when it is off screen, and goes on
        /// to the checksum test below; one with no entry is always given a centred one.
        /// </summary>
        public virtual com.ms.wfc.ui.Point getBrowserPosition() {
            
            com.ms.wfc.ui.Point retVal = new com.ms.wfc.ui.Point();
            
            BrowserPosition browserPos = (BrowserPosition)browserPositions[getText()];
            
            if ((browserPos==null) || (isBrowserVisibleOnScreen()==false)) {
                
                if ((browserPos==null) || (isBrowserMaximized()==false)) {
                    
                    // At the origin, a window that fits is placed at (0,0). One wider than the
                    // work area lands at a negative x through the first branch of centerToScreen.
                    centerToScreen(new com.ms.wfc.ui.Point(0,0));
                    
                    com.ms.wfc.ui.Point position = getLocation();
                    
                    browserPos = new BrowserPosition(position);
                    
                    browserPositions[getText()] = browserPos;
                    
                    browserPos = (BrowserPosition)browserPositions[getText()];
                    
                    retVal.x = browserPos.getX();
                    
                    retVal.y = browserPos.getY();
                    
                    return retVal;
                };
            };
            
            // A stale entry is rebuilt from its own stored coordinates, so the window keeps its
            // place when it fits and is pulled inside the work area otherwise.
            if (browserPos.getCheckSum() != BrowserPosition.currentConfigurationCheckSum()) {
                
                browserPositions.Remove(getText());
                
                centerToScreen(new com.ms.wfc.ui.Point(browserPos.getX(),browserPos.getY()));
                
                com.ms.wfc.ui.Point newPosition = getLocation();
                
                browserPos = new BrowserPosition(newPosition);
                
                browserPositions[getText()] = browserPos;
            };
            
            retVal.x = browserPos.getX();
            
            retVal.y = browserPos.getY();
            
            return retVal;
        }
        
        /// <summary>
        /// Starts from the client rectangle and stores it as the entry when none exists. Width and
        /// height are then taken from the entry and capped against the work area.
        /// </summary>
        public virtual com.ms.wfc.ui.Rectangle getBrowserSize() {
            
            com.ms.wfc.ui.Rectangle retVal = getClientRect();
            
            com.ms.wfc.ui.Point maxPos = com.ms.wfc.app.SystemInformation.getMaxWindowTrackSize();
            
            com.ms.wfc.ui.Point borderSize = com.ms.wfc.app.SystemInformation.getFrameBorderSize();
            
            int[] screenRegion = new int[4];
            screenRegion[2] = maxPos.x;
            screenRegion[3] = maxPos.y;
            
            com.ms.win32.User32.SystemParametersInfo(SPI_GETWORKAREA,0,screenRegion,0);
            
            BrowserPosition browserSize = (BrowserPosition)browserSizes[getText()];
            
            if (browserSize == null) {
                
                browserSize = new BrowserPosition(retVal);
                
                browserSizes[getText()] = browserSize;
            };
            
            retVal.width = browserSize.getWidth();
            
            retVal.height = browserSize.getHeight();
            
            // Width is compared with the maximum track width, while height is compared with the
            // work-area bottom. For example, with a bottom of 740, a border height of 4 and a
            // stored height of 800, the result is 740+8=748.
            if (retVal.width >= maxPos.x)
                retVal.width = screenRegion[2];
            if (retVal.height >= screenRegion[3])
                retVal.height = screenRegion[3] + (borderSize.y * 2);
            
            return retVal;
        }
        
        /// <summary>
        /// Reports true when the stored size reaches the screen plus two frame borders in each
        /// direction, or when the stored position is exactly minus one border on both axes. For
        /// example, with a 1280x1024 screen and a border of 4, the size must be at least 1288x1032.
        /// The position entry is dereferenced whenever a size entry exists; getBrowserPosition
        /// calls this only after finding one.
        /// </summary>
        public virtual bool isBrowserMaximized() {
            
            com.ms.wfc.ui.Point screenSize = com.ms.wfc.app.SystemInformation.getPrimaryMonitorSize();
            
            BrowserPosition browserPos = (BrowserPosition)browserPositions[getText()];
            
            BrowserPosition browserSize = (BrowserPosition)browserSizes[getText()];
            
            com.ms.wfc.ui.Point bs = com.ms.wfc.app.SystemInformation.getFrameBorderSize();
            
            // With no size entry the browser is never treated as maximized, so getBrowserPosition
            // falls back to the origin placement.
            if (browserSize==null)
                return false;
            
            if ((browserSize.getWidth() >= screenSize.x + (bs.x*2) && browserSize.getHeight() >= screenSize.y + (bs.y*2)) || (browserPos.X==-bs.x && browserPos.Y==-bs.y))
                return true;
            else
                return false;
        }
        
        /// <summary>
        /// Reports true when any corner of the stored rectangle lies strictly inside the primary
        /// monitor. For example, on a 1280x1024 screen, position (-900,100) with size 800x600 has
        /// right edge -100 and left edge -900, so every clause fails and it is off screen.
        /// </summary>
        public virtual bool isBrowserVisibleOnScreen() {
            
            com.ms.wfc.ui.Point screenSize = com.ms.wfc.app.SystemInformation.getPrimaryMonitorSize();
            
            BrowserPosition browserPos = (BrowserPosition)browserPositions[getText()];
            
            BrowserPosition browserSize = (BrowserPosition)browserSizes[getText()];
            
            // Without a size entry the window counts as off screen, which sends getBrowserPosition
            // into its recentring branch.
            if (browserSize==null)
                return false;
            
            if ((browserPos.getX()+browserSize.getWidth()>0 && browserPos.getX()+browserSize.getWidth()<screenSize.x && browserPos.getY()+browserSize.getHeight()>0 && browserPos.getY()+browserSize.getHeight()<screenSize.y) || 
                (browserPos.getX()+browserSize.getWidth()>0 && browserPos.getX()+browserSize.getWidth()<screenSize.x && browserPos.getY()>0 && browserPos.getY()<screenSize.y) || 
                (browserPos.getX()>0 && browserPos.getX()<screenSize.x && browserPos.getY()+browserSize.getHeight()>0 && browserPos.getY()+browserSize.getHeight()<screenSize.y) ||
                (browserPos.getX()>0 && browserPos.getX()<screenSize.x && browserPos.getY()>0 && browserPos.getY()<screenSize.y))
                
                return true;
            else
                return false;
        }
        
        /// <summary>
        /// Both tables are loaded before getBrowserPosition runs, because its visibility and
        /// maximized checks read the size table. The position is then applied before the client
        /// size.
        /// </summary>
        public override void onCreateHandle(com.ms.wfc.core.Event eventObj) {
            
            base.onCreateHandle(eventObj);
            
            if (ClientContext.isClassInitialized()) {
                
                if (browserPositions==null) {
                    
                    Profile profile = ClientContext.getSingleton().getUserProfile();
                    
                    if (profile!=null) {
                        
                        browserPositions = (Hashtable)profile.getValue("standardBrowserPositions");
                    };
                    
                    if (browserPositions==null) {
                        
                        browserPositions = new Hashtable();
                    };
                };
                
                if (browserSizes==null) {
                    
                    Profile profile = ClientContext.getSingleton().getUserProfile();
                    
                    if (profile!=null) {
                        
                        browserSizes = (Hashtable)profile.getValue("standardBrowserSize");
                    };
                    
                    if (browserSizes==null) {
                        
                        browserSizes = new Hashtable();
                    };
                };
                
                com.ms.wfc.ui.Point position = getBrowserPosition();
                
                if (position!=null) {
                    
                    this.setLocation(position.x,position.y);
                };
                
                com.ms.wfc.ui.Rectangle size = getBrowserSize();
                
                if (size!=null) {
                    
                    setClientSize(size.width,size.height);
                };
            };
        }
        
        public override void onMove(com.ms.wfc.core.Event eventObj) {
            
            base.onMove(eventObj);
            
            if (getVisible() && ClientContext.isClassInitialized()) {
                
                com.ms.wfc.ui.Point position = getLocation();
                
                BrowserPosition bp = (BrowserPosition)browserPositions[getText()];
                
                if (bp!=null) {
                    
                    bp.setX(position.x);
                    
                    bp.setY(position.y);
                };
            };
        }
        
        /// <summary>
        /// Sizes aren't recorded while the window is minimized, so the minimized client area never
        /// replaces the size to restore. Hidden windows are skipped as well.
        /// </summary>
        public override void onResize(com.ms.wfc.core.Event eventObj) {
            
            base.onResize(eventObj);
            
            if (getVisible()) {
                
                if (getWindowState() != com.ms.wfc.ui.FormWindowState.MINIMIZED && ClientContext.isClassInitialized()) {
                    
                    com.ms.wfc.ui.Point size = getClientSize();
                    
                    BrowserPosition bp = (BrowserPosition)browserSizes[getText()];
                    
                    if (bp!=null) {
                        
                        bp.setWidth(vjlib.Utilities.doubleToInt((double)(size.x/logicalScaleX)));
                        
                        bp.setHeight(vjlib.Utilities.doubleToInt((double)(size.y/logicalScaleY)));
                    };
                };
            };
        }
        
    
        public PlacedStandardBrowser() : base(null, new com.ms.wfc.ui.Control[0], null) {
        }
    }
}
