/*
 * Places a catalog feature interactively. A chosen repository version supplies a sub-session, and
 * the first sketch found in it is positioned on a picked base plane, optionally aligned to a
 * picked reference and rotated by an angle parameter. Picks arrive through the nested selection
 * observer, which sends the first selected element to the base plane or alignment setter according
 * to the current interest area; setCurrentInterestArea raises updatingSelection so its own
 * selection changes are not fed back. Each pick setter drops the cached plane producer and
 * recenters the sketch, and getGeometryProducer rebuilds that producer lazily from the session.
 * Dragging, rotating and centering move the sketch only by changing the producer's origin offset.
 * Committing hands the producer, sketch, mapped operations and sub-session parameters to the
 * current session and records the placement, angle and sources, so onPostCommitReset can rebind
 * instances and place the next copy beside the previous one.
 */
using System;
using System.ComponentModel;
using com.ms.vjsharp.cor;
using com.fenvovio.jgl;
using com.renvonix.utils;
using com.renvonix.geometry;
using com.renvonix.parametrics;
using com.renvonix.repository;
using com.renvonix.net;
using com.renvonix.topology;
using com.renvonix.engineering;

namespace com.renvonix.design.client
{
    
    /// <summary>
    /// Keeps the user's picks between calls and drops all of them on deactivation; canCommit needs
    /// a base plane and a base sketch but no alignment reference.
    /// </summary>
    public sealed class InsertCatalogFeatureMediator : com.renvonix.design.client.ParameterMediator
    {
        
        /// <summary>
        /// setCurrentInterestArea selects the stored instance only for SET_BASE_PLANE and
        /// SET_ALIGN_REF; entering any other area, this one included, selects a lone null element
        /// instead.
        /// </summary>
        public static readonly InterestArea SET_CATALOG_FEATURE_NAME = new InterestArea("SET_CATALOG_FEATURE_NAME");
        
        /// <summary>
        /// While this area is current, the observer accepts a face with a normal plane, or a plane
        /// instance, as the base plane.
        /// </summary>
        public static readonly InterestArea SET_BASE_PLANE = new InterestArea("SET_BASE_PLANE");
        
        /// <summary>
        /// While this area is current, the observer accepts a topology whose geometry has a
        /// symmetry axis, or an axis instance, as the alignment reference.
        /// </summary>
        public static readonly InterestArea SET_ALIGN_REF = new InterestArea("SET_ALIGN_REF");
        
        public static readonly InterestArea SET_ROT_ANG = new InterestArea("SET_ROT_ANG");
        
        public static readonly InterestArea DRAG_SKETCH_CENTER = new InterestArea("DRAG_SKETCH_CENTER");
        
        public static readonly InterestArea DRAG_SKETCH_ROTATION = new InterestArea("DRAG_SKETCH_ROTATION");
        
        /// <summary>
        /// True only while setCurrentInterestArea selects elements itself, so the observer ignores
        /// the resulting notification instead of treating it as a user pick.
        /// </summary>
        private bool updatingSelection;
        
        /// <summary>
        /// Face or plane the sketch is placed on; both canCommit and getGeometryProducer need it.
        /// </summary>
        private MatingInstance basePlaneInstance = null;
        
        /// <summary>
        /// Optional reference that orients the sketch; it may stay null through commit.
        /// </summary>
        private MatingInstance alignmentRefInstance = null;
        
        /// <summary>
        /// Created lazily by onSetParameters from lastAngle and nulled again on reset or after a
        /// commit.
        /// </summary>
        private IAngleParameter rotAngParameter = null;
        
        /// <summary>
        /// Carries the rotation across parameter resets and commits, so a re-created angle
        /// parameter starts at the previous value; it is zero after construction and deactivation.
        /// </summary>
        private AngleUV lastAngle;
        
        /** @com.ms.vjsharp.cor.JavaFlags=0 */
        [JavaFlags(0)]
        public ICatalogFeaturePlaneProducer catalogFeaturePlaneProducer = null;
        
