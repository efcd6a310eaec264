namespace com.renvonix.home.app {
    using com.renvonix.ui;
    using com.ms.wfc.core;
    
    
    public abstract class CommandCenterPage : com.renvonix.ui.StandardPage {
        
        /// <summary>
        /// Gap in pixels between the page edge and its controls, and between controls. Subclasses
        /// use it in their layout arithmetic.
        /// </summary>
        public const int BORDER_PADDING = 8;
        
        public CommandCenterPage() {
        }
        
        public virtual void customizePage() {
            // Do nothing
        }
        
        public virtual void notePanelCreated() {
        }
        
        public virtual void noteStateChange() {
        }
        
        public virtual void noteTimeChange() {
            // Do nothing
        }
        
        public virtual void tabActivated() {
            // Do nothing
        }
        
        /// <summary>
        /// Places and sizes the controls on this page.
        /// </summary>
        public override void onCreateControl() {
            // First layout happens once the control is created. Resizes before that point are
            // ignored.
            base.onCreateControl();
            this.placeControls();
        }
        
        /// <summary>
        /// Places and sizes the controls on this page.
        /// </summary>
        public override void onResize(Event @event) {
            // Skips layout until the handle exists, so placeControls never runs on controls that
            // are not yet created.
            if (this.getHandleCreated()) {
                base.onResize(@event);
                this.placeControls();
            }
        }
        
        /// <summary>
        /// Places and sizes the controls on this page.
        /// </summary>
        public virtual void placeControls() {
        }
    }
}
