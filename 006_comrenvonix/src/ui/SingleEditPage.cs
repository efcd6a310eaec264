namespace com.renvonix.ui {
    using com.ms.vjsharp.cor;
    using com.ms.wfc.core;
    using com.ms.wfc.ui;
    
    
    /// <summary>
    /// <para>Serves as the base class for wizard pages that allow modification of a single string value such as a name.</para>
    /// </summary>
    public class SingleEditPage : StandardPage {
        
        /// <summary>
        /// Lower bounds for the client size. A short label still gets a page of at least 240 by 80.
        /// </summary>
        private const int MIN_WIDTH = 240;
        
        private const int MIN_HEIGHT = 80;
        
        /// <summary>
        /// Width at which getTextSize wraps the label text. Taller text makes the page grow in
        /// height.
        /// </summary>
        private const int MAX_LABEL_WIDTH = 300;
        
        /// <summary>
        /// Not referenced. The margin is written as 16, that is 8 on each side, directly in
        /// customizePage.
        /// </summary>
        private const int MIN_MARGIN = 8;
        
        private const int EDIT_WIDTH = 240;
        
        private const int EDIT_HEIGHT = 20;
        
        /// <summary>
        /// Gap between the label and the edit box, also written as the literal 4 in customizePage.
        /// </summary>
        private const int SPACING = 4;
        
        private readonly FlatEdit edit;
        
        private readonly FlatLabel label;
        
        private readonly string labelText;
        
        private readonly string editText;
        
        private readonly bool isPassword;
        
        /// <summary>
        /// <para>Constructs a new <c>SingleEditPage</c>.</para>
        /// </summary>
        /// <param name="labelText">
        /// <para>The label text.</para>
        /// </param>
        /// <param name="editText">
        /// <para>The value for the editable text.</para>
        /// </param>
        /// <param name="isPassword">
        /// <para><see langword="true"/> to show the text as a password.</para>
        /// </param>
        public SingleEditPage(string labelText, string editText, bool isPassword) {
            this.edit = new FlatEdit();
            this.label = new FlatLabel();
            this.labelText = labelText;
            this.editText = editText;
            this.isPassword = isPassword;
            // Both initForm and customizePage run in the constructor, before any handle exists.
            // The edit box is therefore positioned once, unlike SingleLabelPage, which lays out in
            // onCreateHandle.
            this.setLocalizationMode(1);
            this.initForm();
            this.customizePage();
        }
        
        /// <summary>
        /// <para>Constructs a new <c>SingleEditPage</c>.</para>
        /// </summary>
        /// <param name="labelText">
        /// <para>The label text.</para>
        /// </param>
        public SingleEditPage(string labelText) : 
                this(labelText, "", false) {
        }
        
        /// <summary>
        /// <para>Constructs a new <c>SingleEditPage</c>.</para>
        /// </summary>
        /// <param name="labelText">
        /// <para>The label text.</para>
        /// </param>
        /// <param name="editText">
        /// <para>The value for the editable text.</para>
        /// </param>
        public SingleEditPage(string labelText, string editText) : 
                this(labelText, editText, false) {
        }
        
        /// <summary>
        /// <para>Returns the current value of the text.</para>
        /// </summary>
        /// <returns>
        /// <para>the current value of the text.</para>
        /// </returns>
        public virtual string getEditText() {
            return this.edit.getText();
        }
        
        /// <summary>
        /// <para>Fires to notify the component that the handle is ready.</para>
        /// </summary>
        /// <param name="event">
        ///    <para>A <see cref="T:com.ms.wfc.core.Event"/> that contains event data.</para>
        /// </param>
        [JavaFlags(4)]
        public override void onCreateHandle(com.ms.wfc.core.Event @event) {
            base.onCreateHandle(@event);
        }
        
        /// <summary>
        /// <para>Sizes the page to fit the label text and positions the label and the edit box.</para>
        /// </summary>
        private void customizePage() {
            // The label is measured in the bold font and the normal font is restored right after.
            // Text measured this way could be cut off if the label actually draws in a wider font.
            this.setFont(StandardPage.BOLD_FONT);
            com.ms.wfc.ui.Point value = GraphicsHelper.getTextSize(this, this.labelText, MAX_LABEL_WIDTH);
            this.setFont(StandardPage.NORMAL_FONT);
            // The content width is never less than the 240-pixel edit box. A 100-pixel label gives
            // 240, which yields a form width of 256 and a left offset of 8.
            int value_1 = (System.Math.Max(value.x, 240));
            int formWidth = (System.Math.Max(MIN_WIDTH, (value_1 + 16)));
            // Height is the label, plus the spacing, plus the edit box, plus the margins. For a
            // 16-pixel label that is 16 + 24 + 16 = 56, which is raised to the minimum of 80,
            // giving a top offset of (80 - 40) / 2 = 20.
            int formHeight = (System.Math.Max(MIN_HEIGHT, ((value.y + (4 + EDIT_HEIGHT)) + 16)));
            // Centers the label-and-edit block horizontally. Integer division rounds any odd
            // remainder down.
            int csWidth = (formWidth - value_1) / 2;
            int csHeight = (formHeight - ((value.y + (4 + EDIT_HEIGHT)))) / 2;
            this.setClientSize(formWidth, formHeight);
            this.label.setLocation(csWidth, csHeight);
            this.label.setSize(value);
            // The edit box sits directly below the label, separated by the spacing, and shares the
            // label's left edge.
            this.edit.setLocation(csWidth, ((csHeight + value.y) + 4));
        }
        
        /// <summary>
        /// <para>Initializes the visual appearance of the page.</para>
        /// </summary>
        private void initForm() {
            // Placeholder size and control positions, overwritten when customizePage runs.
            this.setSize(new com.ms.wfc.ui.Point(280, 75));
            this.setText("");
            this.label.setLocation(100, 100);
            this.label.setSize(100, 100);
            this.label.setTabStop(false);
            this.label.setText(this.labelText);
            this.label.setBackColor(com.renvonix.ui.StyleSheet.getSingleton().getDialogBackgroundColor());
            this.edit.setLocation(100, 100);
            this.edit.setSize(240, EDIT_HEIGHT);
            this.edit.setTabIndex(0);
            this.edit.setText(this.editText);
            if (this.isPassword) {
                this.edit.setPasswordChar('*');
            }
            // Links the label to the edit box as its caption. The label itself is not a tab stop.
            this.edit.setCaptionLabel(this.label);
            this.setNewControls(new com.ms.wfc.ui.Control[] {
                        this.label,
                        this.edit});
        }
    }
}