        /// <summary>
        /// Sketch of the chosen catalog feature, taken from its sub-session; it stays null until a
        /// feature is chosen, or when the sub-session holds no sketch.
        /// </summary>
        private IDesignSketch baseSketch = null;
        
        /// <summary>
        /// Filled by setCatalogFeature's scan with the sketch-producing operation it found, if any,
        /// and passed to newCatalogFeatureStates on commit.
        /// </summary>
        private Sequence operationsToMap;
        
        /** @com.ms.vjsharp.cor.JavaFlags=0 */
        [JavaFlags(0)]
        public RepositoryVersionReference currentRVR = null;
        
        /** @com.ms.vjsharp.cor.JavaFlags=0 */
        [JavaFlags(0)]
        public IDesignSession currentSubSession = null;
        
        /** @com.ms.vjsharp.cor.JavaFlags=0 */
        [JavaFlags(0)]
        public System.String operationNameSuffixRoot = null;
        
        /// <summary>
        /// Producer plane origin saved at the last commit; while it is set, centerSketch steps away
        /// from it instead of centering on the base plane. The pick setters and clearAlignRef clear
        /// it, while clearBasePlane keeps it.
        /// </summary>
        private PointXYZ lastPlacementXYZ = null;
        
        /// <summary>
        /// Created once per mediator and registered with the context only while the mediator is
        /// active.
        /// </summary>
        private SelectionObserver selectionObserver = null;
        
        /** @com.ms.vjsharp.cor.JavaFlags=0 */
        [JavaFlags(0)]
        public InsertCatalogFeatureMediator(DesignContext context) : 
                base(context)
        {
            // operationsToMap gets a fresh sequence here and is afterwards only cleared, never
            // replaced, so it is never null.
            updatingSelection = false;
            basePlaneInstance = null;
            alignmentRefInstance = null;
            lastAngle = AngleUV.ZERO;
            catalogFeaturePlaneProducer = null;
            baseSketch = null;
            operationsToMap = new com.fenvovio.jgl.Array();
            currentRVR = null;
            currentSubSession = null;
            operationNameSuffixRoot = null;
            selectionObserver = new MediatorSelectionObserver(this);
        }
        
        public override bool canCommit()
        {
            // Commit needs the base checks to pass plus both a base plane and a base sketch; the
            // alignment reference and the angle are optional.
            bool returnValue = false;
            if (!base.canCommit())
            {
                returnValue = false;
            }
            else if (basePlaneInstance != null && baseSketch != null)
            {
                returnValue = true;
            }
            else
                returnValue = false;
            return returnValue;
        }
        
        public override void setCurrentInterestArea(InterestArea targetInterestArea)
        {
            // Nothing happens while inactive or when the area is already current, so re-entering
            // an area neither reselects nor notes changes.
            if (isActive() && targetInterestArea != getCurrentInterestArea())
            {
                base.setCurrentInterestArea(targetInterestArea);
                // Raised around selectAll so the observer returns early instead of feeding the
                // stored instance back through the setters.
                updatingSelection = true;
                Sequence selectedElements = new com.fenvovio.jgl.Array();
                if (targetInterestArea == SET_BASE_PLANE)
                {
                    selectedElements.add(basePlaneInstance);
                }
                else if (targetInterestArea == SET_ALIGN_REF)
                {
                    selectedElements.add(alignmentRefInstance);
                }
                else
                {
                    // Areas without a stored pick select a single null element; a stored instance
                    // that is still null ends up selected the same way.
                    selectedElements.add(null);
                }
                getContext().selectAll(selectedElements, true);
                updatingSelection = false;
                noteChanges();
            }
        }

