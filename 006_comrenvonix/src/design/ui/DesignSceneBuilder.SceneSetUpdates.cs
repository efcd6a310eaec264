/*
 * Rebuilds and refreshes the design view's scene graph: reference planes, axes, points and
 * surfaces for each drawn design, sketch and 3D-sketch sets, dimension frames, exploded-view
 * trails, part instance frames and the coordinate glyphs. updateReferenceSets drives the reference
 * geometry. It first calls updateCurrentDesign, which sets currentDesignTransform and
 * currentUnitScaleFactor, then filters the designs, clears each root set frame and refills it, and
 * finishes with the coordinate systems. Plane labels, point sets, normal arrows and standard sets
 * read those two fields, so updateCurrentDesign must run before them. Progress reporting pairs
 * BusyBodyManager start, consume and stop calls, and the stop calls sit in finally blocks.
 */
using com.renvonix.utils;
using com.renvonix.executive.locale;
using com.renvonix.client;
using com.renvonix.database;
using com.renvonix.net;
using com.renvonix.net.transport;
using com.renvonix.net.collaboration;
using java.net;
using com.fenvovio.jgl;
using com.ms.wfc.core;
using com.renvonix.executive;
using com.renvonix.ui;
using com.renvonix.ui.directX;
using com.renvonix.engineering;
using com.renvonix.topology;
using com.renvonix.app;
using com.renvonix.engineering.ui;
using com.renvonix.design.client;
using com.renvonix.engineering.client;
using com.renvonix.geometry;

namespace com.renvonix.design.ui
{
public sealed partial class DesignSceneBuilder : SceneBuilder
{
    /// <summary>
    /// Rescales the origin glyph to the plane extent and rebuilds its wire mesh only while "Show
    /// Coordinate system" is on. With that option off, the glyph keeps its new transform but has no
    /// mesh, because the meshes are released before the option is checked.
    /// </summary>
    private void updateCoordinateSystems()
    {
        TransformXYZ scaleTransform = TransformXYZ.newScale( getPlaneExtent());
        if ( originGlyphFrame != null)
        {
            originGlyphFrame.releaseAllMeshes();
            originGlyphFrame.setTransform( scaleTransform);
        }
        if (context.getShowStatus( "Show Coordinate system"))
        {
           
            if ( originGlyphFrame != null)
            {
                originGlyphFrame.newWireMesh(getOriginFigure());
            }

            // Now for all the temporary Item coordinate system holders
            int k = coordinateSystemSetFrame.countChildren();
            // The child count is read once before the loop, so children added while the loop runs
            // are not visited.
            for ( int i = 0; i < k; i++)
            {
                // Each temporary item coordinate system frame pulls fresh data from its source
                // object.
                coordinateSystemSetFrame.getChild( i).updateSource();
            }
        }
        if (context.getShowStatus( "Show Orientation Glyph"))
        {
            // show Orientation Glyph    
            getCanvas().showViewTriad( true);
        }
        else{
            // The false branch is needed so that turning the option off hides a triad shown
            // earlier.
            getCanvas().showViewTriad( false);

        }   
    }//end private void updateCoordinateSystems

    /// <summary>
    /// Plane labels get a uniform scale of the plane extent divided by the design's scaling
    /// component. For example, a scaling component of 2 and an extent of 10 give 0.5 × 10 = 5.
    /// currentDesignTransform must already be set by updateCurrentDesign.
    /// </summary>
    private void updatePlaneLabels() 
    {
        TransformXYZ labelTransform = TransformXYZ.newScale( 1.0 / currentDesignTransform.scalingComponent())
            .multiply( TransformXYZ.newScale( getPlaneExtent()));

        // Each label frame is optional and is updated only if it exists.
        if ( xyLabelFrame != null)
        {
            xyLabelFrame.setTransform(  labelTransform); 
        }
        if ( yzLabelFrame != null)
        {
            yzLabelFrame.setTransform( labelTransform);
        }
        if ( zxLabelFrame != null)
        {
            zxLabelFrame.setTransform( labelTransform);
        }
    }//end private void updatePlaneLabels

    /// <summary>
    /// Scales every arrow frame uniformly by the canvas's visible span times the unit scale
    /// magnitude, so the arrows follow the zoom. For example, a span of 200 and a magnitude of 0.5
    /// give a scale of 100.
    /// </summary>
    private void updatePlaneNormalArrows() 
    {
        double canvasSpan = getCanvas().getVisibleSpan() * currentUnitScaleFactor.magnitude;
        ForwardIterator  iter = arrowFrameCollection.start();

        // to make a scalable arrow, transfrom the Frame Adapter
        // descriptor scale with respect to units ( currentUnitScaleFactor)
        while ( !iter.atEnd())
        {
            // Every element of arrowFrameCollection must be a FrameAdapter, or the cast throws.
            FrameAdapter nextArrowFrame = (  FrameAdapter) iter.nextElement();
            nextArrowFrame.setTransform( TransformXYZ.newScale( canvasSpan));
        }
    }//end private void updatePlaneNormalArrows

