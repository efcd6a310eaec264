/*
 * Changes a drawing view's settings and brings the data derived from them back in line. This
 * covers display toggles, the clipping figure, the view plane, projected edges and vertices,
 * member visibility and sectioning, the world origin and extents, and the decorator primitives for
 * threads, center marks and bend centers. Most changes end by calling updateDesignProjectionData,
 * recomputing extents, or both. After a member or version change, resetOutdatedPrimitives runs
 * before the drafting session removes outdated topology references, so
 * getOutdatedPrimitivesToBeDeleted recomputes them through updateDependencies. Per-segment header
 * properties live in a map keyed by projected segment and built lazily from a pending sequence,
 * while member flags live in adapters keyed by member Guid.
 */
namespace com.renvonix.drawing.server
{
public abstract partial class DrawingView : com.renvonix.drawing.server.SheetInhabitant, com.renvonix.drawing.IDrawingView, com.renvonix.geometry.IPlaneProducerXYZ
{
    /// <summary>
    /// Looks up the member's instance property adapter by Guid to decide whether the member may be
    /// cut by a section.
    /// </summary>
    public virtual bool getMemberCanSectionCut(com.renvonix.utils.Guid memberGuid)
    {
        getInstancePropertyAdapterMap();
        DesignInstancePropertyAdapter designMemberInstanceAdapter = (DesignInstancePropertyAdapter)getInstancePropertyAdapterMap().get(memberGuid);
        // A member with no adapter in the map counts as sectionable, so only an existing adapter
        // can turn sectioning off for its member.
        return designMemberInstanceAdapter != null ? designMemberInstanceAdapter.canSectionCut() : true;
    }
    
    /// <summary>
    /// Looks up the member's adapter by its Guid, using the same map and rule as
    /// getMemberCanSectionCut.
    /// </summary>
    public virtual bool getMemberVisibility(com.renvonix.design.IDesignMember member)
    {
        getInstancePropertyAdapterMap();
        DesignInstancePropertyAdapter designMemberInstanceAdapter = (DesignInstancePropertyAdapter)getInstancePropertyAdapterMap().get(member.getGuid());
        // A member with no adapter counts as visible, so hiding a member needs an adapter for it
        // in the map.
        return designMemberInstanceAdapter != null ? designMemberInstanceAdapter.getIsVisible() : true;
    }
    
    /// <summary>
    /// Collects the view's outdated primitives: the decorators (center marks and lines, bend
    /// centers, threads) whose projected source no longer resolves in the view's projection.
    /// The drafting session removes them (removeOutdatedTopologyReferences).
    /// </summary>
    private void updateDependencies()
    {
        // Each run starts a fresh list, so primitives found outdated by an earlier run are not
        // carried over.
        outdatedPrimitives = new com.fenvovio.jgl.Array();
        com.fenvovio.jgl.Sequence decorators = ((com.renvonix.engineering.server.BlockDefinition)this.getBlockDefinition()).getDecoratorPrimitives();
        for (com.fenvovio.jgl.ForwardIterator it = decorators.start(); !it.atEnd(); )
        {
            com.renvonix.engineering.server.DecoratorPrimitive decorator = (com.renvonix.engineering.server.DecoratorPrimitive)it.nextElement();
            com.renvonix.design.ops.OperationTargetProxy source = decorator.getSource() as com.renvonix.design.ops.OperationTargetProxy;
            // A decorator whose source is not an OperationTargetProxy cannot be resolved against
            // the projection, so it is never treated as outdated.
            if (source == null)
            {
                continue;
            }
            com.fenvovio.jgl.Sequence targets = source.findProjectionTarget(this);
            // A null or empty target list means the decorator's source no longer lands on anything
            // in this view's projection, so the decorator is queued for deletion.
            if (targets == null || targets.isEmpty())
            {
                outdatedPrimitives.add(decorator);
            }
        }
    }

    /// <summary>
    /// Returns the outdated decorators once and then leaves the cache empty. Call
    /// resetOutdatedPrimitives first to have them computed again against the current projection.
    /// </summary>
    public virtual com.fenvovio.jgl.Sequence getOutdatedPrimitivesToBeDeleted()
    {
        com.fenvovio.jgl.Sequence returnValue = new com.fenvovio.jgl.Array();
        // A null cache means no calculation since the last reset, so the list is built now. An
        // empty cache is left as it is.
        if (outdatedPrimitives == null)
        {
            updateDependencies();
        }
        if (outdatedPrimitives != null)
        {
            // Copy the outdated Primitive set
            returnValue = (com.fenvovio.jgl.Sequence)outdatedPrimitives.MemberwiseClone();
                outdatedPrimitives.clear();
        }
        return returnValue;
    }
    
    public virtual com.renvonix.topology.server.ProjectionContext getProjectionContext()
    {
        return projectionContext;
    }
    
    public virtual bool getProjectionDataPendingDelete()
    {
        return projectionDataPendingDelete;
    }
    
    public virtual com.fenvovio.jgl.Sequence getUnresolvedDimensions()
    {
        return unresolvedDimensions;
    }
    
    public virtual com.fenvovio.jgl.Sequence getViewBreakerSet()
    {
        return viewBreakerSet;
    }
    
    public virtual string getViewConfigurationName()
    {
        return viewConfiguratioName;
    }
    
    public virtual com.renvonix.engineering.Annotation getViewDefinitionAnnotation()
    {
        return null;
    }
    
    public string getViewTitle()
    {
        return viewTitle;
    }
    
