/*
 * Shows drawing sheets in one or more GeometryCanvas panes, each with its own lazily created
 * DrawingSceneBuilder kept in canvasSceneMap, and routes view changes, rollover cursors, hints,
 * color schemes and selection filters to them. The constructor builds the first canvas, registers
 * cursor sponsors and the color-scheme observer, and wires canvas events; each canvas's handle
 * creation then registers the mode and hints observers. updateContextViewer reads the observation
 * notes of a drawing event, decides how much must be rebuilt, and renders either whole canvases or
 * only the frames that changed. split and unsplit rearrange panes into one, two or four canvases,
 * and terminate detaches the observers.
 */
using com.renvonix.app;
using com.renvonix.client;
using com.renvonix.collaboration;
using com.renvonix.design.ui;
using com.renvonix.drawing.app;
using com.renvonix.drawing.client;
using com.renvonix.engineering;
using com.renvonix.engineering.client;
using com.renvonix.engineering.ui;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.renvonix.net.collaboration;
using com.renvonix.ui;
using com.renvonix.ui.directX;
using com.renvonix.utils;
using com.fenvovio.jgl;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using java.lang;
using java.util;

namespace com.renvonix.drawing.ui {
public class SheetViewer : SceneViewer
{
    /// <summary>
    /// Each sponsor links an object type to a cursor name for the rollover helper; annotation and
    /// redline holders share the same cursor name, as do both edge types.
    /// </summary>
    public static readonly CursorSponsor annotationCursorSponsor = new CursorSponsor(Class.FromType(typeof(IAnnotationHolder)), "trail_annotations");
    public static readonly CursorSponsor redlineCursorSponsor = new CursorSponsor(Class.FromType(typeof(IRedlineHolder)), "trail_annotations");
    public static readonly CursorSponsor segmentCursorSponsor = new CursorSponsor(Class.FromType(typeof(com.renvonix.drawing.IProjectedSegment)), "trail_segments");
    public static readonly CursorSponsor topologyEdgeCursorSponsor = new CursorSponsor(Class.FromType(typeof(ViewEdgeInstance)), "trail_edges");
    public static readonly CursorSponsor silhouetteEdgeCursorSponsor = new CursorSponsor(Class.FromType(typeof(ViewSilhouetteEdge)), "trail_edges");
    /// <summary>
    /// Drawn on canvases that sit in a split layout; the no-split case of split clears it from the
    /// one remaining canvas.
    /// </summary>
    public static readonly Image focusIndicatorImage = LImage.getLocalizedImage("FOCUS_ARROW_ICON");

    /// <summary>
    /// Cached hint states; each show...Hints method acts only when the new value differs, and
    /// setBrowser copies the DOF, location and status values to a newly attached browser.
    /// </summary>
    private bool cursorHintsShown;
    private bool dofHintsShown;
    private bool locationHintsShown;
    private bool statusHintsShown;

    /// <summary>
    /// Values accepted by split and stored in splitterOrientation; split treats any value other
    /// than the three split values like NO_SPLIT.
    /// </summary>
    public const int NO_SPLIT = 0;
    public const int SPLIT_HORIZONTAL = 1;
    public const int SPLIT_VERTICAL = 2;
    public const int SPLIT_FOUR_WAYS = 3;

    /// <summary>
    /// Passed as the second argument of the first canvas's constructor only; canvases added by
    /// subSplit use the parameterless constructor.
    /// </summary>
    public const int FHL_FACETS_PER_CIRCLE = 30;

    /// <summary>
    /// Set by UpdateDrawingContextFunction from each canvas's updateDrawingContext result, so after
    /// a pass over all canvases it holds the last canvas's result; updateCanvases returns it.
    /// </summary>
    private bool canvasUpdated;
    private RolloverHelper rolloverHelper;

    /// <summary>
    /// Maps each GeometryCanvas to its DrawingSceneBuilder; entries are added on first lookup and
    /// never removed here, and invalidate walks only these keys.
    /// </summary>
    private HashMap canvasSceneMap;

    private int splitterOrientation;

    /// <summary>
    /// Stored by setPopup and handed to each canvas when its handle is created, so it must be set
    /// before canvases are created to reach them.
    /// </summary>
    private PopupMenu popupMenu = null;

    private Observer modeObserver;
    private Observer hintsObserver;
    private Observer drawingColorSchemeObserver;

    public SheetViewer() : this(new GeometryCanvas(null, FHL_FACETS_PER_CIRCLE))
    {
    }

    /// <summary>
    /// The observers and rolloverHelper are created before registerCursorSponsors and addCanvas
    /// run, because both use them; the selection filter is set before any scene builder exists, and
    /// onCreateHandleForCanvas later copies it into each new builder.
    /// </summary>
    private SheetViewer(GeometryCanvas canvas) : base(canvas)
    {
        this.canvasUpdated = true;
        this.rolloverHelper = new RolloverHelper(Cursor.DEFAULT);
        this.canvasSceneMap = new HashMap();
        this.modeObserver = new ModeObserver(this);
        this.hintsObserver = new HintsObserver(this);
        this.drawingColorSchemeObserver = new DrawingColorSchemeObserver(this);
        CommandCenter.getSingleton().validateDisplayDevice();
        setSelectionFilter(-16715783);
        registerCursorSponsors();
        // attach observer to User Profile for Drawing Color Scheme
        ((Alerter)ClientContext.getSingleton().getUserProfile()).addObserver(this.drawingColorSchemeObserver);
        this.addCanvas(canvas);
    }

    public override AdapterSelector getAdapterSelector()
    {
        return this.getBrowser().getAdapterSelector();
    }

    public override SceneBuilder getSceneBuilder()
    {
        return this.getDrawingSceneBuilder();
    }

    public override SceneBuilder getSceneBuilderForCanvas(GeometryCanvas canvas)
    {
        return this.getDrawingSceneBuilderForCanvas(canvas);
    }

