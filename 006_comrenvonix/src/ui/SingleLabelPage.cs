namespace com.renvonix.ui {
    using com.ms.vjsharp.cor;
    using com.ms.wfc.core;
    using com.ms.wfc.ui;
    
    
    /// <summary>
    /// <para>Page that shows a single label in its body. Useful for simple wizard pages that do not require more
    /// elaborate content.</para>
    /// </summary>
    public class SingleLabelPage : StandardPage {
        
        private const int MIN_WIDTH = 240;
        
        private const int MIN_HEIGHT = 80;
        
        private const int MIN_MARGIN = 8;
        
        private const int MAX_LABEL_WIDTH = 300;
        
        private readonly FlatLabel label;
        
        private readonly string labelText;
        
        public SingleLabelPage(string labelText) {
            this.label = new FlatLabel();
            // Layout is deferred to onCreateHandle, so the label keeps its initForm placeholder
            // size until a handle exists.
            this.setLocalizationMode(1);
            this.labelText = labelText;
            this.initForm();
        }
        
        /// <summary>
        /// <para>Fires to notify the component that its handle is ready for use, but it hasn't been shown yet.</para>
        /// </summary>
        /// <param name="event">
        ///    <para>A <see cref="T:com.ms.wfc.core.Event"/> that contains event data.</para>
        /// </param>
        [JavaFlags(4)]
        public override void onCreateHandle(com.ms.wfc.core.Event @event) {
            SingleLabelPage page = this;
            base.onCreateHandle(@event);
            // The size is recomputed on every handle creation, after the base class has finished
            // its own work. Measuring needs the page to be in a state where text size can be read.
            page.customizePage();
        }
        
        /// <summary>
        /// <para>Sizes the page and the label to fit the label text.</para>
        /// </summary>
        private void customizePage() {
            com.ms.wfc.ui.Point value = GraphicsHelper.getTextSize(this, this.labelText, MAX_LABEL_WIDTH);
            // A 16-pixel margin pairs with the label's fixed 8,8 location from initForm. A label
            // measured at 300 by 40 gives a client area of 316 by 80. The label is only resized,
            // never re-centered.
            int formWidth = (System.Math.Max(SingleLabelPage.MIN_WIDTH, (value.x + 16)));
            int formHeight = (System.Math.Max(SingleLabelPage.MIN_HEIGHT, (value.y + 16)));
            this.setClientSize(formWidth, formHeight);
            this.label.setSize(value);
        }
        
        /// <summary>
        /// <para>Initializes the visual appearance of the page.</para>
        /// </summary>
        private void initForm() {
            this.setSize(new com.ms.wfc.ui.Point(280, 75));
            this.setText("");
            // Fixed top-left margin that customizePage relies on, because it moves nothing.
            this.label.setLocation(new com.ms.wfc.ui.Point(8, 8));
            this.label.setSize(new com.ms.wfc.ui.Point(264, 64));
            this.label.setTabStop(false);
            this.label.setBackColor(com.renvonix.ui.StyleSheet.getSingleton().getDialogBackgroundColor());
            this.label.setText(this.labelText);
            this.label.setTextAlign(HorizontalAlignment.LEFT);
            this.setNewControls(new com.ms.wfc.ui.Control[] {
                        this.label});
        }
    }
}
