//class com.renvonix.design.server.DesignSession

using System;
using com.renvonix.geometry;
using com.renvonix.parametrics;
using com.renvonix.parametrics.server;
using com.renvonix.repository;
using com.renvonix.design.light;
using com.renvonix.design.ops;
using com.renvonix.design.sketchXYZ;
using com.renvonix.executive.locale;
using com.renvonix.engineering;
using com.renvonix.engineering.server;
using com.renvonix.topology;
using com.renvonix.net;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
using SerializedWorkspace = com.renvonix.utils.SerializedWorkspace;
using SerializedWorkspaceFactory = com.renvonix.engineering.server.SerializedWorkspaceFactory;
using Pair = com.fenvovio.jgl.Pair;
using Sequence = com.fenvovio.jgl.Sequence;
using Array = com.fenvovio.jgl.Array;
using HashMap = com.fenvovio.jgl.HashMap;
using Container = com.fenvovio.jgl.Container;

namespace com.renvonix.design.server
{
public partial class DesignSession:com.renvonix.engineering.server.EngineeringSession, IDesignSessionServerOnly
{
    public virtual Sequence getInclusionPathOfCurrentEdit()
    {
        // Returns a shallow MemberwiseClone of the stored inclusion path, or a new empty Array
        // when no path is set, so callers never receive null.
        return this.inclusionPathOfCurrentEdit == null?new Array():(Sequence)inclusionPathOfCurrentEdit.MemberwiseClone();
    }

    /// <summary>
    /// Returns the serialized workspace that initializeLightPartWorkspace and
    /// initializeRepositoryWorkspace store just before they initialize.
    /// </summary>
    public virtual SerializedWorkspace getInitializeWorkspace()
    {
        return initializeWorkspace;
    }

    public virtual IDesignOperationFactory getOperationFactory()
    {
        return operationFactory;
    }

    /// <summary>
    /// A new producer factory is built from the holder on every call, and the same holder is then
    /// handed to that factory to get the producer.
    /// </summary>
    public virtual IGeometryProducer getGeometryProducer(GeometryInfoHolder geometryInfoHolder)
    {
        return geometryProducerFactoryMaker.newGeometryProducerFactory(geometryInfoHolder).getGeometryProducer(geometryInfoHolder);
    }

    public virtual ISketchFigureProducer getSketchFigureProducer(IMember sketchMember, IDesignSketch sketch, string primitiveId)
    {
        // Wrapping the member and sketch in an OperationTargetProxy lets the figure producer reach
        // the primitive in the context of that member.
        OperationTargetProxy proxy = newTargetProxy(sketchMember, sketch);
        return new SketchFigureProducer(proxy, primitiveId);
    }

    public virtual ISheetMetalAnchor getSheetMetalAnchor()
    {
        // Only a DesignPart carries a sheet metal anchor, so for an assembly or any other design
        // kind the result is null.
        ISheetMetalAnchor retVal;
        if (this.design is DesignPart)
        {
            DesignPart part = (DesignPart)this.design;
            retVal = part.getSheetMetalAnchor();
        }
        else
        {
            retVal = null;
        }
        return retVal;
    }

    public virtual ISheetMetalOperationFactory getSheetMetalOperationFactory()
    {
        return sheetMetalOperationFactory;
    }

    public virtual IDesignWorkspace getWorkspace()
    {
        return workspace;
    }

    public virtual IDesignSketch getLastImplementedSketch()
    {
        return lastImplementedDesignSketch;
    }

    public virtual void initializeLightPartWorkspace(RepositoryVersionReference version, SerializedWorkspace workspace)
    {
        // The serialized workspace is stored first, so getInitializeWorkspace already returns it
        // while the version-only overload runs. Any exception is wrapped as a java.lang.Throwable
        // and passed to handleException instead of reaching the caller.
        try
        {
            initializeWorkspace = workspace;
            initializeLightPartWorkspace(version);
        }
        catch (System.Exception ex)
        {
            java.lang.Throwable err = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
            handleException(err);
        }
    }

    public virtual void initializeRepositoryWorkspace(RepositoryVersionReference version, SerializedWorkspace workspace)
    {
        // Same order as initializeLightPartWorkspace: the workspace is stored first, then the
        // repository workspace is initialized, and failures go to handleException.
        try
        {
            initializeWorkspace = workspace;
            initializeRepositoryWorkspace(version);
        }
        catch (System.Exception ex)
        {
            java.lang.Throwable err = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
            handleException(err);
        }
    }

