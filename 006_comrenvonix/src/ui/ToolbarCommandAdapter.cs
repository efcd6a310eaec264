/*
 * Abstract link between a resource ID, the command that subclasses build for it, and the
 * ToolButton that shows it. initialize must run first: it stores the ID and sub adapters, parses
 * tooltip text from the localized string, and creates a ToolButtonBuddy when sub adapters are
 * given or a plain ToolButton with an icon otherwise. It then builds the command, observes the
 * command's alerter, and syncs the button through update. Alerter notifications reach update,
 * which copies availability, and active state for stateful commands, onto the button. refresh
 * rebuilds the command, and remove detaches from the alerters, disposes the button and recurses
 * into the sub adapters.
 */
using System;
using com.ms.wfc.ui;
using com.renvonix.utils;
using com.fenvovio.jgl;
using com.ms.vjsharp.lang;
using java.lang;
using StringBuffer=java.lang.StringBuffer;
using String=System.String;
using Delegate=System.Delegate;
using com.renvonix.executive.locale;

namespace com.renvonix.ui
{


public abstract class ToolbarCommandAdapter : java.util.Observer
{
	/// <summary>
	/// Keeps every alerter observed, including those added by refresh, once each, so remove can
	/// detach from all of them.
	/// </summary>
	private com.fenvovio.jgl.HashSet alerters = new com.fenvovio.jgl.HashSet();
		
	private string resourceID;
	private MenuCommand command;
	private Control control = null;
	private ToolButton button = null;
	private ToolbarCommandAdapter buddyAdapter;
	/// <summary>
	/// Non-null only when the button is a ToolButtonBuddy.
	/// </summary>
	private ToolbarCommandAdapter[] subAdapters = null;
	private string tipText;
	private string hintText;

	
	public abstract Image getImage(String resourceID);
	public abstract int getImageIndex(String resourceID);	
	public abstract MenuCommand newCommand(String resourceID);

	/**
	 * Returns the command, or null if the command is not instantiable.  
	 */
	public virtual MenuCommand getCommand() {
		return command;
	}

	
	public virtual ToolButton getButton() {
		return button;
	}
	
	public virtual ToolButton getBuddyButton() {
		return buddyAdapter == null ? null : buddyAdapter.getButton();
	}
	
	public virtual Control getControl() {
		return control;
	}

	public virtual Image getImage() {
		return getImage(resourceID);
	}
	
	public virtual int getImageIndex() {
		return getImageIndex(resourceID);
	}	
	
	public virtual ToolbarCommandAdapter[] getSubAdapters() {
		return subAdapters;
	}		
	
	public virtual String getResourceID() {
		return resourceID;
	}

 	public virtual String getTooltipText() {
 		return tipText;
 	}
 
 	public virtual String getTooltipHintText() {
 		return hintText;
 	}
 
	public virtual MenuCommand newCommand() {
		return newCommand(resourceID);
	}

	/// <summary>
	/// Needs the button created by initialize. Alerters from earlier commands stay in the set and
	/// remain observed until remove. A null command disables the button.
	/// </summary>
	public virtual void refresh() {
        // rebuild the command using the new Client...
        command = newCommand(resourceID);
        
        if (command != null) {
			Alerter alerter;
			alerter = command.getAlerter();
			if (alerter != null) {
				alerter.addObserver(this);
				alerters.add(alerter);
			}
        
			// Only stateful commands set the pushed state; other buttons keep theirs.
			if (command.isStateful()) {
				button.setPushed(command.isActive());
			}
        
			button.setEnabled(command.isAvailable());
        } else {
			button.setEnabled(false);
		}		
	}	
	