        [JavaFlags(4)]
        public override void onActivate()
        {
            // The selection is captured before base.onActivate and before the observer is
            // registered, and only this snapshot is scanned for a preselected base plane.
            Sequence selectedElements = getContext().getCurrentSelectedElements();
            base.onActivate();
            DesignContext context = getContext();
            context.addCurrentSelectionObserver(selectionObserver);
            ForwardIterator iterator = selectedElements.start();
            while (iterator.hasMoreElements())
            {
                System.Object selectedObject = iterator.get();
                // The first face with a normal plane, or the first plane instance, becomes the
                // base plane and ends the scan; other faces are skipped, and with no match the
                // base plane stays unset.
                if (selectedObject is FaceInstance)
                {
                    com.renvonix.topology.IFace face = ((FaceInstance)selectedObject).getFace();
                    if (face.hasNormalPlane())
                    {
                        setBasePlaneInstance((FaceInstance)selectedObject);
                        break;
                    }
                }
                else if (selectedObject is PlaneInstance)
                {
                    setBasePlaneInstance((PlaneInstance)selectedObject);
                    break;
                }
                iterator.advance();
            }
            // Concurrent feature editing stays off while this mediator is active; onDeactivate
            // turns it back on after the base deactivation.
            getContext().setAllowConcurrentFeatureEdit(false);
        }
        
        [JavaFlags(4)]
        public override void onDeactivate()
        {
            getContext().removeCurrentSelectionObserver(selectionObserver);
            // Every pick, parameter, cached producer and the last placement are dropped, so the
            // next activation starts afresh with the angle back at zero.
            basePlaneInstance = null;
            alignmentRefInstance = null;
            rotAngParameter = null;
            lastAngle = AngleUV.ZERO;
            baseSketch = null;
            operationsToMap.clear();
            catalogFeaturePlaneProducer = null;
            currentRVR = null;
            currentSubSession = null;
            lastPlacementXYZ = null;
            base.onDeactivate();
            getContext().setAllowConcurrentFeatureEdit(true);
        }
        
        public void setAlignmentReferenceInstance(MatingInstance alignmentRefInstance)
        {
            // An identical reference is ignored; otherwise the cached producer and last placement
            // are dropped, so the next getGeometryProducer call builds a producer for the new
            // reference, and the sketch is recentered.
            if (this.alignmentRefInstance != alignmentRefInstance)
            {
                this.alignmentRefInstance = alignmentRefInstance;
                catalogFeaturePlaneProducer = null;
                lastPlacementXYZ = null;
                centerSketch();
                noteChanges();
            }
        }
        
        public void setOperationNameSuffixRoot(System.String suffix)
        {
            this.operationNameSuffixRoot = suffix;
        }
        
        public void clearAlignRef()
        {
            // Unlike setAlignmentReferenceInstance, this clears and recenters even when no
            // reference was set.
            this.alignmentRefInstance = null;
            catalogFeaturePlaneProducer = null;
            lastPlacementXYZ = null;
            centerSketch();
            noteChanges();
        }
        
        public MatingInstance getAlignmentRefInstance()
        {
            return alignmentRefInstance;
        }
        
        public IRemoteAxisProducerXYZ getAlignmentRefSource()
        {
            // Face and edge topology and design axes serve as axis sources; any other instance, or
            // none, gives null. Commit stores this value on the session, and resetInstances reads
            // it back.
            IRemoteAxisProducerXYZ returnValue;
            if (alignmentRefInstance is TopologyInstance)
            {
                TopologyInstance topologyInstance = (TopologyInstance)alignmentRefInstance;
                ITopologyObject topoObj = topologyInstance.getTopology();
                if (topoObj is IFace)
                {
                    returnValue = (IFace)topoObj;
                }
                else if (topoObj is IEdge)
                {
                    returnValue = (IEdge)topoObj;
                }
                else
                    returnValue = null;
            }
            else if (alignmentRefInstance is AxisInstance)
            {
                AxisInstance axisInstance = (AxisInstance)alignmentRefInstance;
                returnValue = axisInstance.getDesignAxis();
            }
            else
                returnValue = null;
            return returnValue;
        }
        
        public IAngleParameter getRevolveAngle()
        {
            // setParameters runs first so that the angle parameter exists, created from lastAngle
            // if needed, before it is returned.
            setParameters();
            return rotAngParameter;
        }
        
        public void setRevolveAngle(System.Object target)
        {
            setParameters();
            modifyParameterValue(rotAngParameter, target);
        }
        