    public virtual bool isWorkspaceLightWeight()
    {
        // True only when the workspace is a LightPartWorkspace; serialization in
        // newSerializedWorkspace branches on the same test.
        bool retVal;
        if (this.workspace is LightPartWorkspace)
        {
            retVal = true;
        }
        else
        {
            retVal = false;
        }
        return retVal;
    }

    public virtual void lockConfiguration(Object objectToLock)
    {
        // Accepts either one IDesignConfiguration or a Sequence of them. A single configuration is
        // wrapped in a one-element Array so that one loop serves both cases, and any other
        // argument type fails the Sequence cast.
        Sequence sequenceOfObjectsToLock = null;
        if (objectToLock is IDesignConfiguration)
        {
            sequenceOfObjectsToLock = new Array();
            sequenceOfObjectsToLock.add((IDesignConfiguration)objectToLock);
        }
        else
        {
            sequenceOfObjectsToLock = (Sequence)objectToLock;
        }
        // All modifications run between startRecordingAndObserving and stopRecordingAndObserving,
        // so every configuration in the sequence changes inside one recording pass.
        startRecordingAndObserving();
        {
            com.fenvovio.jgl.ForwardIterator iterator = sequenceOfObjectsToLock.start();
            while (iterator.hasMoreElements())
            {
                // Every element must be an IDesignConfiguration. Anything that is not an
                // IDesignPartConfiguration is cast to an assembly configuration.
                IDesignConfiguration designConfigToLock = (IDesignConfiguration)iterator.@get();
                if (designConfigToLock is IDesignPartConfiguration)
                {
                    // Name and default color are passed back unchanged, so only the code argument
                    // differs from the current state: 3225 for parts and 3326 for assemblies here,
                    // and 0 in unlockConfiguration.
                    this.modifyDesignPartConfiguration((IDesignPartConfiguration)designConfigToLock, designConfigToLock.getName(), 3225, designConfigToLock.getDefaultColor(), false);
                }
                else
                {
                    this.modifyDesignAssemblyConfiguration((IDesignAssemblyConfiguration)designConfigToLock, designConfigToLock.getName(), 3326, designConfigToLock.getDefaultColor(), false);
                }
                iterator.advance();
            }
        }
        stopRecordingAndObserving();
    }

    public virtual void unlockConfiguration(Object objectToUnLock)
    {
        // Mirrors lockConfiguration, with the same handling of a single configuration or a
        // sequence and the same recording bracket, but passes 0 as the code for both parts and
        // assemblies.
        Sequence sequenceOfObjectsToUnlock = null;
        if (objectToUnLock is IDesignConfiguration)
        {
            sequenceOfObjectsToUnlock = new Array();
            sequenceOfObjectsToUnlock.add((IDesignConfiguration)objectToUnLock);
        }
        else
        {
            sequenceOfObjectsToUnlock = (Sequence)objectToUnLock;
        }
        startRecordingAndObserving();
        {
            com.fenvovio.jgl.ForwardIterator iterator = sequenceOfObjectsToUnlock.start();
            while (iterator.hasMoreElements())
            {
                IDesignConfiguration designConfigToLock = (IDesignConfiguration)iterator.@get();
                if (designConfigToLock is IDesignPartConfiguration)
                {
                    this.modifyDesignPartConfiguration((IDesignPartConfiguration)designConfigToLock, designConfigToLock.getName(), 0, designConfigToLock.getDefaultColor(), false);
                }
                else
                {
                    this.modifyDesignAssemblyConfiguration((IDesignAssemblyConfiguration)designConfigToLock, designConfigToLock.getName(), 0, designConfigToLock.getDefaultColor(), false);
                }
                iterator.advance();
            }
        }
        stopRecordingAndObserving();
    }

    public virtual IBlindEndCondition newBlindEndCondition(IPointProducerXYZ rootPointProducer, IVectorProducerXYZ direction, IDoubleParameter depth, bool isDepthNegative)
    {
        // A remote root point producer is narrowed to its local object before it is stored. The
        // depth is always narrowed and cast to DoubleParameter, so it must resolve to that
        // concrete class.
        if (rootPointProducer is IRemote)
        {
            rootPointProducer = (IPointProducerXYZ)orb.narrow((IRemote)rootPointProducer);
        }
        DoubleParameter doubleParameter = (DoubleParameter)orb.narrow(depth);
        return new BlindEndCondition(workspace, rootPointProducer, direction, doubleParameter, isDepthNegative);
    }