    /// <summary>
    /// Builds the model-to-sheet transform by concatenating, in array order, the inverse of the
    /// view plane's transform and a uniform scale by the design-unit adjusted scale.
    /// </summary>
    public override com.renvonix.geometry.TransformXYZ getViewTransform()
    {
        com.renvonix.geometry.TransformXYZ[] transforms = new com.renvonix.geometry.TransformXYZ[2];
        transforms[0] = this.getPlane().asTransform().invert();
        transforms[1] = com.renvonix.geometry.TransformXYZ.newScale(getDesignUnitAdjustedScale());
        com.renvonix.geometry.TransformXYZ viewTransform = com.renvonix.geometry.TransformXYZ.newConcatenation(transforms);
        
        return viewTransform;
    }
    
    public virtual com.fenvovio.jgl.Sequence getVisibleDimensions()
    {
        // Passes the reciprocal of the adjusted scale along with the boundary clippers. For
        // example, a scale of 0.5 passes 2.
        return this.getBlockDefinition().getDimensions(getBoundaryClipperSet(), 1 / getDesignUnitAdjustedScale());
    }
    
    /// <summary>
    /// Answers whether DrawingView has all the projected edges, vertices, and silhouettes.
    /// </summary>
    /// <returns>
    /// Answers <code>true</code> if the DrawingView has all its necessary
    /// projected edges, vertices, and silhouettes.
    /// </returns>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public virtual bool hasDesignProjectionData()
    {
        // A view counts as having projection data only when its edge list is non-null and it is
        // not marked for pending deletion. The vertex list is not checked here.
        return projectedEdges == null || projectionDataPendingDelete ? false : true;
    }
    
    public void  removeDependentView(com.renvonix.drawing.server.DrawingView dependentView)
    {
        removeDependentInhabitant(dependentView);
    }
    
    public com.renvonix.utils.Restorer removeDesignDimension(com.renvonix.utils.Guid guid, bool isMoving)
    {
        // The dimension is found by Guid in the design dimension pool. A Guid that is not in the
        // pool still yields a restorer, but a no-op one, so callers never get null.
        com.renvonix.drawing.server.DrawingDimensionAdapter designDimensionAdapter = (com.renvonix.drawing.server.DrawingDimensionAdapter)getDesignDimensionPool().get(guid);
        
        com.renvonix.utils.Restorer returnValue;
        if (designDimensionAdapter == null)
        {
            returnValue = new com.renvonix.drawing.server.DrawingView.NoOpRestorer(this);
        }
        else
        {
            // Detaches the adapter from this view, and the returned restorer keeps the adapter so
            // the removal can be undone.
            designDimensionAdapter.setDisplayingView(null);
            returnValue = new com.renvonix.drawing.server.DrawingView.DimensionViewRestorer(this, designDimensionAdapter);
        }
        return returnValue;
    }
    
    public override com.renvonix.utils.Restorer removeAnnotation(com.renvonix.engineering.IAnnotationHolder annotationHolder)
    {
        // Extents are invalidated before removal because the annotation may have contributed to
        // them.
        invalidateExtents();
        com.renvonix.engineering.server.AnnotationHolder annotationHolderLocal = (com.renvonix.engineering.server.AnnotationHolder)(object)annotationHolder;
        // The annotation is read before the base removal so that the PartialViewClipRestorer can
        // receive it together with the base class's restorer.
        com.renvonix.engineering.Annotation annotation = annotationHolderLocal.getAnnotation();
        com.renvonix.utils.Restorer restorer = base.removeAnnotation(annotationHolder);
        return new com.renvonix.drawing.server.DrawingView.PartialViewClipRestorer(this, annotation, restorer);
    }

    public void  removeDimension(com.renvonix.engineering.server.BlockDimension dimension)
    {
        com.renvonix.engineering.server.BlockDefinition bd = getBlockDefinitionLocal();
        com.fenvovio.jgl.ForwardIterator it = bd.getDimensions().start();
        while (!it.atEnd())
        {
            com.renvonix.engineering.server.BlockDimension bdim = (com.renvonix.engineering.server.BlockDimension)it.nextElement();
            // Matching compares the underlying dimensions with Equals, not the BlockDimension
            // wrappers, so any block dimension wrapping an equal dimension is removed.
            if ((bdim.getDimension()).Equals(dimension.getDimension()))
            {
                bd.removeDimension(bdim, false);
                // The stored original text point for this dimension is dropped together with it.
                originalTextPoints.remove(dimension.getDimension().getTextPoint());
            }
        }
        // Extents are invalidated once, after the whole scan.
        invalidateExtents();
    }
    
    public virtual void resetOutdatedPrimitives()
    {
        outdatedPrimitives = null;
    }
    
    public virtual void setAssemblyHelper(com.renvonix.design.server.AssemblyHelper assemblyHelper)
    {
        this.assemblyHelper = assemblyHelper;
    }
    
    public virtual void setAutoExplodeDistance(double autoExplodeDistance)
    {
        this.autoExplodeDistance = autoExplodeDistance;
    }
    
    public virtual void setClippingFigure(com.renvonix.geometry.FigureUV clippingFigure)
    {
        com.renvonix.drawing.server.DrawingView dvNull = this;
        // Switches to the view's own active configuration while the view is rebuilt. The previous
        // value returned here is restored in the finally block, even if one of the updates throws.
        java.lang.Integer tempActiveConfigurationID = setViewActiveConfiguration(activeConfigurationID);
        try
        {
            // The order matters: the new figure is stored first, the planar clipping bodies are
            // invalidated, and then decorators, hole annotations, thread callouts, leaders and
            // dimension extents are refreshed against it. Overall extents are set up last.
            this.clippingFigure = clippingFigure;
            dvNull.invalidatePlanarClippingBodies();
            dvNull.updateDecoratorPrimitives(true);
            updateHoleAnnotations(null, true, true);
            updateExternalThreadCallouts(true);
            updateAnnotationLeaders();
            dvNull.updateDimensionExtents();
            setupExtents();
        }
        finally
        {
            setViewActiveConfiguration(tempActiveConfigurationID);
        }
    }
    
