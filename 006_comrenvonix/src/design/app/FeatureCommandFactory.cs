/*
 * Builds the menu commands of a design editor. Each static new... method wraps one editor in a
 * command object, and that object's execute, isAvailable, isRequired, isActive and getAlerter
 * decide what the menu item does and when it is enabled or shown. Most feature commands follow one
 * path: execute creates a listener on the editor's active scene viewer, then shows a property
 * page. Availability checks read the ClientContext singleton's may-use checks, the current
 * design's kind (part or assembly), the current selection and the collaboration baton. Commands
 * that insert a new part or assembly create an inclusion, append its index to the inclusion path,
 * move the edit context into it, then re-run the unique-part check. The private helpers at the end
 * resolve the viewer and context from the editor on every call and test selections made inside a
 * design Boolean context.
 */
using System;
using com.renvonix.geometry;
using com.renvonix.client;
using com.renvonix.utils;
using com.renvonix.executive.locale;
using com.renvonix.engineering;
using com.renvonix.engineering.app;
using com.renvonix.engineering.client;
using com.renvonix.app;
using com.renvonix.ui;
using com.renvonix.collaboration;
using com.renvonix.collaboration.ui;
using com.renvonix.net.collaboration;
using com.renvonix.repository;
using com.renvonix.design.client;
using com.renvonix.design.ui;
using com.renvonix.design.client.sketchXYZ;
using com.renvonix.topology;
using com.fenvovio.jgl;

namespace com.renvonix.design.app {
    /// <summary>
    /// Holds only static members and nested command types, so it is never instantiated. Each nested
    /// command that stores an editor keeps it in a readonly field set once by its constructor, so a
    /// command stays bound to the editor it was made for.
    /// </summary>
    public class FeatureCommandFactory
    {
        /// <summary>
        /// Warns but does not block when the root design of the editor's session is an assembly
        /// with more unique parts than the ClientContext limit. It starts from the root session
        /// rather than the current one, so the count covers the whole top-level assembly even while
        /// a sub-assembly is being edited. Example: a limit of 10 with 11 unique parts shows the
        /// localized warning; with 10 parts nothing is shown, because the test is strictly greater
        /// than the limit.
        /// </summary>
        public static void checkLicenseKeyForAssemblyRestriction(DesignEditor editor)
        {
            if (ClientContext.getSingleton().isAssemblyUniquePartRestricted())
            {
                int allowedParts = ClientContext.getSingleton().getAssemblyUniquePartRestriction();
                IDesignSession designSession = (IDesignSession)editor.getCurrentSession().getRootSession();
                IDesignWorkspace designWorkspace = designSession.getWorkspace();
                IDesign rootDesign = designWorkspace.getOwnedDesign();
                // A part at the root has no unique-part count, so the check ends silently for it,
                // as it does when the restriction flag is off.
                if ((rootDesign is IDesignAssembly)) {
                    int uniquePartCount = ((IDesignAssembly) rootDesign).getNumberOfUniqueParts();
                    if (uniquePartCount > allowedParts)
                    {
                        FlatMessageBox.show(LString.getLocalizedString("MSG_SAVE_NOT_ALLOWED_ASSEMBLY_RESTRICTION"), LString.getLocalizedString("WARNING"), 48);
                    }
                }
            }
        }

        /// <summary>
        /// The page and listener are handed to FeatureMenuCommand as types, with no subclass and no
        /// execute override here. What is done with those two types is decided by that base class.
        /// </summary>
        public static MenuCommand newAxis(DesignEditor editor) {
            return new FeatureMenuCommand(editor, java.lang.Class.FromType(typeof(AxisSpecificationPage)), java.lang.Class.FromType(typeof(AxisSpecificationListener)));
        }

        /// <summary>
        /// Passes the same editor twice: once to the FlattenMenuCommand base and once to the
        /// designEditor field that execute reads. Every two-argument command in this file is built
        /// the same way.
        /// </summary>
        public static MenuCommand newBossExtrude(DesignEditor editor) {
            return new BossExtrudeCommand(editor, editor);
        }

        /// <summary>
        /// Opens the extrude page in boss mode. CutExtrudeCommand, ThinBossExtrudeCommand and
        /// ThinCutExtrudeCommand use the same listener and page and differ only in which show
        /// method they call.
        /// </summary>
        public class BossExtrudeCommand : FlattenMenuCommand {
            public readonly DesignEditor designEditor;

            public override void execute() {
                // The listener is constructed and not kept, and the page is shown only after it.
                // Every listener-plus-page command below keeps this order: listener first, page
                // second.
                new ExtrudeSketchListener(getViewer(designEditor));
                new ExtrudeSketchPage(designEditor).showBoss();
            }

            public BossExtrudeCommand(DesignEditor baseEditor, DesignEditor editor) : base(baseEditor) {
                designEditor = editor;
            }
        }

        /// <summary>
        /// Helix counterpart of the boss extrude command. CutHelixCommand builds the same
        /// HelixListener and HelixPage and calls showCut instead of showBoss.
        /// </summary>
        public static MenuCommand newBossHelix(DesignEditor editor) {
            return new BossHelixCommand(editor, editor);
        }

        public class BossHelixCommand : FlattenMenuCommand {
            public readonly DesignEditor designEditor;

            public override void execute() {
                new HelixListener(getViewer(designEditor));
                new HelixPage(designEditor).showBoss();
            }

            public BossHelixCommand(DesignEditor baseEditor, DesignEditor editor) : base(baseEditor) {
                designEditor = editor;
            }
        }

        public static MenuCommand newBossLoft(DesignEditor editor) {
            return new BossLoftCommand(editor, editor);
        }

        /// <summary>
        /// Loft version of the boss path. CutLoftCommand shares LoftListener and LoftPage and
        /// differs only in calling showCut.
        /// </summary>
        public class BossLoftCommand : FlattenMenuCommand {
            public readonly DesignEditor designEditor;

            public override void execute() {
                new LoftListener(getViewer(designEditor));
                new LoftPage(designEditor).showBoss();
            }

            public BossLoftCommand(DesignEditor baseEditor, DesignEditor editor) : base(baseEditor) {
                designEditor = editor;
            }
        }

        public static MenuCommand newBossRevolve(DesignEditor editor) {
            return new BossRevolveCommand(editor, editor);
        }

        /// <summary>
        /// Revolve version of the boss path. The cut and thin revolve commands further down reuse
        /// RevolveSketchListener and RevolveSketchPage with their own show method.
        /// </summary>
        public class BossRevolveCommand : FlattenMenuCommand {
            public readonly DesignEditor designEditor;

            public override void execute() {
                new RevolveSketchListener(getViewer(designEditor));
                new RevolveSketchPage(designEditor).showBoss();
            }

            public BossRevolveCommand(DesignEditor baseEditor, DesignEditor editor) : base(baseEditor) {
                designEditor = editor;
            }
        }

        public static MenuCommand newBossSweep(DesignEditor editor) {
            return new BossSweepCommand(editor, editor);
        }

        /// <summary>
        /// Sweep version of the boss path. The cut and thin sweep commands reuse
        /// SweepSketchListener and SweepSketchPage and change only the show method.
        /// </summary>
        public class BossSweepCommand : FlattenMenuCommand {
            public readonly DesignEditor designEditor;

            public override void execute() {
                new SweepSketchListener(getViewer(designEditor));
                new SweepSketchPage(designEditor).showBoss();
            }

            public BossSweepCommand(DesignEditor baseEditor, DesignEditor editor) : base(baseEditor) {
                designEditor = editor;
            }
        }

        public static MenuCommand newBooleanUnite(DesignEditor editor) {
            return new BooleanUniteCommand(editor, editor);
        }

        /// <summary>
        /// Opens the Boolean unite editor through the design Boolean mediator held by the design
        /// context. The subtract and intersect commands below are built the same way and differ
        /// only in which show method the helper calls.
        /// </summary>
        public class BooleanUniteCommand : FlattenMenuCommand {
            public readonly DesignEditor designEditor;

            public override void execute() {
                // The mediator comes from the design context and is shared by all three Boolean
                // commands. Any assembly workspace left on it is cleared before the helper is
                // built, so the editor opens without one.
                designEditor.getContext().getDesignBooleanMediator().setAssemblyWorkspace(null);
                new DesignBooleanEditorHelper(designEditor, designEditor.getContext().getDesignBooleanMediator()).showBooleanUniteEditor();
            }

            /// <summary>
            /// The ClientContext gate comes first. Without advanced part modeling the item is
            /// unavailable whatever FlattenMenuCommand would report, and only when the gate passes
            /// does the base decide.
            /// </summary>
            public override bool isAvailable() {
                if (!ClientContext.getSingleton().mayUseAdvancedPartModeling())
                    return false;
                return base.isAvailable();
            }

            public BooleanUniteCommand(DesignEditor baseEditor, DesignEditor editor) : base(baseEditor) {
                designEditor = editor;
            }
        }

        public static MenuCommand newBooleanSubtract(DesignEditor editor) {
            return new BooleanSubtractCommand(editor, editor);
        }

        /// <summary>
        /// Subtract variant of the Boolean commands: the mediator is cleared the same way and the
        /// same advanced-modeling gate is applied before the base check.
        /// </summary>
        public class BooleanSubtractCommand : FlattenMenuCommand {
            public readonly DesignEditor designEditor;

            public override void execute() {
                designEditor.getContext().getDesignBooleanMediator().setAssemblyWorkspace(null);
                new DesignBooleanEditorHelper(designEditor, designEditor.getContext().getDesignBooleanMediator()).showBooleanSubtractEditor();
            }

            public override bool isAvailable() {
                if (!ClientContext.getSingleton().mayUseAdvancedPartModeling())
                    return false;
                return base.isAvailable();
            }

            public BooleanSubtractCommand(DesignEditor baseEditor, DesignEditor editor) : base(baseEditor) {
                designEditor = editor;
            }
        }

        public static MenuCommand newBooleanIntersect(DesignEditor editor) {
            return new BooleanIntersectCommand(editor, editor);
        }

        /// <summary>
        /// Intersect variant of the Boolean commands, with the same mediator reset and
        /// advanced-modeling gate as unite and subtract.
        /// </summary>
        public class BooleanIntersectCommand : FlattenMenuCommand {
            public readonly DesignEditor designEditor;

            public override void execute() {
                designEditor.getContext().getDesignBooleanMediator().setAssemblyWorkspace(null);
                new DesignBooleanEditorHelper(designEditor, designEditor.getContext().getDesignBooleanMediator()).showBooleanIntersectEditor();
            }

            public override bool isAvailable() {
                if (!ClientContext.getSingleton().mayUseAdvancedPartModeling())
                    return false;
                return base.isAvailable();
            }

            public BooleanIntersectCommand(DesignEditor baseEditor, DesignEditor editor) : base(baseEditor) {
                designEditor = editor;
            }
        }

        public static MenuCommand newTrimModel(DesignEditor editor) {
            return new TrimModelCommand(editor, editor);
        }

        /// <summary>
        /// Trim opens TrimModelPage through showPage after building its listener. Like the Boolean
        /// commands, it is hidden behind the advanced part modeling check before the base
        /// availability is consulted.
        /// </summary>
        public class TrimModelCommand : FlattenMenuCommand {
            public readonly DesignEditor designEditor;

            public override void execute() {
                new TrimModelListener(getViewer(designEditor));
                new TrimModelPage(designEditor).showPage();
            }

            public override bool isAvailable() {
                if (!ClientContext.getSingleton().mayUseAdvancedPartModeling())
                    return false;
                return base.isAvailable();
            }

            public TrimModelCommand(DesignEditor baseEditor, DesignEditor editor) : base(baseEditor) {
                designEditor = editor;
            }
        }

        public static MenuCommand newThickenSurface(DesignEditor editor) {
            return new ThickenSurfaceCommand(editor, editor);
        }