    public virtual IDesignSubAssemblyMember newDesignSubAssemblyMember(RepositoryVersionReference rvr, Sequence guidPath)
    {
        IDesignSubAssemblyMember retVal = null;
        // A null version, a null path or an empty path gives null straight away.
        if (rvr == null || guidPath == null || guidPath.isEmpty())
        {
            retVal = null;
        }
        else if (this.getWorkspaceLocal().getCurrentVersion().Equals(rvr))
        {
            // When the version is this workspace's own, the member is looked up by GUID path in
            // this design, but only if the design is an assembly; a part leaves the result null.
            if (this.design is DesignAssembly)
            {
                retVal = ((DesignAssembly)this.design).getDesignSubAssemblyMember(guidPath);
            }
        }
        else
        {
            // For another version, the root session's sub-session for that version repeats the
            // request. If no such sub-session exists, the result stays null.
            IDesignSession session = (IDesignSession)this.getRootSession().getSubSessionForVersion(rvr);
            if (session != null)
            {
                retVal = session.newDesignSubAssemblyMember(rvr, guidPath);
            }
        }
        return retVal;
    }

    public virtual IMidPlaneCondition newMidPlaneCondition(IPointProducerXYZ rootPointProducer, IVectorProducerXYZ direction, IDoubleParameter depth, bool isDepthNegative)
    {
        // Same narrowing as newBlindEndCondition, but it produces a mid-plane condition.
        if (rootPointProducer is IRemote)
        {
            rootPointProducer = (IPointProducerXYZ)orb.narrow((IRemote)rootPointProducer);
        }
        DoubleParameter doubleParameter = (DoubleParameter)orb.narrow(depth);
        return new MidPlaneCondition(workspace, rootPointProducer, direction, doubleParameter, isDepthNegative);
    }

    public virtual IOffsetTopologyEndCondition newOffsetTopologyEndCondition(IPointProducerXYZ rootPointProducer, IVectorProducerXYZ direction, IDesignMember member, IRemote target, double surfaceOffset, bool isDepthNegative)
    {
        if (rootPointProducer is IRemote)
        {
            rootPointProducer = (IPointProducerXYZ)orb.narrow((IRemote)rootPointProducer);
        }
        // This condition takes no depth parameter: the end is a target resolved through a proxy
        // over member and target, plus a fixed surface offset.
        OperationTargetProxy proxy = newTargetProxy(member, target);
        return new OffsetTopologyEndCondition(workspace, rootPointProducer, direction, proxy, surfaceOffset, isDepthNegative);
    }

    public virtual BoundaryCondition newBoundaryCondition(IBoundaryCondition oldBoundaryCondition, HashMap sketchMap, HashMap parameterMap, TransformXYZ oldSCStoNewSCS)
    {
        // Rebuilds an existing boundary condition in this session. The root point and direction
        // producers are remapped through sketchMap and carried by the old-to-new sketch transform,
        // and the old depth flag is kept.
        DesignSession seshNew = this;
        bool isDepthNegative = oldBoundaryCondition.getIsDepthNegative();
        IPointProducerXYZ oldRootPointProducer = oldBoundaryCondition.getRootPointProducer();
        IPointProducerXYZ rootPointProducer = seshNew.newPointProducer(oldRootPointProducer, sketchMap, oldSCStoNewSCS);
        IVectorProducerXYZ oldDirProd = oldBoundaryCondition.getDirectionProducer();
        IVectorProducerXYZ direction = seshNew.newVectorProducer(oldDirProd, sketchMap, oldSCStoNewSCS);
        BoundaryCondition result = null;
        if (oldBoundaryCondition is DepthCondition)
        {
            DepthCondition depthCondition = (DepthCondition)oldBoundaryCondition;
            IDoubleParameter oldDepthParameter = depthCondition.getDepth();
            // parameterMap must already hold the copied depth parameter, keyed by the old one; the
            // new condition reuses that copy instead of making another.
            DoubleParameter depthParameter = (DoubleParameter)parameterMap.get(oldDepthParameter);
            if (oldBoundaryCondition is IBlindEndCondition)
            {
                result = new BlindEndCondition(workspace, rootPointProducer, direction, depthParameter, isDepthNegative);
            }
            else if (oldBoundaryCondition is IMidPlaneCondition)
            {
                result = new MidPlaneCondition(workspace, rootPointProducer, direction, depthParameter, isDepthNegative);
            }
        }
        else if (oldBoundaryCondition is IThroughAllEndCondition)
        {
            result = new ThroughAllEndCondition(workspace, rootPointProducer, direction, isDepthNegative);
        }
        else if (oldBoundaryCondition is IOffsetTopologyEndCondition)
        {
            // An offset-to-topology condition is not copied as such. Its current actual depth is
            // frozen into a new non-replicated parameter and a blind condition is built. For
            // example, an actual depth of 12.5 becomes a blind condition of depth 12.5 with no
            // link to the target.
            double value = oldBoundaryCondition.getActualDepth();
            DoubleParameter depthParameter = (DoubleParameter)newDoubleParameterNonReplicated(LString.getLocalizedString("SERVER_TOGEOMETRY"), new java.lang.Double(value));
            result = new BlindEndCondition(workspace, rootPointProducer, direction, depthParameter, isDepthNegative);
        }
        else if (oldBoundaryCondition is IToNextEndCondition)
        {
            result = new ToNextEndCondition(workspace, rootPointProducer, direction, isDepthNegative);
        }
        // Null when the old condition matches none of the handled kinds, or when it is a
        // DepthCondition that is neither blind nor mid-plane.
        return result;
    }