    /// <summary>
    /// Creates one child frame under rootPointSetFrame for each design whose geometry is visible or
    /// which is current. The current design gets a frame even when its geometry is hidden. Only
    /// non-current designs are tinted with OTHER_REFERENCE_COLOR; the current design keeps the
    /// frame's default color.
    /// </summary>
    private void updatePoints( FrameAdapter rootPointSetFrame, Sequence designSequence) 
    {
        DesignInstance nextDesign;

        ForwardIterator iter = designSequence.start();
       
        while ( !iter.atEnd())
        {
            nextDesign = (  DesignInstance) iter.nextElement();

            if ( nextDesign.isGeometryVisible()  ||  nextDesign.isCurrent())
            {
                FrameAdapter designPointSetFrame = rootPointSetFrame.newChild();
                if ( nextDesign.isCurrent())
                {
                    updatePointsInternal( nextDesign, designPointSetFrame);
                }
                else
                {
                    // The color is set on the design's set frame before its point visuals are
                    // added as children.
                    designPointSetFrame.setColor( DesignSceneBuilder.OTHER_REFERENCE_COLOR);
                    updatePointsInternal( nextDesign, designPointSetFrame);
                }
            }
        }//end while ( !iter.atEnd())
    }//end private void updatePoints

    /// <summary>
    /// Unlike planes and surfaces, the point set frame's transform is the unit scale concatenated
    /// with the design transform. It then adds a visual for each point whose design point is
    /// visible.
    /// </summary>
    private void updatePointsInternal( DesignInstance design, FrameAdapter designPointSetFrame) 
    {
        Sequence    pointList = design.getPoints();
        TransformXYZ designTransform = design.getTransform();
        designPointSetFrame.setTransform(  TransformXYZ.newConcatenation(  new TransformXYZ[]{
            currentUnitScaleFactor.transformXYZ, designTransform}));

        ForwardIterator iter = pointList.start();
        PointInstance nextPoint;
        FrameAdapter designFA;
        while ( !iter.atEnd())
        {
            nextPoint = ( PointInstance) iter.nextElement();

            if (nextPoint.getDesignPoint().isVisible())
            {
                // forceVisualForObject returns the point's visual on this canvas. A null result is
                // skipped, so that point is not drawn.
                designFA = ( FrameAdapter) getCanvas().forceVisualForObject( nextPoint);
                if ( designFA != null)
                {
                    // The source is refreshed before the frame is attached, so the visual carries
                    // current point data when it joins the set.
                    designFA.updateSource();
                    designPointSetFrame.addChild( designFA);
                }
            }
        }//end while ( !iter.atEnd())
    }//end private void updatePointsInternal

    /// <summary>
    /// Same pattern as updatePoints: each design that is geometry-visible or current gets a child
    /// frame, and only non-current designs are tinted. The planes and the design transform then go
    /// to updateGeometryInternal.
    /// </summary>
    private void updatePlanes( FrameAdapter rootPlaneSetFrame, Sequence designSequence) 
    {
        DesignInstance nextDesign;

        ForwardIterator iter = designSequence.start();
       
        while ( !iter.atEnd())
        {
            nextDesign = (  DesignInstance) iter.nextElement();

            if ( nextDesign.isGeometryVisible()  ||  nextDesign.isCurrent())
            {
                FrameAdapter designPlaneSetFrame = rootPlaneSetFrame.newChild();

                if ( nextDesign.isCurrent())
                {
                    updateGeometryInternal( nextDesign.getPlanes(), nextDesign.getTransform(), designPlaneSetFrame); 
                }
                else
                {
                    designPlaneSetFrame.setColor( DesignSceneBuilder.OTHER_REFERENCE_COLOR);
                    updateGeometryInternal( nextDesign.getPlanes(), nextDesign.getTransform(), designPlaneSetFrame); 
                }
            }
        }//end while ( !iter.atEnd())
    }//end private void updatePlanes

