/*
 * Remembers where each dialog was last placed and, for sizable dialogs, how large it was. Both are
 * kept in two static tables keyed by the dialog's text and shared by every instance.
 * onCreateHandle loads each table from the user profile the first time it is needed.
 * getDialogPosition and getDialogSize then return a stored entry, or create one from the current
 * centred location or bounds. While the dialog is visible, onMove and onResize update the entry
 * for the current text in place, and dispose writes the whole tables back to the profile.
 */
using System.Collections;
using com.renvonix.utils;
using com.renvonix.client;

using vjlib = com.ms.vjsharp.util;

namespace com.renvonix.ui {
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/ui/INonLocalizable;")]
    public class PlacedDialog : com.renvonix.ui.ResourceForm, com.renvonix.ui.INonLocalizable {
        /// <summary>
        /// Divisors applied to measured sizes before storing; at 1 the stored width equals
        /// the measured width.
        /// </summary>
        private static readonly double logicalScaleX = 1d;
        private static readonly double logicalScaleY = 1d;
        /// <summary>
        /// Shared by all instances and keyed by getText(), with DialogPosition values. It stays
        /// null until a dialog that doesn't ignore placement creates its handle while the client
        /// context is initialized. onMove and getDialogPosition read it without a null check.
        /// </summary>
        private static java.util.Hashtable dialogPositions = null;
        /// <summary>
        /// Holds DialogPosition entries carrying width and height. It is loaded only when a
        /// resizable dialog creates its handle, so it can stay null for a whole session of
        /// fixed-size dialogs.
        /// </summary>
        private static java.util.Hashtable dialogSizes = null;
        /// <summary>
        /// Stays false until onCreateHandle inspects the border style. A dialog disposed before its
        /// handle exists therefore never saves sizes.
        /// </summary>
        private bool isResizable = false;
        /// <summary>
        /// When true, the dialog is centred on creation, its moves aren't recorded, and dispose
        /// skips the position table.
        /// </summary>
        private bool ignorePlacement = false;
        /// <summary>
        /// This location is only read in onCreateHandle. A stored position replaces it there unless
        /// placement is ignored, so it only sticks together with setIgnorePlacement(true).
        /// </summary>
        private com.ms.wfc.ui.Point customLocation = null;
        /// <summary>
        /// The profile is written after the base disposal and receives the full shared tables,
        /// including entries belonging to dialogs that are still open.
        /// </summary>
        public override void dispose() {
            
            base.dispose();
            
            // Without an initialized client context the profile isn't touched at all, and nothing
            // is saved.
            if (ClientContext.isClassInitialized()) {
                
                Profile profile = ClientContext.getSingleton().getUserProfile();
                
                if (profile!=null) {
                    
                    if (!ignorePlacement && dialogPositions!=null)
                        profile.setValue("dialogPositions",dialogPositions);
                    
                    // Sizes are saved only by a dialog that is itself resizable, even though the
                    // table may hold changes made by other dialogs.
                    if (isResizable && dialogSizes!=null)
                        profile.setValue("dialogSize",dialogSizes);
                };
            };
        }
        
        /// <summary>
        /// This must be called before the handle is created to have any effect.
        /// </summary>
        public virtual void setCustomLocation(com.ms.wfc.ui.Point customLocation) {
            
            this.customLocation = customLocation;
        }
        
        /// <summary>
        /// This must be set before the handle is created. Besides creation it also governs onMove
        /// recording and what dispose saves.
        /// </summary>
        public virtual void setIgnorePlacement(bool ignorePlacement) {
            
            this.ignorePlacement = ignorePlacement;
        }
        