    public virtual IRemoteVectorProducerXYZ newTopologyDirectionProducer(IDesignMember member, ITopologyObject topology)
    {
        // The proxy resolves the topology in the member's context. The narrowed member is passed
        // as the part or assembly to be moved.
        OperationTargetProxy proxy = newTargetProxy(member, topology);
        DesignMember partAssemblyToBeMoved = (DesignMember)orb.narrow(member);
        return new TopologyDirectionProducer(workspace, proxy, partAssemblyToBeMoved);
    }

    public virtual IAssemblyExplodedViewSession getCurrentAssemblyExplodedViewSession()
    {
        return currentAssemblyExplodedViewSession;
    }

    public virtual void setCurrentDesignBooleanInfoHolder(IDesignBooleanInfoHolder designBooleanInfoHolder)
    {
        // The argument is cast to the concrete DesignBooleanInfoHolder, so other implementations
        // are rejected by the cast. Null clears the holder, as cleanupDedicatedAssemblySession
        // does.
        currentDesignBooleanInfoHolder = (DesignBooleanInfoHolder)designBooleanInfoHolder;
    }

    public virtual IDesignBooleanInfoHolder getCurrentDesignBooleanInfoHolder()
    {
        return currentDesignBooleanInfoHolder;
    }

    /// <summary>
    /// Dedicated-assembly flag for this session. It is false until setIsDedicatedAssemblySession
    /// sets it, which createDedicatedAssemblySession does on each session it sets up.
    /// </summary>
    private bool aqc;

    public virtual void setIsDedicatedAssemblySession(bool isDedicatedAssemblySession)
    {
        aqc = isDedicatedAssemblySession;
    }

    public virtual bool isDedicatedAssemblySession()
    {
        return aqc;
    }

    public virtual IRemoteVectorProducerXYZ newAxisDirectionProducer(IDesignMember axisMember, IRemote target, IDesignAxis designAxis)
    {
        // Like newTopologyDirectionProducer, but the design axis is also passed so the direction
        // comes from an axis reached through the proxy.
        OperationTargetProxy proxy = newTargetProxy(axisMember, target);
        DesignMember partAssemblyToBeMoved = (DesignMember)orb.narrow(axisMember);
        return new AxisDirectionProducer(workspace, proxy, partAssemblyToBeMoved, designAxis);
    }

    public virtual IRemotePlaneProducerXYZ newEdgePlaneProducer(IEdge edge, IDesignMember edgeMember)
    {
        OperationTargetProxy proxy = newTargetProxy(edgeMember, edge);
        return new EdgePlaneProducer(workspace, proxy);
    }

    public virtual IRayFacePointProducerXYZ newRayFacePointProducer(RayXYZ ray, IFace face, IDesignMember member)
    {
        return new RayFacePointProducer(workspace, ray, newTargetProxy(member, face));
    }

    public virtual IDesignSketchSession newSketchSession(IDesignMember member, IRemotePlaneProducerXYZ planeProducer, string name)
    {
        // Defaults to entering sketch mode and adjusting the plane.
        return this.newSketchSession(member, planeProducer, name, true, true);
    }

    public virtual IDesignSketchSession newSketchSession(IDesignMember member, IRemotePlaneProducerXYZ planeProducer, string name, bool beginSketchMode, bool adjustPlane)
    {
        OperationTargetProxy proxy = newTargetProxy(member, planeProducer);
        // The producer's plane is mapped through the proxy's transform, so the sketch base is
        // expressed in this session's coordinates rather than the member's local ones.
        TransformXYZ transform = proxy.getTransform();
        PlaneXYZ base_Renamed = transform.transform(planeProducer.getPlane());
        return this.newSketchSessionInternal(base_Renamed, proxy, name, null, beginSketchMode, adjustPlane);
    }