    /// <summary>
    /// Works in two passes. When earlier bodies are recorded, the first pass drops each solid body
    /// that no drawn part still uses. The second pass builds one surface frame per drawn
    /// PartInstance. Assemblies and other non-part designs contribute no surfaces.
    /// </summary>
    private void updateSurfaces( FrameAdapter rootSurfaceSetFrame, Sequence designSequence) 
    {
        if ( previousSurfaceBodies.size() > 0)
        {
            // Collects the solid bodies of all surfaces of each drawn part, not only the
            // unsuppressed ones, so a suppressed surface's body stays registered.
            Sequence    currSurfaceBodies = new Array();
            ForwardIterator  dsi = designSequence.start();
            while ( !dsi.atEnd())
            {
                DesignInstance nextDesign = ( DesignInstance) dsi.nextElement();
                if ( nextDesign.isGeometryVisible()  ||  nextDesign.isCurrent())
                {
                    PartInstance    designPart = null;
                    if ( nextDesign is PartInstance)
                    {
                        FrameAdapter designSurfaceSetFrame = rootSurfaceSetFrame.newChild();

                        designPart = ( PartInstance) nextDesign;
                        Sequence    surfaces = designPart.getSurfaces();
                        ForwardIterator  si = surfaces.start();
                        while ( !si.atEnd())
                        {
                            SurfaceInstance surface = ( SurfaceInstance) si.nextElement();
                            currSurfaceBodies.add( surface.getSolidBody());
                        }
                    }
                }
            }//end while ( !dsi.atEnd())

            // Removals are gathered first and applied afterwards, so previousSurfaceBodies is not
            // changed while it is being iterated.
            Sequence    toRemove = new Array();
            ForwardIterator  csi = previousSurfaceBodies.start();
            while ( !csi.atEnd())
            {
                ISolidBody  sb = ( ISolidBody) csi.nextElement();
                if ( ! currSurfaceBodies.contains( sb))
                {
                    toRemove.add( sb);
                }
            }//end while ( !csi.atEnd())

            ForwardIterator  ri = toRemove.start();
            while ( !ri.atEnd())
            {
                ISolidBody  sb = ( ISolidBody) ri.nextElement();
                // Each stale body is dropped from the topology builder and from the remembered set
                // together, which keeps the two in step.
                topologyBuilder.removeSolidBodyReference( sb);
                previousSurfaceBodies.remove( sb);
            }
        }

        ForwardIterator  iter = designSequence.start();
       
        while ( !iter.atEnd())
        {
            DesignInstance nextDesign = ( DesignInstance) iter.nextElement();

            if ( nextDesign.isGeometryVisible()  ||  nextDesign.isCurrent())
            {
                PartInstance    designPart = null;
                if ( nextDesign is PartInstance)
                {
                    FrameAdapter designSurfaceSetFrame = rootSurfaceSetFrame.newChild();
                    designPart = ( PartInstance) nextDesign;
                    // Only available, unsuppressed surfaces are drawn, with the part's design
                    // transform applied to the set frame.
                    updateSurfacesInternal( designPart.getAvailableUnsuppressedSurfaces(), nextDesign.getTransform(), designSurfaceSetFrame);
                }
            }
        }//end while ( !iter.atEnd())
    }//end private void updateSurfaces

    /// <summary>
    /// The set frame takes only the design transform, with no unit scale. Each visible surface's
    /// visual must be a SurfaceInstanceWrapper; a null visual is skipped.
    /// </summary>
    private void updateSurfacesInternal( Sequence surfaceList, TransformXYZ designTransform, FrameAdapter setFrame) 
    {
        setFrame.setTransform( designTransform);

        ForwardIterator  iter = surfaceList.start();
        while ( !iter.atEnd())
        {
            SurfaceInstance surfaceInst = ( SurfaceInstance) iter.nextElement();
            if ( surfaceInst.isVisible())
            {
                SurfaceInstanceWrapper surfaceWrapper = ( SurfaceInstanceWrapper) getCanvas().forceVisualForObject( surfaceInst);
                if ( surfaceWrapper != null)
                {
                    surfaceWrapper.updateSource();
                    // The wrapper is attached to the set frame before updateState runs, using the
                    // engineering session's busy body context.
                    setFrame.addChild( surfaceWrapper);
                    surfaceWrapper.updateState( true, getContext().getEngineeringSession().getBusyBodyContext());
                }
            }
        }//end while -- each Surface Instance
    }//end private void updateSurfacesInternal

    /// <summary>
    /// Stores the current design's transform and derives currentUnitScaleFactor as its reciprocal
    /// scaling. For example, a scaling component of 4 gives a factor of 0.25. Any current design
    /// that is not a PartInstance is cast to AssemblyInstance, so a current design of another type
    /// makes the cast throw.
    /// </summary>
    private void updateCurrentDesign( IBusyBodyContextObject key) 
    {
        if ( context.getCurrentDesign() is PartInstance)
        {
            currentDesignTransform = context.getCurrentDesign().getTransform();
        }
        else
        {
            currentDesignTransform = (( AssemblyInstance) context.getCurrentDesign()).getTransform();
        }

        // A scaling component of zero would give an infinite factor under double division.
        currentUnitScaleFactor = new ScaleFactor( 1.0 / currentDesignTransform.scalingComponent());
    }//end private void updateCurrentDesign