        /// <summary>
        /// Centres, then clamps to the primary monitor, so the window never extends past its right
        /// or bottom edge or above or left of zero.
        /// </summary>
        public override void centerToScreen() {
            
            base.centerToScreen();
            
            com.ms.wfc.ui.Point location = getLocation();
            
            com.ms.wfc.ui.Point size = getSize();
            // Example: an 800x600 screen and a 200x100 window centred at (300,250) stay there,
            // which still fits.
            
            com.ms.wfc.ui.Point screenSize = com.ms.wfc.app.SystemInformation.getPrimaryMonitorSize();
            
            // The right edge is tested before the left, so a window wider than the screen ends up
            // left-aligned. For example, an 800-wide screen and a 1000-wide window at x=-100 give
            // 900>800, then x=-200, then x=0.
            if (location.x + size.x > screenSize.x) {
                
                location.x = screenSize.x - size.x;
            };
            
            if (location.x < 0) {
                
                location.x = 0;
            };
            
            // The same ordering applies vertically, so a window taller than the screen is pinned
            // to the top.
            if (location.y + size.y > screenSize.y) {
                
                location.y = screenSize.y - size.y;
            };
            
            if (location.y < 0) {
                
                location.y = 0;
            };
            
            setLocation(location);
        }
        
        /// <summary>
        /// The order is fixed: base handle creation, then resizability, then custom location or
        /// centring, then the stored position and size, which take precedence over what came
        /// before.
        /// </summary>
        public override void onCreateHandle(com.ms.wfc.core.Event eventObj) {
            PlacedDialog _this = this;
            
            base.onCreateHandle(eventObj);
            
            // Only the two sizable border styles mark the dialog as resizable. Every other style
            // skips size storage entirely.
            if (getBorderStyle() == com.ms.wfc.ui.FormBorderStyle.SIZABLE_TOOLWINDOW || getBorderStyle() == com.ms.wfc.ui.FormBorderStyle.SIZABLE)
                isResizable = true;
            
            if (customLocation!=null) {
                
                setLocation(customLocation);
            } else if (ignorePlacement) {
                
                // This calls the base centring, not the clamping override in this class, so the
                // dialog may extend past the screen edges.
                base.centerToScreen();
            };
            
            if (ClientContext.isClassInitialized()) {
                
                if (!ignorePlacement) {
                    
                    // The table is loaded once per process and reused by every later dialog. A
                    // profile value that isn't a java.util.Hashtable makes the cast throw.
                    if (dialogPositions==null) {
                        
                        Profile profile = ClientContext.getSingleton().getUserProfile();
                        
                        if (profile!=null) {
                            
                            dialogPositions = (java.util.Hashtable)profile.getValue("dialogPositions");
                        };
                    
                        // An empty table is used when there is no profile or the profile has no
                        // entry yet.
                        if (dialogPositions==null) {
                            
                            dialogPositions = new java.util.Hashtable();
                        };
                    };
                    
                    com.ms.wfc.ui.Point position = _this.getDialogPosition();
                    
                    if (position!=null) {
                        
                        setLocation(position.x,position.y);
                    };
                };
                
                if (isResizable) {
                    
                    if (dialogSizes==null) {
                        
                        Profile profile2 = ClientContext.getSingleton().getUserProfile();
                        
                        if (profile2!=null) {
                            
                            dialogSizes = (java.util.Hashtable)profile2.getValue("dialogSize");
                        };
                        
                        if (dialogSizes==null) {
                            
                            dialogSizes = new java.util.Hashtable();
                        };
                    };
                    
                    // When no entry exists, this returns the current bounds, so setSize reapplies
                    // the size the dialog already has.
                    com.ms.wfc.ui.Rectangle size = _this.getDialogSize();
                    
                    if (size!=null) {
                        
                        setSize(size.width,size.height);
                    };
                };
            };
        }
        
        public override void onMove(com.ms.wfc.core.Event eventObj) {
            
            base.onMove(eventObj);
            
            // Moves made while the dialog is hidden, such as during creation, aren't recorded. The
            // entry is looked up by the current text, so a dialog whose text changed after
            // creation finds no entry and its moves are dropped.
            if (!ignorePlacement && getVisible() && ClientContext.isClassInitialized()) {
                
                com.ms.wfc.ui.Point position = getLocation();
                
                DialogPosition dp = (DialogPosition)dialogPositions.get(getText());
                
                if (dp!=null) {
                    
                    dp.setX(position.x);
                    
                    dp.setY(position.y);
                };
            };
        }
        