        [JavaFlags(4)]
        public override void onSetParameters()
        {
            base.onSetParameters();
            // Only a missing parameter is created, seeded with lastAngle, so repeated calls keep
            // the current one.
            if (rotAngParameter == null)
            {
                rotAngParameter = this.newAngleParameter(lastAngle);
            }
        }
        
        [JavaFlags(4)]
        public override void onResetParameters()
        {
            base.onResetParameters();
            if (rotAngParameter != null)
            {
                // The angle is saved before the parameter is dropped, so the next onSetParameters
                // restores it.
                lastAngle = rotAngParameter.getAngle();
            }
            rotAngParameter = null;
        }
        
        public void setBaseSketch(IDesignSketch designSketch)
        {
            // The same sketch is ignored; otherwise the producer and last placement are dropped
            // and the new sketch is centered on the base plane.
            if (this.baseSketch != designSketch)
            {
                this.baseSketch = designSketch;
                catalogFeaturePlaneProducer = null;
                lastPlacementXYZ = null;
                centerSketch();
                noteChanges();
            }
        }
        
        /// <summary>The plane of the base sketch, in which its figure's UV extents lie; null without a sketch.</summary>
        public PlaneXYZ getSketchPlane()
        {
            return baseSketch == null ? null : baseSketch.getPlane();
        }

        public IDesignSketch getBaseSketch()
        {
            return baseSketch;
        }
        
        public void setCatalogFeature(RepositoryVersionReference targetRVR)
        {
            // A null reference, or one Equal to the current one, changes nothing; otherwise the
            // version's sub-session is looked up, the operation list is rebuilt and its sketch
            // becomes the base sketch.
            if (targetRVR != null && !targetRVR.Equals(currentRVR))
            {
                currentRVR = targetRVR;
                IDesignSession rootSession = getContext().getRootSession();
                currentSubSession = (IDesignSession)rootSession.getSubSessionForVersion(currentRVR);
                // Cleared before the scan because getBaseSketchFromSubSession only appends to the
                // list it is given.
                operationsToMap.clear();
                IDesignSketch designSketch = getBaseSketchFromSubSession(operationsToMap);
                setBaseSketch(designSketch);
            }
        }
        
        public IDesignSketch getBaseSketchFromSubSession(Sequence operationsToMap)
        {
            // Needs currentSubSession to be set. States are scanned in the order getAllStates
            // returns them, and the first one that supplies a sketch wins.
            Sequence allStates = currentSubSession.getAllStates();
            ForwardIterator iterator = allStates.start();
            while (iterator.hasMoreElements())
            {
                IDesignState tempState = (IDesignState)iterator.nextElement();
                System.Object operation = tempState.getOperation();
                // Catalog feature operations are tested first, so one that also defines or
                // produces a sketch is never used.
                if (operation is com.renvonix.design.SM.IBaseCatalogFeatureOperation)
                {
                    // catalog feature operations are skipped
                }
                else if (operation is IDefineSketchOperation)
                {
                    IDefineSketchOperation defineSketchOp = (IDefineSketchOperation)operation;
                    // A sketch-defining operation returns its sketch without adding anything to
                    // the list.
                    return defineSketchOp.getDefinedSketch();
                }
                else if (operation is IDesignSketchProducer)
                {
                    // A sketch producer is both recorded for mapping and used as the source of the
                    // sketch.
                    operationsToMap.add(operation);
                    return ((IDesignSketchProducer)operation).getSketch();
                }
            }
            // With no sketch-bearing state the result is null, which keeps canCommit false.
            return null;
        }
        
        public void setBasePlaneInstance(MatingInstance basePlaneInstance)
        {
            // A change drops the producer and last placement, recenters the sketch on the new
            // plane and notes changes.
            if (this.basePlaneInstance != basePlaneInstance)
            {
                this.basePlaneInstance = basePlaneInstance;
                catalogFeaturePlaneProducer = null;
                lastPlacementXYZ = null;
                centerSketch();
                noteChanges();
            }
        }
        
