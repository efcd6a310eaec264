/*
 * Draws a narrow arrow button next to a buddy button and offers a set of sub adapters. Its width,
 * height and arrow direction follow the dock of the popup toolbar reached through its holder, so
 * setPopupToolbarHolder must be called before it is sized or painted. At construction it maps each
 * sub adapter's resource ID to that adapter's button, and it subscribes as observer to each
 * distinct alerter of the sub adapters' commands. When an alerter notifies, update forwards to its
 * own adapter, then swaps the first active sub adapter's button into the toolbar in place of the
 * current buddy. remove later unsubscribes from every alerter it collected.
 */
using System;
using com.renvonix.utils;
using com.fenvovio.jgl;
using com.ms.wfc.ui;
using com.ms.wfc.core;
using com.ms.vjsharp.lang;
using StringBuffer=java.lang.StringBuffer;
using Hashtable=java.util.Hashtable;
using com.ms.wfc.app;

namespace com.renvonix.ui
{


public class ToolButtonBuddy : ToolButton, java.util.Observer
{
	// Class members
	private static Pen WHITE_PEN, GRAY_PEN, BLACK_PEN;

	/// <summary>
	/// Width and height trade places by orientation: docked RIGHT gives 12 wide by 22 tall, any
	/// other dock gives 22 wide by 12 tall.
	/// </summary>
	private readonly int BUTTON_WIDTH  = 12;
	private readonly int BUTTON_HEIGHT = 22;
    
	// Instance members
	private ToolbarCommandAdapter[] subAdapters;
    private PopupToolbarHolder popupToolbarHolder = null;
	/// <summary>
	/// Filled once by the constructor, mapping resource ID to ToolButton; later changes to
	/// subAdapters are not reflected here.
	/// </summary>
	private Hashtable adapterButtons = new Hashtable();
	/// <summary>
	/// Holds each alerter this button observes, so remove can detach from all of them.
	/// </summary>
	private Sequence alerterArray = new com.fenvovio.jgl.Array();

	/**
	 * Constructor
	 * 
	 * @param ToolbarCommandAdapter adapter - the adapter this button belongs to
	 * @param ToolbarCommandAdapter[] subAdapters - the adapters offered by this button
	 */
	public ToolButtonBuddy(ToolbarCommandAdapter adapter, ToolbarCommandAdapter[] subAdapters) : base(adapter) {
		this.subAdapters = subAdapters;
			
	 	// Both calls walk subAdapters, so the field has to be assigned before them.
	 	createHashTable();
	 	setUpAlerters();
		// Checks this class's own static pens, separately from the base class brushes.
		if (BLACK_PEN == null) {
			refreshStyleSheetSettings(null, null);
		}
		Application.addOnSettingChange(new com.ms.wfc.core.EventHandler(this, "refreshStyleSheetSettings"));
	}
	
	public virtual void update(java.util.Observable observable, object argument) {
		if (getAdapter() != null) getAdapter().update(observable, argument);
        
		for (int n = 0; n < subAdapters.Length; n++) {
			if ((subAdapters[n] != null) && 
				(subAdapters[n].getCommand() != null) && 
				(subAdapters[n].getCommand().isActive() == true)) {
					
				// Only sub adapters whose resource ID is in the table can be swapped in; others
				// are skipped.
				ToolButton toolButton = lookupButton(subAdapters[n].getResourceID());
				
				if (toolButton != null) {
					Toolbar    toolbar       = getToolbar();
					ToolButton buddyToolButton = getBuddyButton();
					
					toolButton.setToolbar(toolbar);
					// The new button takes the old buddy's place and position, and becomes the new
					// buddy, so the next getBuddyButton returns it. The loop then stops, so only
					// the first active sub adapter is used: with A, B and C where only B is
					// active, B's button replaces the current buddy.
					toolButton.setLocation(buddyToolButton.getLocation());
					toolbar.getButtons().replace(buddyToolButton, toolButton);
					setBuddyAdapter(toolButton.getAdapter());
					toolbar.layoutControl();
					break;
				}
			}
		}
	}
	
	public override void dispose() {
		Application.removeOnSettingChange(new com.ms.wfc.core.EventHandler(this, "refreshStyleSheetSettings"));
		base.dispose();
	}
	
	/// <summary>
	/// Computed from the orientation, so any value set through setSize is ignored for this button.
	/// </summary>
	public override Point getSize() {
		return new Point(getWidth(), getHeight());
	}

	public override int getWidth() {
		return (getPopupToolbar().getDock() == DockStyle.RIGHT) ? BUTTON_WIDTH : BUTTON_HEIGHT;
	}

	public override int getHeight() {
		return (getPopupToolbar().getDock() == DockStyle.RIGHT) ? BUTTON_HEIGHT : BUTTON_WIDTH;
	}
	
	/// <summary>
	/// nextElement advances the iterator; the list is cleared so a second call does nothing.
	/// </summary>
	public virtual void remove() {
		ForwardIterator i;
		
		i = alerterArray.start();
		
		while (!i.atEnd()) {
			Alerter alerter = (Alerter)i.nextElement();
			
			alerter.deleteObserver(this);
		}
		
		alerterArray.clear();
	}