    /// <summary>
    /// DrawingView.setClippingFigureForPersistence sets a DrawingView's clippingFigure and
    /// does not attempt to un-project its Primitives. This method is called by sheetinhabitant to cause the 
    /// extents to get updated when a view is edited.
    /// </summary>
    /// <param name="clippingFigure">the DrawingView's clippingFigure</param>
    public virtual void setClippingFigureForPersistence(com.renvonix.geometry.FigureUV clippingFigure)
    {
        // Unlike setClippingFigure, this path neither switches the active configuration nor
        // invalidates the planar clipping bodies. It refreshes the same dependents in the same
        // order.
        com.renvonix.drawing.server.DrawingView dvNull = this;
        this.clippingFigure = clippingFigure;
        dvNull.updateDecoratorPrimitives(true);
        updateHoleAnnotations(null, true, true);
        updateExternalThreadCallouts(true);
        updateAnnotationLeaders();
        dvNull.updateDimensionExtents();
        setupExtents();
    }

    public override void setLowerLeftCorner(com.renvonix.geometry.PointUV lowerLeftCorner)
    {
        com.renvonix.geometry.PointUV oldLowerLeftCorner = getLowerLeftCorner();
        // Moves the view by shifting its projected world origin by the corner's displacement. For
        // example, moving the corner from (10,5) to (12,5) adds (2,0) to the origin, and
        // setProjectedWorldOrigin then shifts the extents by the same amount.
        com.renvonix.geometry.PointUV offsetVector = lowerLeftCorner.subtract(oldLowerLeftCorner);
        setProjectedWorldOrigin(this.getProjectedWorldOrigin().add(offsetVector));
    }
    
    /// <summary>
    /// Assigns, replaces or clears the header properties that override one projected segment,
    /// identified by its operation target proxy.
    /// </summary>
    public virtual void  setEdgeSegmentHeaderProperties(com.renvonix.design.ops.OperationTargetProxy segmentProxy, com.renvonix.engineering.EntityHeaderProperties properties)
    {
        com.renvonix.drawing.server.DrawingView dvNull = this;
        try
        {
            com.renvonix.drawing.IProjectedSegment segment = null;
            // Only the first projection target is used, and only when it is an IProjectedSegment.
            // Otherwise nothing is changed.
            com.fenvovio.jgl.Sequence targets = segmentProxy.findProjectionTarget(this);
            if (targets != null && !(targets.isEmpty()))
            {
                segment = !(targets.at(0) is com.renvonix.drawing.IProjectedSegment)?null: ((com.renvonix.drawing.IProjectedSegment)targets.at(0));
            }
            if (segment != null)
            {
                com.renvonix.drawing.server.ProjectedSegmentPropertyAdapter segmentProperty = null;
                if (dvNull.getEdgeSegmentPropertyAdaptersHashMap() != null)
                {
                    segmentProperty = (com.renvonix.drawing.server.ProjectedSegmentPropertyAdapter)dvNull.getEdgeSegmentPropertyAdaptersHashMap().get(segment);
                }
                if (segmentProperty != null)
                {
                    // A null properties argument removes an existing override. If there is no
                    // existing override, a new adapter is still added with the null properties.
                    if (properties == null)
                    {
                        dvNull.getEdgeSegmentPropertyAdaptersHashMap().remove(segment);
                    }
                    else
                    {
                        segmentProperty.setHeaderProperties(properties);
                    }
                }
                else
                {
                    // The adapter is keyed by the resolved segment object, so it applies only
                    // while that segment instance is in the map.
                    dvNull.getEdgeSegmentPropertyAdaptersHashMap().add(segment, new com.renvonix.drawing.server.ProjectedSegmentPropertyAdapter(segmentProxy, properties));
                }
            }
        }
        catch (com.renvonix.topology.TopologyException e1)
        {
            // Topology failures are logged and swallowed, so callers see no error and the map
            // stays as it was.
            com.renvonix.utils.ApplicationContext.logException(e1);
        }
    }
    
    public virtual void  setEdgeSegmentPropertyAdapters(com.fenvovio.jgl.Sequence newSegmentPropertyAdapters)
    {
        // The sequence is only kept here. It is resolved into the segment map only when that map
        // is next built, which happens only while segmentPropertyAdapters is null.
        tempSegmentPropertyAdapters = newSegmentPropertyAdapters;
    }

    private com.fenvovio.jgl.HashMap getEdgeSegmentPropertyAdaptersHashMap()
    {
        return getEdgeSegmentPropertyAdaptersHashMap(false);
    }
    
    private com.fenvovio.jgl.HashMap getEdgeSegmentPropertyAdaptersHashMap(bool useCachedIdentifier)
    {
        // Builds the map on first use, so callers never receive null from this getter.
        if (segmentPropertyAdapters == null)
        {
            segmentPropertyAdapters = new com.fenvovio.jgl.HashMap();
            if (tempSegmentPropertyAdapters != null)
            {
                com.fenvovio.jgl.ForwardIterator it = tempSegmentPropertyAdapters.start();
                while (it.hasMoreElements())
                {
                    com.renvonix.drawing.server.ProjectedSegmentPropertyAdapter property = (com.renvonix.drawing.server.ProjectedSegmentPropertyAdapter)it.nextElement();
                    // Each pending adapter is resolved to a segment of this view. Adapters whose
                    // segment cannot be found are dropped and cannot be recovered later.
                    com.renvonix.drawing.IProjectedSegment segment = property.getSegment(this, useCachedIdentifier);
                    if (segment != null)
                    {
                        segmentPropertyAdapters.add(segment, property);
                    }
                }
                // The pending sequence is discarded once it has been consumed, so a later rebuild
                // starts from an empty map.
                tempSegmentPropertyAdapters = null;
            }
        }
        return segmentPropertyAdapters;
    }
    
