/*
 * Supplies popup menu entries on behalf of a browser: menu text comes from the context text, no
 * shortcut is ever assigned, and commands are looked up in the browser's command map.
 */
using System;
using com.renvonix.client;

namespace com.renvonix.ui {
    public class PopupCommandAdapter : com.renvonix.ui.MenuCommandAdapter {
        /// <summary>
        /// newCommand dereferences this field, so it must be non-null before any command is
        /// requested.
        /// </summary>
        private com.renvonix.ui.StandardBrowser browser = null;
        
        public PopupCommandAdapter(String resourceID, com.renvonix.ui.StandardBrowser browser) : this(resourceID,null,browser) {
            
        }
        
        /* package */
        public PopupCommandAdapter(String resourceID, com.renvonix.ui.MenuCommandAdapter[] subAdapters, com.renvonix.ui.StandardBrowser browser) {
            
            this.browser = browser;
            
            initialize(resourceID,subAdapters);
        }
        
        public override String getMenuText() {
            
            // For popup menus we always use the context.
            String retVal = getContextText();
            
            return retVal;
        }
        
        /// <summary>
        /// Returns 0 for every resource ID, meaning popup entries carry no keyboard shortcut.
        /// </summary>
        public override int getShortcut(String resourceID) {
            
            return 0;
        }
        
        /// <summary>
        /// Delegates to the browser's command map and passes the browser itself as the command's
        /// owner.
        /// </summary>
        public override com.renvonix.ui.MenuCommand newCommand(String resourceID) {
            
            return browser.getCommandMap().getCommand(browser,resourceID);
        }
    }
}
