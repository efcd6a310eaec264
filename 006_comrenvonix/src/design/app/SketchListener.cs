/*
 * Runs the design editor's sketch mode as a block listener on the editor's active scene viewer.
 * Construction wires the measurement tools and cursor sponsors, then activates the listener. On
 * activation it turns the view toward the sketch's display plane when the user profile asks for
 * that, hides the current sketch in every scene builder, and draws a tinted frame around a face
 * that produces the sketch plane. Deactivation may offer an auto-analysis page, then undoes these
 * steps. View changes and wheel zoom refresh the constraint symbols and the active plugin's
 * preview lines. The viewer's mode observer is attached on activate and resume and detached on
 * suspend and deactivate.
 */
using com.renvonix.client;
using com.renvonix.design.client;
using com.renvonix.design.ui;
using com.renvonix.engineering;
using com.renvonix.engineering.app;
using com.renvonix.engineering.client;
using com.renvonix.engineering.ui;
using com.renvonix.geometry;
using com.renvonix.topology;
using com.renvonix.ui.directX;
using com.renvonix.utils;
using com.fenvovio.jgl;
using com.fenvovio.jgl.algorithms;

namespace com.renvonix.design.app
{
    public class SketchListener : BlockListener, ISketchListener
    {
        /// <summary>
        /// Returned by getPrimitivePenWidth.
        /// </summary>
        public const int PRIMITIVE_PEN_WIDTH = 2;

        private DesignEditor editor;
        private DesignSceneViewer viewer;
        private SketchContext context;

        private DimensionUV lastDimension;

        /// <summary>
        /// Preview child frame that holds the visual of the plane-producing face. It is created in
        /// onActivate and kept across later activations; onDeactivate removes it, releases it and
        /// sets it back to null.
        /// </summary>
        private FrameAdapter workingPlaneFrame;

        /// <summary>
        /// Both public constructors take the viewer from the editor's active scene viewer at the
        /// moment of construction.
        /// </summary>
        public SketchListener(DesignEditor editor, SketchContext context, string actionTextResourceID)
            : this(editor, editor.getActiveSceneViewer(), context, actionTextResourceID)
        {
        }

        public SketchListener(DesignEditor editor, SketchContext context)
            : this(editor, editor.getActiveSceneViewer(), context, "ACTION_SketchListener")
        {
        }

        /// <summary>
        /// activate() runs last, after editor, viewer and context are stored and the cursor
        /// sponsors are registered.
        /// </summary>
        private SketchListener(DesignEditor editor,
                               DesignSceneViewer viewer,
                               SketchContext context,
                               string actionTextResourceID)
            : base(viewer, context, actionTextResourceID)
        {
            getMeasurementToolMediator().setHelperXYZ(context.getDesignSession().getHelperXYZ());
            getMeasurementToolMediator().setContext(context.getDesignContext());
            this.editor = editor;
            this.viewer = viewer;
            this.context = context;
            enableRotation();
            RolloverHelper helper = getRolloverHelper();
            helper.registerCursorSponsor(DesignSceneViewer.edgeCursorSponsor);
            helper.registerCursorSponsor(DesignSceneViewer.faceCursorSponsor);
            helper.registerCursorSponsor(DesignSceneViewer.vertexCursorSponsor);
            helper.registerCursorSponsor(DesignSceneViewer.axisCursorSponsor);
            helper.registerCursorSponsor(DesignSceneViewer.pointCursorSponsor);
            editor.updateVertexAdapters();
            activate();
        }

        public override bool isStackable()
        {
            return true;
        }

        /// <summary>
        /// Any other listener may stack on top of this one, but not another SketchListener,
        /// including its subclasses.
        /// </summary>
        public override bool canStack(GeometryListener newListener)
        {
            return !(newListener is SketchListener);
        }

        public override ConstraintSymbolConsort getConstraintSymbolConsort()
        {
            return getContext().getConstraintSymbolConsort();
        }

        /// <summary>
        /// Keeps only the scaling part of the listener's transform and drops the rest.
        /// </summary>
        public override TransformUV getCorrectivePlaneTransform()
        {
            return TransformUV.newScale(getTransform().scalingComponent());
        }

        public virtual SketchContext getSketchContext()
        {
            return context;
        }

        public virtual DesignEditor getDesignEditor()
        {
            return editor;
        }

        /// <summary>
        /// Clears bit 128 of the inherited filter. For example, a base filter of 255 becomes 127,
        /// and 127 stays 127.
        /// </summary>
        public override int getSelectionFilter()
        {
            int filter = base.getSelectionFilter();
            filter &= ~128;
            return filter;
        }

        public override bool isRequiredForDelay()
        {
            return false;
        }

        // When a Sketch is open, we want to always display the reference 
        // geometry used for the construction plane. 
        public override bool displayGuidePrimitives()
        {
            return true;
        }

        /// <summary>
        /// Starting a view change refreshes only the constraint symbols; stopping one also rebuilds
        /// the preview lines.
        /// </summary>
        public override void onStartChangingView()
        {
            base.onStartChangingView();
            updateConstraintSymbols();
            return;
        }