        /// <summary>
        /// Thicken-surface command. It uses the same listener-then-page order and the same advanced
        /// part modeling gate as trim.
        /// </summary>
        public class ThickenSurfaceCommand : FlattenMenuCommand {
            public readonly DesignEditor designEditor;

            public override void execute() {
                new ThickenSurfaceListener(getViewer(designEditor));
                new ThickenSurfacePage(designEditor).showPage();
            }

            public override bool isAvailable() {
                if (!ClientContext.getSingleton().mayUseAdvancedPartModeling())
                    return false;
                return base.isAvailable();
            }

            public ThickenSurfaceCommand(DesignEditor baseEditor, DesignEditor editor) : base(baseEditor) {
                designEditor = editor;
            }
        }

        /// <summary>
        /// Circular and linear feature patterns are plain FlattenMenuCommand objects configured by
        /// page and listener types. They have no extra availability gate in this file.
        /// </summary>
        public static MenuCommand newCircularPattern(DesignEditor editor) {
            return new FlattenMenuCommand(editor, java.lang.Class.FromType(typeof(FeatureCircularPatternPage)), java.lang.Class.FromType(typeof(CircularPatternListener)));
        }

        public static MenuCommand newLinearPattern(DesignEditor editor) {
            return new FlattenMenuCommand(editor, java.lang.Class.FromType(typeof(FeatureLinearPatternPage)), java.lang.Class.FromType(typeof(LinearPatternListener)));
        }

        public static MenuCommand newTopologyLinearPattern(DesignEditor editor) {
            return new TopologyLinearPatternCommand(editor, editor);
        }

        /// <summary>
        /// Topology-based linear pattern. Unlike the feature pattern above, it builds its own
        /// listener and page and is gated on the direct-editing check instead of advanced part
        /// modeling.
        /// </summary>
        public class TopologyLinearPatternCommand : FlattenMenuCommand {
            public readonly DesignEditor designEditor;

            public override void execute() {
                new TopologyLinearPatternListener(getViewer(designEditor));
                new TopologyLinearPatternPage(designEditor).showPage();
            }

            public override bool isAvailable() {
                if (!ClientContext.getSingleton().mayUseDirectEditing())
                    return false;
                return base.isAvailable();
            }

            public TopologyLinearPatternCommand(DesignEditor baseEditor, DesignEditor editor) : base(baseEditor) {
                designEditor = editor;
            }
        }

        public static MenuCommand newTopologyCircularPattern(DesignEditor editor) {
            return new TopologyCircularPatternCommand(editor, editor);
        }

        /// <summary>
        /// Topology-based circular pattern, gated on direct editing exactly like the linear one.
        /// </summary>
        public class TopologyCircularPatternCommand : FlattenMenuCommand {
            public readonly DesignEditor designEditor;

            public override void execute() {
                new TopologyCircularPatternListener(getViewer(designEditor));
                new TopologyCircularPatternPage(designEditor).showPage();
            }

            public override bool isAvailable() {
                if (!ClientContext.getSingleton().mayUseDirectEditing())
                    return false;
                return base.isAvailable();
            }

            public TopologyCircularPatternCommand(DesignEditor baseEditor, DesignEditor editor) : base(baseEditor) {
                designEditor = editor;
            }
        }

        /// <summary>
        /// Mirror pattern is configured by types like the other feature patterns, with no subclass
        /// of its own.
        /// </summary>
        public static MenuCommand newMirrorPattern(DesignEditor editor) {
            return new FlattenMenuCommand(editor, java.lang.Class.FromType(typeof(FeatureMirrorPatternPage)), java.lang.Class.FromType(typeof(MirrorPatternListener)));
        }

        public static MenuCommand newChamferEdge(DesignEditor editor) {
            return new ChamferEdgeCommand(editor, editor);
        }

        /// <summary>
        /// Chamfer from the main menu. The popup version below shows the same page but adds its own
        /// selection-based availability test.
        /// </summary>
        public class ChamferEdgeCommand : FlattenMenuCommand {
            public readonly DesignEditor designEditor;

            public override void execute() {
                new ChamferListener(getViewer(designEditor));
                // ChamferDDPage is built with false as its second argument, both here and in the
                // popup variant.
                new ChamferDDPage(designEditor, false).showPage();
            }

            /// <summary>
            /// isRequired ties the item to part designs. Availability is left to
            /// FlattenMenuCommand, which this class does not override.
            /// </summary>
            public override bool isRequired() {
                return designEditor.getCurrentDesign().isPart();
            }

            public ChamferEdgeCommand(DesignEditor baseEditor, DesignEditor editor) : base(baseEditor) {
                designEditor = editor;
            }
        }

        public static MenuCommand newExternalCosmeticThread(DesignEditor editor) {
            return new ExternalCosmeticThreadCommand(editor, editor);
        }

        /// <summary>
        /// External cosmetic thread follows the part-only listener-then-page pattern, with no extra
        /// availability test.
        /// </summary>
        public class ExternalCosmeticThreadCommand : FlattenMenuCommand {
            public readonly DesignEditor designEditor;

            public override void execute() {
                new ExternalCosmeticThreadListener(getViewer(designEditor));
                new ExternalCosmeticThreadPage(designEditor).showPage();
            }

            public override bool isRequired() {
                return designEditor.getCurrentDesign().isPart();
            }

            public ExternalCosmeticThreadCommand(DesignEditor baseEditor, DesignEditor editor) : base(baseEditor) {
                designEditor = editor;
            }
        }

        public static MenuCommand newChamferEdgeForPopupMenu(DesignEditor editor) {
            return new ChamferEdgePopupCommand(editor, editor);
        }

        /// <summary>
        /// Popup-menu copy of the chamfer-edge command. execute and isRequired match
        /// ChamferEdgeCommand; only isAvailable differs.
        /// </summary>
        public class ChamferEdgePopupCommand : FlattenMenuCommand {
            public readonly DesignEditor designEditor;

            public override void execute() {
                new ChamferListener(getViewer(designEditor));
                new ChamferDDPage(designEditor, false).showPage();
            }

            public override bool isRequired() {
                return designEditor.getCurrentDesign().isPart();
            }

            public override bool isAvailable() {
                bool available;
                // Only the first selected element is examined. Anything after it in the selection
                // does not affect the result.
                Object thing = designEditor.getContext().getCurrentFirstSelectedElement();
                // Face, edge and vertex instances are treated as TopologyInstance. When such an
                // element belongs to a surface (getSurface is non-null), the item is refused at
                // once. Any other selection, including none, falls through to the part test.
                if ( (thing is FaceInstance) || (thing is EdgeInstance) || (thing is VertexInstance))
                {
                    if (((TopologyInstance) thing).getSurface() != null)
                        return false;
                }
                // This override never calls base.isAvailable, so the popup is enabled only for a
                // part that is not flattened. Example: an edge of a solid body in an unflattened
                // part gives true; the same edge while flattened gives false.
                available = designEditor.getCurrentDesign().isPart() && !designEditor.getContext().isFlattened();
                return available;
            }

            public ChamferEdgePopupCommand(DesignEditor baseEditor, DesignEditor editor) : base(baseEditor) {
                designEditor = editor;
            }
        }

        public static MenuCommand newChamferVertex(DesignEditor editor) {
            return new ChamferVertexCommand(editor, editor);
        }

        /// <summary>
        /// Chamfer at a vertex, using its own listener and page and required only for parts.
        /// </summary>
        public class ChamferVertexCommand : FlattenMenuCommand {
            public readonly DesignEditor designEditor;

            public override void execute() {
                new ChamferVertexListener(getViewer(designEditor));
                new ChamferVertexPage(designEditor).showPage();
            }

            public override bool isRequired() {
                return designEditor.getCurrentDesign().isPart();
            }

            public ChamferVertexCommand(DesignEditor baseEditor, DesignEditor editor) : base(baseEditor) {
                designEditor = editor;
            }
        }

        public static MenuCommand newChamferVertexForPopupMenu(DesignEditor editor) {
            return new ChamferVertexPopupCommand(editor, editor);
        }

        /// <summary>
        /// Popup copy of the vertex chamfer with the same surface-element refusal as the
        /// chamfer-edge popup.
        /// </summary>
        public class ChamferVertexPopupCommand : FlattenMenuCommand {
            public readonly DesignEditor designEditor;

            public override void execute() {
                new ChamferVertexListener(getViewer(designEditor));
                new ChamferVertexPage(designEditor).showPage();
            }

            public override bool isRequired() {
                return designEditor.getCurrentDesign().isPart();
            }

            public override bool isAvailable() {
                bool available;
                Object thing = designEditor.getContext().getCurrentFirstSelectedElement();
                if ( (thing is FaceInstance) || (thing is EdgeInstance) || (thing is VertexInstance))
                {
                    if (((TopologyInstance) thing).getSurface() != null)
                        return false;
                }
                // Unlike the chamfer-edge popup, the flattened state is not tested here. Any part
                // passes once the surface check above has not refused.
                available = designEditor.getCurrentDesign().isPart();
                return available;
            }

            public ChamferVertexPopupCommand(DesignEditor baseEditor, DesignEditor editor) : base(baseEditor) {
                designEditor = editor;
            }
        }

        public static MenuCommand newCutExtrude(DesignEditor editor) {
            return new CutExtrudeCommand(editor, editor);
        }

        /// <summary>
        /// Cut counterpart of the boss extrude command, sharing its listener and page.
        /// </summary>
        public class CutExtrudeCommand : FlattenMenuCommand {
            public readonly DesignEditor designEditor;

            public override void execute() {
                new ExtrudeSketchListener(getViewer(designEditor));
                new ExtrudeSketchPage(designEditor).showCut();
            }

            public CutExtrudeCommand(DesignEditor baseEditor, DesignEditor editor) : base(baseEditor) {
                designEditor = editor;
            }
        }

        public static MenuCommand newCutHelix(DesignEditor editor) {
            return new CutHelixCommand(editor, editor);
        }

        /// <summary>
        /// Cut counterpart of the boss helix command.
        /// </summary>
        public class CutHelixCommand : FlattenMenuCommand {
            public readonly DesignEditor designEditor;

            public override void execute() {
                new HelixListener(getViewer(designEditor));
                new HelixPage(designEditor).showCut();
            }

            public CutHelixCommand(DesignEditor baseEditor, DesignEditor editor) : base(baseEditor) {
                designEditor = editor;
            }
        }

        public static MenuCommand newCutHole(DesignEditor editor) {
            return new CutHoleCommand(editor, editor);
        }

        /// <summary>
        /// Hole command. Before the page opens, it trims the selection down to what a hole can
        /// start from.
        /// </summary>
        public class CutHoleCommand : FlattenMenuCommand {
            public readonly DesignEditor designEditor;

            public override void execute() {
                // Pruning rules for the selection: more than one element clears everything; a
                // single element is kept only if it is a plane, or a face whose underlying face
                // has a normal plane. Example: two picked faces are cleared; one planar face with
                // a normal plane stays selected; one edge is cleared.
                Sequence selected = designEditor.getContext().getCurrentSelectedElements();
                if ((selected != null) && (selected.size() > 1))
                {
                    designEditor.getContext().clearSelection();
                }
                else
                {
                    Object selection = designEditor.getContext().getCurrentFirstSelectedElement();
                    // A null first element is neither a face nor a plane, so an empty selection
                    // also reaches clearSelection.
                    if ( (!(selection is FaceInstance)) && (!(selection is PlaneInstance)) )
                    {
                        designEditor.getContext().clearSelection();
                    }
                    else if ( (selection is FaceInstance) )
                    {
                        FaceInstance faceInstance = (FaceInstance) selection;
                        com.renvonix.topology.IFace face = faceInstance.getFace();
                        // A face instance without an underlying face is cleared the same way as
                        // one whose face has no normal plane.
                        if ((face == null) || (!face.hasNormalPlane()))
                        {
                            designEditor.getContext().clearSelection();
                        }
                    }
                }
                // The hole listener is obtained from the editor rather than constructed here. It
                // is created only after pruning, so it starts from whatever selection survived.
                designEditor.createHoleListener(true);
                bool delayDialogDisplay;
                new HolePage(designEditor, delayDialogDisplay = true).showPage();
            }
            public override bool isRequired() {
                return designEditor.getCurrentDesign().isPart();
            }