        public void clearBasePlane()
        {
            // Unlike setBasePlaneInstance, this keeps the last placement and does not recenter the
            // sketch.
            this.basePlaneInstance = null;
            catalogFeaturePlaneProducer = null;
            noteChanges();
        }
        
        public void centerSketch()
        {
            // Without a sketch, a sketch plane or base plane extents, the existing offset is left
            // untouched.
            if (baseSketch != null)
            {
                PlaneXYZ basePlane = getBasePlane();
                ExtentXYZ basePlaneExtents = getBasePlaneExtents();
                PlaneXYZ basePlaneX = getSketchPlane();
                if (basePlaneX != null && basePlaneExtents != null)
                {
                    // The figure's UV extents are mapped through the sketch plane so that both
                    // centroids below are in model space.
                    ExtentUV baseSketchExtent = baseSketch.getFigure().getExtents();
                    ExtentXYZ baseSketchExtentXYZ = basePlaneX.mapUVtoXYZ(baseSketchExtent);
                    if (baseSketchExtentXYZ != null)
                    {
                        VectorXYZ toExtCntrVector;
                        if (lastPlacementXYZ == null)
                        {
                            // The first placement centers the sketch: the offset runs from the
                            // sketch centroid to the plane centroid, so (1,1,0) and (5,3,0) give
                            // an offset of (4,2,0).
                            toExtCntrVector = new VectorXYZ(baseSketchExtentXYZ.getCentroid(), basePlaneExtents.getCentroid());
                        }
                        else
                        {
                            // After a commit the new copy is stepped away from the last one within
                            // the producer's plane, or within the base plane when the producer
                            // returns no plane.
                            PlaneXYZ producerPlane = catalogFeaturePlaneProducer.getPlane();
                            if (producerPlane == null)
                            {
                                producerPlane = basePlane;
                            }
                            // Despite its name, this direction lies in the plane: it is the
                            // normalized sum of the U and V unit vectors, which is the 45-degree
                            // diagonal when they are perpendicular.
                            VectorXYZ sketchNormal = producerPlane.getUvector().normalize().add(
                                producerPlane.getVvector().normalize()).normalize();
                            double holeDiameter = 0;
                            ITopologyOperation baseSketchOp = baseSketch.getOperation();
                            // only apply to sketches returned from removal of remote catalog operation
                            // ie. holes
                            if (baseSketchOp is IHoleOperation)
                            {
                                holeDiameter = ((IHoleOperation)baseSketchOp).getHole().getDiameter();
                                // For holes the extent grows by three diameters in each direction
                                // before the step is computed.
                                holeDiameter *= 3;
                            }
                            // The step is a quarter of the extent's diagonal: a 4 by 3 figure
                            // gives sqrt(16+9)=5 and a step of 1.25, while a hole of diameter 2
                            // makes it (10,9), giving sqrt(181)≈13.45 and a step of about 3.36.
                            double distToLastPlacement = System.Math.Sqrt(System.Math.Pow(baseSketchExtent.getWidth() + holeDiameter, 2) +
                                System.Math.Pow(baseSketchExtent.getHeight() + holeDiameter, 2));
                            double distToSpin = distToLastPlacement * 0.25;
                            sketchNormal = sketchNormal.scale(distToSpin);
                            PointXYZ newSketchPoint = lastPlacementXYZ.asVector().add(sketchNormal).asPoint();
                            // This offset is measured from the base plane origin to the stepped
                            // point, not from the sketch centroid as in the first branch.
                            toExtCntrVector = new VectorXYZ(basePlane.origin, newSketchPoint);
                        }
                        catalogFeaturePlaneProducer.setOriginOffset(toExtCntrVector);
                    }
                }
            }  // if (baseSketch != null)
        }
        
        public MatingInstance getBasePlaneInstance()
        {
            return basePlaneInstance;
        }
        