    public virtual ISketchXYZSession newSketchXYZSession(string name, bool beginSketchMode)
    {
        return newSketchXYZSessionInternal(name, beginSketchMode);
    }

    public virtual IRemoteAxisProducerXYZ newSketchLineAxisProducer(IDesignSketch sketch, IBlockPrimitive primitive)
    {
        // Both remote arguments are narrowed to their local objects, so they must belong to this
        // process's orb.
        DesignSketch sketchToFindLine = (DesignSketch)orb.narrow(sketch);
        BlockPrimitive primitiveLineToFind = (BlockPrimitive)orb.narrow(primitive);
        return new SketchLineAxisProducer(sketchToFindLine, primitiveLineToFind);
    }

    public virtual IDesignSketchSession modifySketchPlane(IDesignMember member, IRemotePlaneProducerXYZ planeProducer, IDesignSketch sketch)
    {
        OperationTargetProxy proxy = newTargetProxy(member, planeProducer);
        TransformXYZ transform = proxy.getTransform();
        // Same plane transform as newSketchSession, but an existing sketch gets the new base
        // instead of a new sketch session being created.
        PlaneXYZ base_Renamed = transform.transform(planeProducer.getPlane());
        DesignSketch sketchToModify = (DesignSketch)orb.narrow(sketch);
        return this.modifySketchPlaneInternal(base_Renamed, proxy, sketchToModify);
    }

    private void clearCurrentSectionView()
    {
        // Only assemblies hide members for a section view; for other designs, or when no section
        // view is active, nothing changes.
        DesignSectionView currentSectionView = this.design.getCurrentSectionView();
        if (currentSectionView != null)
        {
            if (this.design is DesignAssembly)
            {
                Sequence hiddenMembers = currentSectionView.getHiddenMembers();
                Container members = ((DesignAssembly)this.design).getMembersForSectionView(currentSectionView);
                {
                    com.fenvovio.jgl.ForwardIterator iterator = members.start();
                    while (!iterator.atEnd())
                    {
                        // nextElement returns the current element and moves the iterator on, so
                        // the continue below still advances the loop.
                        IDesignMember hiddenMember = (IDesignMember)iterator.nextElement();
                        DesignMember designMemberToClear = (DesignMember)Orb.getSingleton().narrow(hiddenMember);
                        // A member that is hidden and not listed in the section view's hidden
                        // members was hidden independently, so it is skipped and stays hidden.
                        // Visible members, and hidden ones the view lists, are shown and have
                        // their section body cleared.
                        if (!designMemberToClear.isVisible() && (hiddenMembers == null || !hiddenMembers.contains(designMemberToClear.getGuid())))
                        {
                            continue ;
                        }
                        designMemberToClear.setVisibility(true);
                        designMemberToClear.clearSectionBody();
                    }
                }
            }
        }
    }

    public virtual void newSectionView(DesignSectionView sectionView)
    {
        // The previous section view is captured before recording starts, so the change item can
        // hold both the old and the new view.
        DesignSectionView currentSectionView = this.design.getCurrentSectionView();
        startRecordingAndObserving();
            // Pending parameter edits in the current transaction are applied inside the recording
            // bracket, before the section view change is recorded.
            this.applyParameterChanges(this.getCurrentParameterTransaction());
        recordSessionChange(new NewSectionViewItem(this, sectionView, currentSectionView));
        stopRecordingAndObserving();
        // The localized collaboration message is posted only after recording has stopped.
        this.getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__NEW_2"));
    }

    public virtual bool modifyCurrentSectionView(IOffsetPlaneProducer plane, bool isReversed, Sequence members)
    {
        DesignSectionView currentSectionView = this.design.getCurrentSectionView();
        bool retVal;
        // Without an active section view the call returns false and records nothing.
        if (currentSectionView == null)
        {
            retVal = false;
        }
        else
        {
            // The current plane, reversal and member list are captured before recording.
            // ModifySectionViewItem receives them together with the new values and the
            // ChangeContext from applying parameter changes.
            IOffsetPlaneProducer planeProducerToModify = currentSectionView.getPlaneProducer();
            bool isReversedForModify = currentSectionView.getReversed();
            Sequence memberListToModify = currentSectionView.getMemberList();
            startRecordingAndObserving();
            ChangeContext cc = this.applyParameterChanges(this.getCurrentParameterTransaction());
            recordSessionChange(new ModifySectionViewItem(this, cc, currentSectionView, plane, isReversed, members, planeProducerToModify, isReversedForModify, memberListToModify));
            stopRecordingAndObserving();
            retVal = true;
        }
        return retVal;
    }

