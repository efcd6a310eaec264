/*
 * Binds a menu item to a command found by resource ID, and keeps the item's enabled, checked,
 * visible and text state in step with that command. A subclass supplies the shortcut and the
 * command for an ID. initialize reads the localized resource string, splits it into menu and
 * context text, and builds the menu item, wiring its click and popup events back to this adapter.
 * An adapter is either a leaf holding a command or a parent holding sub-adapters, and a parent
 * takes its children's menu items when it is initialized. Each popup calls update, which refreshes
 * a leaf from its command and derives a parent's state from its children.
 */
#pragma warning disable 109
using System;
namespace com.renvonix.ui
{
	public abstract class MenuCommandAdapter
	{
		/// <summary>
		/// Separator in a resource string, of which only the first character is used: "Open~Opens a
		/// file" gives menu text "Open" and context text "Opens a file".
		/// </summary>
		public const System.String DELIMITER = "~";
		/// <summary>
		/// Set for the duration of update, which asserts it is clear on entry, so an update that
		/// reaches the same adapter again while running trips the assertion.
		/// </summary>
		private bool insideUpdate;
		private System.String resourceID;
		private com.renvonix.ui.MenuCommand command;
		private com.ms.wfc.ui.MenuItem item;
		/// <summary>
		/// Null for a leaf adapter; for a parent, a null entry stands for a separator.
		/// </summary>
		private com.renvonix.ui.MenuCommandAdapter[] subAdapters;
		private System.String menuText;
		private System.String contextText;
		
		public abstract int getShortcut(System.String resourceID);
		
		public abstract com.renvonix.ui.MenuCommand newCommand(System.String resourceID);
		
		public virtual int getShortcut()
		{
			return getShortcut(resourceID);
		}
		
		public virtual com.renvonix.ui.MenuCommand newCommand()
		{
			return newCommand(resourceID);
		}
		
		public virtual com.renvonix.ui.MenuCommand getCommand()
		{
			return this.command;
		}

		public virtual void  setCommand(com.renvonix.ui.MenuCommand menuCommand)
		{
			this.command = menuCommand;
		}
		
		public virtual System.String getContextText()
		{
            System.String tempAux = this.contextText;
			return tempAux;
		}
		
		public virtual com.ms.wfc.ui.MenuItem getMenuItem()
		{
			return this.item;
		}

		public virtual void  setMenuItem(com.ms.wfc.ui.MenuItem menuItem)
		{
			this.item = menuItem;
		}
		
		public virtual System.String getMenuText()
		{
			return this.menuText;
		}
		
		public virtual com.renvonix.ui.MenuCommandAdapter[] getSubAdapters()
		{
			return this.subAdapters;
		}
		
		public virtual void  setSubAdapters(com.renvonix.ui.MenuCommandAdapter[] subAdapters)
		{
			this.subAdapters = subAdapters;
		}
		
		public virtual bool isRequired()
		{
			com.renvonix.ui.MenuCommandAdapter enclosingInstance = this;
			bool tempAux;
			
			// A parent is required when any leaf below it is required; a leaf defers to its
			// command, and a leaf without a command is not required.
			if (subAdapters != null)
			{
				tempAux = enclosingInstance.areSubMenusRequired(subAdapters);
			}
			else
			{
				if (command != null)
				{
					tempAux = command.isRequired();
				}
				else
				{
					tempAux = false;
				}
			}
			return tempAux;
		}
		
		/// <summary>
		/// Searches depth-first and stops at the first required leaf; null entries are separators
		/// and are skipped.
		/// </summary>
		private bool areSubMenusRequired(com.renvonix.ui.MenuCommandAdapter[] subAdapters)
		{
			com.renvonix.ui.MenuCommandAdapter enclosingInstance = this;
			int i;
			
			for (i = 0; i < subAdapters.Length; i++)
			{
				com.renvonix.ui.MenuCommandAdapter subAdapter = subAdapters[i];
				if (subAdapter == null)
				{
					continue;
				}
				// A sub-adapter with its own sub-adapters is searched recursively rather than
				// asked for its command.
				com.renvonix.ui.MenuCommandAdapter[] temp = subAdapter.getSubAdapters();
				
				if (temp != null)
				{
					if (enclosingInstance.areSubMenusRequired(temp))
					{
						return true;
					}
				}
				else
				{
					com.renvonix.ui.MenuCommand temp2 = subAdapter.getCommand();
					if (temp2 != null)
					{
						bool isReq = temp2.isRequired();
						if (isReq)
						{
							return true;
						}
					}
				}
			}
			return false;
		}
		
		public virtual void  onPopup(System.Object source, com.ms.wfc.core.Event event_Renamed)
		{
			update();
		}
		
