namespace com.renvonix.ui {
    using System.Drawing;
    using System.Windows.Forms;
    using ms = com.ms;
    
	/**
	 * ResourceControl is the base class for all UserControls 
	 * with localized text built into the .Net resource system. 
	 * Localized resources are the preferred way to build 
	 * new forms and controls that must be available in 
	 * multiple languages.
	 * <p>
	 * ResourceControl is implemented by aggregating a 
	 * LocalizableDialogAggregate inside of a regular UserControl.  
	 * This is because .Net base classes must always be applied 
	 * to the top of an inheritance chain. ResourceForm and 
	 * ResourceControl cannot really inherit from 
	 * LocalizableDialogHost and ILocalizableDialog, and they also 
	 * cannot merge these underlying behaviors them selves, because 
	 * of the .Net inheritance chain rules:  
	 * Control must be the base.  Therefore it is not 
	 * possible to simple provide inheritance abstractions 
	 * that implement ILocalizableDialog, and simply 
	 * performing new class(ResourceForm) Form_ for every single 
	 * Form_ in .Net.  This would not allow the form itself to 
	 * be extended. Instead .Net subclasses must be 
	 * written that only contain ResourceControl functionality.  
	 * These abstract classes will have a singleton entry 
	 * point in the aggregate classes to share localized data.
	 */
    public abstract class ResourceControl : StandardUserControl, com.renvonix.ui.ILocalizableDialog {
		
		/// <summary>
		/// Layout, localization mode and edit state are delegated here, because a Control base
		/// cannot also inherit the localizable behaviour.
		/// </summary>
		private readonly LocalizableDialogAggregate aggregate;
		private ms.wfc.ui.PaintEventHandler backgroundPainterHandler;
		private ms.wfc.ui.Rectangle lastClipRect;

		public ResourceControl() {
			this.lastClipRect = null;
			this.aggregate = new LocalizableDialogAggregate(this);
		}
		
		public virtual int getLayout() {
			return aggregate.getLayout();
		}
		
		public virtual int getLocalizationMode() {
			return aggregate.getLocalizationMode();
		}
		
		public virtual void noteEdited() {
			aggregate.noteEdited();
		}
		
		public virtual void setBackgroundPainter(ms.wfc.ui.PaintEventHandler handler) {
			this.backgroundPainterHandler = handler;
		}
		
		public virtual void setLayout(int layoutID) {
			aggregate.setLayout(layoutID);
		}
		
		public virtual void setLocalizationMode(int localizationMode) {
			aggregate.setLocalizationMode(localizationMode);
		}

		/// <summary>
		/// The null check covers base-class code that creates the handle before the constructor has
		/// assigned the aggregate.
		/// </summary>
		public override void onCreateHandle(ms.wfc.core.Event ev) {
			base.onCreateHandle(ev);
			if (this.aggregate != null) {
				this.aggregate.checkEditState();
			}
		}

		public override void wndProc(ms.wfc.app.Message m) {
			switch (m.msg) {
				// 0xF is WM_PAINT. The update rect is saved before the message goes on, so the
				// background painter in WM_ERASEBKGND gets the region being repainted; it stays
				// null until the first paint.
				case 0xF:
					if (this.backgroundPainterHandler != null) {
						ms.win32.RECT rect = new ms.win32.RECT();
						ms.win32.User32.GetUpdateRect(this.getHandle(), rect, false);
						this.lastClipRect = new ms.wfc.ui.Rectangle(rect);
					}
					break;
				case 20:    // WM_ERASEBKGND
					if (this.backgroundPainterHandler != null) {	
						ms.wfc.ui.Graphics g = this.createGraphics();
						try {
							this.backgroundPainterHandler.invoke(this, new ms.wfc.ui.PaintEvent (g, this.lastClipRect));
						} finally {
							g.dispose();
						}
						// Returning skips both the aggregate and default handling, so the custom
						// painter fully replaces background erasing.
						return;
					}
					break;
				default:
					break;
			}
			// The aggregate may consume a message; only unhandled messages reach the base
			// procedure.
			if (this.aggregate == null || !this.aggregate.processMessage(m)) {
				base.wndProc(m);
			}
		}
	}
}
