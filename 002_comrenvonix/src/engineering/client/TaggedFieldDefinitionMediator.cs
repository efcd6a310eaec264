/*
 * Collects the attributes of a block's tagged field definition (tag, prompt, default value,
 * position, rotation and text format) and on commit either creates a new definition or changes an
 * existing one. setTaggedFieldDefinition loads an existing definition, or a default prompt for a
 * new one, inside a startChanging/stopChanging bracket, converting plain default text to rich
 * text. The text format lives in a lazily created TextBundle whose vertical and horizontal parts
 * are combined with bit masks. Before commit is allowed, preset fields need a non-blank default
 * value and other fields need a tag and a prompt.
 */
namespace com.renvonix.engineering.client {
    
    
    public class TaggedFieldDefinitionMediator : BlockDefinitionMediator {
        
        /// <summary>
        /// Set once in the constructor; being readonly rather than const, each instance holds its
        /// own copy.
        /// </summary>
        public readonly double MM_TO_POINT;
        
        /// <summary>
        /// Selects which validation rule canCommit applies and whether a fresh tag is generated
        /// after a new definition is created.
        /// </summary>
        private bool isPreset;
        
        private string defaultValue;
        
        private com.renvonix.geometry.PointUV positionPoint;
        
        private string prompt;
        
        private string tag;
        
        private string designTag;
        
        private int designTagType;
        
        private com.renvonix.geometry.AngleUV rotationAngle;
        
        private int verticalAlignment;
        
        private int horizontalAlignment;
        
        private com.renvonix.utils.TextBundle textBundle;
        
        /// <summary>
        /// Definition being edited; null means commit creates a new one.
        /// </summary>
        private ITaggedFieldDefinition taggedFieldDefinition;
        
        public TaggedFieldDefinitionMediator(BlockDefinitionContext context) : 
                base(context) {
            this.MM_TO_POINT = 2.834646;
            this.isPreset = false;
            this.defaultValue = "";
            this.positionPoint = com.renvonix.geometry.PointUV.ORIGIN_UV;
            this.prompt = "";
            this.tag = "";
            this.designTag = "";
            this.designTagType = -1;
            this.rotationAngle = com.renvonix.geometry.AngleUV.ZERO;
            this.verticalAlignment = 32;
            this.horizontalAlignment = 0;
        }
        
        /// <summary>
        /// Commits without checking canCommit. After an existing definition is edited, the
        /// attributes are reset and the mediator deactivates; after a new one is created, it stays
        /// active with its values kept.
        /// </summary>
        public virtual void apply() {
            TaggedFieldDefinitionMediator self = this;
            this.commitPendingChanges();
            if ((this.taggedFieldDefinition != null)) {
                self.resetAttributes();
                this.deactivate();
            }
        }
        
        /// <summary>
        /// Cancels, tells the context something changed, clears all attributes including the edited
        /// definition, and deactivates.
        /// </summary>
        public virtual void cancelApply() {
            TaggedFieldDefinitionMediator self = this;
            this.cancelPendingChanges();
            this.getContext().noteChanges();
            self.resetAttributes();
            this.deactivate();
        }
        
        /// <summary>
        /// For a preset, the default value's plain text, with RTF removed and trimmed, must be
        /// non-empty. Otherwise the tag's plain text must be non-empty and the prompt only needs a
        /// non-zero untrimmed length, so a prompt of " " passes but a tag of only spaces fails.
        /// </summary>
        public override bool canCommit() {
            bool result;
            if (this.isPreset) {
                int commitAllowed;
                if ((com.ms.vjsharp.lang.StringImpl.length(com.ms.vjsharp.lang.StringImpl.trim(com.renvonix.utils.RichTextHelper.getTextFromRTF(this.defaultValue))) == 0)) {
                    commitAllowed = 0;
                }
                else {
                    commitAllowed = 1;
                }
                result = (commitAllowed != 0);
            }
            else {
                int commitAllowed;
                if (((com.ms.vjsharp.lang.StringImpl.length(com.ms.vjsharp.lang.StringImpl.trim(com.renvonix.utils.RichTextHelper.getTextFromRTF(this.tag))) == 0) 
                            || (com.ms.vjsharp.lang.StringImpl.length(this.prompt) == 0))) {
                    commitAllowed = 0;
                }
                else {
                    commitAllowed = 1;
                }
                result = (commitAllowed != 0);
            }
            return result;
        }
        
        public virtual string getDefaultValue() {
            return this.defaultValue;
        }
        
