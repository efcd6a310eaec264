/*
 * Highlights the problem topology of an imported file in the design viewer. Activation saves the
 * viewer's highlight color and switches to color scheme entry 1; deactivation restores the saved
 * color, so the two must be called in that order. On each preview update the selection is cleared.
 * On the check-body tab only, it is then rebuilt from either the current problem object or all bad
 * objects, mapped into every current part instance.
 */
namespace com.renvonix.design.app
{
    using com.renvonix.design.client;
    using com.renvonix.design.ui;
    using com.renvonix.engineering.client;
    using com.renvonix.topology;
    using com.renvonix.ui.directX;
    using com.fenvovio.jgl;
    using java.util;

    /// <summary>
    /// Listener that highlights the problem topology of the import file report.
    /// </summary>
    public sealed class ImportFileReportListener : PreviewTopologyListener
    {
        private com.renvonix.utils.MediatorObserver helper;
        private ImportFileReportMediator mediator;
        private int previousHighlightColor;

        /// <summary>
        /// Activates at the end of construction, once the mediator field is set.
        /// </summary>
        public ImportFileReportListener(DesignSceneViewer viewer, ImportFileReportMediator mediator) : base(viewer, mediator, "ACTION_ImportFileReportListener") {
            this.mediator = mediator;
            activate();
        }

        public override void initPreview(FrameAdapter previewBaseFrame) {
            var designcontext = mediator.getContext();
            designcontext.clearSelection();
        }

        public override void erasePreview(FrameAdapter previewBaseFrame) {
            var designcontext = mediator.getContext();
            designcontext.clearSelection();
        }

        /// <summary>
        /// Clicks and pointer moves do nothing; this listener only changes the selection.
        /// </summary>
        public override void executeClickCommand(int currentX, int currentY) {
        }

        public override void updateMoveLocation(int currentX, int currentY) {
        }

        /// <summary>
        /// Each part instance gets a fresh iterator over the container, so 2 part instances and 3
        /// non-solid objects add 6 topology instances. Solid bodies are skipped.
        /// </summary>
        public override void updatePreview(FrameAdapter previewBaseFrame) {
            erasePreview(previewBaseFrame);
            if (mediator.getCurrentInterestArea() == ImportFileReportMediator.SELECT_CHECK_BODY_TAB) {
                var sequence = mediator.getCurrentPartInstances();
                var itopologyobject = mediator.getCurrentProblemTopologyObject();
                Container container = null;
                if (itopologyobject != null) {
                    container = new Array();
                    container.add(itopologyobject);
                } else {
                    // Without a single current problem object, every bad topology object in the
                    // report is shown.
                    container = mediator.getImportFileReport().getBadTopologyObjects();
                }
                var topologyInstances = new Array();
                var forwarditerator = sequence.start();
                while (!forwarditerator.atEnd()) {
                    var partinstance = (PartInstance)forwarditerator.nextElement();
                    var forwarditerator1 = container.start();
                    while (forwarditerator1.hasMoreElements()) {
                        var itopologyobject1 = (ITopologyObject)forwarditerator1.nextElement();
                        if (!(itopologyobject1 is ISolidBody)) {
                            topologyInstances.add(partinstance.findTopologyInstance(itopologyobject1));
                        }
                    }
                }
                var designcontext1 = mediator.getContext();
                designcontext1.selectAll(topologyInstances, true);
                getViewer().invalidate();
            }
        }

        public override void onActivate() {
            base.onActivate();
            var designscenebuilder = getViewer().getDesignSceneBuilderForCanvas(getPreviewCanvas());
            previousHighlightColor = designscenebuilder.getHighlightColor();
            var i = designscenebuilder.getColorScheme().getColor(1);
            designscenebuilder.setHighlightColor(i);
        }

        public override void onDeactivate() {
            base.onDeactivate();
            var designscenebuilder = getViewer().getDesignSceneBuilderForCanvas(getPreviewCanvas());
            // Restores the color saved in onActivate.
            designscenebuilder.setHighlightColor(previousHighlightColor);
        }
    }
}