    // for import/upgrade work
    public virtual void setHasCenterLinesFromOlderVersions(bool hasCenterLinesFromOlderVersions)
    {
        this.hasCenterLinesFromOlderVersions = hasCenterLinesFromOlderVersions;
    }
    
    // for import/upgrade work
    public virtual void setHasCenterMarksFromOlderVersions(bool hasCenterMarksFromOlderVersions)
    {
        this.hasCenterMarksFromOlderVersions = hasCenterMarksFromOlderVersions;
    }
    
    /// <summary>
    /// Changes the section-cut flag for each given member that already has an adapter with a
    /// different value. Members without an adapter are skipped, and nothing is reprojected unless
    /// at least one flag changed.
    /// </summary>
    public virtual void setMembersCanSection(com.fenvovio.jgl.Sequence members, bool canSection)
    {
        bool changed = false;
        getInstancePropertyAdapterMap();
        com.fenvovio.jgl.ForwardIterator it = members.start();
        while (it.hasMoreElements())
        {
            com.renvonix.design.IMember mem = (com.renvonix.design.IMember)it.nextElement();
            com.renvonix.drawing.server.DesignInstancePropertyAdapter designInstanceAdapter = null;
            designInstanceAdapter = (com.renvonix.drawing.server.DesignInstancePropertyAdapter)getInstancePropertyAdapterMap().get(mem.getGuid());
            if (designInstanceAdapter != null && designInstanceAdapter.canSectionCut() != canSection)
            {
                changed = true;
                designInstanceAdapter.setCanSectionCut(canSection);
            }
        }
        if (changed)
        {
            // The view is reprojected first. The drafting-session cleanup then runs against the
            // new projection data.
            updateDesignProjectionData(true, true, true, isProjected);
            com.renvonix.drawing.server.DrawingSession ds = (com.renvonix.drawing.server.DrawingSession)(object)getWorkspace().getEngineeringSession();
            com.renvonix.drawing.server.DraftingSession draftSess = (com.renvonix.drawing.server.DraftingSession)(object)ds.getDraftingSessionForComponent(this);
            if (draftSess != null)
            {
                // Clearing the cache first makes removeOutdatedTopologyReferences get a freshly
                // computed list from getOutdatedPrimitivesToBeDeleted, not a stale or empty one.
                // Dimensions left without references are then marked, and the extents are
                // recomputed.
                resetOutdatedPrimitives();
                draftSess.removeOutdatedTopologyReferences(false);
                draftSess.markUnresolvedDimensions();
                updateBlockDefinitionExtents();
            }
        }
    }
    
    /// <summary>
    /// Same flow as setMembersCanSection, applied to the visibility flag of each member's adapter.
    /// </summary>
    public virtual void setMembersVisibility(com.fenvovio.jgl.Sequence members, bool visibility)
    {
        bool changed = false;
        getInstancePropertyAdapterMap();
        com.fenvovio.jgl.ForwardIterator it = members.start();
        while (it.hasMoreElements())
        {
            com.renvonix.design.IMember mem = (com.renvonix.design.IMember)it.nextElement();
            com.renvonix.drawing.server.DesignInstancePropertyAdapter designInstanceAdapter = null;
            designInstanceAdapter = (com.renvonix.drawing.server.DesignInstancePropertyAdapter)getInstancePropertyAdapterMap().get(mem.getGuid());
            if (designInstanceAdapter != null && designInstanceAdapter.getIsVisible() != visibility)
            {
                changed = true;
                designInstanceAdapter.setIsVisible(visibility);
            }
        }
        if (changed)
        {
            updateDesignProjectionData(true, true, true, isProjected);
            com.renvonix.drawing.server.DrawingSession ds = (com.renvonix.drawing.server.DrawingSession)(object)getWorkspace().getEngineeringSession();
            com.renvonix.drawing.server.DraftingSession draftSess = (com.renvonix.drawing.server.DraftingSession)(object)ds.getDraftingSessionForComponent(this);
            if (draftSess != null)
            {
                resetOutdatedPrimitives();
                draftSess.removeOutdatedTopologyReferences(false);
                draftSess.markUnresolvedDimensions();
                updateBlockDefinitionExtents();
            }
        }
    }
    
    public void setViewTitle(string viewTitle)
    {
        this.viewTitle = viewTitle;
    }
    
    public void setViewConfigurationName(string viewConfigurationName)
    {
        viewConfiguratioName = viewConfigurationName;
    }
    
    public void  setOriginalTextPoints(com.fenvovio.jgl.Sequence originalTextPoints)
    {
            // Replaces the stored text points rather than appending to them. It also marks the
            // dimensions as built and as carrying text points from older versions.
            this.originalTextPoints.clear();
        com.fenvovio.jgl.algorithms.Copying.copy(originalTextPoints, this.originalTextPoints);
        hasBuiltDimensions = true;
        hasDimensionTextPointsFromOlderVersions = true;
    }

    public virtual void  setPlaneProducer(com.renvonix.geometry.IPlaneProducerXYZ planeProducer, bool regenerateView)
    {
        // Projects the view by default. The one-argument overload also regenerates it.
        setPlaneProducer(planeProducer, regenerateView, true);
    }
    
    public virtual void setPlaneProducer(com.renvonix.geometry.IPlaneProducerXYZ planeProducer, bool regenerateView, bool projectView)
    {
        com.renvonix.drawing.server.DrawingView dvNull = this;
        com.renvonix.geometry.PlaneXYZ oldPlane = this.getPlane();
        com.renvonix.geometry.PlaneXYZ newPlane = planeProducer.getPlane();
        // Dimensions are cleared only when the new plane differs from the old one by Equals.
        // Resetting the same plane keeps them.
        if (!(newPlane.Equals(oldPlane)))
        {
            dvNull.clearDimensions();
        }
        // The plane producer is replaced before the reprojection, so updateDesignProjectionData
        // works with the new plane.
        base.setPlaneProducer(planeProducer);
        updateDesignProjectionData(true, regenerateView, projectView);
    }
    
