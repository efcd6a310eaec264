/*
 * Borderless form, kept out of the taskbar and owned by the browser, that hosts a PopupToolbar in
 * a panel offset by 2,2. It hides itself when the toolbar loses focus or Escape is pressed. A
 * location stored before the handle exists is applied when the handle is created, and onPaint
 * draws a raised three-colour border.
 */
using com.ms.vjsharp.cor;

using com.ms.win32;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.ui;

namespace com.renvonix.ui {

	/**
	 * A popup toolbar holder
	 */
	[JavaInterfaces("1;com/renvonix/ui/INonLocalizable;")]
	 public class PopupToolbarHolder : Form, INonLocalizable {

		private static readonly Pen blackPen = new Pen(Color.BLACK);
		private static readonly Pen whitePen = new Pen(Color.WHITE);
		private static readonly Pen grayPen  = new Pen(new Color(172,168,153));

		private PopupToolbar toolbar;
		private Point location = new Point();

		public PopupToolbarHolder(PopupToolbar toolbar) : base() { 
			this.setBorderStyle(FormBorderStyle.NONE);
			this.setShowInTaskbar(false);
			this.setOwner(toolbar.getBrowser());
			this.toolbar = toolbar;
			// The toolbar's lost-focus event is how PopupToolbar.onClick dismisses this form after
			// a button is chosen.
			toolbar.addOnLostFocus(new EventHandler(this, "onToolbarLostFocus"));
			Panel panel = new Panel();
			panel.setBorderStyle(BorderStyle.NONE);
			panel.setControls(new Control[] { toolbar });
			panel.setLocation(2, 2);
			panel.setSize(toolbar.getSize());
			this.setControls(new Control[] { panel });
		} 
	
		public virtual PopupToolbar getPopupToolbar() { 
			return this.toolbar;
		} 
	
		/// <summary>
		/// Applies the location stored by setDisplayLocation, which is the origin if none was
		/// stored. The size is the toolbar plus 5, so a 120x30 toolbar gives 125x35, leaving room
		/// for the panel offset and the border.
		/// </summary>
		public override void onCreateHandle(Event @event) { 
			this.setLocation(this.location);
			this.setSize(toolbar.getWidth() + 5, toolbar.getHeight() + 5);
		} 
	
		public virtual void onToolbarLostFocus(System.Object obj, Event eventItem) { 
			this.hide();
		} 
			
		/// <summary>
		/// Draws a gray rectangle inset by 1, then white top and left inner edges and black bottom
		/// and right outer edges. The previous pen is restored before the graphics object is
		/// disposed.
		/// </summary>
		public override void onPaint(PaintEvent @event) { 
			Graphics g = @event.graphics;
			Pen oldPen = g.getPen();
			int w = this.getWidth();
			int h = this.getHeight();
			g.setPen(PopupToolbarHolder.grayPen);
			g.drawRect(1, 1, w - 2, h - 2);
			g.setPen(PopupToolbarHolder.whitePen);
			g.drawLine(1, 1, w - 2, 1);
			g.drawLine(1, 1, 1, h - 2);
			g.setPen(PopupToolbarHolder.blackPen);
			g.drawLine(0, h - 1, w - 1, h - 1);
			g.drawLine(w - 1, 0, w - 1, h);
			g.setPen(oldPen);
			g.dispose();
		} 
		
		/// <summary>
		/// 256 and 27 are Win32 WM_KEYDOWN and VK_ESCAPE. Returning true marks the key as handled;
		/// every other key goes to the base form.
		/// </summary>
		public override bool processCmdKey(MSG msg, int keyData) { 
			if (msg.message == 256 /*WM_KEYDOWN*/ && keyData == 27 /*VK_ESCAPE*/) { 
				this.hide();
				return true;
			} else { 
				return base.processCmdKey(msg, keyData);
			}
		} 
			
		/// <summary>
		/// Only stores the point; onCreateHandle reads it, so it takes effect only for a form whose
		/// handle is not yet created.
		/// </summary>
		public virtual void setDisplayLocation(Point location) { 
			this.location = location;
		} 

	}  // PopupToolbarHolder

}  // com.renvonix.ui