            public CutHoleCommand(DesignEditor baseEditor, DesignEditor editor) : base(baseEditor) {
                designEditor = editor;
            }
        }

        public static MenuCommand newCutLoft(DesignEditor editor) {
            return new CutLoftCommand(editor, editor);
        }

        /// <summary>
        /// Cut counterpart of the boss loft command.
        /// </summary>
        public class CutLoftCommand : FlattenMenuCommand {
            public readonly DesignEditor designEditor;

            public override void execute() {
                new LoftListener(getViewer(designEditor));
                new LoftPage(designEditor).showCut();
            }

            public CutLoftCommand(DesignEditor baseEditor, DesignEditor editor) : base(baseEditor) {
                designEditor = editor;
            }
        }

        public static MenuCommand newCutRevolve(DesignEditor editor) {
            return new CutRevolveCommand(editor, editor);
        }

        /// <summary>
        /// Cut counterpart of the boss revolve command.
        /// </summary>
        public class CutRevolveCommand : FlattenMenuCommand {
            public readonly DesignEditor designEditor;

            public override void execute() {
                new RevolveSketchListener(getViewer(designEditor));
                new RevolveSketchPage(designEditor).showCut();
            }

            public CutRevolveCommand(DesignEditor baseEditor, DesignEditor editor) : base(baseEditor) {
                designEditor = editor;
            }
        }

        /// <summary>
        /// Built from page and listener types like the pattern commands, but through
        /// CutShellCommand so that the advanced part modeling gate applies.
        /// </summary>
        public static MenuCommand newCutShell(DesignEditor editor) {
            return new CutShellCommand(editor, java.lang.Class.FromType(typeof(ShellPage)), java.lang.Class.FromType(typeof(ShellListener)));
        }

        /// <summary>
        /// Has no designEditor field and no execute override. Only availability is changed, and
        /// everything else comes from the three-argument FlattenMenuCommand constructor.
        /// </summary>
        public class CutShellCommand : FlattenMenuCommand {
            public override bool isAvailable() {
                if (!ClientContext.getSingleton().mayUseAdvancedPartModeling())
                    return false;
                return base.isAvailable();
            }

            public CutShellCommand(DesignEditor editor, java.lang.Class pageClass, java.lang.Class listenerClass) : base(editor, pageClass, listenerClass) {
            }
        }

        /// <summary>
        /// Scale is another type-configured FlattenMenuCommand with no extra availability gate
        /// here.
        /// </summary>
        public static MenuCommand newScale(DesignEditor editor) {
            return new FlattenMenuCommand(editor, java.lang.Class.FromType(typeof(PartScalePage)), java.lang.Class.FromType(typeof(ScaleListener)));
        }

        public static MenuCommand newCutSweep(DesignEditor editor) {
            return new CutSweepCommand(editor, editor);
        }

        /// <summary>
        /// Cut counterpart of the boss sweep command.
        /// </summary>
        public class CutSweepCommand : FlattenMenuCommand {
            public readonly DesignEditor designEditor;

            public override void execute() {
                new SweepSketchListener(getViewer(designEditor));
                new SweepSketchPage(designEditor).showCut();
            }

            public CutSweepCommand(DesignEditor baseEditor, DesignEditor editor) : base(baseEditor) {
                designEditor = editor;
            }
        }

        public static MenuCommand newFaceAndEdgeTaper(DesignEditor editor) {
            return new FaceAndEdgeTaperCommand(editor, editor);
        }

        /// <summary>
        /// Face and edge taper builds DraftListener and DraftPage and is required only for parts.
        /// </summary>
        public class FaceAndEdgeTaperCommand : FlattenMenuCommand {
            public readonly DesignEditor designEditor;

            public override void execute() {
                new DraftListener(getViewer(designEditor));
                new DraftPage(designEditor).showPage();
            }

            public override bool isRequired() {
                return designEditor.getCurrentDesign().isPart();
            }

            public FaceAndEdgeTaperCommand(DesignEditor baseEditor, DesignEditor editor) : base(baseEditor) {
                designEditor = editor;
            }
        }

        public static MenuCommand newFaceAndEdgeTaperForPopupMenu(DesignEditor editor) {
            return new FaceAndEdgeTaperPopupCommand(editor, editor);
        }

        /// <summary>
        /// Popup copy of the taper command. Its isAvailable applies the same surface-element
        /// refusal and the same part-and-not-flattened rule as the chamfer-edge popup, again
        /// without consulting the base.
        /// </summary>
        public class FaceAndEdgeTaperPopupCommand : FlattenMenuCommand {
            public readonly DesignEditor designEditor;

            public override void execute() {
                new DraftListener(getViewer(designEditor));
                new DraftPage(designEditor).showPage();
            }

            public override bool isRequired() {
                return designEditor.getCurrentDesign().isPart();
            }

            public override bool isAvailable() {
                bool available;
                Object thing = designEditor.getContext().getCurrentFirstSelectedElement();
                if ( (thing is FaceInstance) || (thing is EdgeInstance) || (thing is VertexInstance))
                {
                    if (((TopologyInstance) thing).getSurface() != null)
                        return false;
                }
                available = designEditor.getCurrentDesign().isPart() && !designEditor.getContext().isFlattened();
                return available;
            }

            public FaceAndEdgeTaperPopupCommand(DesignEditor baseEditor, DesignEditor editor) : base(baseEditor) {
                designEditor = editor;
            }
        }

        public static MenuCommand newRemoveFace(DesignEditor editor) {
            return new RemoveFaceCommand(editor, editor);
        }

        /// <summary>
        /// Remove-face command. RemoveFeatureCommand below reuses RemoveFaceListener with a
        /// different page.
        /// </summary>
        public class RemoveFaceCommand : FlattenMenuCommand {
            public readonly DesignEditor designEditor;

            public override void execute() {
                new RemoveFaceListener(getViewer(designEditor));
                new RemoveFacePage(designEditor).showPage();
            }

            public override bool isRequired() {
                return designEditor.getCurrentDesign().isPart();
            }

            public RemoveFaceCommand(DesignEditor baseEditor, DesignEditor editor) : base(baseEditor) {
                designEditor = editor;
            }
        }

        public static MenuCommand newOffsetFace(DesignEditor editor) {
            return new OffsetFaceCommand(editor, editor);
        }

        /// <summary>
        /// Offset-face command. OffsetRadiusCommand below reuses OffsetFaceListener with
        /// OffsetRadiusPage.
        /// </summary>
        public class OffsetFaceCommand : FlattenMenuCommand {
            public readonly DesignEditor designEditor;

            public override void execute() {
                new OffsetFaceListener(getViewer(designEditor));
                new OffsetFacePage(designEditor).showPage();
            }

            public override bool isRequired() {
                return designEditor.getCurrentDesign().isPart();
            }

            public OffsetFaceCommand(DesignEditor baseEditor, DesignEditor editor) : base(baseEditor) {
                designEditor = editor;
            }
        }

        public static MenuCommand newMoveFace(DesignEditor editor) {
            return new MoveFaceCommand(editor, editor);
        }

        /// <summary>
        /// Move-face command. MovePocketCommand below reuses MoveFaceListener with MovePocketPage.
        /// </summary>
        public class MoveFaceCommand : FlattenMenuCommand {
            public readonly DesignEditor designEditor;

            public override void execute() {
                new MoveFaceListener(getViewer(designEditor));
                new MoveFacePage(designEditor).showPage();
            }

            public override bool isRequired() {
                return designEditor.getCurrentDesign().isPart();
            }

            public MoveFaceCommand(DesignEditor baseEditor, DesignEditor editor) : base(baseEditor) {
                designEditor = editor;
            }
        }

        public static MenuCommand newPushPullFace(DesignEditor editor) {
            return new PushPullFaceCommand(editor, editor);
        }

        /// <summary>
        /// Push-pull is part-only through isRequired and available only when the direct-editing
        /// check passes, after which the base decides.
        /// </summary>
        public class PushPullFaceCommand : FlattenMenuCommand {
            public readonly DesignEditor designEditor;

            public override void execute() {
                new PushPullListener(getViewer(designEditor));
                new PushPullPage(designEditor).showPage();
            }

            public override bool isRequired() {
                return designEditor.getCurrentDesign().isPart();
            }

            public override bool isAvailable() {
                if (!ClientContext.getSingleton().mayUseDirectEditing())
                    return false;
                return base.isAvailable();
            }

            public PushPullFaceCommand(DesignEditor baseEditor, DesignEditor editor) : base(baseEditor) {
                designEditor = editor;
            }
        }

        public static MenuCommand newMovePocket(DesignEditor editor) {
            return new MovePocketCommand(editor, editor);
        }

        /// <summary>
        /// Shares MoveFaceListener with MoveFaceCommand but opens MovePocketPage. It is gated on
        /// direct editing like push-pull.
        /// </summary>
        public class MovePocketCommand : FlattenMenuCommand {
            public readonly DesignEditor designEditor;

            public override void execute() {
                new MoveFaceListener(getViewer(designEditor));
                new MovePocketPage(designEditor).showPage();
            }

            public override bool isRequired() {
                return designEditor.getCurrentDesign().isPart();
            }

            public override bool isAvailable() {
                if (!ClientContext.getSingleton().mayUseDirectEditing())
                    return false;
                return base.isAvailable();
            }

            public MovePocketCommand(DesignEditor baseEditor, DesignEditor editor) : base(baseEditor) {
                designEditor = editor;
            }
        }

        public static MenuCommand newRemoveFeature(DesignEditor editor) {
            return new RemoveFeatureCommand(editor, editor);
        }

        /// <summary>
        /// Shares RemoveFaceListener with RemoveFaceCommand but opens RemoveFeaturePage. It is
        /// gated on direct editing.
        /// </summary>
        public class RemoveFeatureCommand : FlattenMenuCommand {
            public readonly DesignEditor designEditor;

            public override void execute() {
                new RemoveFaceListener(getViewer(designEditor));
                new RemoveFeaturePage(designEditor).showPage();
            }

            public override bool isRequired() {
                return designEditor.getCurrentDesign().isPart();
            }

            public override bool isAvailable() {
                if (!ClientContext.getSingleton().mayUseDirectEditing())
                    return false;
                return base.isAvailable();
            }

            public RemoveFeatureCommand(DesignEditor baseEditor, DesignEditor editor) : base(baseEditor) {
                designEditor = editor;
            }
        }

        public static MenuCommand newOffsetRadius(DesignEditor editor) {
            return new OffsetRadiusCommand(editor, editor);
        }

        /// <summary>
        /// Shares OffsetFaceListener with OffsetFaceCommand but opens OffsetRadiusPage. It is gated
        /// on direct editing.
        /// </summary>
        public class OffsetRadiusCommand : FlattenMenuCommand {
            public readonly DesignEditor designEditor;

            public override void execute() {
                new OffsetFaceListener(getViewer(designEditor));
                new OffsetRadiusPage(designEditor).showPage();
            }

            public override bool isRequired() {
                return designEditor.getCurrentDesign().isPart();
            }

            public override bool isAvailable() {
                if (!ClientContext.getSingleton().mayUseDirectEditing())
                    return false;
                return base.isAvailable();
            }

            public OffsetRadiusCommand(DesignEditor baseEditor, DesignEditor editor) : base(baseEditor) {
                designEditor = editor;
            }
        }