	/**
	 * Removes this ToolbarCommandAdapter and (if applicable), 
	 * all ToolbarCommandAdapters at the same level 
	 * and subsidiary to this ToolbarCommandAdapter from
	 * the MainWindow.
	 */
	public virtual void remove() {
		ForwardIterator i;
		
		i = alerters.start();
		
		// nextElement also advances the iterator, so each alerter is detached once.
		while (!i.atEnd()) {
			Alerter alerter = (Alerter)i.nextElement();
			
			alerter.deleteObserver(this);
		}

        // Disposing the button unregisters its settings-change handler.
        if (button != null) {
            button.dispose();
        }
        
		if (subAdapters != null) {
			for (int n = 0; n < subAdapters.Length; n++) {
				if (subAdapters[n] != null) {
					// Recurses to any depth of nesting, skipping null entries.
					subAdapters[n].remove();
				}
			}
		}              
	}
	
	/**
	 * Returns String representation of this adapter
	 * @return String
	 */
	public override String ToString() {
		return new StringBuffer().append(GetType().FullName).append(": ").append(resourceID).ToString();
	}
	
	/// <summary>
	/// Source and argument are ignored; with no command, the button keeps its current state.
	/// </summary>
	public virtual void update(java.util.Observable source, object argument) {
		if (command != null) {
			button.setEnabled(command.isAvailable());
			if (command.isStateful()) {
				button.setPushed(command.isActive());
			}
		}
	}
	
	public virtual void initialize(String resourceID, ToolbarCommandAdapter[] subAdapters) {
		this.resourceID  = resourceID;
		this.subAdapters = subAdapters;
		parseResourceString(resourceID);
		if (subAdapters != null) {
			// A buddy gets no icon, and its constructor reads the sub adapters' buttons, so the
			// sub adapters must already be initialized.
			button = new ToolButtonBuddy(this, subAdapters);
		} else {
			button = new ToolButton(this);
			button.setIcon((Icon)getImage());
		}

        command = newCommand(resourceID);
        if (command != null) {
			Alerter alerter = command.getAlerter();
			if (alerter != null) {
				alerter.addObserver(this);
				alerters.add(alerter);
			}
        
			if (command.isStateful()) {
				// Stateful commands get style 2 once, at initialization.
				button.setStyle(2);
			}
        }        
        
		// Syncs the new button with the command's current state.
		update(null, null);
	}
	
	/* package */ public virtual void setBuddyAdapter(ToolbarCommandAdapter buddyAdapter) {
		this.buddyAdapter = buddyAdapter;
	}
	
	/* package */ public virtual ToolbarCommandAdapter getBuddyAdapter() {
		return buddyAdapter;
	}	
	
	/* package */ private void onClick(object source, com.ms.wfc.core.Event e) {
		// A null command makes the click do nothing.
		if (command != null) {
			command.execute();
		}
	}
	
	/**
	 * In the event that our resourceString (property/string key) ends
	 * with the standard tilde delimited data, parse it and save as
	 * toolTip text and toolTip hint text.
	 */
	 private void parseResourceString(String resourceID) {
	 	// For "a~b~Tip~Hint", the tip is "Tip" and the hint is "Hint". For "a~b~Tip", the tip is
	 	// "Tip" and the hint is empty. With fewer than two tildes, both fall back to the resource
	 	// ID itself. A null localized string leaves both fields unchanged.
	 	String resourceString = LString.getLocalizedString(resourceID);

	 	// See if the standard string was created...
	 	if (resourceString != null) {
	 		int tildeIterator;
	 		
	 		if ((tildeIterator = resourceString.IndexOf('~')) == -1) {
	 			tipText  = resourceID;
	 			hintText = resourceID;
	 		} else {
	 			String subString = resourceString.Substring(tildeIterator + 1);

	 			if ((tildeIterator = subString.IndexOf('~')) == -1) {
	 				tipText  = resourceID;
	 				hintText = resourceID;
	 			} else {
	 				subString = subString.Substring(tildeIterator + 1);
		 			if ((tildeIterator = subString.IndexOf('~')) == -1) {
		 				tipText  = subString;
		 				hintText = "";
		 			} else {
		 				tipText  = subString.Substring(0, tildeIterator);
		 				hintText = subString.Substring(tildeIterator + 1);
		 			}
	 			}

	 		}
	 	}

	 }
}
}