    /// <summary>
    /// Rebinds the shared helper to the scene builder of the last canvas the listener context saw
    /// on every call, so callers get rollover results for that canvas rather than the active one.
    /// </summary>
    public override RolloverHelper getRolloverHelper()
    {
        this.rolloverHelper.setSceneBuilder(this.getSceneBuilderForCanvas(this.getListenerContext().getLastCanvas()));
        return rolloverHelper;
    }

    public override void activateDefaultListener()
    {
        // The listener is switched first so that the following drawing-context update on the
        // active canvas's builder runs under the default listener.
        this.getListenerContext().activateDefault();
        this.getDrawingSceneBuilder().updateDrawingContext(null, false, false);
    }

    public override GeometryCanvas getActiveCanvas()
    {
        return this.getListenerContext().getActiveCanvas();
    }

    /// <summary>
    /// Reads the sheet from the drawing context, not from a canvas, so every pane shows the same
    /// active sheet.
    /// </summary>
    public virtual IDrawingSheet getActiveSheet()
    {
        return this.getContext().getActiveDrawingSheet();
    }

    public virtual GeometryCanvas getCanvas()
    {
        return this.getListenerContext().getActiveCanvas();
    }

    /// <summary>
    /// Casts the engineering context; callers rely on this viewer being attached to a
    /// DrawingContext.
    /// </summary>
    public virtual DrawingContext getContext()
    {
        return (DrawingContext) this.getEngineeringContext();
    }

    /// <summary>
    /// Creates and activates a builder for the active canvas on first use; returns null when there
    /// is no active canvas.
    /// </summary>
    public virtual DrawingSceneBuilder getDrawingSceneBuilder()
    {
        return this.getDrawingSceneBuilderForCanvas(this.getListenerContext().getActiveCanvas());
    }

    public virtual HatchPattern getHatchPattern()
    {
        return this.getDrawingSceneBuilder().getHatchPattern();
    }

    public virtual Observer getModeObserver()
    {
        return modeObserver;
    }

    public virtual com.renvonix.ui.directX.FrameAdapter getSceneFrame()
    {
        return this.getSceneBuilder().getSceneFrame();
    }

    public virtual int getSplitterOrientation()
    {
        return this.splitterOrientation;
    }

    public override ViewPoint getViewPoint()
    {
        // Always describes a parallel view, since isUsingPerspective returns false, built from the
        // active canvas's transform and viewport extents.
        return new ViewPoint(this.isUsingPerspective(), this.getCanvas().getSceneTransform(), this.getCanvas().getViewportExtents());
    }

    /// <summary>
    /// Only canvases that already have a scene builder are in canvasSceneMap, so a canvas whose
    /// builder was never requested is not invalidated here.
    /// </summary>
    public override void invalidate()
    {
        Enumeration canvases = canvasSceneMap.keys();
        while (canvases.hasMoreElements())
        {
            ((GeometryCanvas) canvases.nextElement()).invalidate();
        }
    }

    // return true if the listenerContext and the geometryCanvas exist and the geometryCanvas is active
    public virtual bool isActive()
    {
        bool active;
        if (this.getListenerContext() == null || this.getCanvas() == null || !this.getCanvas().isActive())
        {
            active = false;
        }
        else
        {
            active = true;
        }
        return active;
    }

    public virtual bool isUsingPerspective()
    {
        return false;
    }

    public virtual void saveBitmapSnapshot(Bitmap bitmap)
    {
        // Uses the active canvas; with no active canvas this call has nothing to work on.
        var canvas = this.getCanvas();
        canvas.getSnapshot(bitmap);
    }

    // adapt old interface to new interface
    public virtual void saveJPGSnapshot(string filename)
    {
        var canvas = this.getCanvas();
        // Sizes the image to the active canvas's current width and height.
        this.saveJPGSnapshot(filename, canvas.getWidth(), canvas.getHeight());
    }

    public virtual void saveJPGSnapshot(string filename, int width, int height)
    {
        var canvas = this.getCanvas();
        canvas.saveJPGSnapshot(filename, width, height);
    }

    public override void setBrowser(IEngineeringWorkspaceEditor browser)
    {
        // The hint flags may have been set before a browser existed, so the new browser receives
        // the cached values here; cursor hints stay per canvas and are not copied.
        base.setBrowser(browser);
        browser.setShowDOFText(dofHintsShown);
        browser.setShowLocationText(locationHintsShown);
        browser.setShowStatusText(statusHintsShown);
        this.rolloverHelper.setBrowser(browser.getStandardBrowser());
    }

    public virtual void setPopup(PopupMenu popupMenu)
    {
        this.popupMenu = popupMenu;
    }

    /// <summary>
    /// Merges two filters with one mask: bits that fall inside the mask are taken from
    /// topologyFilter and bits outside it are kept from the current filter, so a filter change
    /// outside the mask survives a topology change.
    /// </summary>
    public virtual void setTopologySelectionFilter(int topologyFilter)
    {
        int topologyBits = topologyFilter & 25222;
        int otherBits = this.getSelectionFilter() & ~25222;
        this.setSelectionFilter((otherBits | topologyBits));
    }

    public virtual void setShowStatusText(System.String identifier, bool showStatusText)
    {
        // These status-text methods always go to the listener context's active canvas, not to
        // every pane.
        this.getListenerContext().getActiveCanvas().setShowStatusText(identifier, showStatusText);
    }

    public virtual void setStatusText(System.String statusText)
    {
        this.getListenerContext().getActiveCanvas().setStatusText(statusText);
    }

    public virtual void setStatusText(System.String identifier, int xOffset, int width, int yOffset, int foregroundColor, int backgroundColor, System.String text)
    {
        this.getListenerContext().getActiveCanvas().setStatusText(identifier, xOffset, width, yOffset, foregroundColor, backgroundColor, text);
    }