    /// <summary>
    /// Extents passed in are used unchanged. When none are passed, they are computed: while the
    /// boolean-context flag is true, from the current design, joined with the root assembly's
    /// extents when the root is an assembly; otherwise, from the given design (the root design when
    /// none is given) in the current exploded view.
    /// </summary>
    private void updateDesignExtents( IBusyBodyContextObject key, DesignInstance design, bool showProgress,  ExtentXYZ extents) 
    {
        // A fixed true, so the test below simply asks whether the context is in design boolean
        // mode.
        bool designBooleanContext = true;
        if ( showProgress)
        {
            BusyBodyManager.setProgressText( key, LString.getLocalizedString( "DLG_DesignSceneBuilder_750")); 
        }

        if ( extents == null)
        {
            if ( design == null)
            {
                // The defaulted design is used only by the exploded-view branch.
                design = context.getRootDesign();
            }

            if ( context.getIsDesignBooleanContext() == designBooleanContext)
            {
                designExtents = context.getCurrentDesign().getDesign().getExtentsAll( null);
                if (context.getRootDesign() is AssemblyInstance)
                {
                    ExtentXYZ rootExtents = context.getRootDesign().getDesign().getExtentsAll( null);
                    if ( rootExtents != null)
                    {
                        // Either extent may be null. A null root extent leaves the current
                        // design's extents as they are, and a null design extent is replaced by
                        // the root's extents.
                        if ( designExtents == null)
                        {
                            designExtents = rootExtents;
                        }
                        else
                        {
                            designExtents = designExtents.add( rootExtents);
                        }
                    }
                }
            }
            else
            {
                designExtents = design.getDesign().getExtentsAll( context.getAssemblyExplodedView());
            }
        }
        else
        {
            designExtents = extents;
        }

        if ( designExtents != null)
        {
            // A non-null result replaces the whole map with a single entry keyed by the root
            // design. A null result leaves the old map untouched, although designExtents itself
            // becomes null.
            designExtentsMap.clear();
            designExtentsMap.put( context.getRootDesign(), designExtents);
        }

        // Viewing extents are recomputed in every case, including when no extents were found.
        updateViewingExtents();
    }//end private void updateDesignExtents

    /// <summary>
    /// Refreshes only the leaders of dimension and annotation frames that already exist, without
    /// rebuilding them, and does nothing while 3D annotations are hidden.
    /// </summary>
    private void updateDimensionAndAnnotationLeadersOnly() 
    {
        // do not remove the code below, it is necessary for performance when zooming.
        if (context.getShowStatus( "Show 3D Annotations"))
        {
            // leaders only for Dimenisons
            int k = dimensionSetFrame.countChildren();
            for ( int i = 0; i < k; i++)
            {
            // Every child of dimensionSetFrame must be a DecalDimensionFrameAdapter, and every
            // child of annotationSetFrame a DecalAnnotationFrameAdapter, or the casts throw.
            DecalDimensionFrameAdapter dimensionFrame = ( DecalDimensionFrameAdapter) dimensionSetFrame.getChild( i);
                dimensionFrame.updateLeaders();
            }

            k = annotationSetFrame.countChildren();
            for ( int i = 0; i < k; i++)
            {
            DecalAnnotationFrameAdapter annotationFrame = ( DecalAnnotationFrameAdapter) annotationSetFrame.getChild( i);
                annotationFrame.refreshLeaders();
            }
        }
    }//end private void updateDimensionAndAnnotationLeadersOnly
    
    /// <summary>
    /// The dimension set is always emptied first, so hiding 3D annotations leaves no dimensions
    /// behind. When annotations are shown, it is refilled through updateStandardSet with priority
    /// 8.
    /// </summary>
    private void updateDimensionSet( Sequence currentDimensions, IBusyBodyContextObject key, bool showProgress) 
    {
        if ( showProgress)
        {
            BusyBodyManager.setProgressText( key, LString.getLocalizedString( "DLG_DesignSceneBuilder_749")); 
        }
        dimensionSetFrame.removeAllChildren();

        if (context.getShowStatus( "Show 3D Annotations"))
        {
            updateStandardSet( currentDimensions, dimensionSetFrame, 8, key, showProgress);
        }

    }//end private void updateDimensionSet

    /// <summary>
    /// Refreshes the display format of each dimension of the current design through the context,
    /// then returns the same sequence it iterated. With no current design, it returns a new empty
    /// Array.
    /// </summary>
    private  Sequence getDimensionsWithUpdatedFormats() 
    {
        DesignInstance currentDesign = context.getCurrentDesign();
        if ( currentDesign == null)
        {
            // in the case of a new document ...
            return new Array();
        }
        Sequence currentDimensions = currentDesign.getDesign().getDimensions();
        ForwardIterator iter = currentDimensions.start();
        while ( !iter.atEnd())
        {
            // Each element of the design's dimension sequence must be a DimensionXYZ.
            DimensionXYZ dimXYZ = ( DimensionXYZ) iter.nextElement();
                context.updateDimensionFormat( dimXYZ.getDimension());
        }//end while -- each Dimension
        return currentDimensions;
    }//end private Sequence getDimensionsWithUpdatedFormats