        public virtual string getDesignTag() {
            return this.designTag;
        }
        
        public virtual int getHorizontalAlignment() {
            return this.horizontalAlignment;
        }
        
        public virtual com.renvonix.geometry.PointUV getPositionPoint() {
            return this.positionPoint;
        }
        
        public virtual com.renvonix.geometry.AngleUV getRotationAngle() {
            return this.rotationAngle;
        }
        
        public virtual string getPrompt() {
            return this.prompt;
        }
        
        public virtual string getTag() {
            return this.tag;
        }
        
        public virtual ITaggedFieldDefinition getTaggedFieldDefinition() {
            return this.taggedFieldDefinition;
        }
        
        /// <summary>
        /// Created on first use from the context's annotation font, the current vertical alignment
        /// and the rotation angle; later changes to those fields do not rebuild it.
        /// </summary>
        public virtual com.renvonix.utils.TextBundle getTextBundle() {
            if ((this.textBundle == null)) {
                this.textBundle = new com.renvonix.utils.TextBundle(this.getContext().getAnnotationOptions().annotationFont, this.getVerticalAlignment(), this.getRotationAngle());
            }
            return this.textBundle;
        }
        
        /// <summary>
        /// Font size of the bundle, building the bundle first if needed.
        /// </summary>
        public virtual double getTextHeight() {
            return this.getTextBundle().getFont().getSize();
        }
        
        public virtual int getVerticalAlignment() {
            return this.verticalAlignment;
        }
        
        public virtual void setDefaultValue(string defaultValue) {
            this.defaultValue = defaultValue;
            this.noteChanges();
        }
        
        /// <summary>
        /// Fills a localized template with the text of a random double, so consecutive generated
        /// tags differ unless the random value repeats.
        /// </summary>
        public virtual void setDefaultTag() {
            java.util.Random random = new java.util.Random();
            string defaultTag = com.renvonix.executive.locale.LString.getLocalizedString("DLG_LabelTextPageNum_1066", java.lang.Double.toString(random.nextDouble()));
            this.setTag(defaultTag);
        }
        
        public virtual void setDesignTag(string designTag) {
            this.designTag = designTag;
        }
        
        public virtual void setDesignTagType(int designTagType) {
            this.designTagType = designTagType;
        }
        
        /// <summary>
        /// Keeps the bundle's vertical format and ORs in the low four bits of the value; 18
        /// contributes 18 &amp; 15 = 2.
        /// </summary>
        public virtual void setHorizontalAlignment(int horizontalAlignment) {
            this.horizontalAlignment = horizontalAlignment;
            com.renvonix.utils.TextBundle bundle = this.getTextBundle();
            bundle.setFormat((bundle.getVerticalFormat() 
                        | (horizontalAlignment & 15)));
            this.noteChanges();
        }
        
        public virtual void setIsPreset(bool isPreset) {
            this.isPreset = isPreset;
            this.noteChanges();
        }
        
        /// <summary>
        /// With transformToView, and only when the session is a drafting session whose active
        /// component is a drawing view, the point goes through the inverse of viewToSheet, mapping
        /// sheet coordinates into view coordinates; otherwise the identity inverse leaves it
        /// unchanged.
        /// </summary>
        public virtual void setPositionPoint(com.renvonix.geometry.PointUV positionPoint, bool transformToView) {
            com.renvonix.geometry.TransformUV transform = com.renvonix.geometry.TransformUV.IDENTITY_TRANSFORM;
            if (transformToView) {
                IBlockDefinitionSession session = this.getContext().getSession();
                if ((session is com.renvonix.drawing.IDraftingSession)) {
                    com.renvonix.drawing.IDraftingComponent component = ((com.renvonix.drawing.IDraftingSession)(session)).getActiveDraftingComponent();
                    if ((component is com.renvonix.drawing.IDrawingView)) {
                        transform = ((com.renvonix.drawing.IDrawingView)(component)).viewToSheet();
                    }
                }
            }
            this.positionPoint = transform.invert().transform(positionPoint);
            this.noteChanges();
        }
        
        public virtual void setPrompt(string prompt) {
            this.prompt = prompt;
            this.noteChanges();
        }
        
        public virtual void setRotationAngle(com.renvonix.geometry.AngleUV rotationAngle) {
            this.rotationAngle = rotationAngle;
            this.noteChanges();
        }
        
        public virtual void setTag(string tag) {
            this.tag = tag;
            this.noteChanges();
        }
        