    /// <summary>
    /// force and animate are not read here; only the active canvas takes the new transform and
    /// extents, and its builder updates zoom before the canvas is invalidated.
    /// </summary>
    public override void setViewPoint(ViewPoint @event, bool force, bool animate)
    {
        GeometryCanvas canvas = this.getCanvas();
        if (canvas != null)
        {
            canvas.setSceneTransform(@event.transform);
            canvas.setViewportExtents(@event.extents);
            this.getDrawingSceneBuilderForCanvas(canvas).updateZoom();
            canvas.invalidate();
        }
    }

    public override void setViewPoint(ViewPoint @event, bool force)
    {
        this.setViewPoint(@event, force, false);
    }

    /// <summary>
    /// Rearranges panes only when the requested orientation differs from the stored one; the
    /// alerter is told of changes in either case. SPLIT_VERTICAL maps to SplitViewer orientation 0
    /// and SPLIT_HORIZONTAL to 1.
    /// </summary>
    public virtual Control split(int orientation)
    {
        Control control = this.getControl();
        Control result = control;
        if (orientation != this.splitterOrientation)
        {
            switch (orientation)
            {
            // A single canvas is first split with orientation 1; an existing two-way SplitViewer
            // is reused. Each half is then split again at right angles, so a viewer at orientation
            // 1 gives inner splits of 0 and vice versa.
            case SPLIT_FOUR_WAYS:
            {
                int orientationLocal;
                SplitViewer splitViewLocal;
                if (control is GeometryCanvas)
                {
                    splitViewLocal = this.subSplit((GeometryCanvas) control, 1);
                }
                else
                {
                    splitViewLocal = (SplitViewer) control;
                }
                if (splitViewLocal.getOrientation() == 1)
                {
                    orientationLocal = 0;
                }
                else
                {
                    orientationLocal = 1;
                }
                // Both halves are cast to GeometryCanvas, so this path expects an unsplit canvas
                // or a plain two-way split, not a nested one.
                this.subSplit((GeometryCanvas) splitViewLocal.getExplorer(), orientationLocal);
                this.subSplit((GeometryCanvas) splitViewLocal.getContents(), orientationLocal);
                result = splitViewLocal;
                break;
            }

            case SPLIT_HORIZONTAL:
            case SPLIT_VERTICAL:
            {
                int splitOrientation = orientation == SPLIT_VERTICAL ? 0 : 1;
                switch (this.splitterOrientation)
                {
                // Going from four panes to two collapses each inner split to its first pane, then
                // turns the outer split to the new orientation.
                case SPLIT_FOUR_WAYS:
                {
                    SplitViewer fourWayView = (SplitViewer) control;
                    this.unsplit((SplitViewer) fourWayView.getExplorer());
                    this.unsplit((SplitViewer) fourWayView.getContents());
                    ((SplitViewer) control).setOrientation(splitOrientation);
                    break;
                }

                case SPLIT_HORIZONTAL:
                case SPLIT_VERTICAL:
                    ((SplitViewer) control).setOrientation(splitOrientation);
                    break;

                default:
                    // From a single canvas a new SplitViewer becomes the control; from an existing
                    // two-way split only its orientation changes.
                    result = this.subSplit((GeometryCanvas) control, splitOrientation);
                    break;
                }
                break;
            }

            default:
            {
                // Unwinds nested splits from the outside in, each time keeping the first pane,
                // until one canvas is left; that canvas loses the focus indicator, which only
                // marks panes in a split layout.
                result = control;
                while (result is SplitViewer)
                {
                    result = this.unsplit((SplitViewer) result);
                }
                ((GeometryCanvas) result).setIndicatorImage(null);
                break;
            }
            }
            // Stored only after the layout change succeeds, since the cases above compare against
            // the old value.
            this.splitterOrientation = orientation;
            this.setControl(result);
        }
        getAlerter().noteChanges();
        return result;
    }

    public override void startChangingView()
    {
        this.startChangingView(false);
    }

    /// <summary>
    /// The flag is not read; after the base call, a DraftingListener on the listener stack, if any,
    /// is told a view change has started, and stopChangingView sends the matching stop.
    /// </summary>
    public override void startChangingView(bool ignored)
    {
        base.startChangingView();
        DraftingListener draftingListener = (DraftingListener) this.getListenerContext().stackContainsListener(Class.FromType(typeof(DraftingListener)));
        if (draftingListener != null)
        {
            draftingListener.onStartChangingView();
        }
    }

    public override void stopChangingView()
    {
        base.stopChangingView();
        DraftingListener draftingListener = (DraftingListener) this.getListenerContext().stackContainsListener(Class.FromType(typeof(DraftingListener)));
        if (draftingListener != null)
        {
            draftingListener.onStopChangingView();
        }
    }

    public override void terminate()
    {
            // Removes the observers added by the constructor and by onCreateHandleForCanvas before
            // the base teardown.
            ClientContext.getSingleton().getUserProfile().deleteObserver(this.drawingColorSchemeObserver);
        this.getListenerContext().alerter.deleteObserver(modeObserver);
            ClientContext.getSingleton().getUserProfile().deleteObserver(hintsObserver);
        base.terminate();
    }