        public ExtentXYZ getBasePlaneExtents()
        {
            ExtentXYZ extentsReturn;
            // A plane instance gives its design plane's UV extents mapped into XYZ, and a face
            // gives its own extents; anything else, including null, gives null, which makes
            // centerSketch do nothing.
            if (basePlaneInstance is PlaneInstance)
            {
                PlaneInstance planeInstance = (PlaneInstance)basePlaneInstance;
                PlaneXYZ plane = planeInstance.getDesignPlane().getPlane();
                ExtentUV extents = planeInstance.getDesignPlane().getExtents();
                extentsReturn = plane.mapUVtoXYZ(extents);
            }
            else if (basePlaneInstance is FaceInstance)
            {
                FaceInstance faceInstance = (FaceInstance)basePlaneInstance;
                extentsReturn = faceInstance.getFace().getExtents();
            }  // if (basePlaneInstance...
            else
                extentsReturn = null;
            return extentsReturn;
        }
        
        public PlaneXYZ getBasePlane()
        {
            PlaneXYZ planeReturn;
            // Follows getBasePlaneExtents: the same two instance kinds, and null otherwise.
            if (basePlaneInstance is PlaneInstance)
            {
                PlaneInstance planeInstance = (PlaneInstance)basePlaneInstance;
                planeReturn = planeInstance.getDesignPlane().getPlane();
            }
            else if (basePlaneInstance is FaceInstance)
            {
                FaceInstance faceInstance = (FaceInstance)basePlaneInstance;
                planeReturn = faceInstance.getFace().getPlane();
            }  // if (basePlaneInstance...
            else
                planeReturn = null;
            return planeReturn;
        }
        
        public IRemotePlaneProducerXYZ getBasePlaneSource()
        {
            IRemotePlaneProducerXYZ returnValue;
            // Same instance kinds again; commit records this value on the session, and
            // resetInstances looks it up later.
            if (basePlaneInstance is PlaneInstance)
            {
                PlaneInstance basePlanePlaneInstance = (PlaneInstance)this.basePlaneInstance;
                returnValue = basePlanePlaneInstance.getDesignPlane();
            }
            else if (basePlaneInstance is FaceInstance)
            {
                FaceInstance basePlaneFaceInstance = (FaceInstance)this.basePlaneInstance;
                returnValue = basePlaneFaceInstance.getFace();
            }
            else
                returnValue = null;
            return returnValue;
        }
        
        public void setSketchPlaneRotation(System.Object valueObject)
        {
            // Turns an absolute angle into a delta, so a current 30° and a target of 90° rotate by
            // 60°; values that are not AngleUV are ignored.
            if (valueObject is AngleUV)
            {
                AngleUV angle = (AngleUV)valueObject;
                AngleUV existingAngle = getRevolveAngle().getAngle();
                incrementSketchPlaneRotation(null, angle.subtract(existingAngle));
            }
        }
        
        public void incrementSketchPlaneRotation(PointXYZ rotCenter, AngleUV deltaAngle)
        {
            // Both the sketch offset and the angle parameter change; without a sketch plane only
            // the angle is updated.
            AngleUV oldAngle = getRevolveAngle().getAngle();
            AngleUV newAngle = oldAngle.add(deltaAngle);
            PlaneXYZ basePlaneX = getSketchPlane();
            if (basePlaneX != null)
            {
                PointXYZ spinCenter = basePlaneX.origin;
                VectorXYZ spinOffset = catalogFeaturePlaneProducer.getOriginOffset();
                // Working through the lines below, the new offset is the old offset plus the
                // displacement the rotation gives the sketch plane origin, because movedPoint
                // minus (origin minus offset) equals offset plus (movedPoint minus origin).
                PointXYZ spinnedPoint = spinCenter.subtract(spinOffset.asPoint());
                if (rotCenter == null && (basePlaneX != null) && (baseSketch != null))
                    rotCenter = basePlaneX.mapUVtoXYZ(baseSketch.getFigure().getExtents().getCenter());
                if (rotCenter != null)
                {
                    // The rotation uses only the delta, about the axis getAxisPerpendicular gives
                    // at the pivot.
                    TransformXYZ spinMatrix = TransformXYZ.newRotationAboutAxis(deltaAngle, basePlaneX.getAxisPerpendicular(rotCenter));
                    PointXYZ movedPoint = spinMatrix.transform(spinCenter);
                    VectorXYZ neededChange = new VectorXYZ(spinnedPoint, movedPoint);
                    catalogFeaturePlaneProducer.setOriginOffset(neededChange);
                }  // if (rotCenter...
            }  // if (basePlaneX...
            // The angle parameter is set last, to the old angle plus the delta.
            setRevolveAngle(newAngle);
        }
        