    public override void setPlaneProducer(com.renvonix.geometry.IPlaneProducerXYZ planeProducer)
    {
        // Routes the base-class setter through the full overload, so every plane change also
        // clears dimensions when the plane changed and regenerates and projects the view.
        setPlaneProducer(planeProducer, true);
    }

    /// <summary>
    /// Sets the projectedEdges attribute of the DrawingView object
    /// </summary>
    /// <param name="projectedEdges">
    /// Value to assign to this.projectedEdges.
    /// </param>
    /// <roseuid>
    /// 3CF94AD80392
    /// </roseuid>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void setProjectedEdges(com.fenvovio.jgl.Sequence projectedEdges)
    {
        com.renvonix.drawing.server.DrawingView dvNull = this;
        // Storing new edges clears the pending-delete flag, which lets hasDesignProjectionData
        // report true again when the edges are non-null.
        this.projectedEdges = projectedEdges;
        projectionDataPendingDelete = false;
        if (this.projectedEdges != null)
        {
            com.fenvovio.jgl.ForwardIterator it = this.projectedEdges.start();
            while (!it.atEnd())
            {
                com.renvonix.drawing.server.ProjectedEdge pEdge = (com.renvonix.drawing.server.ProjectedEdge)it.nextElement();
                // Each edge gets a back-reference to this view. An edge list of a different
                // element type would fail the cast here.
                pEdge.setDrawingView(this);
            }
            dvNull.updateEdgeExtents();
        }
        if (dvNull.optimizeSegmentation())
        {
            dvNull.updateSegmentCount();
        }
        // Called with cached identifiers so that segment properties still pending from
        // setEdgeSegmentPropertyAdapters are resolved against the edges just stored. The returned
        // map is not used here.
        dvNull.getEdgeSegmentPropertyAdaptersHashMap(true);
    }
    
    /// <summary>
    /// Sets the projectedVertices attribute of the DrawingView object
    /// </summary>
    /// <param name="projectedVertices">
    /// Value to assign to this.projectedVertices.
    /// </param>
    /// <roseuid>
    /// 3CF94AD9024C
    /// </roseuid>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void setProjectedVertices(com.fenvovio.jgl.Sequence projectedVertices)
    {
        this.projectedVertices = projectedVertices;
        // Like setProjectedEdges, this clears the pending-delete flag and sets a back-reference on
        // each element. Extents are not updated for vertices.
        projectionDataPendingDelete = false;
        if (this.projectedVertices != null)
        {
            com.fenvovio.jgl.ForwardIterator it = this.projectedVertices.start();
            while (!it.atEnd())
            {
                com.renvonix.drawing.server.ProjectedVertex pVertex = (com.renvonix.drawing.server.ProjectedVertex)it.nextElement();
                pVertex.setDrawingView(this);
            }
        }
    }
    
    public override void setProjectedWorldOrigin(com.renvonix.geometry.PointUV newProjectedWorldOrigin)
    {
        // setupExtents is called first when no origin is set yet.
        if (this.getProjectedWorldOrigin() == null)
        {
            setupExtents();
        }
        // Every stored extent is shifted by the change in origin. For example, moving the origin
        // from (0,0) to (3,4) offsets the edge, definition and dimension extents by (3,4).
        com.renvonix.geometry.PointUV deltaOffset = newProjectedWorldOrigin.subtract(this.getProjectedWorldOrigin());
        setProjectedWorldOriginOnly(newProjectedWorldOrigin);
        setEdgeExtents(this.getTightExtents().offset(deltaOffset));
        definitionExtents = definitionExtents.offset(deltaOffset);
        dimensionExtents = dimensionExtents.offset(deltaOffset);
        dimensionExtentsNoPoints = dimensionExtentsNoPoints.offset(deltaOffset);
        // The clipped extents are dropped instead of shifted.
        clippedExtents = null;
    }
    
    public virtual void  showExplodedViewAuxData(bool showExplodedViewAuxData)
    {
        com.renvonix.drawing.server.DrawingView dvNull = this;
        // Check to see if the data has changed
        if (arv != showExplodedViewAuxData)
        {
            arv = showExplodedViewAuxData;
            // If showing the aux data, and we don't already have it, then create it.
            if (arv && assemblyExplodedViewAdapter == null)
            {
                dvNull.createExplodedViewAuxiliaryData(showExplodedViewAuxData);
            }
        }
    }
    