    /// <summary>
    /// Works in two scans and one render pass. The first scan decides whether the layout must be
    /// recalculated and whether the active canvas is rendered progressively; the second decides
    /// whether canvases are rebuilt and whether to zoom to fit. A non-drawing-event argument leaves
    /// the change list empty, so both scans do nothing and every canvas is updated with update set
    /// to true.
    /// </summary>
    public override void updateContextViewer(System.Object argument)
    {
        // Fixed operands: folding canvasUpdatesChanges in with &= always clears
        // renderSelectedCanvasProgressively, and folding updateCanvasesChanges in with |= always
        // sets it.
        bool canvasUpdatesChanges = false;
        bool updateCanvasesChanges = true;
        bool updateCanvases = true;
        // This local flag, not the field of the same name, decides whether canvases are updated
        // below; the second scan clears it for rename and explorer-toggle notes.
        bool canvasUpdated = true;
        bool doZoomToFit = false;
        bool recalculateLayout = false;
        bool renderSelectedCanvasProgressively = true;
        bool usingPerspective = false;
        IViewDimension updatedViewDimension = null;
        FrameAdapter updatedFrame = null;
        // Maps each moved annotation's frame on the active canvas to the annotation holder's
        // owner, whose annotation-set frame is re-rendered after rendering resumes.
        HashMap updatedMultileadTextFrames = new HashMap();
        TransformXYZ updatedFrameTransform = TransformXYZ.IDENTITY_TRANSFORM;
        GeometryCanvas canvasToRender = this.getCanvas();
        Sequence changes = new com.fenvovio.jgl.Array();
        if (argument is IDrawingEvent)
        {
            changes = ((IDrawingEvent) argument).getObservations().getAllNotes();
            updateCanvases = false;
        }
        ForwardIterator iterator1 = changes.start();
        while (!iterator1.atEnd())
        {
            ObservationNote drawingNote = (ObservationNote) iterator1.nextElement();
            // recalculate drawing sheet data
            recalculateLayout |= ((drawingNote.getObject() is IDrawingView) && drawingNote.type == 0);
            recalculateLayout |= ((drawingNote.getObject() is ISheetInhabitant) && drawingNote.type == 3 && IDrawingSession.TRANSFORM.Equals(drawingNote.adjective));
            recalculateLayout |= ((drawingNote.getObject() is Profile) && IDrawingSession.UPDATESEGMENTCOUNT.Equals(drawingNote.adjective));
            recalculateLayout |= (IDrawingSession.CREATEAUXILLIARYVIEW.Equals(drawingNote.adjective) || IDrawingSession.CREATEMODIFYPARTIALVIEW.Equals(drawingNote.adjective) || IDrawingSession.EDITVIEWANNOTATION.Equals(drawingNote.adjective));
            recalculateLayout |= ((drawingNote.getObject() is IDrawingView) && (IDrawingSession.RESTOREALIGNMENT.Equals(drawingNote.adjective)));
            recalculateLayout |= (IDrawingSession.UPDATEMESHDATA.Equals(drawingNote.adjective));
            recalculateLayout |= (IDrawingSession.REFRESH_DRAWING_CANVAS.Equals(drawingNote.adjective));
            recalculateLayout |= (IDrawingSession.DO_NOT_SECTION.Equals(drawingNote.adjective));

            // A new block dimension or block primitive clears progressive rendering, so only the
            // changed frames are resumed.
            if (drawingNote.type == 0 && (drawingNote.getObject() is IBlockDimension))
            {
                renderSelectedCanvasProgressively &= canvasUpdatesChanges;
            }
            if (drawingNote.type == 0 && (drawingNote.getObject() is IBlockPrimitive))
            {
                renderSelectedCanvasProgressively &= canvasUpdatesChanges;
            }
            // A moved annotation with a non-continuous line pattern, or a section or detail
            // annotation, forces progressive rendering; a continuous pattern otherwise clears it.
            if (drawingNote.type == 1 && (IDrawingSession.TRANSFORM.Equals(drawingNote.adjective)) && (drawingNote.getObject() is IAnnotationHolder))
            {
                IAnnotationHolder annotationHolder = (IAnnotationHolder) drawingNote.getObject();
                Annotation annotation = annotationHolder.getAnnotation();
                EntityLayerManager layerManager = this.getDrawingSceneBuilder().getLayerManager();
                LinePattern linePattern = annotation.getHeaderProperties().getLineStyle(layerManager).getLinePattern();
                if (!linePattern.getIsContinuous() || (annotation is SectionAnnotation) || (annotation is DetailViewAnnotation))
                {
                    usingPerspective |= true;
                    renderSelectedCanvasProgressively |= true;
                }
                if (linePattern.getIsContinuous() && !usingPerspective)
                {
                    renderSelectedCanvasProgressively &= canvasUpdatesChanges;
                }
                updatedMultileadTextFrames.@add(getActiveCanvas().findFrameForObject(annotationHolder), annotationHolder.getOwner());
            }
            // A dragged dimension records its view dimension, its frame on the active canvas and,
            // when it is owned by a drawing view, the view-to-sheet transform used to draw it
            // during the drag.
            if ((drawingNote.type == 1) && (drawingNote.getObject() is IBlockDimension))
            {
                IBlockDimension blockDimension = (IBlockDimension) drawingNote.getObject();
                if (IDrawingSession.DRAG_DIMENSION.Equals(drawingNote.adjective))
                {
                    updatedViewDimension = this.getDrawingSceneBuilder().getViewDimension(blockDimension);
                    updatedFrame = getActiveCanvas().findFrameForObject(updatedViewDimension);
                    IBlockDefinitionOwner owner = blockDimension.getDefinition().getOwner();
                    if (owner is IDrawingView)
                    {
                        updatedFrameTransform = ((IDrawingView) owner).viewToSheet().asXYZ();
                    }
                }
                if (IDrawingSession.DRAG_DIMENSION.Equals(drawingNote.adjective) || IEngineeringSession.TRANSFORM.Equals(drawingNote.adjective))
                {
                    EntityLayerManager layerManager = this.getDrawingSceneBuilder().getLayerManager();
                    LinePattern linePattern = blockDimension.getDimension().getHeaderProperties().getLineStyle(layerManager).getLinePattern();
                    if (linePattern.getIsContinuous())
                    {
                        renderSelectedCanvasProgressively &= canvasUpdatesChanges;
                    }
                }
            }
            // A changed block instance sets progressive rendering again, even if earlier notes
            // cleared it.
            if (drawingNote.type == 1 && (drawingNote.getObject() is IBlockInstance))
            {
                renderSelectedCanvasProgressively |= updateCanvasesChanges;
            }

            // Stops scanning once the layout must be recalculated and progressive rendering is
            // off; later notes are not read for these flags.
            if (recalculateLayout && (!renderSelectedCanvasProgressively))
            {
                break;
            }
        }

        ForwardIterator iterator2 = changes.start();
        // Runs only while updateCanvases is false, which holds only for drawing events, and ends
        // as soon as a note sets it to true.
        while (!iterator2.atEnd() && !updateCanvases)
        {
            ObservationNote drawingNote = (ObservationNote) iterator2.nextElement();

            if ((drawingNote.getObject() is ISheetInhabitant) && drawingNote.adjective.Equals(IDrawingSession.DONOTREBUILDTHISVIEW))
            {
                updateCanvases = false;
            }
            else
            {
                // Rename and explorer-toggle notes skip the canvas update entirely without
                // changing updateCanvases.
                if ((drawingNote.getObject() is ISheetInhabitant) && (drawingNote.adjective.Equals(IDrawingSession.TOGGLEDESIGNINEXPLORER) ||
                  drawingNote.adjective.Equals(IEngineeringSession.RENAME)))
                {
                    canvasUpdated = false;
                    continue;
                }

                // A sheet inhabitant change rebuilds canvases unless it is a type 3 note or a pure
                // transform or visibility change, which are handled by frame rendering.
                updateCanvases |= ((drawingNote.getObject() is ISheetInhabitant) && drawingNote.type != 3 && !drawingNote.adjective.Equals(IDrawingSession.TRANSFORM) && !drawingNote.adjective.Equals(IDrawingSession.VISIBILITY));
                // A new drawing sheet triggers zoomToFit after the canvases are updated.
                doZoomToFit |= ((drawingNote.getObject() is IDrawingSheet) && (drawingNote.type == 0));
            }
        }

        IBusyBodyContextObject busyBodyContextObject = null;
        Cursor priorCursor = this.getBrowser().getStandardBrowser().getCursor();
        try
        {
            if (canvasToRender != null)
            {
                // Rendering is held from here until resumeRender below, so the context updates and
                // frame renders in between are not drawn one by one.
                canvasToRender.suspendRender();
                canvasToRender.executeDeferedComCalls();
            }

            // if the user is dimensioning use the drag frame adapter until the user is finished
            if (updatedViewDimension != null)
            {
                // The first render uses drag mode so the dragged dimension is drawn with the drag
                // coloring before the full update.
                this.renderFrame(updatedFrame, updatedFrameTransform, true);
            }

            if (canvasUpdated)
            {
                // updateCanvases returns the last canvas's update result, and the &= lets a false
                // result switch off progressive rendering.
                renderSelectedCanvasProgressively &= this.updateCanvases(argument, updateCanvases);
            }

            if (recalculateLayout)
            {
                this.getBrowser().getStandardBrowser().setCursor(Cursor.WAIT);
                busyBodyContextObject = this.getBrowser().getStandardBrowser().getBusyBodyContextObject();
                // The busy indicator started here is stopped in the finally block, which also
                // restores the cursor read before the try.
                BusyBodyManager.start(busyBodyContextObject, 10L);
                BusyBodyManager.setProgressText(busyBodyContextObject, LString.getLocalizedString("UPDATING_VIEWS"));
            }

            if (recalculateLayout)
            {
                BusyBodyManager.consume(busyBodyContextObject);
            }

            if (doZoomToFit)
            {
                this.zoomToFit();
            }

            if (canvasToRender != null)
            {
                // Without progressive rendering, only the dragged dimension's frame or the moved
                // annotation frames are resumed; otherwise the whole canvas is resumed with null
                // as the frame. If neither kind of frame was recorded, resumeRender is not called
                // in this branch.
                if (renderSelectedCanvasProgressively == false)
                {
                    if (updatedFrame != null)
                    {
                        canvasToRender.resumeRender(updatedFrame, renderSelectedCanvasProgressively, busyBodyContextObject);
                    }
                    else
                    {
                        // Update Text in Render Frames
                        Enumeration textFrames = updatedMultileadTextFrames.keys();
                        while (textFrames.hasMoreElements())
                        {
                            canvasToRender.resumeRender((FrameAdapter) textFrames.nextElement(), renderSelectedCanvasProgressively, busyBodyContextObject);
                        }
                    }
                }
                else
                {
                    canvasToRender.resumeRender(null, renderSelectedCanvasProgressively, busyBodyContextObject);
                }
            }

            // if the user is dimensioning use the drag frame adapter until the user is finished
            if (updatedViewDimension != null)
            {
                // render the edited frame without the placement transform
                this.renderFrame(updatedFrame, updatedFrameTransform, false);

                // render the edited frame again now that the dim line set is created from the edited frame
                FrameAdapter dimSetFrame = canvasToRender.findFrameForObject(updatedViewDimension.getBlockDimension().getDefinition());
                FrameAdapter dimAnnoSetFrame = ((DrawingSceneBuilder.BlockDefinitionWrapper) dimSetFrame).getDimensionSetFrame();
                TransformXYZ restore = dimAnnoSetFrame.getTransform();
                dimAnnoSetFrame.setTransform(updatedFrameTransform);
                canvasToRender.render(dimAnnoSetFrame, null, false);
                dimAnnoSetFrame.setTransform(restore);
            }

            // Update Annotation Set Text
            if (updatedMultileadTextFrames.size() != 0)
            {
                // Each moved annotation frame is redrawn in place, then the owner's annotation-set
                // frame, taken from the view wrapper when the owner is a drawing view and from the
                // sheet wrapper otherwise.
                HashMapIterator iter = updatedMultileadTextFrames.begin();
                while (!iter.atEnd())
                {
                    FrameAdapter curr = (FrameAdapter) iter.key();
                    IDraftingComponent drafting = (IDraftingComponent) iter.value();
                    this.renderFrame(curr, TransformXYZ.IDENTITY_TRANSFORM, false);
                    FrameAdapter parentFrame = canvasToRender.findFrameForObject(drafting);
                    FrameAdapter annotationFrame = drafting is IDrawingView ? ((DrawingSceneBuilder.DrawingViewWrapper) parentFrame).getAnnotationSetFrame() : ((DrawingSceneBuilder.DrawingSheetWrapper) parentFrame).getAnnotationSetFrame();
                    canvasToRender.render(annotationFrame, null, false);
                    iter.advance();
                }
            }
        } finally
        {
            // if the layout was recalculated, stop the progress and reset the cursor
            if (recalculateLayout)
            {
                // Runs even when rendering throws, so the busy indicator and the wait cursor do
                // not outlive a failed update.
                BusyBodyManager.stop(busyBodyContextObject);
                this.getBrowser().getStandardBrowser().setCursor(priorCursor);
            }
        }
    }