    [JavaThrownExceptions("1;System/Exception;")]
    public virtual ISerializedWorkspace newSerializedWorkspace(int meshProviderHandle, string strPrevFilePath)
    {
        // Open sketch sessions are committed unless the session is autosaving; autosave goes
        // through newSerializedWorkspaceForAutosave instead.
        return newSerializedWorkspace(meshProviderHandle, strPrevFilePath, !this.isAutosaving);
    }

    [JavaThrownExceptions("1;System/Exception;")]
    public virtual ISerializedWorkspace newSerializedWorkspace(int meshProviderHandle, string strPrevFilePath, bool commitSketchSession)
    {
        // Committing the 2D and 3D sketch sessions first means their pending work is part of what
        // gets serialized.
        if (commitSketchSession)
        {
            if (currentSketchSession != null)
            {
                currentSketchSession.commit();
            }
            if (currentSketchXYZSession != null)
            {
                currentSketchXYZSession.commit();
            }
        }
        ISerializedWorkspace retVal;
        if (this.workspace is LightPartWorkspace)
        {
            RepositoryVersionReference version = workspace.getCurrentVersion();
            // A light part workspace is not serialized again. The root session's cached serialized
            // workspace for the current version is used, with getSerializedWorkspace as the
            // fallback.
            Pair sw = ((EngineeringSession)this.getRootSession()).getCachedSerializedWorkspace(version);
            if (sw == null)
            {
                sw = getSerializedWorkspace(version);
            }
            if (sw != null)
            {
                ISerializedWorkspace remoteSerializedWorkspaceClone = (ISerializedWorkspace)sw.first;
                // The remote clone is moved local and narrowed, so its storage file and properties
                // can be read directly to build a fresh SerializedWorkspace.
                Orb.getSingleton().moveObjectLocal(remoteSerializedWorkspaceClone);
                SerializedWorkspace localSerializedWorkspaceClone = (SerializedWorkspace)Orb.getSingleton().narrow(remoteSerializedWorkspaceClone);
                SerializedWorkspace retLinkWorkspace = new SerializedWorkspace(localSerializedWorkspaceClone.getRemoteStorageFile(), localSerializedWorkspaceClone.getProperties());
                // Version comment, description and number come from the live workspace, so edits
                // to them after the cached serialization still appear in the result.
                retLinkWorkspace.setProperty("Version_Comment", workspace.getProperty("Version_Comment"));
                retLinkWorkspace.setProperty("description", workspace.getProperty("description"));
                retLinkWorkspace.setProperty("number", workspace.getProperty("number"));
                retVal = retLinkWorkspace;
            }
            else
            {
                // If neither the cache nor getSerializedWorkspace yields a serialized form, the
                // call fails with a localized exception naming the version.
                throw new java.lang.Exception(LString.getLocalizedString("SERVER_SERIALIZED_IS_NOT_0", version.ToString()));
            }
        }
        else
        {
            // Full workspaces are serialized by the factory, using the mesh provider handle and
            // the previous file path.
            retVal = SerializedWorkspaceFactory.newInstance(workspace, meshProviderHandle, strPrevFilePath);
        }
        return retVal;
    }

    [JavaThrownExceptions("1;System/Exception;")]
    public virtual ISerializedWorkspace newSerializedWorkspaceForAutosave(int meshProviderHandle, string strPrevFilePath)
    {
        // Unlike newSerializedWorkspace, autosave does not commit sketch sessions; it only
        // materializes unsaved sketch content.
        if (currentSketchSession != null)
        {
            DesignSketch designSketch = (DesignSketch)orb.narrow(currentSketchSession.getDesignSketch());
            // No design sketch exists yet for the open sketch session. One is created with
            // newSketchInternal(true) only if the definition has a figure, tagged field
            // definitions or guide primitives, so an empty definition adds nothing.
            if (designSketch == null)
            {
                IBlockDefinition definition = currentSketchSession.getDefinition();
                if (definition != null)
                {
                    if (definition.getFigure() != null || !definition.getTaggedFieldDefinitions().isEmpty() || !definition.getGuidePrimitives().isEmpty())
                    {
                        newSketchInternal(true);
                    }
                }
            }
        }
        if (currentSketchXYZSession != null)
        {
            // An open 3D sketch session is pushed into the design through modifySketchXYZInternal
            // before the workspace is serialized.
            modifySketchXYZInternal();
        }
        return SerializedWorkspaceFactory.newInstance(workspace, meshProviderHandle, strPrevFilePath);
    }