    public virtual bool showHiddenLines(bool showHiddenLines)
    {
        bool returnValue;
        // An unchanged setting returns false without reprojecting, the same value as a refused or
        // disabled change.
        if (aro != showHiddenLines)
        {
            // if they already occupy a clipping set then we don't
            // have to repopulate the edges and optimizeSegmentation,
            // just let the clipping process handle the new setting
            aro = showHiddenLines;
            // canShow starts at the requested value, so turning the option off always reprojects
            // with false.
            bool canShow = showHiddenLines;
            if (showHiddenLines)
            {
                // start hidden if there are no hidden segments
                com.fenvovio.jgl.Sequence edges = getProjectedEdges();
                if (edges != null)
                {
                    com.fenvovio.jgl.ForwardIterator edgeIt = edges.start();
                    // The scan stops at the first segment whose visibility is 2. One such segment
                    // makes canShow false for the whole view.
                    while (edgeIt.hasMoreElements() && canShow != false)
                    {
                        com.fenvovio.jgl.Sequence segments = ((com.renvonix.drawing.server.ProjectedEdge)edgeIt.nextElement()).getSegments();
                        com.fenvovio.jgl.ForwardIterator segIt = segments.start();
                        while (segIt.hasMoreElements() && canShow != false)
                        {
                            com.renvonix.drawing.server.ProjectedSegment segment = (com.renvonix.drawing.server.ProjectedSegment)segIt.nextElement();
                            if (segment.getVisibility() == 2)
                            {
                                canShow = false;
                            }
                        }
                    }
                }
                else
                {
                    // A view without projected edges cannot turn hidden lines on yet.
                    canShow = false;
                }
            }
            // canShow goes in the second argument, the position setPlaneProducer uses for
            // regenerateView. The method's result is the same value, so true means the option was
            // turned on and the view was regenerated.
            updateDesignProjectionData(true, canShow, true, isProjected);
            returnValue = canShow;
        }
        else
        {
            returnValue = false;
        }
        return returnValue;
    }
    
    public virtual void showScale(bool showScale)
    {
        aru = showScale;
    }
    
    public virtual bool showTangentEdges(bool showTangentEdges)
    {
        bool returnValue;
        // Same flow as showHiddenLines, except that any tangent segment is what sets canShow to
        // false.
        if (arp != showTangentEdges)
        {
            // if they already occupy a clipping set then we don't
            // have to repopulate the edges and optimizeSegmentation, 
            // just let the clipping process handle the new setting
            arp = showTangentEdges;
            bool canShow = showTangentEdges;
            if (showTangentEdges)
            {
                com.fenvovio.jgl.Sequence edges = getProjectedEdges();
                if (edges != null)
                {
                    com.fenvovio.jgl.ForwardIterator edgeIt = edges.start();
                    while (edgeIt.hasMoreElements() && canShow != false)
                    {
                        com.fenvovio.jgl.Sequence segments = ((com.renvonix.drawing.server.ProjectedEdge)edgeIt.nextElement()).getSegments();
                        com.fenvovio.jgl.ForwardIterator segIt = segments.start();
                        while (segIt.hasMoreElements() && canShow != false)
                        {
                            com.renvonix.drawing.server.ProjectedSegment segment = (com.renvonix.drawing.server.ProjectedSegment)segIt.nextElement();
                            if (segment.isTangent())
                            {
                                canShow = false;
                            }
                        }
                    }
                }
                else
                {
                    canShow = false;
                }
            }
            updateDesignProjectionData(true, canShow, true, isProjected);
            returnValue = canShow;
        }
        else
        {
            returnValue = false;
        }
        return returnValue;
    }
    
    public virtual void showViewTitle(bool showViewTitle)
    {
        arr = showViewTitle;
    }
    
    public virtual void showWithPerspective(bool showWithPerspective)
    {
        arq = showWithPerspective;
        // Reprojects on every call, even when the value did not change.
        updateDesignProjectionData(true, true, true);
    }
    
    public virtual void setActiveConfigurationID(int activeConfigurationID)
    {
        // Stores the ID boxed. setClippingFigure later switches to this ID for the duration of its
        // updates.
        this.activeConfigurationID = new java.lang.Integer(activeConfigurationID);
    }
    
    public virtual com.renvonix.engineering.DimensionUV transformProjectedDimension(com.renvonix.geometry.PlaneXYZ viewPlane, com.renvonix.geometry.PlaneXYZ dimensionPlane, object driver, com.renvonix.engineering.DimensionUV oldDimension)
    {
        return null;
    }

    public override void updateAllVersions()
    {
        // The owning drawing's projection mode decides whether reprojection is allowed and whether
        // pending deletion is cancelled.
        int mode = getWorkspace().getOwnedDrawingLocal().getViewProjectionMode();
        // In mode 3, pending deletion is cancelled first, so the check below counts existing edges
        // as usable data.
        if (mode == 3)
        {
            projectionDataPendingDelete = false;
        }
        bool tryProject = false;
        // Remembered before the update, so the cleanup below runs only for views that lacked
        // projection data.
        if (!hasDesignProjectionData())
        {
            tryProject = true;
        }
        bool allowViewReproject = false;
        // Mode 1 always allows reprojection, and mode 2 allows it only if the view is already
        // projected. Any other mode disallows it.
        if (mode == 1)
        {
            allowViewReproject = true;
        }
        else if (mode == 2)
        {
            allowViewReproject = getIsProjected();
        }
        // Called with false in the second argument, so a version update never asks for
        // regeneration in that position.
        updateDesignProjectionData(true, false, allowViewReproject);
        if (tryProject)
        {
            com.renvonix.drawing.server.DrawingSession ds = (com.renvonix.drawing.server.DrawingSession)(object)getWorkspace().getEngineeringSession();
            com.renvonix.drawing.server.DraftingSession draftSess = (com.renvonix.drawing.server.DraftingSession)(object)ds.getDraftingSessionForComponent(this);
            if (draftSess != null)
            {
                resetOutdatedPrimitives();
                draftSess.removeOutdatedTopologyReferences(false);
                draftSess.markUnresolvedDimensions();
                updateBlockDefinitionExtents();
            }
        }
    }
    
    public override void updateVersion(com.renvonix.repository.RepositoryVersionReference version)
    {
        com.renvonix.repository.RepositoryVersionReference sourceVersion = this.getSourceVersion();
        // Views with no source version, or with a different one, ignore the update.
        if(sourceVersion != null && sourceVersion.Equals(version))
        {
            updateDesignProjectionData(true, true, isProjected);
        }
    }