    // Set annotation colors to Current Color Scheme
    public virtual void updateContextViewerColors(System.Object argument)
    {
        // Reads the color-scheme profile from the user profile and its current scheme, then
        // applies it to every canvas's builder through SchemeColorsFunction; the argument is not
        // read.
        Profile cse = (Profile) ClientContext.getSingleton().getUserProfile().getValue("DRAWING_COLOR_SCHEME_KEY");
        ColorScheme csz = (ColorScheme) cse.getValue("Current Color Scheme");
        this.getListenerContext().processAllCanvases(new SchemeColorsFunction(this, csz));
    }

    /// <summary>
    /// Fits the active drawing view when a drafting context has one with non-empty extents, else
    /// the whole active sheet. For a view 200 wide and 100 high, 20 and 10 are passed to expand,
    /// leaving a margin around the view. Both paths update zoom and end with stopChangingView to
    /// match the start call.
    /// </summary>
    public virtual void zoomToFit()
    {
        this.startChangingView();
        var canvas = this.getCanvas();
        double scale = canvas.getScaleFactor();
        this.getRolloverHelper().resetRollover();
        DraftingListener draftingListener = (DraftingListener) this.getListenerContext().stackContainsListener(Class.FromType(typeof(DraftingListener)));
        if (draftingListener != null)
        {
            BlockDefinitionContext context = draftingListener.getContext();
            if (context is DraftingContext)
            {
                IDrawingView drawingView = ((DraftingContext) context).getActiveView();
                if (drawingView != null)
                {
                    ExtentUV extentsInUV = drawingView.getExtents();
                    if (!extentsInUV.isEmpty())
                    {
                        canvas.zoom(extentsInUV.expand(extentsInUV.getWidth() * 0.1, extentsInUV.getHeight() * 0.1));
                        this.getDrawingSceneBuilder().updateZoom();
                        this.stopChangingView();
                        return;
                    }
                }
            }
        }
        IDrawingSheet drawingSheet = this.getActiveSheet();
        if (drawingSheet != null)
        {
            ExtentUV extentsInWC = drawingSheet.getExtents();
            if (!extentsInWC.isEmpty())
            {
                canvas.zoom(extentsInWC);
            }
        }
        // Reached when no view extents were used; an empty or missing sheet leaves the zoom
        // unchanged but the builder still updates.
        this.getDrawingSceneBuilder().updateZoom();
        this.stopChangingView();
    }

