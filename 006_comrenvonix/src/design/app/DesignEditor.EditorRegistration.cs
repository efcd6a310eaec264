/*
 * Sets up and maintains editing behaviour for the design editor window. It maps design object and
 * operation types to editing or viewing connectors on the shared DesignContext, and registers menu
 * adapter factories under command keys. It also decides whether autosave may run, filters
 * candidate items for sketch selection, builds unique sketch names, and switches the sketch
 * toolbar between 2D and 3D adapters. Finally it drives the design boolean workspace according to
 * collaboration role. buildAll is the setup entry point: it fills the adapter map, clears the
 * feature viewer's context and only then calls addEditors. updateSketchToolbar and setEditorPlugin
 * share the sketchXYZToolbarApplied flag.
 */
using System;
using Class = java.lang.Class;
using String = System.String;
using Map = com.fenvovio.jgl.Map;
using Sequence = com.fenvovio.jgl.Sequence;
using HashMap = com.fenvovio.jgl.HashMap;
using ForwardIterator = com.fenvovio.jgl.ForwardIterator;
using Profile = com.renvonix.utils.Profile;
using ObjectDomainNames = com.renvonix.utils.ObjectDomainNames;
using Guid = com.renvonix.utils.Guid;
using Toolbar = com.renvonix.ui.Toolbar;
using ToolbarCommandAdapter = com.renvonix.ui.ToolbarCommandAdapter;
using PopupMenu = com.renvonix.ui.PopupMenu;
using DesignBooleanEditorHelper = com.renvonix.ui.DesignBooleanEditorHelper;
using EditorPlugin = com.renvonix.engineering.ui.EditorPlugin;
using System.Windows.Forms;
using com.renvonix;
using com.renvonix.ui;
using com.renvonix.executive.locale;
using com.renvonix.engineering;
using com.renvonix.engineering.client;
using com.renvonix.engineering.app;
using com.renvonix.design;
using com.renvonix.design.SM;
using com.renvonix.design.sketchXYZ;
using com.renvonix.design.ui;
using com.renvonix.design.client;
using com.renvonix.design.client.sketchXYZ;
using com.renvonix.design.app.SM;
using com.ms.win32;
using com.ms.wfc.ui;
using com.fenvovio.jgl;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
namespace com.renvonix.design.app
{
    public partial class DesignEditor : DesignBrowser, IDesignSceneOwner
    {
        /// <summary>
        /// Autosave is allowed only when the base class allows it and no DesignExplorer among the
        /// context viewers is mid-drag. Viewers of any other type are skipped. For example, with
        /// three viewers where the second is an explorer that is dragging, the result is false and
        /// the remaining viewers are not visited.
        /// </summary>
        public override bool permitAutosave()
        {
            bool t_value = true;
            // The base result is the first gate, so the viewer walk runs only when the base class
            // has not already refused.
            t_value = base.permitAutosave();
            if (t_value)
            {
                Sequence list = getContextViewers();
                ForwardIterator it = list.start();
                // nextElement both returns the current element and moves the iterator on, so this
                // loop needs no separate advance call, unlike the get/advance loops further down.
                while (!it.atEnd())
                {
                    Object next = it.nextElement();
                    DesignExplorer explorer = null;
                    if (next is DesignExplorer)
                    {
                        explorer = (DesignExplorer) next;
                    }
                    // A single dragging explorer is enough to refuse, so the loop stops at the
                    // first one it finds.
                    if (explorer != null && explorer.isDraggingItem())
                    {
                        t_value = false;
                        break;
                    }
                }
            }
            return t_value;
        }
        /// <summary>
        /// Registers one connector per design type on the context, keyed by the java.lang.Class of
        /// that type. Each connector receives this editor, and most also receive the context.
        /// registerAnnotation runs before any of these registrations.
        /// </summary>
        private void addEditors()
        {
            registerAnnotation();
            // The context is fetched once and reused for every registration and mediator lookup
            // below.
            DesignContext context = getContext();
            context.registerEditingConnector(Class.FromType(typeof(DesignPartConfigurationInstance)),
                new PartConfigurationEditingConnector(this));
            context.registerEditingConnector(Class.FromType(typeof(DesignAssemblyConfigurationInstance)),
                new AssemblyConfigurationEditingConnector(this));
            // Part and assembly configurations get editing connectors, while the shared
            // configuration type gets only a viewing connector.
            context.registerViewingConnector(Class.FromType(typeof(DesignConfigurationInstance)),
                new ConfigurationViewingConnector(this));
            context.registerEditingConnector(Class.FromType(typeof(IDesignMating)),
                new MatingEditingConnector(this, context));
            context.registerEditingConnector(Class.FromType(typeof(IPatternMating)),
                new PatternMatingEditingConnector(this, context));
            context.registerEditingConnector(Class.FromType(typeof(IInterDesignMating)),
                new InterDesignMatingEditingConnector(this, context));
            context.registerEditingConnector(Class.FromType(typeof(IDesignState)),
                new StateEditingConnector(this, context));
            context.registerEditingConnector(Class.FromType(typeof(IDesignSketch)),
                new SketchEditingConnector(this, context));
            context.registerEditingConnector(Class.FromType(typeof(IDesignSketchXYZ)),
                new SketchXYZEditingConnector(this, context));
            context.registerEditingConnector(Class.FromType(typeof(PlaneInstance)),
                new PlaneInstanceEditingConnector(this, context));
            context.registerEditingConnector(Class.FromType(typeof(IDesignPlane)),
                new PlaneEditingConnector(this, context));
            context.registerEditingConnector(Class.FromType(typeof(AxisInstance)),
                new AxisInstanceEditingConnector(this, context));
            context.registerEditingConnector(Class.FromType(typeof(IDesignAxis)),
                new AxisEditingConnector(this, context));
            context.registerEditingConnector(Class.FromType(typeof(PointInstance)),
                new PointInstanceEditingConnector(this, context));
            context.registerEditingConnector(Class.FromType(typeof(IDesignPoint)),
                new PointEditingConnector(this, context));
            context.registerEditingConnector(Class.FromType(typeof(IDefineSketchOperation)),
                new DefineSketchEditingConnector(this, context));
            context.registerEditingConnector(Class.FromType(typeof(IDefineSketchXYZOperation)),
                new DefineSketchXYZEditingConnector(this, context));
            context.registerEditingConnector(Class.FromType(typeof(IDesignDimension)),
                new DesignDimensionEditingConnector(this, context));
            // The annotation and redline holder types are written fully qualified with the
            // engineering namespace rather than relying on the using directives.
            context.registerEditingConnector(Class.FromType(typeof(com.renvonix.engineering.IAnnotationHolder)),
                new AnnotationHolderEditingConnector(this, context));
            context.registerViewingConnector(Class.FromType(typeof(com.renvonix.engineering.IRedlineHolder)),
                new RedlineHolderViewingConnector(this));
            // DesignSectionView is the one type here that gets both a viewing connector and an
            // editing connector.
            context.registerViewingConnector(Class.FromType(typeof(DesignSectionView)), new SectionViewViewingConnector(this));
            context.registerEditingConnector(Class.FromType(typeof(DesignSectionView)), new SectionViewEditingConnector(this, context));
            context.registerEditingConnector(Class.FromType(typeof(IHoleOperation)), new HoleEditingConnector(this, context));
            context.registerEditingConnector(Class.FromType(typeof(IChamferDDOperation)), new ChamferDDEditingConnector(this, context));
            context.registerEditingConnector(Class.FromType(typeof(IExternalCosmeticThreadOperation)),
                new ExternalCosmeticThreadEditingConnector(this, context));
            context.registerEditingConnector(Class.FromType(typeof(ICornerChamferOperation)),
                new CornerChamferEditingConnector(this, context));
            context.registerEditingConnector(Class.FromType(typeof(IDesignBooleanOperation)),
                new DesignBooleanEditingConnector(this, context));
            context.registerEditingConnector(Class.FromType(typeof(SurfaceInstance)), new SurfaceInstanceEditingConnector(this, context));
            context.registerEditingConnector(Class.FromType(typeof(IDesignSurface)),
                new SurfaceEditingConnector(this, context));
            context.registerEditingConnector(Class.FromType(typeof(FaceInstance)), new FaceInstanceEditingConnector(this, context));
            context.registerEditingConnector(Class.FromType(typeof(IContourFlangeOperation)),
                new ContourFlangeEditingConnector(this, context));
            // From here on, every operation type uses the generic OperationConnector. Each one is
            // built from the matching mediator taken from the context, a page class and a listener
            // class, instead of a dedicated connector class.
            context.registerEditingConnector(Class.FromType(typeof(IChamferVertexOperation)),
                new OperationConnector(this, context.getChamferVertexMediator(),
                    Class.FromType(typeof(ChamferVertexPage)), Class.FromType(typeof(ChamferVertexListener))));
            context.registerEditingConnector(Class.FromType(typeof(IDraftOperation)),
                new OperationConnector(this, context.getDraftMediator(),
                    Class.FromType(typeof(DraftPage)), Class.FromType(typeof(DraftListener))));
            context.registerEditingConnector(Class.FromType(typeof(IExtrudeSketchOperation)),
                new OperationConnector(this, context.getExtrudeSketchMediator(),
                    Class.FromType(typeof(ExtrudeSketchPage)), Class.FromType(typeof(ExtrudeSketchListener))));
            context.registerEditingConnector(Class.FromType(typeof(IFilletOperation)),
                new OperationConnector(this, context.getFilletMediator(),
                    Class.FromType(typeof(FilletPage)), Class.FromType(typeof(FilletListener))));
            context.registerEditingConnector(Class.FromType(typeof(ILoftOperation)),
                new OperationConnector(this, context.getLoftMediator(),
                    Class.FromType(typeof(LoftPage)), Class.FromType(typeof(LoftListener))));
            context.registerEditingConnector(Class.FromType(typeof(IMateOperation)),
                new OperationConnector(this, context.getMateMediator(),
                    Class.FromType(typeof(MateDesignsPage)), Class.FromType(typeof(MateDesignsListener))));
            context.registerEditingConnector(Class.FromType(typeof(IOffsetFaceOperation)),
                new OperationConnector(this, context.getOffsetFaceMediator(),
                    Class.FromType(typeof(OffsetFacePage)), Class.FromType(typeof(OffsetFaceListener))));
            context.registerEditingConnector(Class.FromType(typeof(IRemoveFaceOperation)),
                new OperationConnector(this, context.getRemoveFaceMediator(),
                    Class.FromType(typeof(RemoveFacePage)), Class.FromType(typeof(RemoveFaceListener))));
            context.registerEditingConnector(Class.FromType(typeof(IRevolveSketchOperation)),
                new OperationConnector(this, context.getRevolveSketchMediator(),
                    Class.FromType(typeof(RevolveSketchPage)), Class.FromType(typeof(RevolveSketchListener))));
            // Shell is the only operation registered here with a null listener class. Its
            // OperationConnector receives just the mediator and ShellPage.
            context.registerEditingConnector(Class.FromType(typeof(IShellOperation)),
                new OperationConnector(this, context.getShellMediator(), Class.FromType(typeof(ShellPage)), null));
            context.registerEditingConnector(Class.FromType(typeof(IScaleOperation)),
                new OperationConnector(this, context.getScaleMediator(),
                    Class.FromType(typeof(PartScalePage)), Class.FromType(typeof(ScaleListener))));
            context.registerEditingConnector(Class.FromType(typeof(ISweepSketchOperation)),
                new OperationConnector(this, context.getSweepSketchMediator(),
                    Class.FromType(typeof(SweepSketchPage)), Class.FromType(typeof(SweepSketchListener))));
            context.registerEditingConnector(Class.FromType(typeof(ICircularPatternOperation)),
                new OperationConnector(this, context.getFeatureCircularPatternMediator(),
                    Class.FromType(typeof(FeatureCircularPatternPage)), Class.FromType(typeof(CircularPatternListener))));
            context.registerEditingConnector(Class.FromType(typeof(ILinearPatternOperation)),
                new OperationConnector(this, context.getFeatureLinearPatternMediator(),
                    Class.FromType(typeof(FeatureLinearPatternPage)), Class.FromType(typeof(LinearPatternListener))));
            context.registerEditingConnector(Class.FromType(typeof(ITopologyLinearPatternOperation)),
                new OperationConnector(this, context.getTopologyLinearPatternMediator(),
                    Class.FromType(typeof(TopologyLinearPatternPage)),
                    Class.FromType(typeof(TopologyLinearPatternListener))));
            context.registerEditingConnector(Class.FromType(typeof(ITopologyCircularPatternOperation)),
                new OperationConnector(this, context.getTopologyCircularPatternMediator(),
                    Class.FromType(typeof(TopologyCircularPatternPage)),
                    Class.FromType(typeof(TopologyCircularPatternListener))));
            context.registerEditingConnector(Class.FromType(typeof(IMirrorPatternOperation)),
                new OperationConnector(this, context.getFeatureMirrorPatternMediator(),
                    Class.FromType(typeof(FeatureMirrorPatternPage)),
                    Class.FromType(typeof(MirrorPatternListener))));
            context.registerEditingConnector(Class.FromType(typeof(IMoveFaceOperation)),
                new OperationConnector(this, context.getMoveFaceMediator(),
                    Class.FromType(typeof(MoveFacePage)), Class.FromType(typeof(MoveFaceListener))));
            context.registerEditingConnector(Class.FromType(typeof(ITabOperation)),
                new OperationConnector(this, context.getTabMediator(),
                    Class.FromType(typeof(TabOperationPage)), Class.FromType(typeof(TabListener))));
            context.registerEditingConnector(Class.FromType(typeof(IClosedCornerOperation)),
                new OperationConnector(this, context.getClosedCornerMediator(),
                    Class.FromType(typeof(ClosedCornerPage)), Class.FromType(typeof(ClosedCornerListener))));
            context.registerEditingConnector(Class.FromType(typeof(IDimpleOperation)),
                new OperationConnector(this, context.getDimpleMediator(),
                    Class.FromType(typeof(DimpleOperationPage)), Class.FromType(typeof(DimpleListener))));
            context.registerEditingConnector(Class.FromType(typeof(IFlangeOperation)),
                new OperationConnector(this, context.getFlangeMediator(),
                    Class.FromType(typeof(FlangePage)), Class.FromType(typeof(FlangeListener))));
            context.registerEditingConnector(Class.FromType(typeof(ICornerRoundOperation)),
                new OperationConnector(this, context.getCornerRoundMediator(),
                    Class.FromType(typeof(CornerRoundPage)), Class.FromType(typeof(CornerRoundListener))));
            context.registerEditingConnector(Class.FromType(typeof(IPunchOperation)),
                new OperationConnector(this, context.getPunchMediator(),
                    Class.FromType(typeof(PunchPage)), Class.FromType(typeof(PunchListener))));
            context.registerEditingConnector(Class.FromType(typeof(IUnbendOperation)),
                new OperationConnector(this, context.getUnbendMediator(),
                    Class.FromType(typeof(UnbendPage)), Class.FromType(typeof(UnbendListener))));
            context.registerEditingConnector(Class.FromType(typeof(IRebendOperation)),
                new OperationConnector(this, context.getRebendMediator(),
                    Class.FromType(typeof(RebendPage)), Class.FromType(typeof(RebendListener))));
            context.registerEditingConnector(Class.FromType(typeof(IHelixOperation)),
                new OperationConnector(this, context.getHelixMediator(),
                    Class.FromType(typeof(HelixPage)), Class.FromType(typeof(HelixListener))));
            context.registerEditingConnector(Class.FromType(typeof(IDesignPlaneOperation)),
                new OperationConnector(this, context.getPlaneSpecificationMediator(),
                    Class.FromType(typeof(PlaneSpecificationPage)), Class.FromType(typeof(PlaneSpecificationListener))));
            context.registerEditingConnector(Class.FromType(typeof(IDesignAxisOperation)),
                new OperationConnector(this, context.getAxisSpecificationMediator(),
                    Class.FromType(typeof(AxisSpecificationPage)), Class.FromType(typeof(AxisSpecificationListener))));
            context.registerEditingConnector(Class.FromType(typeof(IDesignPointOperation)),
                new OperationConnector(this, context.getPointSpecificationMediator(),
                    Class.FromType(typeof(PointSpecificationPage)), Class.FromType(typeof(PointSpecificationListener))));
            context.registerEditingConnector(Class.FromType(typeof(ICircularComponentPatternOperation)),
                new OperationConnector(this, context.getCircularComponentPatternMediator(),
                    Class.FromType(typeof(CircularComponentPatternPage)),
                    Class.FromType(typeof(CircularComponentPatternListener))));
            context.registerEditingConnector(Class.FromType(typeof(ILinearComponentPatternOperation)),
                new OperationConnector(this, context.getLinearComponentPatternMediator(),
                    Class.FromType(typeof(LinearComponentPatternPage)),
                    Class.FromType(typeof(LinearComponentPatternListener))));
            context.registerEditingConnector(Class.FromType(typeof(IInsertSurfaceOperation)),
                new OperationConnector(this, context.getInsertSurfaceMediator(),
                    Class.FromType(typeof(PositionSurfacePage)), Class.FromType(typeof(PositionSurfaceListener))));
            context.registerEditingConnector(Class.FromType(typeof(ITrimModelOperation)),
                new OperationConnector(this, context.getTrimModelMediator(),
                    Class.FromType(typeof(TrimModelPage)), Class.FromType(typeof(TrimModelListener))));
            context.registerEditingConnector(Class.FromType(typeof(IThickenSurfaceOperation)),
                new OperationConnector(this, context.getThickenSurfaceMediator(),
                    Class.FromType(typeof(ThickenSurfacePage)), Class.FromType(typeof(ThickenSurfaceListener))));
            context.registerEditingConnector(Class.FromType(typeof(ILoftedFlangeOperation)),
                new OperationConnector(this, context.getLoftedFlangeMediator(),
                    Class.FromType(typeof(LoftedFlangePage)), Class.FromType(typeof(LoftedFlangeListener))));
        }
        /// <summary>
        /// Appends to selectItems each element of list that the block definition context does not
        /// already consider selected, leaving out primitives flagged as helpers. selectItems is
        /// changed in place and also returned. When the context or selectItems is null, or list is
        /// empty, nothing is added and selectItems comes back unchanged, which can be null.
        /// Example: list [a already selected, b helper primitive, c] adds only c.
        /// </summary>
        private Sequence addToSelect(Sequence list, Sequence selectItems)
        {
            BlockDefinitionContext context = getBlockListener().getContext();
            if (context != null && selectItems != null && !list.isEmpty())
            {
                ForwardIterator it = list.start();
                while (!it.atEnd())
                {
                    // This loop reads with get and moves with advance, so advance must stay at the
                    // end of the body or the loop never ends.
                    Object item = it.@get();
                    if (!context.isCurrentlySelected(item))
                    {
                        // Items that are not IPrimitive at all are always added; the helper test
                        // applies only to primitives.
                        if (!(item is IPrimitive && ((IPrimitive) item).isHelper()))
                        {
                            selectItems.add(item);
                        }
                    }
                    it.advance();
                }
            }
            return selectItems;
        }
        /// <summary>
        /// Same filtering as addToSelect, but checks selection state against the 3D sketch context
        /// from the SketchXYZ listener instead of the block definition context.
        /// </summary>
        private Sequence addToSelectXYZ(Sequence list, Sequence selectItems)
        {
            SketchXYZContext context = getSketchXYZListener().getContext();
            if (context != null && selectItems != null && !list.isEmpty())
            {
                ForwardIterator it = list.start();
                while (!it.atEnd())
                {
                    Object item = it.@get();
                    if (!context.isCurrentlySelected(item))
                    {
                        if (!(item is IPrimitive && ((IPrimitive) item).isHelper()))
                        {
                            selectItems.add(item);
                        }
                    }
                    it.advance();
                }
            }
            return selectItems;
        }
        /// <summary>
        /// Registers the menu adapter factories under their command keys, clears the feature
        /// viewer's context, and then registers the editors. Each factory is given this editor.
        /// </summary>
        private void buildAll()
        {
            DesignEditor this_sub_0 = this;
            Map commandAdapters = getAdapterMap();
            commandAdapters.put("MODIFY_SELECTION", new ModifySelectionMenuAdapterFactory(this));
            commandAdapters.put("HIDE_SELECTION", new HideSelectionMenuAdapterFactory(this));
            commandAdapters.put("EDIT_PARTS_SUBASSEM", new EditPartsSubassemMenuAdapterFactory(this));
            commandAdapters.put("CMD_VIEW_SELECTION", new ViewSelectionMenuAdapterFactory(this));
            commandAdapters.put("SUPPRESS", new SuppressMenuAdapterFactory(this));
            commandAdapters.put("LOADED_ADDONS", new LoadedAddOnsMenuAdapterFactory(this));
            // Passing null resets the feature viewer's context viewer before any connectors exist.
            getFeatureViewer().updateContextViewer(null);
            this_sub_0.addEditors();
            return;
        }
        /// <summary>
        /// Picks a name not already used among the current design's sketches.
        /// createUniqueIndexedName gets the existing sketch collection and a localized base name to
        /// index from.
        /// </summary>
        private String getNewSketchName()
        {
            return ObjectDomainNames.createUniqueIndexedName(getContext().getCurrentDesign().getDesign().getSketches(),
                LString.getLocalizedString("DLG_SketchContext_687"));
        }
        /// <summary>
        /// Same approach as getNewSketchName, but checks against the design's 3D sketch collection
        /// and uses the 3D sketch base name.
        /// </summary>
        private String getNewSketchXYZName()
        {
            String sketchBaseName = LString.getLocalizedString("SERVER_SKETCHXYZCONTEXT_3D_SKETCH_NAME");
            return ObjectDomainNames.createUniqueIndexedName(getContext().getCurrentDesign().getDesign().getSketchXYZs(),
                sketchBaseName);
        }
        private void updateSketchToolbar(bool isSketchXYZActive)
        {
            // sketchXYZToolbarApplied records the toolbar mode last applied. The body runs only when the requested
            // mode differs from it, so repeated calls with the same flag leave the toolbar alone.
            // Callers that need a forced refresh must reset sketchXYZToolbarApplied first.
            if (sketchXYZToolbarApplied != isSketchXYZActive)
            {
                // sketchXYZToolbarApplied is updated before the profile lookup. If no profile is found below, the flag
                // still changes even though the adapters stay as they were.
                sketchXYZToolbarApplied = isSketchXYZActive;
                // One toolbar object, looked up by the localized 2D sketch toolbar name, serves
                // both modes; only its adapters are replaced.
                Toolbar sketchToolbar = getToolbar(LString.getLocalizedString("SKETCH_TOOLBAR"));
                String toolbarPrefix = isSketchXYZActive ? "SKETCH3D_TOOLBAR" : "SKETCH_TOOLBAR";
                // The profile key is the toolbar profile prefix followed by the mode key, so the
                // same user profile holds separate entries for 2D and 3D.
                toolbarPrefix = getToolbarProfilePrefix() + toolbarPrefix;
                Profile profile = (Profile) getUserProfile().getValue(toolbarPrefix);
                // toolbarKey is the part after the last backslash. If the path had the form
                // P\\Toolbars\\ then toolbarKey would be SKETCH3D_TOOLBAR. If there were no
                // backslash, LastIndexOf returns -1 and Substring(0) keeps the whole string.
                int insertIndex = toolbarPrefix.LastIndexOf('\\');
                String toolbarKey = toolbarPrefix.Substring(insertIndex + 1);
                // The profile itself is only checked for presence; the adapters are built from
                // toolbarKey, the toolbar's current dock and the toolbar icons.
                if (profile != null)
                {
                    ToolbarCommandAdapter[] adaptersSketch = getToolbarAdapters(toolbarKey, null, null,
                        sketchToolbar.getDock(), getToolbarIcons());
                    sketchToolbar.setAdapters(adaptersSketch);
                }
            }
        }
        /// <summary>
        /// Runs in three steps. First, a committed boolean that has left its workspace is
        /// finalised. Second, the workspace is entered or the operation cancelled, depending on
        /// state. Third, the window is closed if it is already closing. Each collaboration gate is
        /// met when not collaborating at all, or when collaborating with the named role (session
        /// leader in the first step, baton holder in the second). Comparing with isTrue is the same
        /// as testing the boolean directly.
        /// </summary>
        private void updateDesignBooleanAssemblyMode(IDesignBooleanInfoHolder designBooleanInfo)
        {
            bool isTrue = true;
            if (!getContext().isCollaborating() ||
                (getContext().isCollaborating() && getContext().isSessionLeader()))
            {
                // Finalising happens only when the info is outside the boolean workspace and
                // already committed.
                if (!designBooleanInfo.isInDesignBooleanWorkspace() &&
                    designBooleanInfo.isCommited() == isTrue)
                {
                    IDesignAssembly designBooleanAssembly = designBooleanInfo.getDedicatedAssembly();
                    HashMap guidMap = new HashMap();
                    // Records the current Guid of every member of the dedicated assembly. The map
                    // is handed to the assembly owner's design session before the commit runs.
                    ForwardIterator members = designBooleanAssembly.getAllMembers().start();
                    while (!members.atEnd())
                    {
                        IDesignMember next = (IDesignMember) members.nextElement();
                        Guid nextGuid = next.getGuid();
                        // The map is keyed by the member object, with its Guid as the value.
                        guidMap.add(next, nextGuid);
                    }
                    designBooleanAssembly.getOwner().getDesignSession().
                        setDesignMemberToUniqueGuidMap(guidMap);
                    // A fresh DesignBooleanEditorHelper is made around the context's boolean
                    // mediator just for this commit.
                    new DesignBooleanEditorHelper(this, getContext().getDesignBooleanMediator()).commitOperation();
                }
            }
            if (!getContext().isCollaborating() ||
                (getContext().isCollaborating() && getContext().isBatonHolder()))
            {
                // Inside the workspace, the insert-design command runs only when the info is not
                // already editing. Outside it, an operation that was never committed is cancelled
                // instead.
                if (designBooleanInfo.isInDesignBooleanWorkspace() == isTrue)
                {
                    if (!designBooleanInfo.isEditing())
                    {
                        // The second argument is true exactly when a tutorial window handle
                        // exists, that is, when the handle is non-zero.
                        FeatureCommandFactory.newInsertDesign(this, getTutorialWindowHandle() != 0).execute();
                    }
                }
                else if (!designBooleanInfo.isCommited())
                {
                    new DesignBooleanEditorHelper(this, getContext().getDesignBooleanMediator()).cancelOperation();
                }
            }
            else
            {
                // Collaborators without the baton do not enter or cancel anything. When the info
                // asks to return to root, they switch the current session back to the context's
                // root design.
                if (designBooleanInfo.isReturnToRoot() == isTrue)
                {
                    getContext().setCurrentSession(getContext().getRootDesign());
                }
            }
            // PostMessage queues the message instead of sending it, so the window closes only
            // after this method and its caller have returned.
            if (isClosing() == isTrue)
            {
                // Post WM_CLOSE to this window.
                User32.PostMessage(getHandle(), 0x10, 0, 0);
            }
        }
        [JavaFlags(4)]
        public override void setCurrentCanvasPopup(PopupMenu popupMenu)
        {
            // Only the currently active viewer receives the popup menu; other viewers keep
            // whatever popup they had.
            activeViewer.setPopup(popupMenu);
        }
        /// <summary>
        /// Changing the plugin runs only when the new plugin is a different reference from the
        /// current one. The rotation and orientation pages are refreshed on every call, even when
        /// the plugin is unchanged, but only if the page exists and its dialog is showing.
        /// </summary>
        [JavaFlags(4)]
        public override void setEditorPlugin(EditorPlugin plugin)
        {
            DesignEditor this_sub_0 = this;
            if (plugin != getCurrentEditorPlugin())
            {
                // The base class switches the plugin before the PartPlugin check, so
                // isSketchXYZActive and the toolbar update see the new plugin in place.
                base.setEditorPlugin(plugin);
                if (plugin is PartPlugin)
                {
                    if (isSketchXYZActive())
                    {
                        // Resetting sketchXYZToolbarApplied to false right before calling updateSketchToolbar(true)
                        // forces that method past its change check, so the 3D toolbar adapters are
                        // reapplied after switching to a PartPlugin even when sketchXYZToolbarApplied already recorded
                        // 3D mode.
                        sketchXYZToolbarApplied = false;
                        this_sub_0.updateSketchToolbar(true);
                    }
                }
            }
            // A page that was never created is null and is skipped, as is a page whose dialog is
            // hidden, so updateRotations runs only for a visible dialog.
            if (rotationPage != null)
            {
                if (isRotationDialogShowing())
                {
                    rotationPage.updateRotations();
                }
            }
            // Same rule as the rotation page: orientations are refreshed only when the page exists
            // and its dialog is showing.
            if (orientationPage != null)
            {
                if (isOrientationDialogShowing())
                {
                    orientationPage.updateOrientations();
                }
            }
            return ;
        }
    }
}