        public static MenuCommand newInsertCatalogFeature(DesignEditor editor) {
            return new InsertCatalogFeatureCommand(editor, editor);
        }

        /// <summary>
        /// Insert catalog feature: a listener-then-page command required only for parts.
        /// </summary>
        public class InsertCatalogFeatureCommand : FlattenMenuCommand {
            public readonly DesignEditor designEditor;

            public override void execute() {
                new InsertCatalogFeatureListener(getViewer(designEditor));
                new InsertCatalogFeaturePage(designEditor).showPage();
            }

            public override bool isRequired() {
                return designEditor.getCurrentDesign().isPart();
            }

            public InsertCatalogFeatureCommand(DesignEditor baseEditor, DesignEditor editor) : base(baseEditor) {
                designEditor = editor;
            }
        }

        public static MenuCommand newExportCatalogFeature(DesignEditor editor) {
            return new ExportCatalogFeatureCommand(editor, editor);
        }

        /// <summary>
        /// Export catalog feature is the one part command here that opens its page without creating
        /// a listener first.
        /// </summary>
        public class ExportCatalogFeatureCommand : FlattenMenuCommand {
            public readonly DesignEditor designEditor;

            public override void execute() {
                new ExportCatalogFeaturePage(designEditor).showPage();
            }

            public override bool isRequired() {
                return designEditor.getCurrentDesign().isPart();
            }

            public ExportCatalogFeatureCommand(DesignEditor baseEditor, DesignEditor editor) : base(baseEditor) {
                designEditor = editor;
            }
        }

        public static MenuCommand newFilletEdge(DesignEditor editor) {
            return new FilletEdgeCommand(editor, editor);
        }

        /// <summary>
        /// Fillet from the main menu, required for parts. Its popup twin follows.
        /// </summary>
        public class FilletEdgeCommand : FlattenMenuCommand {
            public readonly DesignEditor designEditor;

            public override void execute() {
                new FilletListener(getViewer(designEditor));
                new FilletPage(designEditor).showPage();
            }

            public override bool isRequired() {
                return designEditor.getCurrentDesign().isPart();
            }

            public FilletEdgeCommand(DesignEditor baseEditor, DesignEditor editor) : base(baseEditor) {
                designEditor = editor;
            }
        }

        public static MenuCommand newFilletEdgeForPopupMenu(DesignEditor editor) {
            return new FilletEdgePopupCommand(editor, editor);
        }

        /// <summary>
        /// Popup copy of the fillet command. Its isAvailable matches the chamfer-edge popup:
        /// surface elements are refused, then the design must be an unflattened part.
        /// </summary>
        public class FilletEdgePopupCommand : FlattenMenuCommand {
            public readonly DesignEditor designEditor;

            public override void execute() {
                new FilletListener(getViewer(designEditor));
                new FilletPage(designEditor).showPage();
            }

            public override bool isRequired() {
                return designEditor.getCurrentDesign().isPart();
            }

            public override bool isAvailable() {
                bool available;
                Object thing = designEditor.getContext().getCurrentFirstSelectedElement();
                if ( (thing is FaceInstance) || (thing is EdgeInstance) || (thing is VertexInstance))
                {
                    if (((TopologyInstance) thing).getSurface() != null)
                        return false;
                }
                available = designEditor.getCurrentDesign().isPart() && !designEditor.getContext().isFlattened();
                return available;
            }

            public FilletEdgePopupCommand(DesignEditor baseEditor, DesignEditor editor) : base(baseEditor) {
                designEditor = editor;
            }
        }

        public static MenuCommand newInsertAnotherInstance(DesignEditor editor) {
            return new InsertAnotherInstanceCommand(editor);
        }

        /// <summary>
        /// Inserts another instance of the version behind the one selected instance in an assembly.
        /// It derives from MenuCommand, not FlattenMenuCommand, so all availability logic is its
        /// own.
        /// </summary>
        public class InsertAnotherInstanceCommand : MenuCommand {
            public readonly DesignEditor designEditor;

            public override void execute() {
                // execute relies on getSelectedVersion returning a pair. isAvailable returns false
                // whenever that pair would be null, so the menu should not run this without one.
                Pair selected = getSelectedVersion();
                RepositoryVersionReference rvr = (RepositoryVersionReference) selected.first;
                java.lang.Integer context = (java.lang.Integer) selected.second;
                // The session has the final say. When it refuses the version, a localized error
                // naming the item is shown and no listener is created.
                if (!designEditor.getCurrentSession().canInsertVersion(rvr)) {
                    string message = LString.getLocalizedString("MSG_UNABLE_TO_INSERT", rvr.getItemName());
                    FlatMessageBox.show(message, LString.getLocalizedString("ERROR"), 16);
                }
                else {
                    // The single version is wrapped in a one-element sequence and handed to
                    // DuplicateListener together with the configuration ID from the pair. The
                    // listener object is not kept.
                    Sequence rvrs = new com.fenvovio.jgl.Array();
                    rvrs.add(rvr);
                    DuplicateListener duplicateListener = new DuplicateListener(designEditor.getActiveSceneViewer(), rvrs, context, designEditor);
                }
            }

            /// <summary>
            /// Checks run in order: inside a design Boolean context a blank inclusion is refused;
            /// an instance from outside the current design is refused by the helper; then the
            /// element must resolve to a design instance whose configuration is not missing;
            /// finally exactly one valid instance must give a version.
            /// </summary>
            public override bool isAvailable() {
                Object element = designEditor.getContext().getCurrentFirstSelectedElement();
                if ((designEditor.getContext().getIsDesignBooleanContext()) && (FeatureCommandFactory.isDesignBooleanBlankInclusionSelected(element)))
                {
                    return false;
                }
                else if (FeatureCommandFactory.isNonDesignBooleanInclusionSelected(designEditor))
                {
                    return false;
                }

                DesignInstance selection = null;
                if (element is DesignInstance) {
                    selection = (DesignInstance) element;
                }
                else if (element is TopologyInstance) {
                    // A selected face, edge or vertex stands for the part that owns it, so picking
                    // geometry on a part works like picking the part.
                    selection = ((TopologyInstance) element).getPart();
                }
                if ((selection == null) || (selection.isMissingConfiguration()))
                {
                    return false;
                }

                // we must have only one instance (valid DesignInstance) selected
                return getSelectedVersion() != null;
            }

            public override bool isRequired() {
                return designEditor.getCurrentDesign().isAssembly();
            }

            /// <summary>
            /// Returns the selected instance's version and configuration ID as a pair, or null. It
            /// needs exactly one selected element, of DesignInstance or TopologyInstance kind,
            /// whose instance has an owning inclusion. Example: one face of an included part gives
            /// that part's version; two selected parts, a plain plane, or an instance with no owner
            /// give null.
            /// </summary>
            private Pair getSelectedVersion() {
                DesignContext context = designEditor.getContext();
                Object selected = context.getCurrentFirstSelectedElement();
                if (context.countCurrentSelectedElements() == 1) {
                    DesignInstance instance;
                    if (selected is DesignInstance) {
                        instance = (DesignInstance) selected;
                    }
                    else if (selected is TopologyInstance) {
                        instance = ((TopologyInstance) selected).getPart();
                    }
                    else {
                        return null;
                    }
                    InclusionInstance owner = instance.getOwner();
                    if (owner != null) {
                        return new Pair(instance.getVersion(), instance.getConfigurationID());
                    }
                }
                return null;
            }

            /// <summary>
            /// Uses the editor's selection alerter, so the item's state is refreshed when the
            /// selection changes.
            /// </summary>
            public override Alerter getAlerter() {
                return designEditor.getSelectionAlerter();
            }

            public InsertAnotherInstanceCommand(DesignEditor editor) {
                designEditor = editor;
            }
        }

        /// <summary>
        /// Shorthand for the two-argument overload with false.
        /// </summary>
        public static MenuCommand newInsertDesign(DesignEditor editor) {
            return newInsertDesign(editor, false);
        }

        public static MenuCommand newInsertDesign(DesignEditor editor, bool ignoreDialogPlacement) {
            // The busy-body context is read from the root session when the command is built, not
            // when it runs. The command reuses that object for every later execute.
            IBusyBodyContextObject busyBodyObject = editor.getCurrentSession().getRootSession().getBusyBodyContext();
            return new InsertDesignCommand(editor, busyBodyObject);
        }

        public class InsertDesignCommand : MenuCommand {
            public readonly IBusyBodyContextObject busyBodyContext;
            public readonly DesignEditor designEditor;

            /// <summary>
            /// Lets the user pick designs in an open dialog, with the predicate deciding and
            /// collecting each accepted version, then places whatever was accepted. The unique-part
            /// check comes last, after the location listener is set up.
            /// </summary>
            public override void execute() {
                // This sequence is shared with the predicate, which fills it during the dialog.
                // Example: if the predicate accepts two versions and rejects one, two versions
                // reach InsertLocationListener together.
                Sequence rvrs = new com.fenvovio.jgl.Array();
                // Exceptions from the dialog are wrapped into a throwable and sent to the problem
                // reporter instead of propagating. The finally block resets the root session's
                // loading status and terminates the busy-body context on every path.
                try
                {
                    OpenDialogHelper openDialogHelper = new OpenDialogHelper(designEditor, new InsertDesignPredicate(this, rvrs));
                    openDialogHelper.setTitle(LString.getLocalizedString("Insert_Part_Subassembly"));
                    openDialogHelper.setFilter(LString.getLocalizedString("DLG_OpenDesign_Drawing"));
                    openDialogHelper.showDialog();
                }
                catch (Exception e)
                {
                    java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
                    ApplicationContext.getSingleton().getProblemReporter().report(throwable);
                }
                finally
                {
                    designEditor.getCurrentSession().getRootSession().resetLoadingStatus();
                    BusyBodyManager.terminate(busyBodyContext);
                }

                // Nothing is placed when no version was accepted. The location listener receives
                // null where the duplicate command passes a configuration ID.
                if (rvrs.size() > 0) {
                    InsertLocationListener insertLocationListener = new InsertLocationListener(designEditor.getActiveSceneViewer(), rvrs, null, designEditor);
                }
                // The constituent change map of the root session is reset whether or not anything
                // was inserted.
                designEditor.getCurrentSession().getRootSession().resetConstituentChangeMap();

                checkLicenseKeyForAssemblyRestriction(designEditor);
            }

            public override bool isAvailable() {
                return designEditor.getCurrentDesign().isAssembly();
            }

            public override bool isRequired() {
                return designEditor.getCurrentDesign().isAssembly();
            }

            public InsertDesignCommand(DesignEditor editor, IBusyBodyContextObject busyBody) {
                designEditor = editor;
                busyBodyContext = busyBody;
            }

            /// <summary>
            /// Dialog predicate that preloads and accepts versions for insertion. It writes into
            /// the sequence owned by the command that created it. Its begin and end hooks do
            /// nothing.
            /// </summary>
            public class InsertDesignPredicate : IVersionThumbnailPredicate
            {
                private InsertDesignCommand owner;
                public readonly Sequence versions;

                public void beginExecution()
                {
                }

                public void endExecution()
                {
                }