    /// <summary>
    /// For a part, the method returns before clearing, so the exploded-view set is left as it was.
    /// For an assembly, it clears the set and then, when an exploded view exists and trails are
    /// globally visible, builds one frame per member holding that member's visible trail segments.
    /// </summary>
    private void updateExplodedViewSet( DesignInstance design) 
    {
        try
        {
            if ( design is PartInstance)
            {
                return;
            }

            IDesignAssembly assembly = (( AssemblyInstance) design).getAssembly();
            IAssemblyExplodedView aev = context.getCurrentSession().getCurrentAssemblyExplodedView();

            // The set is cleared before the view and visibility checks, so a missing view or
            // hidden trails leave it empty.
            explodedViewSetFrame.clearRecursive();

            if ( aev == null)
            {
                return;
            }

            if ( ! aev.getGlobalTrailVisibility())
            {
                return;
            }

            java.util.Enumeration pathEnumerator = aev.getAllMemberInfoHolders();
            GeometryCanvas gc = getCanvas();
            while ( pathEnumerator.hasMoreElements())
            {
                IDesignMemberExplodedViewInfoHolder viewInfo = 
                    ( IDesignMemberExplodedViewInfoHolder) pathEnumerator.nextElement();
                IDesignMember part = viewInfo.getMember();
                ITrailDefinition trailDef = viewInfo.getTrailDefinition();
                // Members that are missing or hidden, and trails that are missing, hidden or
                // without segments, get no frame.
                if ( part == null  ||  !part.isVisible()  ||  trailDef == null  ||  !trailDef.getVisible()  ||  trailDef.getSegments() == null)
                {
                    continue;
                }
                FrameAdapter fa = gc.newFrameAdapter();
                Sequence trailSegments = trailDef.getSegments();

                PointXYZ lastSegmentEnd = null;
                PointXYZ nextSegmentStart = null;
                // The chain starts at the centroid of the part's untransformed extents, moved by
                // the member's initial position transform.
                ExtentXYZ  partExtentWithoutTransform = viewInfo.getMember().getPart().getExtents();
                if ( partExtentWithoutTransform != null)
                {
                    lastSegmentEnd = viewInfo.getInitialPositionTransform().transform( partExtentWithoutTransform.getCentroid());
                }
                else
                {
                    // in the case of errors while loading
                    lastSegmentEnd = PointXYZ.ORIGIN_XYZ;
                }

                ForwardIterator segmentIterator = trailSegments.start();
                while ( !segmentIterator.atEnd())
                {
                    ITrailSegment nextSegment = ( ITrailSegment) segmentIterator.nextElement();

                    // Segments are chained: each one takes the previous end as its start, and the
                    // value setStartPoint returns becomes the start of the next segment.
                    nextSegmentStart = nextSegment.setStartPoint( lastSegmentEnd);

                    // Hidden segments still advance the chain, so later visible segments keep
                    // their positions.
                    if ( nextSegment.isVisible())
                    {
                        // An existing frame for the segment is reused; a new frame is created only
                        // when none is found.
                        FrameAdapter segmentFrame = gc.findFrameForObject( nextSegment);
                        if ( segmentFrame == null)
                        {
                            segmentFrame = gc.newFrameForObject( nextSegment);
                        }
                        segmentFrame.updateSource();
                        fa.addChild( segmentFrame);
                    }

                    lastSegmentEnd = nextSegmentStart;
                }//end while ( !segmentIterator.atEnd())

                // The member frame is added even when none of its segments were visible.
                explodedViewSetFrame.addChild( fa);
            }
        }
        catch ( System.Exception e)
        {
            // Exceptions are printed and not rethrown, so a failure leaves the set with only the
            // frames added before it.
            com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable( e).printStackTrace();
        }
    }//end private void updateExplodedViewSet

    /// <summary>
    /// Reads the pen thickness option once, applies the design transform to the set frame, and adds
    /// a refreshed visual, with that pen width, for each reference geometry that is visible and not
    /// suppressed. A null visual is skipped.
    /// </summary>
    private void updateGeometryInternal( Sequence geometryList, TransformXYZ designTransform, FrameAdapter setFrame) 
    {
        int thickness = 0;
        thickness = context.getGeneralOptionInteger( "Plane Axis Sketch Display Thickness").intValue();
        setFrame.setTransform( designTransform);
            
        ForwardIterator  iter = geometryList.start();
        while ( !iter.atEnd())
        {
            // Every element must be a ReferenceGeometryInstance, or the cast throws.
            ReferenceGeometryInstance geo = ( ReferenceGeometryInstance) iter.nextElement();
            bool isSuppressed =  geo.isSuppressed();
            if (geo.getDesignReferenceGeometry().isVisible() 
                && !isSuppressed)
            {
                FrameAdapter referenceGeometryFrame = ( FrameAdapter) getCanvas().forceVisualForObject( geo);
                if ( referenceGeometryFrame != null)
                {
                    referenceGeometryFrame.updateSource();
                    referenceGeometryFrame.setPenWidth( thickness);
                    setFrame.addChild( referenceGeometryFrame);
                }
            }
        }
    }//end private void updateGeometryInternal

