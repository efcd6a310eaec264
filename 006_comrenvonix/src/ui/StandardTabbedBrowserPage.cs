using com.ms.wfc.ui;
using com.ms.wfc.core;
using com.renvonix.utils;
using com.ms.wfc.data;

namespace com.renvonix.ui {
	/** A containment node in the UI hierarchy for all Renvonix applications with tabs. .*/
	
	abstract public class StandardTabbedBrowserPage : ResourceControl {
		/** Get a command map that may be used in processing UI events.
		 *	Defaults to null. */
		public virtual CommandMap getCommandMap() {
			// Null means the page supplies no command map of its own.
			return null;
		}
		
		/** Get a profile prototype that may be used to store menu and
		 *	toolbar information for this page. */
		public virtual ProfilePrototype getProfilePrototype() {
			// Null means the page has no stored menu or toolbar profile.
			return null;
		}
	}//abstract public class StandardTabbedBrowserPage 
}