                /// <summary>
                /// Returns true only when the repository sub-session preloads and the session
                /// allows inserting the version. The busy-body context is started, consumed twice
                /// and stopped around the work for both outcomes.
                /// </summary>
                public bool execute(RepositoryVersionReference rvr)
                {
                    IDesignSession designSession = owner.designEditor.getCurrentSession();
                    
                    BusyBodyManager.start(owner.busyBodyContext, new int[] { 15, 85 });
                    BusyBodyManager.consume(owner.busyBodyContext);
                    bool versionAccepted = false;
                    // The && stops early, so canInsertVersion is asked only after a successful
                    // preload.
                    if ((((ClientShell) owner.designEditor.getCommandShell()).preloadRepositorySubSession(rvr, designSession, false, false)) && (designSession.canInsertVersion(rvr))) {
                        versions.add(rvr);
                        // The sub-session for the version is reached from the root session, the
                        // same place the preload above is asked to put it.
                        IDesignSession subSession = (IDesignSession)designSession.getRootSession().getSubSessionForVersion(rvr);
                        IDesignWorkspace designWorkspace = subSession.getWorkspace();
                        IDesign rootDesign = designWorkspace.getOwnedDesign();
                        // For a part, the body is loaded for the light workspace at the ID of its
                        // active configuration. An assembly is accepted without this step.
                        if ((rootDesign is IDesignPart))
                        {
                            java.lang.Integer configurationID = rootDesign.getActiveConfiguration().getId();
                            subSession.loadBodyForLightWorkspace(configurationID);
                        }
                        versionAccepted = true;
                    }
                    BusyBodyManager.consume(owner.busyBodyContext);
                    BusyBodyManager.stop(owner.busyBodyContext);
                    bool rc = versionAccepted;

                    return rc;
                }

                public InsertDesignPredicate(InsertDesignCommand command, Sequence insertedVersions)
                {
                    owner = command;
                    versions = insertedVersions;
                }
            }
        }

        public static MenuCommand newInsertNewAssembly(DesignEditor editor) {
            return new InsertNewAssemblyCommand(editor);
        }

        public class InsertNewAssemblyCommand : MenuCommand {
            public readonly DesignEditor designEditor;

            /// <summary>
            /// Creates an empty assembly inclusion in the current assembly and moves editing into
            /// it. The part and sheet-metal commands below follow the same steps with their own
            /// creation call and name counter.
            /// </summary>
            public override void execute() {
                try {
                    // The viewer is returned to its default listener before anything else, so no
                    // other listener stays active while the new assembly is created.
                    designEditor.getActiveSceneViewer().activateDefaultListener();
                    ClientContext clientContext = ClientContext.getSingleton();
                    // The name comes from the shell. The second argument is false here, where the
                    // new-part command passes true.
                    string name = ((ClientShell) designEditor.getCommandShell()).getNextNewDesignName(FeatureCommandFactory.getContext(designEditor), false);
                    // A null name ends the work without creating an inclusion. The else branch
                    // then steps back the shell's next-new-assembly number.
                    if (name != null) {
                        IDesignInclusion include = designEditor.getCurrentSession().newEmptyAssemblyInclusion(clientContext.getUserProfile(), name, null);
                        DesignContext context = designEditor.getContext();
                        Sequence inclusionPath = context.findInclusionPath(context.getCurrentDesign());
                        // The cast needs the current design to be an assembly, which isAvailable
                        // requires before the item can run.
                        IDesignAssembly currentDesign = (IDesignAssembly) context.getCurrentDesign().getDesign();
                        Sequence inclusions = currentDesign.getInclusions();
                        // The new inclusion's position in the current assembly's inclusion list
                        // becomes the last step of the path.
                        int index = inclusions.indexOf(include);
                        // A null path means the design being edited is the top level, so the path
                        // starts empty.
                        if (inclusionPath == null)
                            inclusionPath = new com.fenvovio.jgl.Array();
                        // Example: an inclusion path of [2] with the new inclusion at index 5
                        // becomes [2, 5], which addresses the new assembly inside the currently
                        // edited one.
                        inclusionPath.pushBack(new java.lang.Integer(index));
                        // The edit context is switched into the new inclusion before the
                        // unique-part check runs. The check counts from the root session, so the
                        // switch does not change what it counts.
                        context.changeCurrentContextOfEdit(inclusionPath, true);
                        checkLicenseKeyForAssemblyRestriction(designEditor);
                    }
                    else
                    {
                        ((ClientShell)designEditor.getCommandShell()).decrementNextNewAssemblyNumber();
                    }
                }
                catch (Exception e) {
                    // Any failure is wrapped and sent to the problem reporter rather than
                    // rethrown.
                    java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
                    ApplicationContext.getSingleton().getProblemReporter().report(throwable);
                }
            }

            public override bool isAvailable() {
                return designEditor.getCurrentDesign().isAssembly();
            }

            public override bool isRequired() {
                return designEditor.getCurrentDesign().isAssembly();
            }

            public InsertNewAssemblyCommand(DesignEditor editor) {
                designEditor = editor;
            }
        }

        public static MenuCommand newInsertNewPart(DesignEditor editor) {
            return new InsertNewPartCommand(editor);
        }

        public class InsertNewPartCommand : MenuCommand {
            public readonly DesignEditor designEditor;

            /// <summary>
            /// Same steps as the new-assembly command, but creates an empty part inclusion and asks
            /// for the name with true as the second argument.
            /// </summary>
            public override void execute() {
                try {
                    DesignContext designContext = designEditor.getContext();
                    designEditor.getActiveSceneViewer().activateDefaultListener();
                    ClientContext clientContext = ClientContext.getSingleton();
                    string name = ((ClientShell) designEditor.getCommandShell()).getNextNewDesignName(designContext, true);
                    if (name != null) {
                        IDesignInclusion include = designEditor.getCurrentSession().newEmptyPartInclusion(clientContext.getUserProfile(), name, null);
                        Sequence inclusionPath = designContext.findInclusionPath(designContext.getCurrentDesign());
                        IDesignAssembly currentDesign = (IDesignAssembly) designContext.getCurrentDesign().getDesign();
                        Sequence inclusions = currentDesign.getInclusions();
                        int index = inclusions.indexOf(include);
                        if (inclusionPath == null)
                            inclusionPath = new com.fenvovio.jgl.Array();
                        inclusionPath.pushBack(new java.lang.Integer(index));
                        designContext.changeCurrentContextOfEdit(inclusionPath, true);
                        checkLicenseKeyForAssemblyRestriction(designEditor);
                    }
                    else
                    {
                        ((ClientShell)designEditor.getCommandShell()).decrementNextNewPartNumber();
                    }
                }
                catch (Exception e) {
                    java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
                    ApplicationContext.getSingleton().getProblemReporter().report(throwable);
                }
            }

            public override bool isAvailable() {
                return designEditor.getCurrentDesign().isAssembly();
            }

            public override bool isRequired() {
                return designEditor.getCurrentDesign().isAssembly();
            }

            public InsertNewPartCommand(DesignEditor editor) {
                designEditor = editor;
            }
        }

        public static MenuCommand newInsertNewSheetMetalPart(DesignEditor editor) {
            return new InsertNewSheetMetalPartCommand(editor);
        }

        public class InsertNewSheetMetalPartCommand : MenuCommand {
            public readonly DesignEditor designEditor;

            /// <summary>
            /// Same steps as the new-part command, but takes its name from getNextNewSMPartName and
            /// creates a sheet-metal inclusion. On a null name it steps back the sheet-metal
            /// counter.
            /// </summary>
            public override void execute() {
                try {
                    DesignContext designContext = designEditor.getContext();
                    designEditor.getActiveSceneViewer().activateDefaultListener();
                    ClientContext clientContext = ClientContext.getSingleton();
                    string name = ((ClientShell) designEditor.getCommandShell()).getNextNewSMPartName(designContext);
                    if (name != null) {
                        IDesignInclusion include = designEditor.getCurrentSession().newEmptySheetMetalInclusion(clientContext.getUserProfile(), name, null);
                        Sequence inclusionPath = designContext.findInclusionPath(designContext.getCurrentDesign());
                        IDesignAssembly currentDesign = (IDesignAssembly) designContext.getCurrentDesign().getDesign();
                        Sequence inclusions = currentDesign.getInclusions();
                        int index = inclusions.indexOf(include);
                        if (inclusionPath == null)
                            inclusionPath = new com.fenvovio.jgl.Array();
                        inclusionPath.pushBack(new java.lang.Integer(index));
                        designContext.changeCurrentContextOfEdit(inclusionPath, true);
                        checkLicenseKeyForAssemblyRestriction(designEditor);
                    }
                    else
                    {
                        ((ClientShell)designEditor.getCommandShell()).decrementNextNewSMPartNumber();
                    }
                }
                catch (Exception e) {
                    java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
                    ApplicationContext.getSingleton().getProblemReporter().report(throwable);
                }
            }

            public override bool isAvailable() {
                // sheet metal support not active if false
                return designEditor.getCurrentDesign().isAssembly() && ClientContext.getSingleton().mayUseSheetMetal();
            }

            public override bool isRequired() {
                // isRequired repeats the sheet-metal check, so without that capability the item is
                // neither required nor available.
                return designEditor.getCurrentDesign().isAssembly() && ClientContext.getSingleton().mayUseSheetMetal();
            }

            public InsertNewSheetMetalPartCommand(DesignEditor editor) {
                designEditor = editor;
            }
        }

        public static MenuCommand newInterferences(DesignEditor editor) {
            return new InterferencesCommand(editor);
        }

        /// <summary>
        /// Interference check between bodies of an assembly: listener then page, available and
        /// required only for assemblies.
        /// </summary>
        public class InterferencesCommand : MenuCommand {
            public readonly DesignEditor designEditor;

            public override void execute() {
                new InterferenceListener(getViewer(designEditor));
                new InterferencePage(designEditor).showPage();
            }

            public override bool isAvailable() {
                return designEditor.getCurrentDesign().isAssembly();
            }

            public override bool isRequired() {
                return designEditor.getCurrentDesign().isAssembly();
            }

            public InterferencesCommand(DesignEditor editor) {
                designEditor = editor;
            }
        }

        public static MenuCommand newAssemblyBoolean(DesignEditor editor) {
            return new AssemblyBooleanCommand(editor);
        }

        /// <summary>
        /// Assembly Boolean opens its own listener and page. It overrides availability but not
        /// isRequired.
        /// </summary>
        public class AssemblyBooleanCommand : MenuCommand {
            public readonly DesignEditor designEditor;

            public override void execute() {
                new AssemblyBooleanListener(getViewer(designEditor));
                new AssemblyBooleanPage(designEditor).showPage();
            }

            public override bool isAvailable() {
                return designEditor.getCurrentDesign().isAssembly();
            }

            public AssemblyBooleanCommand(DesignEditor editor) {
                designEditor = editor;
            }
        }

        public static MenuCommand newSectioningView(DesignEditor editor) {
            return new SectioningViewCommand(editor);
        }

        /// <summary>
        /// Opens the sectioning page, first dropping the current section view when the command
        /// reports itself active.
        /// </summary>
        public class SectioningViewCommand : MenuCommand {
            public readonly DesignEditor designEditor;

            public override void execute() {
                // isActive is not overridden in this class, so the inherited result decides
                // whether the current section view is cleared.
                if(isActive()) {
                    designEditor.getCurrentSession().setCurrentSectionView(null);
                }
                new SectioningListener(getViewer(designEditor));
                new SectioningPage(designEditor).showPage();
            }

            public override Alerter getAlerter() {
                return getViewer(designEditor).getAlerter();
            }

            public override bool isAvailable() {
                CollaborationContext collaborationContext = designEditor.getCollaborationContext();
                DesignInstance currentDesign = FeatureCommandFactory.getContext(designEditor).getCurrentDesign();
                // A collaborator must hold the baton, or collaboration must be absent. An assembly
                // always passes; any other current design is cast to PartInstance and passes only
                // if its part has a solid body.
                bool available = ((collaborationContext == null) || (collaborationContext.isBatonHolder())) && (currentDesign.isAssembly() || 
                    (((PartInstance) currentDesign).getPart().getSolidBody() != null));
                return available;
            }

            public SectioningViewCommand(DesignEditor editor) {
                designEditor = editor;
            }
        }

        public static MenuCommand newViewSectioning(DesignEditor editor) {
            return new ViewSectioningCommand(editor);
        }