    /// <summary>
    /// Only a canvas without a sibling updates the part frames. For a part design, its wrapper is
    /// found or created and updated. For anything else, every part in the context is updated. When
    /// rebuildScene is true, the scene is also rebuilt and progress is reported in two phases
    /// weighted 90 and 10.
    /// </summary>
    private void updateInstanceSet(  DesignInstance design, IBusyBodyContextObject key, 
        bool rebuildScene, bool refineMeshes) 
    {
        GeometryCanvas gc = getCanvas();
        // if we're a sibling of another canvas then the root one is doing all the work...
        if ( gc.getSibling() == null)
        {
            try
            {
                if ( rebuildScene)
                {
                    BusyBodyManager.start( key, new int[]{90,10});
                    BusyBodyManager.setProgressText( key, LString.getLocalizedString( "DLG_DesignSceneBuilder_751")); 
                }

                // update only the design instance
                if ( design is PartInstance)
                {
                    // An existing wrapper is reused. Only a newly created one is added to
                    // partSetFrame, which avoids duplicate children.
                    DesignPartInstanceWrapper  nextPart = ( DesignPartInstanceWrapper) gc.findVisualForObject( design);
                    if ( nextPart == null)
                    {
                        nextPart = ( DesignPartInstanceWrapper) gc.newFrameForObject( design);
                        partSetFrame.addChild( nextPart);
                    }
                    nextPart.updateState( true, key, rebuildScene);
                }
                else
                {
                    Sequence partList = context.getAllParts();

                    if ( rebuildScene)
                    {
                        // A rebuild forgets the recorded solid bodies and empties partSetFrame, so
                        // every part wrapper is attached again below.
                        updatedSolidBodies.clear();
                        partSetFrame.removeAllChildren();
                        // Nested progress counts one step per part, and each step is consumed
                        // after that part's state update.
                        BusyBodyManager.start( key, partList.size());
                    }

                    ForwardIterator pli = partList.start();
                    while ( !pli.atEnd())
                    {
                        object nextDesign = pli.get();
                        DesignPartInstanceWrapper  nextPart = ( DesignPartInstanceWrapper) gc.forceVisualForObject( nextDesign);
                        if ( rebuildScene)
                        {
                            // Wrappers are attached only on a rebuild; otherwise they are expected
                            // to be children from an earlier rebuild.
                            partSetFrame.addChild( nextPart);
                        }

                        nextPart.updateState( true, key, rebuildScene);

                        if ( rebuildScene)
                        {
                            BusyBodyManager.consume( key);
                        }
                        // This loop reads with get and moves with advance rather than nextElement,
                        // so advance must stay at the end of each pass.
                        pli.advance();
                    }//end while ( !pli.atEnd())

                    if ( rebuildScene)
                    {
                        BusyBodyManager.stop( key);
                    }
                }

                if ( rebuildScene)
                {
                    // Completes the first, 90-weighted progress phase.
                    BusyBodyManager.consume( key);
                    BusyBodyManager.setProgressText( key, LString.getLocalizedString( "DLG_TopologyFrameBuilder_758")); 
                }

                // this is here to trigger update of capping surfaces
                // (if necessary, they won't be when the part following
                // the part with the hole starts w/ a hole sketch).
                if ( rebuildScene)
                {
                    UnitOptionsMediator optionsMediator = context.getUnitOptionsMediator();
                    optionsMediator.updateProperties();

                    if ( refineMeshes)
                    {
                        // Mesh refinement uses the unit options' segments-per-circle value and
                        // runs only when both rebuildScene and refineMeshes are true.
                        setMeshRefinements( optionsMediator.getSegmentsPerCircle(), key, rebuildScene);
                    }
                    // Completes the second, 10-weighted progress phase.
                    BusyBodyManager.consume( key);
                }
            }   
            finally
            {
            if ( rebuildScene)
                {
                    // Progress is stopped even if an update throws.
                    BusyBodyManager.stop( key);
                }
            }
        }//end if siblings is null
    }//end private void updateInstanceSet

    /// <summary>
    /// Rebuilds planes, surfaces, axes and points for the filtered designs, then the coordinate
    /// systems. With progress on, the five weights 25, 46, 25, 2 and 2 match the five consume
    /// calls, in that order.
    /// </summary>
    private void updateReferenceSets( IBusyBodyContextObject key, bool showProgress) 
    {
        try
        {
            if( showProgress)
            {
                BusyBodyManager.start( key, new int[]{25,46,25,2,2});
                BusyBodyManager.setProgressText( key, LString.getLocalizedString( "DLG_DesignSceneBuilder_753")); 
            }
            // Must run first: later steps read the current design transform and unit scale factor
            // that it sets.
            updateCurrentDesign( key);

            // use all designs and reference sets or just one...
            bool showAllPlanes   = context.getShowStatus( "Show Planes");
            bool showAllAxes     = context.getShowStatus( "Show Axes");
            bool showAllPoints   = context.getShowStatus( "Show Points");
            bool showAllSurfaces = context.getShowStatus( "Show Surfaces");

            DesignInstance currentDesign = context.getCurrentDesign();
            // The visible span is cached in a field for use elsewhere in the builder.
            visibleSpan   = getCanvas().getVisibleSpan();

            Sequence designSequence = new DList();
            // When all four show flags are off, the sequence stays empty. Every set is then
            // cleared and nothing is rebuilt, but the coordinate systems are still updated.
            if ( showAllPlanes  ||  showAllAxes  ||  showAllPoints  ||  showAllSurfaces)
            {
                designSequence = context.getAllDesigns();
            }

            Sequence designIterationList = new DList();
            ForwardIterator iter = designSequence.start();
            while ( !iter.atEnd())
            {
                DesignInstance instance = ( DesignInstance) iter.nextElement();
                // A design is kept when it is visible and part of the current edit, or when it is
                // current.
                if ((  instance.isVisible()  &&  instance.isPartofCurrentEdit())  ||  instance.isCurrent())
                {
                    designIterationList.add( instance);
                }
            }
            designSequence = designIterationList;

            // Runs before the plane sets are cleared, using the filtered list, so designs dropped
            // from that list lose their plane highlights.
            cleanupPlaneHighlightFrames( designSequence);

            {
                // Each root set is cleared before its show flag is checked, so turning a flag off
                // empties that set.
                cleanupGeometrySetFrame( rootPlaneSetFrame);
                if ( showAllPlanes)
                {
                    updatePlanes( rootPlaneSetFrame, designSequence);
                    // Labels are rescaled only when planes are shown.
                    updatePlaneLabels();
                }

                if ( showProgress)
                {
                    BusyBodyManager.consume( key);
                }
            }

            {
                cleanupGeometrySetFrame( rootSurfaceSetFrame);
                if ( showAllSurfaces)
                {
                    updateSurfaces( rootSurfaceSetFrame, designSequence);
                }

                if ( showProgress)
                {
                    BusyBodyManager.consume( key);
                }
            }

            {
                cleanupGeometrySetFrame( rootAxisSetFrame);
                if ( showAllAxes)
                {
                    updateAxes( rootAxisSetFrame, designSequence);
                }

                if ( showProgress)
                {
                    BusyBodyManager.consume( key);
                }
            }

            {
                cleanupGeometrySetFrame( rootPointSetFrame);
                if ( showAllPoints)
                {
                    updatePoints( rootPointSetFrame, designSequence);
                }

                if ( showProgress)
                {
                    BusyBodyManager.consume( key);
                }
            }

            // update coordinate system and unit system
            updateCoordinateSystems();
            if ( showProgress)
            {
                BusyBodyManager.consume( key);
            }
        }   
        finally
        {
            if ( showProgress)
            {
                BusyBodyManager.stop( key);
            }
        }
    }//end private void updateReferenceSets