        public override void onStopChangingView()
        {
            base.onStopChangingView();
            updateConstraintSymbols();
            getActivePlugin().updatePreviewLines(true, true);
            return;
        }

        /// <summary>
        /// Alignment visuals are removed before the symbols and preview lines are refreshed.
        /// </summary>
        public virtual void updateZoom()
        {
            removeAlignmentVisuals();
            updateConstraintSymbols();
            getActivePlugin().updatePreviewLines(true, true);
        }

        /// <summary>
        /// Both wheelRoll overloads run the base handling first and then updateZoom.
        /// </summary>
        public override void wheelRoll(double delta, int currentX, int currentY)
        {
            base.wheelRoll(delta, currentX, currentY);
            updateZoom();
        }

        public override bool canSelectDecoratorPrimitives()
        {
            return false;
        }

        public override EntityLayerManager getEntityLayerManager()
        {
            return editor.getContext().getLayerManager();
        }

        public override int getPrimitivePenWidth()
        {
            return PRIMITIVE_PEN_WIDTH;
        }

        /// <summary>
        /// Acts only when the profile value at the general options key plus "\rotate view" equals
        /// Boolean.TRUE. A missing or false value leaves the view unchanged.
        /// </summary>
        public virtual void orientViewToDisplayPlane()
        {
            Profile profile = ClientContext.getSingleton().getUserProfile();
            if (java.lang.Boolean.TRUE.Equals(profile.getValue(IUserProfileKeys.GENERAL_OPTIONS_PROFILE_KEY + '\\' + "rotate view")))
            {
                viewer.startChangingView();
                PlaneXYZ displayPlane = context.getDisplayPlane();
                viewer.showNormalToPlane(displayPlane, false);
                invalidateAllCanvases();
                viewer.stopChangingView();
            }
        }

        public virtual bool orientViewOnActivate()
        {
            return true;
        }

        public override void onActivate()
        {
            base.onActivate();
            addModeObserver();
            if (orientViewOnActivate())
            {
                orientViewToDisplayPlane();
            }
            IDesignSketch currentSketch = context.getCurrentSketch();
            setHiddenSketch(currentSketch);
            viewer.showHighlightsAsWireframe(true);
            // A current sketch supplies its own plane producer; without one, the context's plane
            // producer is used.
            IRemotePlaneProducerXYZ planeProducerData = currentSketch != null ?
                currentSketch.getPlaneProducer() :
                context.getPlaneProducer();
            // Only a face producer gets the tinted working-plane frame; any other producer leaves
            // the frame as it was.
            if (planeProducerData is IFace)
            {
                IVisualAdapter planeProducerVisual =
                    getActiveCanvas().findVisualForObject(TimeStampedTopology.newInstance(planeProducerData));
                // The frame is created once. Its transform is the context's sketch plane member
                // transform, or the current design's transform when that is null.
                if (workingPlaneFrame == null)
                {
                    workingPlaneFrame = getSceneBuilder().getPreviewFrame().newChild();
                    workingPlaneFrame.setSkipPick(true);
                    workingPlaneFrame.setColor(0x300A0AB0);
                    TransformXYZ sketchPlaneMemberTransform = context.getSketchPlaneMemberTransform();
                    if (sketchPlaneMemberTransform == null)
                    {
                        sketchPlaneMemberTransform = viewer.getContext().getCurrentDesign().getTransform();
                    }
                    workingPlaneFrame.setTransform(sketchPlaneMemberTransform);
                }
                // Visuals are cleared on every activation, so the frame shows only the current
                // producer's face. If no visual is found for the face, the frame stays empty.
                workingPlaneFrame.removeAllVisuals();
                if (planeProducerVisual != null)
                {
                    workingPlaneFrame.addVisual(planeProducerVisual);
                }
                invalidateAllCanvases();
            }
        }