        /// <summary>
        /// Stateful toggle that turns the selected section view on or off for the session.
        /// </summary>
        public class ViewSectioningCommand : MenuCommand {
            public readonly DesignEditor designEditor;

            public override void execute() {
                // When active, the section view is cleared. Otherwise it is set only when the
                // first selected element is a DesignSectionView; any other selection changes
                // nothing.
                if(isActive()) {
                    designEditor.getCurrentSession().setCurrentSectionView(null);
                }
                else {
                    Object selection = designEditor.getContext().getCurrentFirstSelectedElement();
                    if ((selection is DesignSectionView)) {
                        designEditor.getCurrentSession().setCurrentSectionView((DesignSectionView) selection);
                    }
                }
                // The viewer is invalidated and its alerter notified on every path, so the display
                // and the item's active state are refreshed.
                getViewer(designEditor).invalidate();
                getAlerter().noteChanges();
            }

            public override Alerter getAlerter() {
                return getViewer(designEditor).getAlerter();
            }

            public override bool isStateful() {
                return true;
            }

            /// <summary>
            /// Active means sectioning is on and the design's current section view equals the first
            /// selected element. Selecting a different view therefore makes the item inactive, and
            /// executing it then switches to that view.
            /// </summary>
            public override bool isActive() {
                Object selection = designEditor.getContext().getCurrentFirstSelectedElement();
                IDesign currentDesign = designEditor.getCurrentDesign().getDesign();
                bool active = currentDesign.getIsSectioning();
                active = active && currentDesign.getCurrentSectionView().Equals(selection);
                return active;
            }

            public override bool isAvailable() {
                CollaborationContext collaborationContext = designEditor.getCollaborationContext();
                // Only the collaboration state is checked here. Whether a section view is selected
                // matters only inside execute.
                return ((collaborationContext == null) || (collaborationContext.isBatonHolder()));
            }

            public ViewSectioningCommand(DesignEditor editor) {
                designEditor = editor;
            }
        }

        public static MenuCommand newPrecisePlacement(DesignEditor editor) {
            return new PrecisePlacementCommand(editor);
        }

        /// <summary>
        /// Precise placement of assembly members: listener then page, assembly only.
        /// </summary>
        public class PrecisePlacementCommand : MenuCommand {
            public readonly DesignEditor designEditor;

            public override void execute() {
                new PrecisePlacementListener(getViewer(designEditor));
                new PrecisePlacementPage(designEditor).showPage();
            }

            public override bool isAvailable() {
                return designEditor.getCurrentDesign().isAssembly();
            }

            public override bool isRequired() {
                return designEditor.getCurrentDesign().isAssembly();
            }

            public PrecisePlacementCommand(DesignEditor editor) {
                designEditor = editor;
            }
        }

        public static MenuCommand newMateDesigns(DesignEditor editor) {
            return new MateDesignsCommand(editor);
        }

        /// <summary>
        /// Mate designs: listener then page, assembly only.
        /// </summary>
        public class MateDesignsCommand : MenuCommand {
            public readonly DesignEditor designEditor;

            public override void execute() {
                new MateDesignsListener(getViewer(designEditor));
                new MateDesignsPage(designEditor).showPage();
            }

            public override bool isAvailable() {
                return designEditor.getCurrentDesign().isAssembly();
            }

            public override bool isRequired() {
                return designEditor.getCurrentDesign().isAssembly();
            }

            public MateDesignsCommand(DesignEditor editor) {
                designEditor = editor;
            }
        }

        public static MenuCommand newAutoAssembly(DesignEditor editor) {
            return new AutoAssemblyCommand(editor);
        }

        /// <summary>
        /// Starts automatic assembly by creating its listener on the active viewer. execute repeats
        /// the assembly test itself, so nothing happens when run on a part.
        /// </summary>
        public class AutoAssemblyCommand : MenuCommand {
            public readonly DesignEditor designEditor;

            public override void execute() {
                if (designEditor.getCurrentDesign().isAssembly()) {
                    new AutoAssemblyListener(designEditor.getActiveSceneViewer());
                }
            }

            /// <summary>
            /// Active while the viewer's current listener is an AutoAssemblyListener. The item's
            /// state therefore follows the listener and not a stored flag.
            /// </summary>
            public override bool isActive() {
                return getViewer(designEditor).getCurrentListener() is AutoAssemblyListener;
            }

            public override bool isAvailable() {
                return designEditor.getCurrentDesign().isAssembly();
            }

            public override Alerter getAlerter() {
                return designEditor.getChangeAlerter();
            }

            public AutoAssemblyCommand(DesignEditor editor) {
                designEditor = editor;
            }
        }

        public static MenuCommand newLookAtView(DesignEditor editor) {
            return new LookAtViewCommand(editor);
        }

        /// <summary>
        /// Look-at view opens its listener and page outside both sketch modes.
        /// </summary>
        public class LookAtViewCommand : MenuCommand {
            public readonly DesignEditor designEditor;

            public override void execute() {
                new LookAtViewListener(getViewer(designEditor));
                new LookAtViewPage(designEditor).showPage();
            }

            public override bool isAvailable() {
                return !designEditor.isSketching() && !designEditor.isSketchingXYZ();
            }

            public override Alerter getAlerter() {
                return getViewer(designEditor).getAlerter();
            }

            public LookAtViewCommand(DesignEditor editor) {
                designEditor = editor;
            }
        }

        public static MenuCommand newReorientToWrkPlane(DesignEditor editor) {
            return new ReorientToWorkPlaneCommand(editor);
        }

        /// <summary>
        /// Turns the view to look straight at the active sketch plane, then zooms to fit. It does
        /// nothing outside a sketch.
        /// </summary>
        public class ReorientToWorkPlaneCommand : MenuCommand {
            public readonly DesignEditor designEditor;

            public override void execute() {
                if(designEditor.isSketching() || designEditor.isSketchingXYZ()) {
                    DesignSceneViewer viewer = designEditor.getActiveSceneViewer();
                    // View changes are bracketed by startChangingView and stopChangingView, and
                    // zoomToFit runs inside the bracket.
                    viewer.startChangingView();
                    PlaneXYZ plane = null;
                    // A 2D sketch gives its display plane through the block listener's sketch
                    // context, while an XYZ sketch gives the working plane of its own context. The
                    // block listener cast assumes sketching is active.
                    if (designEditor.isSketching()) {
                        SketchContext curContext = (SketchContext)((SketchListener)designEditor.getBlockListener()).getContext();
                        plane = curContext.getDisplayPlane();
                    }
                    else {
                        SketchXYZContext curContext = designEditor.getSketchXYZContext();
                        plane = curContext.getWorkingPlane();
                    }
                    VectorXYZ planeToUse = plane.normal;
                    TransformXYZ trans = viewer.getActiveCanvas().getSceneTransform();
                    // The scene transform is inverted and its third row (m20, m21, m22) is used as
                    // the viewing axis in model coordinates, the vector compared with the plane
                    // normal.
                    trans = trans.invert();
                    VectorXYZ viewNormal = new VectorXYZ(trans.m20,trans.m21,trans.m22);
                    // When the view already lies along the normal within the 0.0087 tolerance, the
                    // flag is true for a positive dot product. The other branch uses the opposite
                    // test, true for a negative one.
                    if (viewNormal.isParallel(planeToUse,0.0087)) {
                        // The third argument is true only for a 2D sketch. An XYZ sketch passes
                        // false.
                        viewer.showNormalToPlane(plane,viewNormal.dotProduct(planeToUse) > 0,designEditor.isSketching());
                    }
                    else {
                        viewer.showNormalToPlane(plane, viewNormal.dotProduct(planeToUse) < 0, designEditor.isSketching());
                    }
                    viewer.zoomToFit();
                    viewer.stopChangingView();
                }
            }

            public override bool isAvailable() {
                return designEditor.isSketching() || designEditor.isSketchingXYZ();
            }

            public override Alerter getAlerter() {
                return getViewer(designEditor).getAlerter();
            }

            public ReorientToWorkPlaneCommand(DesignEditor editor) {
                designEditor = editor;
            }
        }
        public static MenuCommand newIsoReorientToWrkPlane(DesignEditor editor) {
            return new IsoReorientToWorkPlaneCommand(editor);
        }

        /// <summary>
        /// Turns the view to an isometric direction over the sketch plane. Repeated runs on an
        /// already-isometric view step through the four directions around the normal.
        /// </summary>
        public class IsoReorientToWorkPlaneCommand : MenuCommand {
            public readonly DesignEditor designEditor;

            public override void execute() {
                if(designEditor.isSketching() || designEditor.isSketchingXYZ()) {
                    DesignSceneViewer viewer = designEditor.getActiveSceneViewer();
                    viewer.startChangingView();
                    PlaneXYZ plane = null;
                    if (designEditor.isSketching()) {
                        SketchContext curContext = (SketchContext)((SketchListener)designEditor.getBlockListener()).getContext();
                        plane = curContext.getDisplayPlane();
                    }
                    else {
                        SketchXYZContext curContext = designEditor.getSketchXYZContext();
                        plane = curContext.getWorkingPlane();
                    }
                    // The plane's u, v and normal vectors are normalized, then summed with sign
                    // changes into four diagonals: u+v+n, -u+v+n, -u-v+n and u-v+n. Example: with
                    // u=(1,0,0), v=(0,1,0), n=(0,0,1), these are (1,1,1), (-1,1,1), (-1,-1,1) and
                    // (1,-1,1).
                    VectorXYZ planeUU = plane.getUvector().normalize();
                    VectorXYZ planeVV = plane.getVvector().normalize();
                    VectorXYZ planeVp = plane.normal.normalize();
                    VectorXYZ plane1 = planeUU.add(planeVV.add(planeVp));
                    VectorXYZ plane2 = planeUU.negate().add(planeVV.add(planeVp));
                    VectorXYZ plane3 = planeUU.negate().add(planeVV.negate().add(planeVp));
                    VectorXYZ plane4 = planeUU.add(planeVV.negate().add(planeVp));
                    TransformXYZ trans = viewer.getActiveCanvas().getSceneTransform();
                    trans = trans.invert();
                    // Same viewing-axis extraction as the plain reorient command: the third row of
                    // the inverted scene transform.
                    VectorXYZ viewNormal = new VectorXYZ(trans.m20,trans.m21,trans.m22);
                    VectorXYZ planeToUse = null;
                    // The diagonals are tested in order 1 to 4 with the same 0.0087 tolerance, and
                    // the first one found parallel to the view is taken.
                    if (viewNormal.isParallel(plane1,0.0087)) {
                        planeToUse = plane1;
                    }
                    else if (viewNormal.isParallel(plane2,0.0087)) {
                        planeToUse = plane2;
                    }
                    else if (viewNormal.isParallel(plane3,0.0087)) {
                        planeToUse = plane3;
                    }
                    else if (viewNormal.isParallel(plane4,0.0087)) {
                        planeToUse = plane4;
                    }
                    if (planeToUse != null) {
                        // The flip flag is computed from the current diagonal, before it is
                        // replaced by the next one.
                        bool flipFlag = viewNormal.dotProduct(planeToUse) < 0;
                        // Reference equality works because planeToUse always holds one of the four
                        // diagonal objects. The step goes 1 to 2, 2 to 3, 3 to 4 and 4 back to 1.
                        if (planeToUse == plane1)
                            planeToUse = plane2;
                        else if (planeToUse == plane2)
                            planeToUse = plane3;
                        else if (planeToUse == plane3)
                            planeToUse = plane4;
                        else
                            planeToUse = plane1;
                        // The second direction of the iso plane is n × diagonal. Example:
                        // n=(0,0,1) with diagonal (-1,1,1) gives (-1,-1,0). The plane is built
                        // from the sketch origin, the diagonal and that product.
                        VectorXYZ planeToUseNormal = planeVp.crossProduct(planeToUse);
                        PlaneXYZ isoPlane = new PlaneXYZ(plane.origin,planeToUse,planeToUseNormal);
                        viewer.showNormalToPlane(isoPlane,flipFlag,false);
                    }
                    else {
                        // When no diagonal is parallel, the one with the largest absolute dot
                        // product with the view axis is chosen. Strict > keeps the earlier one on
                        // ties. Example: values 0.2, 0.9, 0.9, 0.1 choose diagonal 2.
                        planeToUse = plane1;
                        double cos1 = System.Math.Abs(viewNormal.dotProduct(plane1));
                        double cos2 = System.Math.Abs(viewNormal.dotProduct(plane2));
                        if (cos2 > cos1) {
                            cos1 = cos2;
                            planeToUse = plane2;
                        }
                        cos2 = System.Math.Abs(viewNormal.dotProduct(plane3));
                        if (cos2 > cos1) {
                            cos1 = cos2;
                            planeToUse = plane3;
                        }
                        cos2 = System.Math.Abs(viewNormal.dotProduct(plane4));
                        if (cos2 > cos1) {
                            planeToUse = plane4;
                        }
                        VectorXYZ planeToUseNormal = planeVp.crossProduct(planeToUse);
                        PlaneXYZ isoPlane = new PlaneXYZ(plane.origin,planeToUse,planeToUseNormal);
                        // The flag is true when the dot product is zero or negative, and false
                        // only when the view axis and the chosen diagonal point the same way.
                        viewer.showNormalToPlane(isoPlane,!(viewNormal.dotProduct(planeToUse) > 0),false);
                    }

                    viewer.zoomToFit();
                    viewer.stopChangingView();
                }
            }