        public void incrementSketchPlaneTranslation(VectorXYZ deltaXYZ)
        {
            // do the change to the producer
            ICatalogFeaturePlaneProducer catalogFeaturePlaneProducer = (ICatalogFeaturePlaneProducer)this.getGeometryProducer();
            // The offset accumulates, so (1,0,0) plus a drag of (0,2,0) gives (1,2,0); going
            // through getGeometryProducer builds the producer first if none is cached.
            VectorXYZ originalOffset = catalogFeaturePlaneProducer.getOriginOffset();
            originalOffset = originalOffset.add(deltaXYZ);
            catalogFeaturePlaneProducer.setOriginOffset(originalOffset);
            noteChanges();
        }
        
        public IGeometryProducer getGeometryProducer()
        {
            IGeometryProducer returnValue;
            // A cached producer is reused; the pick setters, clearAlignRef, clearBasePlane and
            // onPostCommitReset clear it so that it is rebuilt here.
            if (catalogFeaturePlaneProducer != null)
            {
                returnValue = catalogFeaturePlaneProducer;
            }
            else if (basePlaneInstance != null)
            {
                IDesignMember basePlaneMember = basePlaneInstance.getMember();
                IRemote basePlaneTarget = basePlaneInstance.getTarget();
                // Without an alignment reference, both its member and its target are passed as
                // null.
                IDesignMember alignObjectMember = (alignmentRefInstance != null ? alignmentRefInstance.getMember() :
                    null);
                IRemote alignObjectTarget = (alignmentRefInstance != null ? alignmentRefInstance.getTarget() : null);
                CatalogFeaturePlaneInfoHolder geometryInfo = new CatalogFeaturePlaneInfoHolder(basePlaneMember, basePlaneTarget,
                    alignObjectMember, alignObjectTarget, getRevolveAngle(), null);
                IGeometryProducer producer;
                // The session builds the producer from the picks and the live angle parameter,
                // which getRevolveAngle creates if it is missing; the result is cached as a
                // catalog feature plane producer.
                returnValue = producer = getSession().getGeometryProducer(geometryInfo);
                catalogFeaturePlaneProducer = (ICatalogFeaturePlaneProducer)producer;
            }
            else
                returnValue = null;
            return returnValue;
        }

        public override void commitPendingChanges()
        {
            // Acts only once a catalog feature has been chosen; otherwise the call does nothing.
            if (currentSubSession != null)
            {
                // The producer plane's origin is kept so that centerSketch can place the next copy
                // beside this one after onPostCommitReset.
                lastPlacementXYZ = catalogFeaturePlaneProducer.getPlane().origin;
                if (rotAngParameter != null)
                {
                    lastAngle = rotAngParameter.getAngle();
                
                }
                IDesignSession currentSession = getContext().getCurrentSession();
                // The sources are stored on the session before the states are created, and
                // resetInstances reads them back after the reset.
                currentSession.setLastCatalogFeatureSources(getBasePlaneSource(), getAlignmentRefSource());
                // States are built from the sub-session's parameters, the current transaction, the
                // placed producer, the base sketch, the suffix root and the operations recorded
                // for mapping.
                currentSession.newCatalogFeatureStates(currentSubSession.getParameters(),
                    getCurrentTransaction(), catalogFeaturePlaneProducer, baseSketch,
                    operationNameSuffixRoot, operationsToMap);
            }
        }
        