    public virtual void updateBlockDefinitionExtents()
    {
        com.renvonix.drawing.server.DrawingView dvNull = this;
        definitionExtents = getBlockDefinitionLocal().getExtents(false, false, true, true);
        // The definition extents are scaled before the origin offset, so the origin itself is not
        // scaled. For example, (0,0)-(10,10) at scale 0.5 with origin (100,50) gives
        // (100,50)-(105,55).
        definitionExtents = definitionExtents.scale(getDesignUnitAdjustedScale());
        // The tagged field extents are requested at the same scale, so the union happens in scaled
        // space before the shift.
        definitionExtents = definitionExtents.union(this.getBlockDefinition().getTaggedFieldDefinitionExtents(getDesignUnitAdjustedScale()));
        definitionExtents = definitionExtents.offset(this.getProjectedWorldOrigin());
        // Dimension extents are refreshed last because they follow the new definition extents.
        dvNull.updateDimensionExtents();
    }

    public virtual void updateBendCenters()
    {
        com.renvonix.geometry.CenterLineBundle centerLineBundle = getWorkspace().getDefaultCenterLineBundle();
        com.renvonix.engineering.server.BlockDefinition bd = getBlockDefinitionLocal();
        com.fenvovio.jgl.ForwardIterator it = bd.getDecoratorPrimitivesLocal().start();
        while (!it.atEnd())
        {
            com.renvonix.engineering.server.DecoratorPrimitive decPrim = (com.renvonix.engineering.server.DecoratorPrimitive)it.nextElement();
            // Only bend-center decorators whose bundle differs from the workspace default are
            // changed. The new bundle is set directly on the unclipped figure.
            if (decPrim.isBendCenter() && (!((com.renvonix.geometry.BendCenterFigureUV)(object)decPrim.getUnclippedFigure()).getCenterlineBundle().equals(centerLineBundle)))
            {
                ((com.renvonix.geometry.BendCenterFigureUV)(object)decPrim.getUnclippedFigure()).setCenterlineBundle(centerLineBundle);
            }
        }
    }

    /// <summary>
    /// Rebuilds or re-layers the cosmetic thread decorators using the workspace's thread
    /// representation options. Each flag enables one kind of thread figure.
    /// </summary>
    public virtual void updateCosmeticThreads
        (
        bool updateExternalAxialThreads,
        bool updateExternalAxialEndThreads,
        bool updateExternalRadialThreads,
        bool updateInternalAxialThreads,
        bool updateInternalRadialThreads
        )
    {
        ThreadRepresentationOptions threadRepOptions = getWorkspace().getThreadRepresentationOptions();
        com.renvonix.engineering.server.BlockDefinition bd = getBlockDefinitionLocal();
        com.fenvovio.jgl.ForwardIterator it = bd.getDecoratorPrimitivesLocal().start();
        while (!it.atEnd())
        {
            com.renvonix.engineering.server.DecoratorPrimitive decPrim = (com.renvonix.engineering.server.DecoratorPrimitive)it.nextElement();
            // Overridden decorators keep their figure and header even when their kind is selected.
            if ((decPrim.isOverriden()))
            {
                continue;
            } // END if prim overriden
            if ((!decPrim.isInternalThread() && !decPrim.isExternalThread()))
            {
                continue;
            } // END if not internal or external thread
            com.renvonix.geometry.FigureUV newFigure = null;
            com.renvonix.engineering.EntityHeaderProperties newHeaderProp = null;
            com.renvonix.geometry.FigureUV thisFigure = decPrim.getUnclippedFigure();
            // External axial threads get a new figure with the current runout setting, keeping the
            // locator, diameters and chamfer, and move to the external axial layer.
            if (updateExternalAxialThreads && thisFigure is ThreadFigureAxialUV)
            {
                ThreadFigureAxialUV threadFig = (ThreadFigureAxialUV)(object)thisFigure;
                newFigure = new ThreadFigureAxialUV((com.renvonix.geometry.LineUV)(object)threadFig.getLocator(), threadFig.getMinorDiameter(), threadFig.getMajorDiameter(), threadFig.getChamferDiameter(), threadFig.getChamferHeight(), threadRepOptions.externalRunoutVisible);
                newHeaderProp = new com.renvonix.engineering.EntityHeaderProperties(threadRepOptions.externalMinorDiaAxialLayerID, null);
            } // END if thread is axial
            // External thread ends only change layer. Their figure is kept.
            if (updateExternalAxialEndThreads && thisFigure is ThreadFigureEndUV)
            {
                newHeaderProp = new com.renvonix.engineering.EntityHeaderProperties(threadRepOptions.externalThreadEndLayerID, null);
            } // END if thread is axial end

            // External radial threads are rebuilt with the configured start and empty angles,
            // given in degrees, and move to the external radial layer.
            if (updateExternalRadialThreads && thisFigure is ThreadFigureRadialUV)
            {
                ThreadFigureRadialUV threadFig = (ThreadFigureRadialUV)(object)thisFigure;
                newFigure = new ThreadFigureRadialUV((com.renvonix.geometry.NodeUV)(object)threadFig.getLocator(), threadFig.getMinorDiameter(), com.renvonix.geometry.AngleUV.fromDegrees(threadRepOptions.externalStartAngle), com.renvonix.geometry.AngleUV.fromDegrees(threadRepOptions.externalEmptyAngle));
                newHeaderProp = new com.renvonix.engineering.EntityHeaderProperties(threadRepOptions.externalMinorDiaRadialLayerID, null);
            } // END if thread is radial

            // Internal axial tapped figures only change layer.
            if (updateInternalAxialThreads && thisFigure is com.renvonix.geometry.TappedFigureAxialUV)
            {
                newHeaderProp = new com.renvonix.engineering.EntityHeaderProperties(threadRepOptions.internalMinorDiaAxialLayerID, null);
            } // END if thread is internal axial

            // Internal radial tapped figures keep their locator and tapped thread, take the
            // configured internal angles, and move to the internal radial layer.
            if (updateInternalRadialThreads && thisFigure is com.renvonix.geometry.TappedFigureRadialUV)
            {
                com.renvonix.geometry.TappedFigureRadialUV threadFig = (com.renvonix.geometry.TappedFigureRadialUV)thisFigure;
                newFigure = new com.renvonix.geometry.TappedFigureRadialUV((com.renvonix.geometry.NodeUV)(object)threadFig.getLocator(), threadFig.getTappedThread(), com.renvonix.geometry.AngleUV.fromDegrees(threadRepOptions.internalStartAngle), com.renvonix.geometry.AngleUV.fromDegrees(threadRepOptions.internalEmptyAngle));
                newHeaderProp = new com.renvonix.engineering.EntityHeaderProperties(threadRepOptions.internalMinorDiaRadialLayerID, null);
            } // END if thread is internal radial
            // The figure and the header are applied independently, so layer-only branches leave
            // the figure untouched.
            if (newFigure != null)
            {
                decPrim.setFigure(newFigure);
            }
            if (newHeaderProp != null)
            {
                decPrim.setHeaderProperties(newHeaderProp);
            }
        }
    }
    