        /// <summary>
        /// startChanging and stopChanging bracket the batch of setters below, each of which notes
        /// changes.
        /// </summary>
        public virtual void setTaggedFieldDefinition(ITaggedFieldDefinition taggedFieldDefinition) {
            this.startChanging();
            this.taggedFieldDefinition = taggedFieldDefinition;
            if ((taggedFieldDefinition != null)) {
                this.setPositionPoint(taggedFieldDefinition.getPositionPoint(), false);
                this.setRotationAngle(taggedFieldDefinition.getRotationAngle());
                // The bundle is set before the default value because getTextHeight below reads the
                // font size from it.
                this.setTextBundle(taggedFieldDefinition.getTextBundle());
                // Default text that does not start with the RTF header is wrapped as rich text
                // with the bundle's format and font, then its font size is set to the text height
                // rounded to float precision.
                if ((com.ms.vjsharp.lang.StringImpl.startsWith(taggedFieldDefinition.getDefaultValue(), "{\\rtf") == false)) {
                    string richText = com.renvonix.utils.RichTextHelper.simpleMakeRichText(taggedFieldDefinition.getDefaultValue(), taggedFieldDefinition.getTextBundle().getFormat(), taggedFieldDefinition.getTextBundle().getFont());
                    this.setDefaultValue(com.renvonix.utils.RichTextHelper.modifyRTFFontSize(richText, ((double)(float)(this.getTextHeight()))));
                    this.setPrompt(taggedFieldDefinition.getPrompt());
                    this.setTag(taggedFieldDefinition.getTag());
                }
                else {
                    this.setDefaultValue(taggedFieldDefinition.getDefaultValue());
                    this.setPrompt(taggedFieldDefinition.getPrompt());
                    this.setTag(taggedFieldDefinition.getTag());
                }
            }
            else {
                // A new definition starts with a localized default prompt, which also satisfies
                // the non-empty prompt check.
                this.setPrompt(com.renvonix.executive.locale.LString.getLocalizedString("INPUT_FIELD_TEXT_LABEL"));
            }
            this.stopChanging();
        }
        
        /// <summary>
        /// The alignment fields are refreshed from the bundle so later alignment setters combine
        /// with its formats.
        /// </summary>
        public virtual void setTextBundle(com.renvonix.utils.TextBundle textBundle) {
            this.textBundle = textBundle;
            this.verticalAlignment = textBundle.getVerticalFormat();
            this.horizontalAlignment = textBundle.getHorizontalFormat();
            this.noteChanges();
        }
        
        /// <summary>
        /// Keeps the bundle's horizontal format and ORs in bits 4 to 7 of the value; 33 contributes
        /// 33 &amp; 240 = 32.
        /// </summary>
        public virtual void setVerticalAlignment(int verticalAlignment) {
            this.verticalAlignment = verticalAlignment;
            com.renvonix.utils.TextBundle bundle = this.getTextBundle();
            bundle.setFormat((bundle.getHorizontalFormat() 
                        | (verticalAlignment & 240)));
            this.noteChanges();
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void commitPendingChanges() {
            // An edited definition is changed in place; otherwise a new one is created on the
            // current layer, and a preset then gets a newly generated tag for the next placement.
            if ((this.taggedFieldDefinition != null)) {
                this.getContext().getSession().changeTaggedFieldDefinition(this.taggedFieldDefinition, this.isPreset, this.defaultValue, this.positionPoint, this.prompt, this.tag, this.designTag, this.designTagType, this.getTextBundle(), this.rotationAngle);
            }
            else {
                this.getContext().getSession().newTaggedFieldDefinition(this.isPreset, this.defaultValue, this.positionPoint, this.prompt, this.tag, this.designTag, this.designTagType, this.getTextBundle(), this.rotationAngle, new EntityHeaderProperties(this.getContext().getCurrentEntityLayerId(), null));
                if (this.isPreset) {
                    this.setDefaultTag();
                }
            }
        }
        
        /// <summary>
        /// Restores the constructor defaults for the content fields, rebuilds the bundle from the
        /// annotation font, and forgets the edited definition.
        /// </summary>
        private void resetAttributes() {
            this.textBundle = new com.renvonix.utils.TextBundle(this.getContext().getAnnotationOptions().annotationFont, 32);
            this.isPreset = false;
            this.defaultValue = "";
            this.positionPoint = com.renvonix.geometry.PointUV.ORIGIN_UV;
            this.prompt = "";
            this.tag = "";
            this.designTag = "";
            this.designTagType = -1;
            this.taggedFieldDefinition = null;
        }
    }
}