        /// <summary>
        /// First decides whether to offer the auto-analyze page, then tears down. Connectivity
        /// analysis starts off for a collaborator who is not the baton holder. Otherwise both flags
        /// start true, and the general-options profile can turn either one off.
        /// </summary>
        public override void onDeactivate()
        {
            bool enableAnalyzeForConnectivity = true;
            bool enableComplexFigures = true;

            if (getContext().isCollaborating() && !getContext().isBatonHolder())
            {
                enableAnalyzeForConnectivity = false;
            }

            if (enableAnalyzeForConnectivity)
            {
                Profile generalOptions =
                    (Profile)ClientContext.getSingleton().getUserProfile().
                    getValue(IUserProfileKeys.GENERAL_OPTIONS_PROFILE_KEY);
                if (generalOptions != null)
                {
                    java.lang.Boolean value =
                        (java.lang.Boolean)generalOptions.
                        getValue("Auto Analyze Enabled");
                    if (value != null)
                    {
                        enableAnalyzeForConnectivity = value.booleanValue();
                    }
                    value = (java.lang.Boolean)generalOptions.getValue("AnalyzeForComplexFigurePrimitives");
                    if (value != null)
                    {
                        enableComplexFigures = value.booleanValue();
                    }
                }
            }

            // For example, when collaborating without the baton, the profile is not read at all.
            // enableComplexFigures stays true, so the block is still checked for complex-figure
            // primitives.
            if (enableAnalyzeForConnectivity || enableComplexFigures)
            {
                IDesignSketch currentSketch = getSketchContext().getCurrentSketch();

                bool unitsAvailable = false;
                bool connectivityAvailable = false;

                // With no block definition, neither flag becomes true and no page is shown.
                IBlockDefinition bd = getSession().getDefinition();
                if (bd != null)
                {
                    if (enableComplexFigures && bd.hasNormalAndComplexFigureDisplayPrimitives())
                    {
                        unitsAvailable = true;
                    }
                    if (enableAnalyzeForConnectivity)
                    {
                        BlockAnalysisMediator bam = getContext().getBlockAnalysisMediator();
                        bam.analyze();
                        // analyze runs before the count is read, and any entry at all makes
                        // connectivity available.
                        if (bam.getAnalysisDataListCount() > 0)
                        {
                            connectivityAvailable = true;
                        }
                    }
                }

                if (unitsAvailable || connectivityAvailable)
                {
                    AutoAnalyzePage page = new AutoAnalyzePage(editor,
                                                               currentSketch,
                                                               connectivityAvailable,
                                                               unitsAvailable);
                    page.showPage();
                }
            }

            // Teardown runs whether or not the page was shown. The editor's sketch listener is
            // cleared, the mode observer is removed and the frame is released, all before the
            // selection is cleared and the base deactivation runs. The hidden sketch is reset
            // last.
            viewer.showHighlightsAsWireframe(false);
            editor.setSketchListener(null);
            deleteModeObserver();
            if (workingPlaneFrame != null)
            {
                workingPlaneFrame.removeAllVisuals();
                workingPlaneFrame.remove();
                workingPlaneFrame.release();
                workingPlaneFrame = null;
            }
            getContext().clearSelection();
            base.onDeactivate();
            setHiddenSketch(null);
        }

        public override void onResume()
        {
            base.onResume();
            addModeObserver();
        }

        /// <summary>
        /// Mirrors onResume: the observer is detached before the base suspend, while onResume
        /// attaches it after the base resume.
        /// </summary>
        public override void onSuspend()
        {
            deleteModeObserver();
            base.onSuspend();
        }

        public override bool showReferenceNodes()
        {
            return true;
        }

        public override void updateAfterTerminatePlugin()
        {
            updateAll(true, null, false, false);
        }

        /// <summary>
        /// Sectioned topology is pickable only when picks are not restricted. When restricting, the
        /// current selection is filtered and the kept items are passed back to selectAll.
        /// </summary>
        public override void updateSelectionRestriction(bool restrictPick)
        {
            editor.getActiveSceneViewer().setCanPickSectionedTopology(!restrictPick);
            if (restrictPick)
            {
                Sequence selection = getContext().getCurrentSelectedElements();
                if (selection != null && !selection.isEmpty())
                {
                    com.fenvovio.jgl.Array validSelection = new com.fenvovio.jgl.Array();
                    Applying.forEach(selection,
                                     new ValidSelectionCollector(validSelection));
                    getContext().selectAll(validSelection, true);
                }
            }
        }

        public override void wheelRoll(double delta)
        {
            base.wheelRoll(delta);
            updateZoom();
        }

        private void addModeObserver()
        {
            getModeAlerter().addObserver(viewer.getModeObserver());
        }

        private void deleteModeObserver()
        {
            getModeAlerter().deleteObserver(viewer.getModeObserver());
        }

        /// <summary>
        /// Passes the sketch, or null to unhide, to every scene builder through processAllBuilders.
        /// </summary>
        private void setHiddenSketch(IDesignSketch currentSketch)
        {
            processAllBuilders(new HiddenSketchSetter(currentSketch));
        }

        private class ValidSelectionCollector : UnaryFunction
        {
            private readonly com.fenvovio.jgl.Array validSelection;

            public ValidSelectionCollector(com.fenvovio.jgl.Array validSelection)
            {
                this.validSelection = validSelection;
            }

            /// <summary>
            /// An item that gives no TimeStampedTopology is kept as it is; a topology item is kept
            /// only if isValid. The item is returned unchanged.
            /// </summary>
            public virtual object execute(object item)
            {
                TimeStampedTopology topology = TimeStampedTopology.newInstance(item);
                if (topology == null || topology.isValid())
                {
                    validSelection.add(item);
                }
                return item;
            }
        }

        private class HiddenSketchSetter : SceneBuilderFunction
        {
            private readonly IDesignSketch currentSketch;

            public HiddenSketchSetter(IDesignSketch currentSketch)
            {
                this.currentSketch = currentSketch;
            }

            /// <summary>
            /// Each builder is cast to DesignSceneBuilder.
            /// </summary>
            public override void executeBuilder(SceneBuilder builder)
            {
                ((DesignSceneBuilder)builder).setHiddenSketch(currentSketch);
            }
        }
    }
}