        /// <summary>
        /// Stores the outer bounds, which onCreateHandle restores with setSize, which sets the
        /// outer size.
        /// </summary>
        public override void onResize(com.ms.wfc.core.Event eventObj) {
            
            base.onResize(eventObj);
            
            if (isResizable && getVisible() && ClientContext.isClassInitialized()) {
                
                com.ms.wfc.ui.Rectangle size = getBounds();
                
                // A missing entry, for example after a text change, simply leaves the stored size
                // untouched.
                DialogPosition dp = (DialogPosition)dialogSizes.get(getText());
                
                if (dp!=null) {
                    
                    dp.setWidth(vjlib.Utilities.doubleToInt((double)(size.width/logicalScaleX)));
                    
                    dp.setHeight(vjlib.Utilities.doubleToInt((double)(size.height/logicalScaleY)));
                };
            };
        }
        
        /// <summary>
        /// There are three cases. With no entry, the dialog is centred and clamped, moving the
        /// window as a side effect, and that location is stored. With a checksum mismatch, the
        /// stale entry is replaced the same way. Otherwise the stored coordinates are returned
        /// unchanged.
        /// </summary>
        private com.ms.wfc.ui.Point getDialogPosition() {
            
            com.ms.wfc.ui.Point retVal = new com.ms.wfc.ui.Point();
            
            DialogPosition dialogPos = (DialogPosition)dialogPositions.get(getText());
            
            if (dialogPos==null) {
                
                centerToScreen();
                
                com.ms.wfc.ui.Point position = getLocation();
                
                dialogPos = new DialogPosition(position);
                
                dialogPositions.put(getText(),dialogPos);
                
                dialogPos = (DialogPosition)dialogPositions.get(getText());
                
                retVal.x = dialogPos.getX();
                
                retVal.y = dialogPos.getY();
            } else {
                
                // An entry whose checksum differs from
                // DialogPosition.currentConfigurationCheckSum() is discarded and rebuilt from a
                // fresh centred position.
                if (dialogPos.getCheckSum() != DialogPosition.currentConfigurationCheckSum()) {
                    
                    dialogPositions.remove(getText());
                    
                    centerToScreen();
                    
                    com.ms.wfc.ui.Point newPosition = getLocation();
                    
                    dialogPos = new DialogPosition(newPosition);
                    
                    dialogPositions.put(getText(),dialogPos);
                };
                
                retVal.x = dialogPos.getX();
                
                retVal.y = dialogPos.getY();
            };
            
            return retVal;
        }
        
        /// <summary>
        /// The stored width and height are copied over the current bounds while the current x and y
        /// are kept. For example, bounds (10,20,400,300) with a stored 640x480 return
        /// (10,20,640,480), and onCreateHandle applies only the size.
        /// </summary>
        private com.ms.wfc.ui.Rectangle getDialogSize() {
            
            com.ms.wfc.ui.Rectangle retVal = getBounds();
            
            if (isResizable) {
                
                DialogPosition dialogSize = (DialogPosition)dialogSizes.get(getText());
                
                if (dialogSize==null) {
                    
                    dialogSize = new DialogPosition(retVal);
                    
                    dialogSizes.put(getText(),dialogSize);
                } else {
                    
                    // A stale entry is replaced by one built from the current bounds, so the
                    // dialog keeps its present size.
                    if (dialogSize.getCheckSum() != DialogPosition.currentConfigurationCheckSum()) {
                        
                        dialogSizes.remove(getText());
                        
                        dialogSize = new DialogPosition(retVal);
                        
                        dialogSizes.put(getText(),dialogSize);
                    };
                    
                    retVal.width = dialogSize.getWidth();
                    
                    retVal.height = dialogSize.getHeight();
                };
            };
            
            return retVal;
        }
    
        
        public PlacedDialog() {
            /* Field init assignments */
            customLocation = null;
        }
    }
}