        [JavaFlags(4)]
        public override void onPostCommitReset()
        {
            // The angle parameter is dropped before the base reset; lastAngle, saved at commit,
            // seeds the next one.
            rotAngParameter = null;
            base.onPostCommitReset();
            catalogFeaturePlaneProducer = null;
            // The instances are rebound from the session's last sources before recentering;
            // lastPlacementXYZ survives the reset, so the sketch is stepped away from the last
            // placement.
            this.resetInstances();
            centerSketch();
        }
        
        private void resetInstances()
        {
            // The mediator has been auto detached.  We'll want new instances which we will get from the session.
            // This sets us up with instances in case we're reopening this mediator.
            basePlaneInstance = null;
            alignmentRefInstance = null;
            // Each instance stays null when the session holds no source of its kind.
            IDesignSession session = getContext().getCurrentSession();
            IPlaneProducerXYZ basePlaneSource = session.getLastCatalogFeatureBasePlaneSource();
            IAxisProducerXYZ alignRefSource = session.getLastCatalogFeatureAlignmentRefSource();
            if (basePlaneSource != null)
            {
                // Another instance of this class may have activated this mediator before us and Selected these instances.
                // This would have activated InterestObservers working on this mediator so we need to use the new instances.
                basePlaneInstance = (MatingInstance)getContext().findTarget(null, basePlaneSource);
            }
            if (alignRefSource != null)
            {
                // Another instance of this class may have activated this mediator before us and Selected these instances.
                // This would have activated InterestObservers working on this mediator so we need to use the new instances.
                alignmentRefInstance = (MatingInstance)getContext().findTarget(null, alignRefSource);
            }
        }
        
        [InnerAttribute()]
        [JavaFlags(32)]
        public class MediatorSelectionObserver : SelectionObserver
        {
            [EditorBrowsable(EditorBrowsableState.Never)][JavaFlags(32770)]
            private InsertCatalogFeatureMediator mediator;
            
            public override void updateSelectionObserver(Selection selection, System.Object argument)
            {
                // Selection changes made by setCurrentInterestArea itself are ignored here.
                if (mediator.updatingSelection)
                    return ;
                InterestArea sai = mediator.getCurrentInterestArea();
                // An empty selection clears nothing; only the front element counts, and interest
                // areas other than the two below ignore selections.
                if (!(selection.getSelectedElements().isEmpty()))
                {
                    System.Object selectedObject = selection.getSelectedElements().front();
                    if (sai == InsertCatalogFeatureMediator.SET_ALIGN_REF)
                    {
                        if (selectedObject is TopologyInstance)
                        {
                            TopologyInstance topInstance = (TopologyInstance)selectedObject;
                            ITopologyObject topObj = topInstance.getTopology();
                            // Topology qualifies only when its geometry reports a symmetry axis;
                            // other topology picks are ignored.
                            if (topObj is IGeometrySource)
                            {
                                IGeometrySource geoSource = (IGeometrySource)topObj;
                                if (geoSource.hasSymmetryAxis())
                                {
                                    mediator.setAlignmentReferenceInstance((MatingInstance)selectedObject);
                                }
                            }
                        }  // if (selectedObject is topologyInstance)
                        else if (selectedObject is AxisInstance)
                        {
                            mediator.setAlignmentReferenceInstance((MatingInstance)selectedObject);
                        }
                    }
                    else if (sai == InsertCatalogFeatureMediator.SET_BASE_PLANE)
                    {
                        if (selectedObject is FaceInstance)
                        {
                            // set as basePlane if .hasNormalPlane
                            com.renvonix.topology.IFace face = ((FaceInstance)selectedObject).getFace();
                            if (face.hasNormalPlane())
                                mediator.setBasePlaneInstance((FaceInstance)selectedObject);
                        }
                        else if (selectedObject is PlaneInstance)
                        {
                            mediator.setBasePlaneInstance((PlaneInstance)selectedObject);
                        }
                    }
                }  // if (!(selection...
            }
            public MediatorSelectionObserver(InsertCatalogFeatureMediator t)
            {
                mediator = t;
            }
        }
    }
}