    public override void initializeControl()
    {
    }

    /// <summary>
    /// Every canvas, the first one and each added by subSplit, gets the same event handlers,
    /// parallel projection, current cursor-hint state and focus indicator here.
    /// </summary>
    private void addCanvas(GeometryCanvas canvas)
    {
        canvas.setPerspective(false); // false=parallel projection; true=perspective
        canvas.addOnCreateHandle(new EventHandler(this, "onCreateHandleForCanvas"));
        canvas.addOnGotFocus(new EventHandler(this, "onCanvasGotFocus"));
        canvas.addOnResolutionChanged(new EventHandler(this, "onResolutionChanged"));
        canvas.setShowCursorText(this.cursorHintsShown);
        canvas.setIndicatorImage(SheetViewer.focusIndicatorImage);
    }

    /// <summary>
    /// Lazily creates one activated DrawingSceneBuilder per canvas and caches it, so repeated calls
    /// for the same canvas return the same builder; a null canvas yields null.
    /// </summary>
    private DrawingSceneBuilder getDrawingSceneBuilderForCanvas(GeometryCanvas canvas)
    {
        DrawingSceneBuilder sceneBuilder;
        if (canvas == null)
        {
            sceneBuilder = null;
        }
        else
        {
            sceneBuilder = (DrawingSceneBuilder) this.canvasSceneMap.@get(canvas);
            if (sceneBuilder == null)
            {
                TopologyFrameBuilder frameBuilder = new TopologyFrameBuilder(canvas, true);
                sceneBuilder = new DrawingSceneBuilder(this, this.getContext(), canvas, frameBuilder);
                sceneBuilder.activate();
                this.canvasSceneMap.@add(canvas, sceneBuilder);
            }
        }
        return sceneBuilder;
    }

    /// <summary>
    /// Giving a pane focus makes it the active canvas, which all active-canvas lookups in this
    /// class then follow.
    /// </summary>
    private void onCanvasGotFocus(System.Object sender, Event @event)
    {
        this.getListenerContext().setActiveCanvas((GeometryCanvas) sender);
        this.getAlerter().noteChanges();
    }