    public virtual void updateCenterMarksAndLines()
    {
        com.renvonix.geometry.CenterLineBundle centerLineBundle = defaultDetailingOptions.centerLineBundle;
        com.renvonix.engineering.server.BlockDefinition bd = getBlockDefinitionLocal();
        com.fenvovio.jgl.ForwardIterator it = bd.getDecoratorPrimitivesLocal().start();
        while (!it.atEnd())
        {
            com.renvonix.engineering.server.DecoratorPrimitive decPrim = (com.renvonix.engineering.server.DecoratorPrimitive)it.nextElement();
            // Same rule as updateBendCenters, but for center figures, and the bundle comes from
            // defaultDetailingOptions, not from the workspace default.
            if (decPrim.isCenterFigure() && (!((com.renvonix.geometry.CenterFigureUV)(object)decPrim.getUnclippedFigure()).getCenterlineBundle().equals(centerLineBundle)))
            {
                ((com.renvonix.geometry.CenterFigureUV)(object)decPrim.getUnclippedFigure()).setCenterlineBundle(centerLineBundle);
            }
        }
    }
    
    public sealed override void updateFormatHolders()
    {
        com.renvonix.drawing.server.DrawingView dvNull = this;
        com.fenvovio.jgl.ForwardIterator it = getHoleAnnotations().start();
        while (!it.atEnd())
        {
            com.renvonix.engineering.server.AnnotationHolder holeHolder = (com.renvonix.engineering.server.AnnotationHolder)it.nextElement();
            com.renvonix.engineering.HoleAnnotation ha = (com.renvonix.engineering.HoleAnnotation)(object)holeHolder.getAnnotation();
            com.renvonix.design.server.DesignPart part = (com.renvonix.design.server.DesignPart)(object)ha.getDesignPart();
            // A hole annotation without a design part has its holder refreshed through
            // updateHoleAnnotations before its format is set.
            if (part == null)
            {
                updateHoleAnnotations(holeHolder, false, false);
            }
            // Units fall back to 201 when there is no part. Otherwise they come from the part's
            // workspace default units, and the distance format is built from that unit's
            // conversion factor.
            int units = part == null ? 201 : part.getWorkspace().getDefaultUnits();
            ha.setDistanceFormat(dvNull.getUpdatedMeasurementFormat(com.renvonix.engineering.DelimiterSet.getUnitConversionFactor(units)), true);
        }
        com.fenvovio.jgl.ForwardIterator it2 = dvNull.getExternalThreadCallouts().start();
        while (!it2.atEnd())
        {
            com.renvonix.engineering.server.AnnotationHolder holder = (com.renvonix.engineering.server.AnnotationHolder)it2.nextElement();
            com.renvonix.drawing.ExternalThreadCallout etc = (com.renvonix.drawing.ExternalThreadCallout)(object)holder.getAnnotation();
            // External thread callouts only have their text objects reset here. No format is
            // passed to them.
            etc.resetTextObjects();
        }
    }

    /// <summary>
    /// Layer where all manipulated embedded objects are moved to for undo and cancel.
    /// </summary>
    /// <returns>
    /// Dissociated layer
    /// </returns>
    private com.renvonix.engineering.EntityLayer getDissociatedLayer()
    {
        com.renvonix.engineering.EntityLayer returnValue = null;
        com.renvonix.engineering.EntityLayerManager layerManager = getWorkspace().getOwnedDrawingLocal().getEntityLayerManager();
        // The layer is found by its fixed ID, -1001, and a returned layer whose ID does not match
        // is treated as missing.
        returnValue = layerManager.getEntityLayerById(-1001);
        if ((returnValue != null) && (returnValue.getId() != -1001))
        {
            returnValue = null;
        }
        if (returnValue == null)
        {
            com.renvonix.engineering.LineManager lineManager = new com.renvonix.engineering.LineManager();
            // The color is built from red with a constant OR'd into the converted value.
            int color = com.renvonix.utils.ColorScheme.convertWFCColorToColorInt(com.ms.wfc.ui.Color.RED) | -16777216;
            returnValue = new com.renvonix.engineering.EntityLayer(
                -1001,
                color,
                com.renvonix.executive.locale.LString.getLocalizedString("DISSOCIATED_LAYER"),
                1.0,
                "",
                true,
                false,
                false,
                0.25,
                lineManager.getPatternById("CONTINUOUS")
                );
            // The new layer is registered with the manager, so later calls find it by ID and do
            // not create another.
            layerManager.addLayer(returnValue);
        } // END if not set
        return returnValue;
    }
}
}
