namespace com.renvonix.engineering.client {
    
    
    /**
     * Options mediator for the display of the thumbnail preview in the open and save as dialogs.
     */
    public class PreviewOptionsMediator : com.renvonix.client.ProfileMediator {
        
        public static string PREVIEW_PROFILE_KEY = "Preview";
        
        public static string SHOW_PREVIEW_OPTION = "Show Preview";
        
        /**
         * Original value of the show preview option
         */
        private bool originalSetting;
        
        /**
         * The current setting to be applied within the server
         */
        private bool showPreview;
        
        public PreviewOptionsMediator() : 
                base(PREVIEW_PROFILE_KEY) {
            PreviewOptionsMediator previewOptionsMediator = this;
            previewOptionsMediator.initializeMediatorVariables();
        }
        
        /**
         * Gets the option to show a thumbnail preview
         * 
         * @return showPreview
         */
        public virtual bool getShowPreview() {
            return showPreview;
        }
        
        /**
         * Sets the option to show a thumbnail preview
         * 
         * @param showPreview New value for showPreview
         */
        public virtual void setShowPreview(bool showPreview) {
            this.showPreview = showPreview;
        }
        
        /**
         * Determines whether the mediator can commit changes.
         * 
         * @return True if the show preview option can be changed.
         */
        public override bool canCommit() {
            return true;
        }
        
        public override void commitPendingChanges() {
            // The profile is written and changes are noted only when the value differs from the
            // last committed one. Toggling the option and toggling it back writes nothing.
            if ((showPreview != originalSetting)) {
                ((com.renvonix.utils.Profile)this.getValue()).setValue(SHOW_PREVIEW_OPTION, new java.lang.Boolean(showPreview));
                base.commitPendingChanges();
                noteChanges();
                originalSetting = showPreview;
            }
        }
        
        private void initializeMediatorVariables() {
            java.lang.Boolean showPreviewObject = ((java.lang.Boolean)((com.renvonix.utils.Profile)this.getValue()).getValue(SHOW_PREVIEW_OPTION));
            // A missing profile entry means the preview is shown by default.
            if ((showPreviewObject == null)) {
                showPreview = true;
            }
            else {
                showPreview = showPreviewObject.booleanValue();
            }
            // This baseline is updated after each commit, so later comparisons use the last
            // committed value.
            originalSetting = showPreview;
        }
    }
}