    /// <summary>
    /// Takes down the highlight frames of the planes of every design that is no longer drawn
    /// (not in the designs to draw), so a hidden design leaves no plane highlight behind.
    /// </summary>
    private void cleanupPlaneHighlightFrames( Sequence designsToDraw)
    {
        // Walks every design in the context, not only the filtered ones.
        for ( ForwardIterator each = context.getAllDesigns().start(); !each.atEnd(); )
        {
            DesignInstance design = ( DesignInstance) each.nextElement();
            if ( designsToDraw.contains( design))
                continue;
            for ( ForwardIterator planes = design.getPlanes().start(); !planes.atEnd(); )
            {
                // The as cast yields null for a missing frame or one of another type, and those
                // are skipped.
                PlaneInstanceFrameAdapter frame = getCanvas().findFrameForObject( planes.nextElement()) as PlaneInstanceFrameAdapter;
                if ( frame != null)
                    frame.cleanupHighLightFrame();
            }
        }
    }

    /// <summary>
    /// With "Show Sketches" off, the sketch set is emptied. Otherwise the current design's sketches
    /// are rebuilt through updateFrameSet with a SketchSpecializer. That specializer receives the
    /// pen thickness, whether the block listener is active, the design states, the current state's
    /// position among them, and the figure segment count.
    /// </summary>
    private void updateSketchSet( IBusyBodyContextObject key, bool showProgress) 
    {
        if (showProgress)
        {
            BusyBodyManager.setProgressText( key, LString.getLocalizedString( "DLG_DesignSceneBuilder_755")); 
        }

        if ( !getContext().getShowStatus( "Show Sketches"))
        {
            sketchSetFrame.removeAllChildren();
        }
        else
        { 
            int segmentCount = getFigureSegmentCount();
            bool isSketchMode = getDesignSceneViewer().getListenerContext().getCurrentListener() is com.renvonix.engineering.app.BlockListener;
            // update only the local part's sketches
            com.fenvovio.jgl.Container sketches = context.getCurrentDesign().getDesign().getSketches();
            try
            {
                if ( showProgress)
                {
                    // The progress step count is the number of sketches; delayedStart is used here
                    // rather than start.
                    BusyBodyManager.delayedStart( key, sketches.size());
                }
                IDesign design = context.getCurrentDesign().getDesign();
                Sequence states = design.getStates();
                IDesignState currentState = design.getCurrentState();
                // Position of the current state within the design's state sequence, passed to the
                // specializer.
                int stateIndex = states.indexOf( currentState);
                int thickness = context.getGeneralOptionInteger( "Plane Axis Sketch Display Thickness").intValue();
                updateFrameSet( sketches, sketchSetFrame, true,  new SketchSpecializer( this, thickness, isSketchMode, states, stateIndex, segmentCount, showProgress, key));
            }
            finally
            {
                if ( showProgress)
                {
                    BusyBodyManager.stop( key);
                }
            }
        }//end sketch display is on...       
    }//end private void updateSketchSet

