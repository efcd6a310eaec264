/*
 * Identifies a part instance shown in a drawing view by its design member or part, a configuration
 * ID and, for some kinds of view, the view itself. The base receives the view's active
 * configuration ID, while this class also keeps the configId the caller passes. Equals requires
 * the base to match, equal configId values and the same specialized view reference. A view is kept
 * only for section, detail and sheet-metal flat views, and for design members also exploded
 * assembly views; otherwise it is null, so ordinary views of one instance compare equal.
 */
namespace com.renvonix.drawing.ui {
    public class ConfiguredPartInstanceIdentifier :
        com.renvonix.drawing.ui.DrawingPartInstanceIdentifier {

        private java.lang.Integer configId;
        private com.renvonix.drawing.IDrawingView specializedView;

        public ConfiguredPartInstanceIdentifier(
            com.renvonix.design.IDesignMember designMember,
            java.lang.Integer configId,
            com.renvonix.drawing.IDrawingView drawingView)
            : base(designMember, drawingView.getActiveConfigurationID()) {
            this.configId = configId;
            if (drawingView is com.renvonix.drawing.ISectionView
               || drawingView is com.renvonix.drawing.IDetailView) {
               this.specializedView = drawingView;
            }
            else if (drawingView.isFlatViewOfSheetMetalPart()) {
               this.specializedView = drawingView;
            }
            else if (drawingView.getAssemblyExplodedView() != null) {
               this.specializedView = drawingView;
            }
            else {
               this.specializedView = null;
            }
        }

        public ConfiguredPartInstanceIdentifier(com.renvonix.design.IDesignPart designPart,
            java.lang.Integer configId, com.renvonix.drawing.IDrawingView drawingView) :
            base(designPart, drawingView.getActiveConfigurationID()) {
            this.configId = configId;
            if (drawingView is com.renvonix.drawing.ISectionView || 
                drawingView is com.renvonix.drawing.IDetailView) {
                this.specializedView = drawingView;
            }
            else if (drawingView.isFlatViewOfSheetMetalPart()) {
                this.specializedView = drawingView;
            }
            else {
               this.specializedView = null;
            }
        }

        public override void debugDump(string prefix) {
            // A null prefix is printed as empty, and nested lines are indented three more spaces
            // before the base dump.
            if (prefix == null) {
                prefix = "";
            }
            java.lang.System.@out.println(prefix + 
               com.renvonix.utils.ApplicationContext.getShortClassNameAndHash(this));
            prefix = prefix + "   ";
            java.lang.System.@out.println(prefix + "configId        = " + 
               this.configId.intValue());
            java.lang.System.@out.println(prefix + "specializedView = " +
               com.renvonix.utils.ApplicationContext.getShortClassNameAndHash(this.specializedView));
            base.debugDump(prefix);
        }

        public override java.lang.Integer getConfigId() {
            return this.configId;
        }

        /// <summary>
        /// Returns null for ordinary views, because the constructors keep only specialized views.
        /// </summary>
        public override com.renvonix.drawing.IDrawingView getDrawingView() {
            com.renvonix.drawing.IDrawingView iDrawingView = 
               this.specializedView;
            return iDrawingView;
        }

        public override bool Equals(object other) {
            bool equal;
            if (!(other is com.renvonix.drawing.ui.ConfiguredPartInstanceIdentifier)) {
                equal = false;
            }
            else if (!base.Equals(other)) {
                equal = false;
            }
            else if (((com.renvonix.drawing.ui.ConfiguredPartInstanceIdentifier)other).
                     configId.intValue() != this.configId.intValue()) {
                equal = false;
            }
            else {
               // Views are compared by reference, not with Equals.
               equal = ((com.renvonix.drawing.ui.ConfiguredPartInstanceIdentifier)other).
                  specializedView == this.specializedView;
            }
            return equal;
        }

        public override int GetHashCode() {
            // Every instance hashes to 1, so equal instances always share a hash whatever Equals
            // compares.
            return 1;
        }
    }
}