            public override bool isAvailable() {
                return designEditor.isSketching() || designEditor.isSketchingXYZ();
            }

            public override Alerter getAlerter() {
                return getViewer(designEditor).getAlerter();
            }

            public IsoReorientToWorkPlaneCommand(DesignEditor editor) {
                designEditor = editor;
            }
        }

        public static MenuCommand newCheckBody(DesignEditor editor) {
            return new CheckBodyCommand(editor);
        }

        /// <summary>
        /// Body check opens CheckBodyPage for the design's body after creating CheckBodyListener.
        /// </summary>
        public class CheckBodyCommand : MenuCommand {
            public readonly DesignEditor designEditor;

            public override void execute() {
                new CheckBodyListener(getViewer(designEditor));
                new CheckBodyPage(designEditor).showPage();
            }

            public override bool isAvailable() {
                // The result is false only when sketching, collaborating and not holding the baton
                // all apply at once. Outside a sketch it is always true.
                return !designEditor.isSketching() || !designEditor.getContext().isCollaborating() || designEditor.getContext().isBatonHolder();
            }

            public CheckBodyCommand(DesignEditor editor) {
                designEditor = editor;
            }
        }

        public static MenuCommand newCheckSurfaceBody(DesignEditor editor) {
            return new CheckSurfaceBodyCommand(editor);
        }

        /// <summary>
        /// Body check for the surface body of a selected surface.
        /// </summary>
        public class CheckSurfaceBodyCommand : MenuCommand {
            public readonly DesignEditor designEditor;

            public override void execute() {
                Object selection = designEditor.getContext().getCurrentFirstSelectedElement();
                // solidBody falls back to null for a non-surface selection, though isAvailable
                // only allows surface selections.
                ISolidBody solidBody = (!(selection is SurfaceInstance)) ? null : ((SurfaceInstance) selection).getSolidBody();
                new CheckBodyListener(getViewer(designEditor));
                new CheckBodyPage(designEditor, solidBody).showPage();
            }

            public override bool isAvailable() {
                Object selection = designEditor.getContext().getCurrentFirstSelectedElement();
                if(selection is SurfaceInstance) {
                    DesignInstance owner = ((SurfaceInstance)selection).getOwner();
                    IDesignState surfaceState = owner.getDesign().getStateForID(((SurfaceInstance) selection).getDesignSurface().getStateID());
                    // The surface's design state is looked up by its state ID in the owner's
                    // design. The item is enabled only when the owner is current and the state is
                    // applied, not suppressed and not pending.
                    return owner.isCurrent() && surfaceState.isApplied() && !surfaceState.isSuppressed() && !surfaceState.isPending();
                }
                else {
                    return false;
                }
            }

            public CheckSurfaceBodyCommand(DesignEditor editor) {
                designEditor = editor;
            }
        }

        public static MenuCommand newLogProperties(DesignEditor editor) {
            return new LogPropertiesCommand(editor);
        }

        /// <summary>
        /// Reuses CheckBodyPage only to log properties. It never shows the page.
        /// </summary>
        public class LogPropertiesCommand : MenuCommand {
            public readonly DesignEditor designEditor;

            public override void execute() {
                new CheckBodyListener(getViewer(designEditor));
                // The listener is created at every log level, while logProperties runs only at log
                // level 3 or higher.
                if (ApplicationContext.getSingleton().getLogLevel() >= 3) {
                    new CheckBodyPage(designEditor).logProperties();
                }
            }

            public override bool isAvailable() {
                return !designEditor.isSketching() || !designEditor.getContext().isCollaborating() || designEditor.getContext().isBatonHolder();
            }

            public LogPropertiesCommand(DesignEditor editor) {
                designEditor = editor;
            }
        }

        public static MenuCommand newMeasurementTool(DesignEditor editor) {
            return new MeasurementToolCommand(editor);
        }

        /// <summary>
        /// Measurement works in two ways. In a 2D sketch, a measurement plugin is attached to the
        /// block listener and the page shares the block listener's mediator. Otherwise, vertex
        /// adapters are updated, a MeasurementToolListener is created and the page uses the design
        /// context's mediator.
        /// </summary>
        public class MeasurementToolCommand : MenuCommand {
            public readonly DesignEditor designEditor;

            public override void execute() {
                if (designEditor.isSketching()) {
                    BlockListener blockListener = designEditor.getBlockListener();
                    // The plugin and the page get the mediator returned by the same block
                    // listener, so they work on the same measurement state.
                    blockListener.setPlugin(new MeasurementToolPlugin(blockListener.getMeasurementToolMediator()));
                    new MeasurementToolPage(designEditor, blockListener.getMeasurementToolMediator()).showPage();
                }
                else {
                    designEditor.updateVertexAdapters();
                    new MeasurementToolListener(getViewer(designEditor));
                    new MeasurementToolPage(designEditor, designEditor.getContext().getMeasurementToolMediator()).showPage();
                }
            }

            public override bool isAvailable() {
                // Unavailable only while sketching in XYZ. A 2D sketch is handled by the plugin
                // branch in execute.
                return !designEditor.isSketchingXYZ();
            }

            public MeasurementToolCommand(DesignEditor editor) {
                designEditor = editor;
            }
        }

        public static MenuCommand newSurfaceMeasurementTool(DesignEditor editor) {
            return new SurfaceMeasurementToolCommand(editor);
        }

        /// <summary>
        /// Same execute as the measurement tool. Only availability differs, depending on the
        /// selection.
        /// </summary>
        public class SurfaceMeasurementToolCommand : MenuCommand {
            public readonly DesignEditor designEditor;

            public override void execute() {
                if (designEditor.isSketching()) {
                    BlockListener blockListener = designEditor.getBlockListener();
                    blockListener.setPlugin(new MeasurementToolPlugin(blockListener.getMeasurementToolMediator()));
                    new MeasurementToolPage(designEditor, blockListener.getMeasurementToolMediator()).showPage();
                }
                else {
                    designEditor.updateVertexAdapters();
                    new MeasurementToolListener(getViewer(designEditor));
                    new MeasurementToolPage(designEditor, designEditor.getContext().getMeasurementToolMediator()).showPage();
                }
            }

            public override bool isAvailable() {
                Object selection = designEditor.getContext().getCurrentFirstSelectedElement();
                if(selection is SurfaceInstance) {
                    DesignInstance owner = ((SurfaceInstance)selection).getOwner();
                    IDesignState surfaceState = owner.getDesign().getStateForID(((SurfaceInstance) selection).getDesignSurface().getStateID());
                    // A selected surface must be applied, not suppressed and not pending. Unlike
                    // the surface body check, the owner need not be current. Any non-surface
                    // selection, including none, leaves the item available.
                    return surfaceState.isApplied() && !surfaceState.isSuppressed() && !surfaceState.isPending();
                }
                else {
                    return true;
                }
            }

            public SurfaceMeasurementToolCommand(DesignEditor editor) {
                designEditor = editor;
            }
        }

        public static MenuCommand newMoldCavity(DesignEditor editor) {
            return new MoldCavityCommand(editor);
        }

        /// <summary>
        /// Mold cavity opens its listener and page with no availability or required override of its
        /// own.
        /// </summary>
        public class MoldCavityCommand : MenuCommand {
            public readonly DesignEditor designEditor;

            public override void execute() {
                new MoldCavityListener(getViewer(designEditor));
                new MoldCavityPage(designEditor).showPage();
            }

            public MoldCavityCommand(DesignEditor editor) {
                designEditor = editor;
            }
        }

        /// <summary>
        /// General plane and point are configured by page and listener types through
        /// FeatureMenuCommand. The 3D dimension command passes null for both types.
        /// </summary>
        public static MenuCommand newGeneralPlane(DesignEditor editor) {
            return new FeatureMenuCommand(editor, java.lang.Class.FromType(typeof(PlaneSpecificationPage)), java.lang.Class.FromType(typeof(PlaneSpecificationListener)));
        }

        public static MenuCommand new3Ddimension(DesignEditor editor) {
            return new FeatureMenuCommand(editor, null, null);
        }

        public static MenuCommand newPoint(DesignEditor editor) {
            return new FeatureMenuCommand(editor, java.lang.Class.FromType(typeof(PointSpecificationPage)), java.lang.Class.FromType(typeof(PointSpecificationListener)));
        }

        public static MenuCommand newOpenDesign(DesignEditor editor) {
            return new OpenDesignCommand(editor);
        }

        /// <summary>
        /// Opens a design from the repository dialog and launches an editor for each version the
        /// predicate receives.
        /// </summary>
        public class OpenDesignCommand : MenuCommand {
            public readonly DesignEditor designEditor;

            public override void execute() {
                // Failures while showing the dialog are wrapped and sent to the problem reporter.
                try  {
                    OpenDialogHelper openDialogHelper = new OpenDialogHelper(designEditor, new OpenDesignPredicate(this));
                    openDialogHelper.setTitle(LString.getLocalizedString("DLG_FeatureCommandFactory_532"));
                    openDialogHelper.setFilter(LString.getLocalizedString("DLG_OpenDesign_Filter"));
                    openDialogHelper.showDialog();
                }
                catch (Exception e) {
                    java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
                    ApplicationContext.getSingleton().getProblemReporter().report(throwable);
                }
            }

            public OpenDesignCommand(DesignEditor editor) {
                designEditor = editor;
            }

            public class OpenDesignPredicate : IVersionThumbnailPredicate {
                private OpenDesignCommand owner;

                /// <summary>
                /// The engineering session is put into changing mode around the predicate's work.
                /// endExecution closes the bracket opened here.
                /// </summary>
                public virtual void beginExecution() {
                    getContext(owner.designEditor).getEngineeringSession().startChangingSession();
                }

                public virtual void endExecution() {
                    getContext(owner.designEditor).getEngineeringSession().stopChangingSession();
                }

                /// <summary>Opens the chosen version in its editor.</summary>
                public virtual bool execute(RepositoryVersionReference rvr) {
                    // Always returns true, so every chosen version counts as accepted. The editor
                    // is launched with this design editor's busy-body context and with false as
                    // the last argument.
                    com.renvonix.repository.app.RepositoryCommandFactory.launchEditorForItem(null, rvr.getVersionNumber(), rvr.getRepositoryItemReference(), owner.designEditor.getBusyBodyContextObject(), owner.designEditor, false);
                    return true;
                }