    /// <summary>
    /// Same flow as updateSketchSet, but for the current design's 3D sketches, using a
    /// SketchXYZSpecializer that takes no segment count and no sketch-mode flag.
    /// </summary>
    private void updateSketchXYZSet( IBusyBodyContextObject key, bool showProgress) 
    {
        if (showProgress)
        {
            BusyBodyManager.setProgressText( key, LString.getLocalizedString( "DLG_DesignSceneBuilder_755")); 
        }

        if ( !getContext().getShowStatus( "Show Sketches"))
        {
            sketchXYZSetFrame.removeAllChildren();
        }
        else
        { 
            // use all designs and just one...
            bool isSketchMode = getDesignSceneViewer().getListenerContext().getCurrentListener() is com.renvonix.design.app.sketchXYZ.SketchXYZListener;
            // update only the local part's sketches
            com.fenvovio.jgl.Container sketches = context.getCurrentDesign().getDesign().getSketchXYZs();
            try
            {
                if ( showProgress)
                {
                    // The progress step count is the number of 3D sketches.
                    BusyBodyManager.delayedStart( key, sketches.size());
                }
                IDesign design = context.getCurrentDesign().getDesign();
                Sequence states = design.getStates();
                IDesignState currentState = design.getCurrentState();
                int stateIndex = states.indexOf( currentState);
                int thickness = context.getGeneralOptionInteger( "Plane Axis Sketch Display Thickness").intValue();
                updateFrameSet( sketches, sketchXYZSetFrame, true,  new SketchXYZSpecializer( this, thickness, states, stateIndex, showProgress, key));
            }
            finally
            {
                if ( showProgress)
                {
                    BusyBodyManager.stop( key);
                }
            }
        }//end sketchXYZ display is on...       
    }//end private void updateSketchXYZSet

    /// <summary>
    /// Sets the progress step count to the number of sources and applies currentDesignTransform to
    /// the set frame, so updateCurrentDesign must have run first. It then rebuilds the set through
    /// updateFrameSet with a DefaultMeshSpecializer at the given priority.
    /// </summary>
    private void updateStandardSet( Sequence sources, FrameAdapter setFrame, int priority, IBusyBodyContextObject key, bool showProgress) 
    {
        try
        {
            if ( showProgress)
            {
                BusyBodyManager.start( key, sources.size());
            }
            setFrame.setTransform( currentDesignTransform);            

            updateFrameSet( sources, setFrame, true, new DefaultMeshSpecializer( this, priority, showProgress, key));
        }
        finally
        {
            if ( showProgress)
            {
                BusyBodyManager.stop( key);
            }
        }
    }//end private void updateStandardSet

    /// <summary>
    /// Builds the letters of the XY plane label from five line segments in UV space. The text spans
    /// u from -0.04 to 0 and v from 0 to 0.02, so it ends at the origin.
    /// </summary>
    private static CompositeFigureUV makeXYtext() 
    {
        // The array length must equal the number of segments assigned below; any unassigned entry
        // would stay null inside the figure's Array.
        LineUV[] ls = new LineUV[ 5];

        // x-Letter
        ls[ 0] = new LineUV( new PointUV( -0.04, 0.02), new PointUV( -0.02, 0.00));
        ls[ 1] = new LineUV( new PointUV( -0.04, 0.00), new PointUV( -0.02, 0.02));

        // y-Letter
        ls[ 2] = new LineUV( new PointUV( -0.02, 0.02), new PointUV( -0.01, 0.01));

        // The two upper strokes of the second letter meet at (-0.01, 0.01), and a stem drops from
        // there to the baseline.
        ls[ 3] = new LineUV( new PointUV( -0.01, 0.01), new PointUV( 0.00, 0.02));
        ls[ 4] = new LineUV( new PointUV( -0.01, 0.01), new PointUV( -0.01, 0.00));

        CompositeFigureUV compfig = new CompositeFigureUV( new Array( ls));

        return compfig;
    }//end private CompositeFigureUV makeXYtext

    /// <summary>
    /// Builds the letters of the YZ plane label from six segments, with the same 0.04 by 0.02 box
    /// ending at the origin as makeXYtext.
    /// </summary>
    private static CompositeFigureUV makeYZtext() 
    {
        LineUV[] ls = new LineUV[ 6];

        // y-Letter
        ls[ 0] = new LineUV( new PointUV( -0.04, 0.02), new PointUV( -0.03, 0.01));
        ls[ 1] = new LineUV( new PointUV( -0.03, 0.01), new PointUV( -0.02, 0.02));
        ls[ 2] = new LineUV( new PointUV( -0.03, 0.01), new PointUV( -0.03, 0.00));

        // z-Letter
        ls[ 3] = new LineUV( new PointUV( -0.02, 0.02), new PointUV( 0.00, 0.02));
        // The diagonal runs from the top right of the second letter to its bottom left, joining
        // its top and bottom bars.
        ls[ 4] = new LineUV( new PointUV( 0.00, 0.02), new PointUV( -0.02, 0.00));
        ls[ 5] = new LineUV( new PointUV( -0.02, 0.00), new PointUV( 0.00, 0.00));

        CompositeFigureUV compfig = new CompositeFigureUV( new Array( ls));

        return compfig;
    }//end private CompositeFigureUV makeYZtext

}//end public sealed class DesignSceneBuilder
}