    /// <summary>
    /// Runs once a canvas has a native handle: rendering is held while the canvas joins the
    /// listener context, gets the popup menu, its builder and the current selection filter, and the
    /// observers are attached. The hint methods need a browser, so they run only after one is set.
    /// </summary>
    private void onCreateHandleForCanvas(System.Object sender, Event @event)
    {
        GeometryCanvas canvas = (GeometryCanvas) sender;
        canvas.suspendRender();
        this.getListenerContext().addCanvas(canvas);
        canvas.setPopupMenu(this.popupMenu);
        // attach the modeObserver to the ListenerContext
        this.getListenerContext().alerter.addObserver(this.modeObserver);
        Profile userProfile = ClientContext.getSingleton().getUserProfile();
        Profile generaloptions = (Profile) userProfile.getValue(IUserProfileKeys.GENERAL_OPTIONS_PROFILE_KEY);
        // add hints as observer
        ((Alerter) userProfile).addObserver(hintsObserver);
        // Set the initial selection filter to the one set in the root Object
        DrawingSceneBuilder sceneBuilder = this.getDrawingSceneBuilderForCanvas(canvas);
        sceneBuilder.setSelectionFilter(this.getSelectionFilter());
        // hints must be set after browser set
        if (this.getBrowser() != null)
        {
            this.showStatusHints(Boolean.TRUE.Equals(generaloptions.getValue("Status Hints")));
            this.showLocationHints(Boolean.TRUE.Equals(generaloptions.getValue("Location Hints")));
            this.showCursorHints(Boolean.TRUE.Equals(generaloptions.getValue("Cursor Hints")));
            this.showDOFHints(Boolean.TRUE.Equals(generaloptions.getValue("Dof Hints")));
        }
        canvas.resumeRender();
    }

    private void onResolutionChanged(System.Object source, Event @event)
    {
        // Refreshes only the active canvas's builder.
        this.getDrawingSceneBuilder().updateDrawingContext(null, true);
    }

    /// <summary>
    /// Draws one frame with a temporary transform and then restores the frame's own transform. The
    /// layer-color flag is the inverse of startDrag: true gives false, so the drag draws without
    /// layer colors, and false gives true. For a dimension frame the setting goes to its annotation
    /// frame.
    /// </summary>
    private void renderFrame(com.renvonix.ui.directX.FrameAdapter frameAdapter, TransformXYZ frameTransform, bool startDrag)
    {
        bool useLayerColor = true;
        TransformXYZ restoreTransform = frameAdapter.getTransform();
        frameAdapter.setTransform(frameTransform);
        DecalAnnotationFrameAdapter annotationAdapter = (DecalAnnotationFrameAdapter) ((frameAdapter is DecalDimensionFrameAdapter) ? ((DecalDimensionFrameAdapter) frameAdapter).getDimensionAnnotationFrame() : frameAdapter);
        if (annotationAdapter != null)
        {
            annotationAdapter.setUseLayerColor(startDrag ^ useLayerColor);
            annotationAdapter.refreshAnnotation(startDrag ^ useLayerColor);
        }
        frameAdapter.remedialRender(false, true, true);
        this.getActiveCanvas().render(frameAdapter, null, false);
        frameAdapter.setTransform(restoreTransform);
    }

    private void registerCursorSponsors()
    {
        this.rolloverHelper.registerCursorSponsor(annotationCursorSponsor);
        this.rolloverHelper.registerCursorSponsor(redlineCursorSponsor);
        this.rolloverHelper.registerCursorSponsor(segmentCursorSponsor);
        this.rolloverHelper.registerCursorSponsor(silhouetteEdgeCursorSponsor);
        this.rolloverHelper.registerCursorSponsor(topologyEdgeCursorSponsor);
        this.rolloverHelper.registerCursorSponsor(new DrawingViewCursorSponsor(this));
    }

    /// <summary>
    /// Each show...Hints method updates the cached flag, pushes it to the browser, redraws the
    /// active canvas and notifies the alerter, but only when the value changes.
    /// </summary>
    private void showDOFHints(bool showDOFHints)
    {
        if (dofHintsShown != showDOFHints)
        {
            dofHintsShown = showDOFHints;
            this.getBrowser().setShowDOFText(showDOFHints);
            this.getListenerContext().getActiveCanvas().invalidate();
            getAlerter().noteChanges();
        }
    }

    private void showStatusHints(bool showStatusHints)
    {
        if (statusHintsShown != showStatusHints)
        {
            statusHintsShown = showStatusHints;
            this.getBrowser().setShowStatusText(showStatusHints);
            this.getListenerContext().getActiveCanvas().invalidate();
            getAlerter().noteChanges();
        }
    }

    private void showLocationHints(bool showLocationHints)
    {
        if (locationHintsShown != showLocationHints)
        {
            locationHintsShown = showLocationHints;
            this.getBrowser().setShowLocationText(showLocationHints);
            this.getListenerContext().getActiveCanvas().invalidate();
            getAlerter().noteChanges();
        }
    }

    /// <summary>
    /// Cursor text is a per-canvas setting, so it is pushed to every canvas rather than to the
    /// browser.
    /// </summary>
    private void showCursorHints(bool showCursorHints)
    {
        if (cursorHintsShown != showCursorHints)
        {
            cursorHintsShown = showCursorHints;
            this.getListenerContext().processAllCanvases(new CursorTextFunction(this, showCursorHints));
            this.getListenerContext().getActiveCanvas().invalidate();
            getAlerter().noteChanges();
        }
    }

    /// <summary>
    /// Replaces the canvas in its parent with a SplitViewer holding the canvas as the first pane
    /// and a new canvas as the second; the new canvas gets the same handlers through addCanvas.
    /// </summary>
    private SplitViewer subSplit(GeometryCanvas canvas, int splitterOrientation)
    {
        Control parent = canvas.getParent();
        parent.remove(canvas);
        canvas.setIndicatorImage(SheetViewer.focusIndicatorImage);
        GeometryCanvas otherCanvas = new GeometryCanvas();
        this.addCanvas(otherCanvas);
        SplitViewer splitView = new SplitViewer(canvas, otherCanvas, -50, splitterOrientation);
        parent.add(splitView);
        return splitView;
    }

    /// <summary>
    /// Keeps only the first pane, puts it back in the parent and selects it; the second pane is
    /// dropped from the layout.
    /// </summary>
    private Control unsplit(SplitViewer splitView)
    {
        Control parent = splitView.getParent();
        parent.remove(splitView);
        Control canvas = splitView.getExplorer();
        parent.add(canvas);
        canvas.select();
        return canvas;
    }