    public virtual IThroughAllEndCondition newThroughAllEndCondition(IPointProducerXYZ rootPointProducer, IVectorProducerXYZ direction, bool isDepthNegative)
    {
        // Same narrowing of a remote root producer as the other end-condition factories; this
        // condition needs no depth.
        if (rootPointProducer is IRemote)
        {
            rootPointProducer = (IPointProducerXYZ)orb.narrow((IRemote)rootPointProducer);
        }
        return new ThroughAllEndCondition(workspace, rootPointProducer, direction, isDepthNegative);
    }

    public virtual IToNextEndCondition newToNextEndCondition(IPointProducerXYZ rootPointProducer, IVectorProducerXYZ direction, bool isDepthNegative)
    {
        if (rootPointProducer is IRemote)
        {
            rootPointProducer = (IPointProducerXYZ)orb.narrow((IRemote)rootPointProducer);
        }
        return new ToNextEndCondition(workspace, rootPointProducer, direction, isDepthNegative);
    }

    public virtual void setPerformActionLocally(bool performActionLocally)
    {
        this.performActionLocally = performActionLocally;
    }

    public virtual IDesignSession createDedicatedAssemblySession(Profile userProfile, string name, IDesignWorkspace workspace)
    {
        // Stays null for a non-part design or when an exception is handled below.
        IDesignSession retVal = null;
        try
        {
            if (this.design is DesignPart)
            {
                IDesignSession newSession = null;
                if (workspace == null)
                {
                    // With no workspace given, a new empty assembly session is created with this
                    // part's Default Units and this session as its parent.
                    string units = (string)this.workspace.getProperty("Default Units");
                    newSession = this.sessionFactory.newEmptyAssemblySession(getUserContext(), userProfile, name, this, units);
                }
                else
                {
                    // If the given workspace already has a session, it is only renamed and
                    // returned at once, skipping the flag setting and observation below.
                    newSession = workspace.getDesignSession();
                    if (newSession != null)
                    {
                        newSession.getWorkspace().setProperty("name", name);
                        return newSession;
                    }
                    else
                    {
                        newSession = this.sessionFactory.newSubSession(workspace, this);
                    }
                }
                if (newSession != null)
                {
                        // Setup work must not show as user edits, so dirty state and recorded
                        // changes are cleared before the session is marked as a dedicated assembly
                        // session and observed.
                        newSession.clearDirty();
                        newSession.resetChanges();
                    newSession.setIsDedicatedAssemblySession(true);
                    ((DesignAssembly)newSession.getWorkspace().getOwnedDesign()).setIsDedicatedAssembly();
                    observeSubSession(newSession);
                    if (workspace == null)
                    {
                        DesignAssembly assembly = (DesignAssembly)newSession.getWorkspace().getOwnedDesign();
                        // A fresh assembly gets this part's current version included at the
                        // identity transform and tagged IsBlankPart. Dirty state and changes are
                        // cleared again, so that inclusion does not count as an edit.
                        DesignInclusion dummyInclusion = assembly.newVersionInclusion(getWorkspace().getCurrentVersion(), TransformXYZ.IDENTITY_TRANSFORM);
                        dummyInclusion.setProperty("IsBlankPart", new java.lang.Boolean(true));
                            newSession.clearDirty();
                            newSession.resetChanges();
                    }
                    retVal = newSession;
                }
            }
        }
        catch (System.Exception ex)
        {
            // Exceptions are wrapped and passed to handleException, and the method then returns
            // null.
            java.lang.Throwable err = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
            handleException(err);
        }
        return retVal;
    }