	/// <summary>
	/// Reloads only this class's three pens.
	/// </summary>
	public override void refreshStyleSheetSettings(Object source, Event @event) {
		BLACK_PEN = StyleSheet.getSingleton().getStandardPen(9);
		GRAY_PEN = StyleSheet.getSingleton().getStandardPen(15);
		WHITE_PEN = StyleSheet.getSingleton().getStandardPen(17);
	}

	/// <summary>
	/// Always reports enabled, so paint draws the arrow with the black pen and the base class uses
	/// its enabled icon path.
	/// </summary>
	public override bool getEnabled() {
		bool enabled = true;

		return enabled;
	}

	/* package */ public override void paint(PaintEvent @event, bool highlight) {
		// The base class draws the frame, icon and text first, and the arrow is drawn on top; the
		// pen is saved after the base class has restored its own.
		base.paint(@event, highlight);

		Graphics graphics = @event.graphics;
		Pen      oldPen   = graphics.getPen();
		bool     vertical = (getPopupToolbar().getDock() == DockStyle.RIGHT);

        if (getEnabled()) {
		    graphics.setPen(BLACK_PEN);
		    // A pushed button shifts the arrow by one pixel, matching the icon shift in the base
		    // class.
		    drawArrow(graphics, (getPushed()) ? 1 : 0, vertical);
		} else {
			graphics.setPen(WHITE_PEN);
			        drawArrow(graphics, 1, vertical);
			graphics.setPen(GRAY_PEN);
			        drawArrow(graphics, 0, vertical);
		}

		graphics.setPen(oldPen);
	}

	/** Returns the popup toolbar holder for this popup arrow.
	  */
	/* package */ public virtual PopupToolbarHolder getPopupToolbarHolder() {
		return popupToolbarHolder;
	}
	
	/* package */ public virtual void setPopupToolbarHolder(PopupToolbarHolder popupToolbarHolder) {
		this.popupToolbarHolder = popupToolbarHolder;
	}

	/** Shortcut to getPopupToolbarHolder().getPopupToolbar().
	  */
	/* package */ public virtual PopupToolbar getPopupToolbar() {
		// Requires setPopupToolbarHolder to have been called; size and paint reach it through
		// getDock.
		return popupToolbarHolder.getPopupToolbar();
	}

	/* package */ public virtual ToolButton lookupButton(String resourceID) {
		return (ToolButton)adapterButtons.get(resourceID);
	}
	
	private void createHashTable() {
		ToolbarCommandAdapter	current;
		
		for (int n = 0; n < subAdapters.Length; n++) {
			current = subAdapters[n];
			
			if (current != null) {
				// If two sub adapters share a resource ID, the later one's button replaces the
				// earlier one.
				adapterButtons.put(current.getResourceID(), current.getButton());
			}	
		}		
        
	}
	
	/* package */ public virtual void setUpAlerters() {
		ToolbarCommandAdapter	current;
		
		for (int n = 0; n < subAdapters.Length; n++) {
			current = subAdapters[n];
			
			if (current != null) {
				MenuCommand command;
				command = current.getCommand();
				if (command != null) {
					Alerter alerter;
					alerter = command.getAlerter();
					// An alerter shared by several commands is added and observed only once.
					if ((alerter != null) && (!isAddedToAlerterArray(alerter))) {
						alerterArray.add(alerter);			
						alerter.addObserver(this);
					}
				}
			}
		}		
	}
	
	private bool isAddedToAlerterArray(Alerter alerter) {
		ForwardIterator i;
		
		i = alerterArray.start();
		
		while (!i.atEnd()) {
			if (((Alerter)i.get()).Equals(alerter)) return true;
			i.advance();
		}
		
		return false;
	}

	/** If vertical = true, the arrow points right, otherwise it points down.
	  * An offset of 1 moves the arrow down and to the right by 1 pixel.
	  */
	private void drawArrow(Graphics graphics, int offset, bool vertical) {
		if (vertical) {
		    // With location.x=100, width 12, height 22 and offset 0: x=114 and y=11. The three
		    // lines span x 107 to 102, 106 to 103 and 105 to 104 on rows 11, 12 and 13.
		    int x = getLocation().x + getRect().width + 2 + offset;
		    int y = (getRect().height / 2) + offset;

		    graphics.drawLine(x-7, y, x-12, y);
		    y++;
		    graphics.drawLine(x-8, y, x-11, y);
		    y++;
		    graphics.drawLine(x-9, y, x-10, y);
		} else {
		    // With width 22, location.y=0, height 12 and offset 0: x=11 and y=14. The vertical
		    // lines span y 7 to 2, 6 to 3 and 5 to 4 in columns 11, 10 and 9.
		    int x = (getRect().width / 2) + offset;
		    int y = getLocation().y + getRect().height + 2 + offset;

		    graphics.drawLine(x, y-7, x, y-12);
		    x--;
		    graphics.drawLine(x, y-8, x, y-11);
		    x--;
		    graphics.drawLine(x, y-9, x, y-10);
		}
	}

}
}