                public OpenDesignPredicate(OpenDesignCommand command) {
                    owner = command;
                }
            }
        }

        public static MenuCommand newOpenDesign(ClientShell shell) {
            return new ShellOpenDesignCommand(shell);
        }

        /// <summary>
        /// Same open flow, run from a ClientShell rather than a design editor. It can be used
        /// without an open design.
        /// </summary>
        public class ShellOpenDesignCommand : MenuCommand {
            public readonly ClientShell shell;

            public override void execute() {
                try {
                    OpenDialogHelper openDialogHelper = new OpenDialogHelper(shell, new ShellOpenDesignPredicate(this));
                    openDialogHelper.setTitle(LString.getLocalizedString("DLG_FeatureCommandFactory_532"));
                    openDialogHelper.setFilter(LString.getLocalizedString("DLG_OpenDesign_Filter"));
                    openDialogHelper.showDialog();
                }
                catch (Exception e) {
                    java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
                    ApplicationContext.getSingleton().getProblemReporter().report(throwable);
                }
            }

            public ShellOpenDesignCommand(ClientShell clientShell) {
                shell = clientShell;
            }

            public class ShellOpenDesignPredicate : IVersionThumbnailPredicate {
                private ShellOpenDesignCommand owner;

                /// <summary>
                /// Unlike the editor-based predicate, no session exists here to bracket, so both
                /// hooks are empty.
                /// </summary>
                public void beginExecution()
                {
                }

                public void endExecution()
                {
                }

                /// <summary>Opens the chosen version in its editor.</summary>
                public bool execute(RepositoryVersionReference rvr) {
                    // Launches the editor with the shell's own busy-body context, and the shell in
                    // place of a design editor. It always returns true.
                    com.renvonix.repository.app.RepositoryCommandFactory.launchEditorForItem(null, rvr.getVersionNumber(), rvr.getRepositoryItemReference(), owner.shell.getBusyBodyContextObject(), owner.shell, false);
                    return true;
                }

                public ShellOpenDesignPredicate(ShellOpenDesignCommand command) {
                    owner = command;
                }
            }
        }

        public static MenuCommand newThinBossExtrude(DesignEditor editor) {
            return new ThinBossExtrudeCommand(editor, editor);
        }

        /// <summary>
        /// Thin-feature extrude in boss mode, sharing the extrude listener and page.
        /// </summary>
        public class ThinBossExtrudeCommand : FlattenMenuCommand {
            public readonly DesignEditor designEditor;

            public override void execute() {
                new ExtrudeSketchListener(getViewer(designEditor));
                new ExtrudeSketchPage(designEditor).showThinBoss();
            }

            public ThinBossExtrudeCommand(DesignEditor baseEditor, DesignEditor editor) : base(baseEditor) {
                designEditor = editor;
            }
        }

        public static MenuCommand newThinBossRevolve(DesignEditor editor) {
            return new ThinBossRevolveCommand(editor, editor);
        }

        /// <summary>
        /// Thin-feature revolve in boss mode.
        /// </summary>
        public class ThinBossRevolveCommand : FlattenMenuCommand {
            public readonly DesignEditor designEditor;

            public override void execute() {
                new RevolveSketchListener(getViewer(designEditor));
                new RevolveSketchPage(designEditor).showThinBoss();
            }

            public ThinBossRevolveCommand(DesignEditor baseEditor, DesignEditor editor) : base(baseEditor) {
                designEditor = editor;
            }
        }

        public static MenuCommand newThinBossSweep(DesignEditor editor) {
            return new ThinBossSweepCommand(editor, editor);
        }

        /// <summary>
        /// Thin-feature sweep in boss mode.
        /// </summary>
        public class ThinBossSweepCommand : FlattenMenuCommand {
            public readonly DesignEditor designEditor;

            public override void execute() {
                new SweepSketchListener(getViewer(designEditor));
                new SweepSketchPage(designEditor).showThinBoss();
            }

            public ThinBossSweepCommand(DesignEditor baseEditor, DesignEditor editor) : base(baseEditor) {
                designEditor = editor;
            }
        }

        public static MenuCommand newThinCutExtrude(DesignEditor editor) {
            return new ThinCutExtrudeCommand(editor, editor);
        }

        /// <summary>
        /// Thin-feature extrude in cut mode.
        /// </summary>
        public class ThinCutExtrudeCommand : FlattenMenuCommand {
            public readonly DesignEditor designEditor;

            public override void execute() {
                new ExtrudeSketchListener(getViewer(designEditor));
                new ExtrudeSketchPage(designEditor).showThinCut();
            }

            public ThinCutExtrudeCommand(DesignEditor baseEditor, DesignEditor editor) : base(baseEditor) {
                designEditor = editor;
            }
        }

        public static MenuCommand newThinCutRevolve(DesignEditor editor) {
            return new ThinCutRevolveCommand(editor, editor);
        }

        /// <summary>
        /// Thin-feature revolve in cut mode.
        /// </summary>
        public class ThinCutRevolveCommand : FlattenMenuCommand {
            public readonly DesignEditor designEditor;

            public override void execute() {
                new RevolveSketchListener(getViewer(designEditor));
                new RevolveSketchPage(designEditor).showThinCut();
            }

            public ThinCutRevolveCommand(DesignEditor baseEditor, DesignEditor editor) : base(baseEditor) {
                designEditor = editor;
            }
        }

        public static MenuCommand newThinCutSweep(DesignEditor editor) {
            return new ThinCutSweepCommand(editor, editor);
        }

        /// <summary>
        /// Thin-feature sweep in cut mode.
        /// </summary>
        public class ThinCutSweepCommand : FlattenMenuCommand {
            public readonly DesignEditor designEditor;

            public override void execute() {
                new SweepSketchListener(getViewer(designEditor));
                new SweepSketchPage(designEditor).showThinCut();
            }

            public ThinCutSweepCommand(DesignEditor baseEditor, DesignEditor editor) : base(baseEditor) {
                designEditor = editor;
            }
        }

        public static MenuCommand newToggleAutoRegeneration(DesignEditor editor) {
            return new ToggleAutoRegenerationCommand(editor);
        }

        public class ToggleAutoRegenerationCommand : MenuCommand {
            public readonly DesignEditor designEditor;

            public override void execute() {
                bool toggle = true;
                // Exclusive or with true flips the flag: true becomes false and false becomes
                // true. Context and flag are read again through the helper at every call.
                FeatureCommandFactory.getContext(designEditor).setAutoRegenerate(FeatureCommandFactory.getContext(designEditor).getAutoRegenerate() ^ toggle);
            }

            /// <summary>
            /// The item's checked state mirrors the context's auto-regenerate flag, so it is always
            /// read live.
            /// </summary>
            public override bool isActive() {
                return FeatureCommandFactory.getContext(designEditor).getAutoRegenerate();
            }

            public override bool isAvailable() {
                CollaborationContext collaborationContext = designEditor.getCollaborationContext();
                bool available = (collaborationContext == null) || (collaborationContext.isBatonHolder());
                // Beyond the baton check, the root session's owned design must be an assembly.
                // Editing a part inside an assembly still qualifies, because the root is checked.
                available = available && ((IDesignSession)designEditor.getCurrentSession().getRootSession()).
                    getWorkspace().getOwnedDesign() is IDesignAssembly;
                return available;
            }

            public override Alerter getAlerter() {
                return designEditor.getCollaborationAlerter();
            }

            public ToggleAutoRegenerationCommand(DesignEditor editor) {
                designEditor = editor;
            }
        }

        public static MenuCommand newToggleUpdateOnActivateConfiguration(DesignEditor editor) {
            return new ToggleUpdateOnActivateConfigurationCommand(editor);
        }

        public class ToggleUpdateOnActivateConfigurationCommand : MenuCommand {
            public readonly DesignEditor designEditor;

            public override void execute() {
                bool toggle = true;
                // Same exclusive-or flip as auto-regeneration, applied to the
                // update-on-activate-configuration flag.
                FeatureCommandFactory.getContext(designEditor).setUpdateActivatedConfiguration(FeatureCommandFactory.getContext(designEditor).getUpdateActivatedConfiguration() ^ toggle);
            }

            public override bool isActive() {
                return FeatureCommandFactory.getContext(designEditor).getUpdateActivatedConfiguration();
            }

            public override bool isAvailable() {
                CollaborationContext collaborationContext = designEditor.getCollaborationContext();
                // Only the baton is checked here. This toggle does not require an assembly root.
                return (collaborationContext == null) || (collaborationContext.isBatonHolder());
            }

            public override Alerter getAlerter() {
                return designEditor.getCollaborationAlerter();
            }

            public ToggleUpdateOnActivateConfigurationCommand(DesignEditor editor) {
                designEditor = editor;
            }
        }

        /// <summary>
        /// Both helpers go through the editor's active scene viewer at every call, so a command
        /// follows whichever viewer is active when it runs rather than the one active when it was
        /// built.
        /// </summary>
        private static DesignContext getContext(DesignEditor editor) { return getViewer(editor).getContext(); }
        private static DesignSceneViewer getViewer(DesignEditor editor) { return editor.getActiveSceneViewer(); }

        /// <summary>
        /// True when the selection belongs to an inclusion marked as a blank part. Only a
        /// PartInstance or the part of a topology element is examined; other selections and null
        /// give false.
        /// </summary>
        private static bool isDesignBooleanBlankInclusionSelected(Object selectedObject)
        {
            bool isBlank = true;
            IDesignMember member = null;
            if (selectedObject is PartInstance)
            {
                member = ((PartInstance)selectedObject).getMember();
            }
            else if (selectedObject is TopologyInstance)
            {
                member = ((TopologyInstance)selectedObject).getPart().getMember();
            }
            // With isBlank fixed at true, this is the same as asking whether isBlankPart returns
            // true for the member's inclusion.
            return ((member != null) && (member.getInclusion().isBlankPart() == isBlank));
        }

        /// <summary>
        /// Used only inside a design Boolean context, and always false outside one. It reports true
        /// when the selected instance does not belong to the design being edited.
        /// </summary>
        private static bool isNonDesignBooleanInclusionSelected(DesignEditor editorIn)
        {
            if (!editorIn.getContext().getIsDesignBooleanContext())
            {
                return false;
            }
            Object currentFirstSelectedElement = editorIn.getContext().getCurrentFirstSelectedElement();
            DesignInstance designInstanceSelected = null;
            if (currentFirstSelectedElement is DesignInstance)
            {
                designInstanceSelected = (DesignInstance)currentFirstSelectedElement;
            }
            else if (currentFirstSelectedElement is TopologyInstance)
            {
                // As in the other selection tests, a face, edge or vertex is replaced by the part
                // that owns it.
                designInstanceSelected = ((TopologyInstance)currentFirstSelectedElement).getPart();
            }
            if (designInstanceSelected != null)
            {
                InclusionInstance inclusionInstance = designInstanceSelected.getOwner();
                if (inclusionInstance != null)
                {
                    InclusionInstance rootInclusionInstance = inclusionInstance.getRoot();
                    // The owner chain is followed to its root inclusion. When that root's owner
                    // differs from the editor's current design, the selection comes from outside
                    // and counts as non-Boolean.
                    if ((rootInclusionInstance != null) && rootInclusionInstance.getOwner() != editorIn.getCurrentDesign())
                    {
                        return true;
                    }
                }
                else if (!designInstanceSelected.isDedicatedAssembly())
                {
                    // An instance with no owning inclusion counts as outside the Boolean context
                    // unless it is a dedicated assembly.
                    return true;
                }
            }
            return false;
        }
    }
}
