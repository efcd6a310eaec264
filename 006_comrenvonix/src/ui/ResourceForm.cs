namespace com.renvonix.ui {
    using System;
    using System.Windows.Forms;
    using ms = com.ms;
    
	/**
	 * ResourceForm is the base class for all Forms 
	 * with localized text built into the .Net resource system. 
	 * Localized resources are the preferred way to build 
	 * new forms and controls that must be available in 
	 * multiple languages.
	 */
    public abstract class ResourceForm : StandardForm, com.renvonix.ui.ILocalizableDialogHost {

		private bool autoAssignOwner = true;

		public virtual void setAutoAssignOwner(bool autoAssignOwner) {
			this.autoAssignOwner = autoAssignOwner;
		}

		/// <summary>
		/// Ownerless forms adopt the foreground window as owner, so they stay above it. The self
		/// check stops a form from owning itself when it is already foreground.
		/// </summary>
		public override void onCreateHandle(ms.wfc.core.Event ev) {
			base.onCreateHandle(ev);
			ms.wfc.ui.Form owner = this.getOwner();
			if (owner == null && this.autoAssignOwner) {
				int hwndOwner = ms.win32.User32.GetForegroundWindow();
				// A zero handle means there is no foreground window; windows that are not forms of
				// this process are ignored.
				if (hwndOwner != 0) {
					ms.wfc.ui.Control wndOwner = ms.wfc.ui.Control.fromHandle(hwndOwner);
					if (wndOwner is ms.wfc.ui.Form && !wndOwner.Equals(this)) {
						this.setOwner((ms.wfc.ui.Form) wndOwner);
					}
				}
			}
		}
    }
}