    public virtual bool editDedicatedAssemblySession(IDesignWorkspace assemblyWorkspace, IDesignOperation operation, bool editExistingSession, string name, int operationCode, bool notifyFlag)
    {
        bool retVal;
        // Works only when this session owns a part and an assembly workspace is given; otherwise
        // it returns false and changes nothing.
        if (this.getWorkspaceLocal().getOwnedDesign() is DesignPart && assemblyWorkspace != null)
        {
            if (operation != null)
            {
                operation.setCurrentlyEditing(true);
            }
            // A new info holder links part, assembly, name and operation code. It is then marked
            // with the editing state, operation and in-workspace flag, and shared with the part
            // and the assembly session.
            currentDesignBooleanInfoHolder = new DesignBooleanInfoHolder((IDesignPart)this.getWorkspaceLocal().getOwnedDesign(), (IDesignAssembly)assemblyWorkspace.getOwnedDesign(), name, operationCode);
            currentDesignBooleanInfoHolder.setIsEditing(editExistingSession);
            currentDesignBooleanInfoHolder.setOperation(operation);
            currentDesignBooleanInfoHolder.setIsInDesignBooleanWorkspace(true);
            IDesignPart part = currentDesignBooleanInfoHolder.getParentPart();
            part.setCurrentDedicatedAssembly(currentDesignBooleanInfoHolder.getDedicatedAssembly());
            DesignSession assemblySession = (DesignSession)assemblyWorkspace.getDesignSession();
            assemblySession.setCurrentDesignBooleanInfoHolder(currentDesignBooleanInfoHolder);
            DesignAssembly da = (DesignAssembly)assemblyWorkspace.getOwnedDesign();
            // Blank inclusions are switched to this part's current version and active
            // configuration before the assembly is regenerated without notification and its
            // constraints refreshed.
            da.replaceVersionOfBlankInclusions(this.getWorkspaceLocal().getCurrentVersion(), part.getActiveConfiguration());
            assemblySession.regenerateDesignWithoutNotification(true, false);
            assemblySession.refreshMemberConstraints();
            // The change session started here is closed by cleanupDedicatedAssemblySession,
            // through stopChangingSession on commit or cancelChangeTransaction otherwise.
            assemblySession.startChangingSession();
            if (notifyFlag)
            {
                // Observers receive the EDITDESIGNBOOLEANASSEMBLY note only when notifyFlag is
                // set.
                this.getObservationContext().newModifyNote(currentDesignBooleanInfoHolder, null, IDesignSession.EDITDESIGNBOOLEANASSEMBLY);
            }
            retVal = true;
        }
        else
        {
            retVal = false;
        }
        return retVal;
    }

    public virtual void exitDedicatedAssemblySession(bool commitOperation, bool isReturnToRoot)
    {
        bool booleanTrue = true;
        // The holder records commit and return-to-root and is marked as no longer in the boolean
        // workspace. The part's current dedicated assembly is cleared, but the holder itself stays
        // set until cleanupDedicatedAssemblySession.
        if (currentDesignBooleanInfoHolder != null)
        {
            currentDesignBooleanInfoHolder.setIsCommited(commitOperation);
            currentDesignBooleanInfoHolder.setIsInDesignBooleanWorkspace(false);
            currentDesignBooleanInfoHolder.setIsReturnToRoot(isReturnToRoot);
            IDesignPart con = currentDesignBooleanInfoHolder.getParentPart();
            con.setCurrentDedicatedAssembly(null);
            if (commitOperation == booleanTrue)
            {
                    // Only a committed operation marks the part's owning session dirty.
                    con.getOwner().getDesignSession().makeDirty();
            }
        }
        // The modify note is posted on every call, including when no holder is set.
        this.getObservationContext().newModifyNote(currentDesignBooleanInfoHolder, null, IDesignSession.EDITDESIGNBOOLEANASSEMBLY);
    }

    public virtual void cleanupDedicatedAssemblySession(bool commitOperation)
    {
        bool booleanTrue = true;
        // Runs only in a part session with an active holder, and the part's current dedicated
        // assembly is cleared first.
        if (this.getWorkspaceLocal().getOwnedDesign() is DesignPart && currentDesignBooleanInfoHolder != null)
        {
            IDesignPart con = currentDesignBooleanInfoHolder.getParentPart();
            con.setCurrentDedicatedAssembly(null);
            IDesignAssembly assembly = currentDesignBooleanInfoHolder.getDedicatedAssembly();
            if (assembly != null)
            {
                IDesignSession assemblyDesignSession = assembly.getOwner().getDesignSession();
                if (commitOperation == booleanTrue)
                {
                        // On commit, the change session opened in editDedicatedAssemblySession is
                        // closed through stopChangingSession.
                        assemblyDesignSession.stopChangingSession();
                }
                else
                {
                        assemblyDesignSession.cancelChangeTransaction();
                    // On cancel, the change transaction is rolled back. When the holder was not
                    // editing an existing assembly, all observers of the assembly session are also
                    // removed.
                    if (currentDesignBooleanInfoHolder.isEditing() == false)
                    {
                            assemblyDesignSession.removeAllObservers();
                    }
                }
                // The holder is cleared on the assembly session here and on this session just
                // after, so both sides drop the shared holder.
                assemblyDesignSession.setCurrentDesignBooleanInfoHolder(null);
            }
            this.setCurrentDesignBooleanInfoHolder(null);
        }
    }
}
}