    /// <summary>
    /// Every canvas gets an UpdateDrawingContextFunction, each writing its result to the
    /// canvasUpdated field, so the returned value is the last canvas's result.
    /// </summary>
    private bool updateCanvases(System.Object argument, bool update)
    {
        this.getListenerContext().processAllCanvases(new UpdateDrawingContextFunction(this, argument, update));
        getAlerter().noteChanges();

        return this.canvasUpdated;
    }

    /// <summary>
    /// Gives sheet inhabitants the move cursor when drawings may be used, but falls back to the
    /// default cursor in a collaboration session where this client does not hold the baton.
    /// </summary>
    private sealed class DrawingViewCursorSponsor : FactorySponsor
    {
        private SheetViewer viewer;

        public DrawingViewCursorSponsor(SheetViewer b)
            : base(Class.FromType(typeof(ISheetInhabitant)))
        {
            this.viewer = b;
        }

        public override System.Object newInstance(System.Object instance)
        {
            Cursor cursor = Cursor.DEFAULT;
            if (ClientContext.getSingleton().mayUseDrawings())
            {
                cursor = (Cursor) LImage.getLocalizedImage("MOVE_CURSOR");
                DrawingContext context = this.viewer.getContext();
                if (context != null)
                {
                    CollaborationContextHolder holder = context.getCollaborationContextHolder();
                    if (holder != null)
                    {
                        CollaborationContext collaborationContext = holder.getCollaborationContext();
                        if ((collaborationContext != null) && (!collaborationContext.isBatonHolder()))
                        {
                            cursor = Cursor.DEFAULT;
                        }
                    }
                }
            }
            return cursor;
        }
    }

    /// <summary>
    /// Forwards listener-context changes, including their argument, to this viewer's alerter.
    /// </summary>
    public class ModeObserver : Observer
    {
        private SheetViewer viewer;

        public virtual void update(Observable sender, System.Object argument)
        {
            viewer.getAlerter().noteChanges(argument);
        }

        public ModeObserver(SheetViewer b)
        {
            this.viewer = b;
        }
    }

    /// <summary>
    /// Reacts only to a change of the general-options profile, re-reading all four hint flags from
    /// the new profile.
    /// </summary>
    public class HintsObserver : Observer
    {
        private SheetViewer viewer;

        public virtual void update(Observable sender, System.Object argument)
        {
            if (argument is NameValuePair)
            {
                NameValuePair nameAndValue = (NameValuePair) argument;
                if (nameAndValue.getName().Equals(IUserProfileKeys.GENERAL_OPTIONS_PROFILE_KEY))
                {
                    Profile changedProfile = (Profile) nameAndValue.getValue();
                    viewer.showLocationHints(Boolean.TRUE.Equals(changedProfile.getValue("Location Hints")));
                    viewer.showStatusHints(Boolean.TRUE.Equals(changedProfile.getValue("Status Hints")));
                    viewer.showCursorHints(Boolean.TRUE.Equals(changedProfile.getValue("Cursor Hints")));
                    viewer.showDOFHints(Boolean.TRUE.Equals(changedProfile.getValue("Dof Hints")));
                }
            }
        }

        public HintsObserver(SheetViewer b)
        {
            this.viewer = b;
        }
    }

    /// <summary>
    /// Reacts only to changes under the drawing color scheme key and re-applies the scheme to all
    /// canvases.
    /// </summary>
    public class DrawingColorSchemeObserver : Observer
    {
        private SheetViewer viewer;

        public virtual void update(Observable sender, System.Object argument)
        {
            if (argument is NameValuePair && ((NameValuePair) argument).getName().Equals("DRAWING_COLOR_SCHEME_KEY"))
            {
                viewer.updateContextViewerColors(argument);
            }
        }

        public DrawingColorSchemeObserver(SheetViewer b)
        {
            this.viewer = b;
        }
    }

    /// <summary>
    /// Per-canvas step for the color scheme update: sets the scheme on that canvas's builder,
    /// creating the builder if needed, then invalidates the canvas.
    /// </summary>
    public class SchemeColorsFunction : GeometryCanvasFunction
    {
        private SheetViewer viewer;

        public readonly ColorScheme colorScheme;

        public override void executeCanvas(GeometryCanvas canvas)
        {
            DrawingSceneBuilder dsb = viewer.getDrawingSceneBuilderForCanvas(canvas);
            dsb.setSchemeColors(colorScheme);
            canvas.invalidate();
        }

        public SchemeColorsFunction(SheetViewer b, ColorScheme c)
        {
            this.viewer = b;
            this.colorScheme = c;
        }
    }

    /// <summary>
    /// Per-canvas step used by showCursorHints.
    /// </summary>
    public class CursorTextFunction : GeometryCanvasFunction
    {
        private SheetViewer viewer;

        public readonly bool showCursorText;

        public override void executeCanvas(GeometryCanvas canvas)
        {
            canvas.setShowCursorText(showCursorText);
        }

        public CursorTextFunction(SheetViewer b, bool c)
        {
            this.viewer = b;
            this.showCursorText = c;
        }
    }

    /// <summary>
    /// Per-canvas step used by updateCanvases; it overwrites the viewer's canvasUpdated field on
    /// every canvas it visits.
    /// </summary>
    public class UpdateDrawingContextFunction : GeometryCanvasFunction
    {
        private SheetViewer viewer;

        public readonly System.Object argument;

        public readonly bool update;

        public override void executeCanvas(GeometryCanvas canvas)
        {
            DrawingSceneBuilder dsb = viewer.getDrawingSceneBuilderForCanvas(canvas);
            viewer.canvasUpdated = dsb.updateDrawingContext(argument, update);
            canvas.invalidate();
        }

        public UpdateDrawingContextFunction(SheetViewer b, System.Object c, bool e)
        {
            this.viewer = b;
            this.argument = c;
            this.update = e;
        }
    }

}
}