		private void  parseResourceString(System.String resourceString)
		{
			// A null string leaves the placeholder texts set by the constructor.
			if (resourceString != null)
			{
				// Only the first two fields count: "A~B~C" yields menu text "A" and context text
				// "B", and a string with no delimiter is used for both.
				int i = resourceString.IndexOf(DELIMITER.ToCharArray()[0]);
				
				if (i == - 1)
				{
					menuText = resourceString;
					contextText = resourceString;
				}
				else
				{
					menuText = resourceString.Substring(0, i);
					
					System.String temp = resourceString.Substring(i + 1);
					
					i = temp.IndexOf(DELIMITER.ToCharArray()[0]);
					
					if (i == - 1)
					{
						contextText = temp;
					}
					else
					{
						contextText = temp.Substring(0, i);
					}
				}
			}
		}
		
		public override System.String ToString()
		{
			return new System.Text.StringBuilder().Append(com.ms.vjsharp.lang.ObjectImpl.getClass(this).getName()).Append(": ").Append(getMenuText()).ToString();
		}
		
		public MenuCommandAdapter()
		{
			// Placeholders that stay until initialize parses a resource string.
			menuText = "MenuNotYetInitialized";
			contextText = "ContextNotYetInitialized";
		}
		
		public virtual void  update()
		{
			const bool tempfBool63 = true;
			com.renvonix.utils.ErrorHandling.assert(insideUpdate ^ tempfBool63);
			
			insideUpdate = true;
			
			// A leaf fetches its command afresh on every update, so the item shows the command's
			// state at popup time.
			if (subAdapters == null)
			{
				command = newCommand();
				
				if (command == null)
				{
					command = newCommand();
				}
				
				if (command == null)
				{
					// Without a command the item is disabled but its visibility is left as it was.
					item.setEnabled(false);
				}
				else
				{
					item.setVisible(false);
					
					item.setEnabled(command.isAvailable());
					
					item.setChecked(command.isActive());
					
					item.setVisible(command.isRequired());
					
					item.setRadioCheck(command.inSet());
					
					System.String newMenuText = command.getMenuText();
					
					// A null menu text from the command keeps the item's current text.
					if (newMenuText != null)
					{
						item.setText(newMenuText);
					}
				}
			}
			else
			{
				// A parent is enabled when at least one child item is enabled and visible when at
				// least one is visible; each child is updated first so its item holds current
				// state. Example: one disabled and one enabled child give an enabled parent.
				bool isVisible = false;
				
				bool isEnabled = false;
				
				for (int i = 0; i < subAdapters.Length; i++)
				{
					com.renvonix.ui.MenuCommandAdapter subAdapter = subAdapters[i];
					if (subAdapter != null)
					{
						subAdapter.update();
						
						if (!isEnabled)
						{
							isEnabled = subAdapter.getMenuItem().getEnabled();
						}
						if (!isVisible)
						{
							isVisible = subAdapter.getMenuItem().getVisible();
						}
					}
				}
				
				item.setEnabled(isEnabled);
				
				item.setVisible(isVisible);
			}
			insideUpdate = false;
		}
		
		public virtual void  initialize(System.String resourceID, com.renvonix.ui.MenuCommandAdapter[] subAdapters)
		{
			com.renvonix.ui.MenuCommandAdapter enclosingInstance = this;
			this.resourceID = resourceID;
			
			this.subAdapters = subAdapters;
			
			com.ms.wfc.core.EventHandler onClick = null;
			
			com.ms.wfc.core.EventHandler onPopup = null;
			
			com.ms.wfc.ui.MenuItem[] menuItems = null;
			
			System.String resourceString = com.renvonix.executive.locale.LString.getLocalizedString(resourceID);
			
			// When no localized string exists, the raw resource ID serves as the text.
			if (resourceString == null)
			{
				resourceString = resourceID;
			}
			enclosingInstance.parseResourceString(resourceString);
			
			onPopup = new com.ms.wfc.core.EventHandler(this, "onPopup");
			
			// Only a leaf gets a click handler, which runs its command through onClick.
			if (subAdapters == null)
			{
				command = newCommand(resourceID);
				
				onClick = new com.ms.wfc.core.EventHandler(this, "onClick");
			}
			else
			{
				int i;
				int menuItemDim = subAdapters.Length;
				menuItems = new com.ms.wfc.ui.MenuItem[menuItemDim];
				for (i = 0; i < subAdapters.Length; i++)
				{
					// Child items are read from the sub-adapters here, so each must already be
					// initialized; a null entry becomes a new "-" separator item.
					menuItems[i] = (subAdapters[i] == null) ? (new com.ms.wfc.ui.MenuItem("-")) : subAdapters[i].getMenuItem();
				}
			}
			
			// The shortcut comes from the subclass for this ID, and the text is the menu text
			// parsed above.
			item = new com.ms.wfc.ui.MenuItem(0, 0, getShortcut(resourceID), getMenuText(), onClick, onPopup, null, menuItems);
		}
		
		public virtual void  onClick(System.Object source, com.ms.wfc.core.Event event_Renamed)
		{
			// A click on an item with no command does nothing.
			if (command != null)
			{
				command.execute();
			}
		}
		
		public virtual System.String getResourceId()
		{
            System.String tempAux = this.resourceID;
			return tempAux;
		}

		public new virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
