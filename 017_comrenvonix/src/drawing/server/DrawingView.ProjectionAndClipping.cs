/*
 * Keeps a drawing view's annotations and projection data in line with its design and view plane.
 * Annotation leaders on projected edges are re-placed, and external thread callouts and hole
 * annotations are refreshed from the topology context's per-configuration operation data. Callouts
 * and hole annotations whose source can no longer be matched are removed. Projected figures get
 * segment counts from their complexity and their size relative to the view. The design is
 * projected onto the view plane, and layered clipper sets are built: getClipperSet gathers the
 * breakers' clippers, getTransformedClipperSet maps them through the inverse of viewToSheet, and
 * getBoundaryClipperSet adds the view's own clipping figure.
 */
using System;



using java.util;



using com.renvonix.utils;
using com.renvonix.design.server;


namespace com.renvonix.drawing.server
{
public abstract partial class DrawingView : com.renvonix.drawing.server.SheetInhabitant, com.renvonix.drawing.IDrawingView, com.renvonix.geometry.IPlaneProducerXYZ
{
    /// <summary>
    /// For each holder whose annotation's first leader ends on an
    /// AtProjectedEdgeParameterPointHolderXYZ, recomputes that point against this view.
    /// calculatePoint returns a pair of a point and a status code. Status 0 with a point makes the
    /// annotation visible, stores the new point, shifts the anchor by the same amount and restores
    /// cached header properties. Status 1 keeps it visible but moves its header properties to layer
    /// -1001. Any other status hides it.
    /// </summary>
    public virtual void updateAnnotationLeaders()
    {

        com.renvonix.drawing.server.DrawingView aa = this;
        com.fenvovio.jgl.Array holders = new com.fenvovio.jgl.Array();
        this.getAllAnnotationHolders(holders);

        com.renvonix.engineering.EntityLayer cl = null;
        // Iterator over all holders
        for (com.fenvovio.jgl.ForwardIterator ah = holders.start(); ah.hasMoreElements(); ah.advance())
        {
            com.renvonix.engineering.server.AbstractAnnotationHolder oah = (com.renvonix.engineering.server.AbstractAnnotationHolder)ah.get();
            com.renvonix.engineering.AbstractAnnotation abs = oah.getAbstractAnnotation();

            if (abs is com.renvonix.engineering.Annotation)
            {
                com.renvonix.engineering.Annotation ao = (com.renvonix.engineering.Annotation)abs;
                com.fenvovio.jgl.Sequence leaders = ao.getAllLeaders();
                if (leaders != null && !leaders.isEmpty())
                {
                    // Only the first leader is examined; any other leaders of the annotation are
                    // not re-placed.
                    com.renvonix.engineering.Leader tl = (com.renvonix.engineering.Leader)leaders.front();
                    com.renvonix.geometry.IPointProducerXYZ tp = tl.getToPoint();
                    if (tp is com.renvonix.drawing.server.AtProjectedEdgeParameterPointHolderXYZ)
                    {
                        com.renvonix.drawing.server.AtProjectedEdgeParameterPointHolderXYZ apeph = (com.renvonix.drawing.server.AtProjectedEdgeParameterPointHolderXYZ)tp;
                        com.fenvovio.jgl.Pair op = apeph.calculatePoint(this);
                        com.renvonix.geometry.PointXYZ np = (com.renvonix.geometry.PointXYZ)op.first;
                        // The status code comes back boxed in the pair's second slot and is
                        // unboxed here.
                        int qf = ((java.lang.Integer)op.second).intValue();

                        if (np != null && qf == 0)
                        {
                            ao.setVisible(true);
                            // The old point is read before setPoint replaces it, because it is
                            // needed to work out how far the leader end moved.
                            com.renvonix.geometry.PointXYZ op2 = apeph.getPoint();
                            apeph.setPoint(np);
                            if (op2 != null)
                            {
                                // The anchor moves by the same delta as the leader end, so the
                                // text keeps its offset from the edge. For example, an old point
                                // (10,0,0) and a new point (12,1,0) give a delta of (2,1,0), so an
                                // anchor at (20,5,0) moves to (22,6,0).
                                com.renvonix.geometry.PointXYZ ds = np.subtract(op2);
                                com.renvonix.geometry.PointXYZ ap = ao.getAnchorPoint().getPoint();
                                com.renvonix.geometry.PointXYZ e = ap.add(ds);
                                ao.setAnchorPoint(e);
                            }

                            // Undoes the layer change made by the status-1 branch, once the point
                            // resolves again.
                            ao.restoreCachedHeaderProperties();


                        }
                        else if (qf == 1)
                        {
                            ao.setVisible(true);
                            if (cl == null)
                            {
                                cl = aa.getDissociatedLayer();
                            }
                            com.renvonix.engineering.EntityHeaderProperties ehd = ao.getHeaderProperties();
                            // This guard stops a second status-1 pass from caching the already
                            // moved properties over the original ones.
                            if (ehd.getLayerID() != -1001)
                            {
                                // The change is made on a copy, so the original ehd can be cached
                                // for the later restore.
                                com.renvonix.engineering.EntityHeaderProperties nehd = ehd.copy();
                                nehd.setLayerID(-1001);
                                nehd.setOverride(null);
                                ao.setHeaderProperties(nehd);
                                ao.setCachedHeaderProperties(ehd);
                            }

                        }
                        else
                        {

                            ao.setVisible(false);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// With updateVisibilityOnly, only callouts still at their default position are re-placed with
    /// a zero offset, clipped by the boundary clipper set. Otherwise each callout is matched by
    /// state ID against its part's external thread data for the configuration in use. It is then
    /// refreshed from that data, or removed when no match passes the plane test or its member is
    /// hidden or suppressed.
    /// </summary>
    public virtual void updateExternalThreadCallouts(bool updateVisibilityOnly)
    {
        com.renvonix.drawing.server.DrawingView th = this;
        com.fenvovio.jgl.ForwardIterator it = th.getExternalThreadCallouts().start();
        // nextElement advances the iterator, so the loop has no separate step.
        while (!it.atEnd())
        {
            com.renvonix.engineering.server.AnnotationHolder svr = (com.renvonix.engineering.server.AnnotationHolder)it.nextElement();
            com.renvonix.drawing.ExternalThreadCallout threadCallout = (com.renvonix.drawing.ExternalThreadCallout)svr.getAnnotation();


            if (updateVisibilityOnly)
            {
                if (threadCallout.isDefaultPosition())
                {
                    threadCallout.updateToPoint(new com.renvonix.geometry.PointXYZ(0, 0, 0), this.getPlane(), this.viewToSheet(), this.getBoundaryClipperSet());
                }
            }
            else
            {
                com.renvonix.design.IDesign design = this.getDesign();
                com.renvonix.geometry.TransformXYZ projXfm = com.renvonix.geometry.TransformXYZ.IDENTITY_TRANSFORM;
                java.lang.Integer configID = null;
                com.fenvovio.jgl.Sequence returnConfigIDs = new com.fenvovio.jgl.Array();
                com.renvonix.design.server.DesignPart designPart = null;
                int tcState = threadCallout.getStateID();
                com.renvonix.utils.Guid memberGuid = threadCallout.getDesignMemberGuid();
                bool removeProp = true;
                bool supressProp = true;
                bool isDesignMemberSuppressed = false;
                if (design is com.renvonix.design.server.DesignAssembly)
                {
					// For an assembly, the member is found by GUID, and its part, member transform
					// and configuration come from it. For a part design, the identity transform
					// and the active configuration are used.
					com.renvonix.design.server.DesignMember dMember = (com.renvonix.design.server.DesignMember)(((com.renvonix.design.server.DesignAssembly)design)).getMemberByGuid(memberGuid, true);
                    if (dMember != null)
                    {
                        // getPart fills returnConfigIDs, and its first entry is the configuration
                        // ID used for the member's part below.
                        designPart = (com.renvonix.design.server.DesignPart)dMember.getPart(activeConfigurationID, returnConfigIDs);
                        projXfm = this.getProjectedMemberTransform(dMember);
                        configID = (java.lang.Integer)returnConfigIDs.front();
                        isDesignMemberSuppressed = dMember.isSuppressed(activeConfigurationID);
                    }
                }
                else if (design is com.renvonix.design.server.DesignPart)
                {
                    designPart = (com.renvonix.design.server.DesignPart)design;
                    configID = activeConfigurationID;
                }

                // A visibility adapter for the member can turn processing off. In that case
                // removeProp stays true and the callout is removed at the end of this pass.
                DesignInstancePropertyAdapter dipa = (DesignInstancePropertyAdapter)getInstancePropertyAdapterMap().get(memberGuid);
                if (dipa != null)
                {
                    supressProp = dipa.getIsVisible();
                }

                if (supressProp && !isDesignMemberSuppressed)
                {
                    DesignWorkspace ws = (DesignWorkspace)designPart.getOwner();
                    com.renvonix.topology.server.TopologyContext tc = ws.getTopologyContextForConfiguration(configID, false);

                    // The view's stored thread-operation stream is read only when the topology
                    // context has no callout data yet.
                    if (tc.getExternalThreadsCalloutData(false) == null)
                    {
                        try
                        {
                            System.Runtime.InteropServices.ComTypes.IStream stream5 = th.getExternalThreadOpDataForVersion(ws.getCurrentVersion());
                            com.ms.wfc.io.MemoryStream buffer5 = new com.ms.wfc.io.MemoryStream();
                            com.renvonix.utils.FileHelper.copyIStreamToMemoryStream(stream5, buffer5);
                            // The COM stream is released as soon as its bytes are copied into the
                            // memory buffer; only buffer5 is read afterwards.
                            if (stream5 != null)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(stream5);
                                stream5 = null;
                            }

                            designPart.getExternalThreadOpDataFromStream(buffer5, configID, true);
                        }
                        catch (System.Exception gov)
                        {
                            Exception e = gov;

                            // The failure is printed and also sent to the application's problem
                            // reporter.
                            java.lang.System.@out.println("FAILURE READING EXTERNAL_THREAD_OPERATIONS_DATA Stream - " + e.Message);
                            com.renvonix.utils.ApplicationContext.getSingleton().getProblemReporter().report(e);
                            // Without thread data the callout is left as it is.
                            continue;
                        }
                    }

                    com.fenvovio.jgl.HashMap callOutListTableLocal = tc.getExternalThreadsCalloutData(false);
                    com.fenvovio.jgl.Pair opData = (com.fenvovio.jgl.Pair)callOutListTableLocal.get(configID);
                    java.lang.Integer status = (java.lang.Integer)opData.first;
                    com.fenvovio.jgl.Sequence externalThreadsCalloutData = (com.fenvovio.jgl.Sequence)opData.second;

                    // A negative status causes the data to be rebuilt: the part writes its
                    // cosmetic thread data for the configuration into a buffer, reads it back with
                    // the false flag, and the pair is fetched again.
                    if (status.intValue() < 0)
                    {
                        com.ms.wfc.io.MemoryStream data4 = new com.ms.wfc.io.MemoryStream();
                        designPart.getExternalCosmeticThreadOperationsDataForConfiguration(configID, data4, false);
                        designPart.getExternalThreadOpDataFromStream(data4, configID, false);

                        callOutListTableLocal = tc.getExternalThreadsCalloutData(false);
                        opData = (com.fenvovio.jgl.Pair)callOutListTableLocal.get(configID);
                        externalThreadsCalloutData = (com.fenvovio.jgl.Sequence)opData.second;
                    }


                    //iterate over all the thread callouts info in the sequence
                    com.fenvovio.jgl.ForwardIterator itor = externalThreadsCalloutData.start();
                    while (!itor.atEnd()) {
                        com.renvonix.design.server.ExternalThreadCalloutInfoBag atcb = (com.renvonix.design.server.ExternalThreadCalloutInfoBag)itor.nextElement();
                        if (tcState == atcb.getStateID()) {
                            // The first start-center ray defines a plane whose normal is the
                            // thread axis.
                            com.renvonix.geometry.RayXYZ rayXYZ1 = (com.renvonix.geometry.RayXYZ)atcb.startCenterRays.front();
                            com.renvonix.geometry.PlaneXYZ pl1 = new com.renvonix.geometry.PlaneXYZ(rayXYZ1.start, rayXYZ1.getVector());

                            // The view plane is taken into member space through the inverse member
                            // transform. This plane is perpendicular to the view plane only when
                            // the thread axis lies parallel to it. The loop stops at the first
                            // matching bag that fails this test, so a callout with no earlier
                            // passing match is removed.
                            if (!pl1.isPerpendicular(projXfm.invert().transform(this.getPlane()))) {
                                break;
                            }
                            // A matching bag that passes the plane test keeps the callout and
                            // copies the face and edge indices, the text, the ray, the diameter,
                            // the length and the member transform into it.
                            removeProp = false;

                            threadCallout.setMajorFaceIndex(atcb.getMajorFaceIndex());
                            threadCallout.setMajorEdgeIndex(atcb.getMajorEdgeIndex());
                            threadCallout.setChamferFaceIndex(atcb.getChamferFaceIndex());
                            threadCallout.setChamferEdgeIndex(atcb.getChamferEdgeIndex());
                            threadCallout.setThreadCalloutString(atcb.getThreadCalloutString());
                            threadCallout.setStartCenterRay(rayXYZ1);
                            threadCallout.setMajorDiameter(atcb.majorDiameter);
                            threadCallout.setThreadLength(atcb.threadLength);
                            threadCallout.setMemberTransform(projXfm);
                            if (threadCallout.isDefaultPosition()) {

                                // A chamfer face index of -1 means there is no chamfer face to
                                // look up, so the offset stays zero.
                                int chamferIndex = atcb.getChamferFaceIndex();


                                com.renvonix.topology.ISolidBody designBody = th.getSourceViewDesignSolidBody(getRootReferenceViewLocal(), memberGuid);
                                com.renvonix.topology.IFace frmBase = chamferIndex == -1 ? null : tc.findTopologyFace(chamferIndex, designBody);
                                com.renvonix.geometry.PointXYZ vec1 = new com.renvonix.geometry.PointXYZ(0, 0, 0);
                                if (frmBase != null) {
                                    double chamferSetback = atcb.chamferSetback;
                                    com.renvonix.geometry.RayXYZ rayXYZ2 = (com.renvonix.geometry.RayXYZ)atcb.startCenterRays.front();
                                    // The default offset runs along the thread axis by the chamfer
                                    // setback. For example, a ray vector of (0,0,5) with a setback
                                    // of 1.5 normalizes to (0,0,1) and gives (0,0,1.5).
                                    vec1 = rayXYZ2.getVector().normalize().scale(chamferSetback).asPoint();
                                }

                                // This full update clips with getClipperSet, while the
                                // visibility-only path clips with the boundary clipper set.
                                threadCallout.updateToPoint(vec1, this.getPlane(), this.viewToSheet(), this.getClipperSet());

                            }
                        }
                    }
                }

                if (removeProp) {
			        removeAnnotation(svr);
                }
            }
        }

        // rootStorage is released once after all callouts are handled, then cleared.
        if (rootStorage != null)
        {
            System.Runtime.InteropServices.Marshal.ReleaseComObject(rootStorage);
            rootStorage = null;
		}
    }

   /// <summary>
   /// Refreshes one given hole annotation holder, or every hole annotation when it is null. With
   /// updatePositionsOnly, an annotation that already has a design part is only re-placed.
   /// Otherwise its hole data is re-read, either from the topology context's node maps or from a
   /// full design session. Holders whose hole can't be found are removed only when
   /// checkToRemoveAnnotation is set.
   /// </summary>
   public virtual void updateHoleAnnotations(com.renvonix.engineering.IAnnotationHolder holeAnnotationHolderToUpdate, bool updatePositionsOnly, bool checkToRemoveAnnotation)
    {
	    com.renvonix.drawing.server.DrawingView iad = this;

	    // Array(1, x) builds a one-element sequence, so a single holder goes through the same
	    // loop.
	    com.fenvovio.jgl.Sequence holeAnnotations = holeAnnotationHolderToUpdate == null ? this.getHoleAnnotations() : new com.fenvovio.jgl.Array(1, holeAnnotationHolderToUpdate);
	    com.fenvovio.jgl.ForwardIterator it = holeAnnotations.start();

	    while (!it.atEnd()) {
		    com.renvonix.engineering.server.AnnotationHolder svr = (com.renvonix.engineering.server.AnnotationHolder)it.nextElement();
		    com.renvonix.engineering.HoleAnnotation ha = (com.renvonix.engineering.HoleAnnotation)svr.getAnnotation();

		    if (updatePositionsOnly && ha.getDesignPart() != null) {
                ha.updateToPoint(this.getPlane(), this.viewToSheet(), this.getDesignUnitAdjustedScale(), this.getBoundaryClipperSet());
            } else {

                com.renvonix.utils.Guid guidLocal = com.renvonix.utils.Guid.NULL_GUID;
				com.renvonix.repository.RepositoryVersionReference verRefLocal = null;
                com.renvonix.geometry.TransformXYZ projXfm = com.renvonix.geometry.TransformXYZ.IDENTITY_TRANSFORM;
				com.renvonix.design.server.DesignMember dMember = null;
                java.lang.Integer configID = null;
                com.renvonix.design.server.DesignPart designPart = null;
                com.fenvovio.jgl.Sequence returnConfigIDs = new com.fenvovio.jgl.Array();
                int holeState = ha.getHoleInfoProviderStateID();
                com.renvonix.utils.Guid memberGuid = ha.getDesignMemberGuid();
                com.renvonix.design.IDesign design = this.getDesign();
                // Without a design the holder is skipped entirely: it is neither removed nor
                // re-placed.
                if (design == null) {
				    continue;
			    }


                if ((design is com.renvonix.design.server.DesignAssembly)) {
                        dMember = (com.renvonix.design.server.DesignMember)(((com.renvonix.design.server.DesignAssembly)design)).getMemberByGuid(memberGuid, true);
                        if (dMember != null) {
                            designPart = (com.renvonix.design.server.DesignPart)dMember.getPart(activeConfigurationID, returnConfigIDs);
                            guidLocal = dMember.getGuid();
                            // The member's included version is kept for the design session that
                            // may be opened below.
                            verRefLocal = dMember.getInclusion().getVersion();
                            projXfm = this.getProjectedMemberTransform(dMember);
                            configID = (java.lang.Integer)returnConfigIDs.front();
                        }
                } else if (design is com.renvonix.design.server.DesignPart) {
                    designPart = (com.renvonix.design.server.DesignPart)design;
                    verRefLocal = this.getDesignVersion();
			        configID = activeConfigurationID;
                }
                bool removeProp = true;
                bool supressProp = true;
                // The adapter lookup is keyed by guidLocal, which stays NULL_GUID for a part
                // design.
                DesignInstancePropertyAdapter dipa = (DesignInstancePropertyAdapter)getInstancePropertyAdapterMap().get(guidLocal);
                if (dipa != null) {
                    supressProp = dipa.getIsVisible();
                }

                // When the adapter reports the member as not visible, no data is read and
                // removeProp stays true.
                if (supressProp) {

                    com.renvonix.design.server.DesignWorkspace ws = (com.renvonix.design.server.DesignWorkspace)designPart.getOwner();
                    com.renvonix.topology.server.TopologyContext tc = ws.getTopologyContextForConfiguration(configID, false);
			        // Update this point data
			        bool getOpDataFromDB = false;
                    // A view of a design part never has a stored stream, so it always takes the
                    // design-session path.
                    System.Runtime.InteropServices.ComTypes.IStream stream1 = iad.isViewOfDesignPart() ? null : iad.getHoleOpDataForVersion(designPart.getWorkspace().getCurrentVersion());

                    if (stream1 != null) {
                        // The stream is parsed into the topology context only if thread data
                        // hasn't been read there yet.
                        if (!tc.getThreadDataRead()) {
                            designPart.getHoleOpDataFromStream(stream1, configID);
                        }

                        var totalFacesLocal = tc.getNoOfHoleFaces();
                        java.lang.Integer totalFaces = (java.lang.Integer)totalFacesLocal.get(configID);
                        // A negative face count for the configuration sends the update to the
                        // design session; a missing count does not.
                        if (totalFaces != null && totalFaces.intValue() < 0) {
                            getOpDataFromDB = true;
                        }
                    } else {
                        getOpDataFromDB = true;
                    }


                    if (getOpDataFromDB) {

                        // A session for the member's version is opened and fully loaded, so that
                        // its states and operations can be scanned.
                        com.renvonix.design.IDesignSession dSession = this.getWorkspace().getDesignSessionForVersion(verRefLocal, true);
                            dSession.loadFullWorkspace();
                        com.renvonix.design.IDesign ds = dSession.getWorkspace().getOwnedDesign();
			            com.fenvovio.jgl.ForwardIterator itor = ds.getStates().start();

                        while (!itor.atEnd()) {
				            int stateID;

				            com.renvonix.design.server.DesignState state = (com.renvonix.design.server.DesignState)itor.nextElement();
				            stateID = state.getStateID();
				            com.renvonix.design.IDesignOperation dop = state.getOperation();
				            // A state matches only when its ID equals the annotation's hole state,
				            // its operation provides hole info, and it isn't suppressed in this
				            // configuration.
				            if (stateID == holeState && dop is com.renvonix.engineering.IHoleInfoProvider && !state.isSuppressed(configID)) {
				                com.renvonix.topology.ISolidBody designBody = designPart.getSolidBodyForConfiguration(configID, false);
				                com.fenvovio.jgl.Sequence faces = (designBody.getFacesForStateIDs(new com.fenvovio.jgl.Array(1, new java.lang.Integer(holeState))));
				                // The state must still produce faces on the part's body; the first
				                // such state sets the provider and depth, then the scan stops.
				                if (!faces.isEmpty()) {
					                removeProp = false;
					                ha.setHoleInfoProvider((com.renvonix.engineering.IHoleInfoProvider)dop);
					                ha.setHoleDepth(((com.renvonix.engineering.IHoleInfoProvider)dop).getHoleDepth());
					                ha.updateCalloutStructure();
					                break;
				                }
				            }
				        }
                    } else {

                        // The node maps are keyed by the pair of hole state ID and configuration
                        // ID.
                        com.fenvovio.jgl.Pair psLocal = new com.fenvovio.jgl.Pair(new java.lang.Integer(holeState), configID);

                        var ncLocal = tc.getNodeIndices();
                        com.fenvovio.jgl.Sequence nc = (com.fenvovio.jgl.Sequence)ncLocal.get(psLocal);

                        var ncCenterLocal = tc.getNodeCentroids();
                        com.fenvovio.jgl.Sequence ncCenter = (com.fenvovio.jgl.Sequence)ncCenterLocal.get(psLocal);

                        // With removal checking on, the hole is kept only when it has node
                        // centroids in this configuration.
                        if  (checkToRemoveAnnotation && !ncCenter.isEmpty()) {
                            removeProp = false;
                        }

                        // Without removal checking, the data is refreshed even if no centroids
                        // were found.
                        if (removeProp == false || !checkToRemoveAnnotation)   {
                            var sIDs = tc.getStateIDs();
                            int index1 = sIDs.indexOf(new java.lang.Integer(holeState));
                            // A hole state unknown to the context gets empty hole and thread data
                            // instead of an indexed lookup.
                            com.fenvovio.jgl.Array holeDatas = (index1 < 0) ? new com.fenvovio.jgl.Array() : (com.fenvovio.jgl.Array)tc.getHoleDatas().at(index1);
                            com.fenvovio.jgl.Array threadDatas = (index1 < 0) ? new com.fenvovio.jgl.Array() : (com.fenvovio.jgl.Array)tc.getThreadDatas().at(index1);

                            int numOfNodes = iad.getUniqueNodesCount(ncCenter);
                            java.lang.Integer nodeID = new java.lang.Integer(ha.getNodeID());
                            // A node ID below the unique node count is looked up in the node
                            // indices; otherwise the first node is shown. For example, with 3
                            // unique nodes, node ID 5 gives index 0, and node ID 1 gives
                            // nc.indexOf(1).
                            int displaySelectedNode = nodeID.intValue() < numOfNodes ? nc.indexOf(nodeID) : 0;

                            com.renvonix.geometry.PointUV oldNodePtUV = (com.renvonix.geometry.PointUV)ncCenter.at(displaySelectedNode);


                            com.fenvovio.jgl.Pair psLocal2 = new com.fenvovio.jgl.Pair(new java.lang.Integer(holeState), configID);
                            var ncDepthsLocal = tc.getHoleDepths();
                            com.fenvovio.jgl.Sequence ncDepths = (com.fenvovio.jgl.Sequence)ncDepthsLocal.get(psLocal2);

                            // The depth is taken at the same index as the centroid, so both belong
                            // to the shown node.
                            double newholeDpt = ((java.lang.Double)ncDepths.at(displaySelectedNode)).doubleValue();

                            ha.setNode(oldNodePtUV);
                            ha.setHoleData(holeDatas);
                            ha.setThreadData(threadDatas);
                            ha.setHoleDepth(newholeDpt);
                            ha.setNumberOfNodes(numOfNodes);
                            // The provider is cleared because this path's data comes from the
                            // topology context, not from an operation.
                            ha.setHoleInfoProvider(null);
                            ha.updateCalloutStructure();
                        }
                    }

                    if (stream1 != null) {
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(stream1);
                        stream1 = null;
                    }

                    // rootStorage is released and cleared after each annotation that reads data.
                    if (rootStorage != null)
                    {
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(rootStorage);
                        rootStorage = null;
                    }
                }

                // A kept annotation gets its part and member transform set. When its hole face is
                // found, it also gets the flattening transform for that face before it is
                // re-placed.
                if (checkToRemoveAnnotation && removeProp) {
                    removeAnnotation(svr);
                }
                else {
                    ha.setDesignPart(designPart);
                    ha.setMemberTransform(projXfm);
                    com.renvonix.topology.IFace activeFace = iad.getHoleFaceByOperation(ha.getHoleInfoProviderStateID(), guidLocal);
                    if (activeFace != null) {
                        ha.setOrigToFlatTransform(iad.getFlattenedFaceTransform(activeFace));
                    }
                    ha.updateToPoint(this.getPlane(), this.viewToSheet(), getDesignUnitAdjustedScale(), getBoundaryClipperSet());

                }
	        }
        }
    }//End of updateHoleAnnotation

   /**
    * Compute the segment count of each projected figure:
    * 1. based on shape complexity (non-bspline figures close to their center get a higher count)
    * 2. based on the figure's size relative to the view
    *    (the larger the figure relative to the view, the higher the count)
    */
   [com.ms.vjsharp.cor.JavaFlags(17)]
   public void updateSegmentCount()
   {
	   // When optimizeSegmentation is off, every figure gets 36 segments. Otherwise figures
	   // without analytical extents are left as they are, and each other figure starts at 6
	   // segments, or 9 when it is not a B-spline and its blend length is in [0, 0.1).
	   com.renvonix.drawing.server.DrawingView cae = this;

	   bool optimizeNow = cae.optimizeSegmentation();
	   double scale = this.getDesignUnitAdjustedScale();
	   com.renvonix.geometry.PointUV wDO = this.getProjectedWorldOrigin();
	   //no rotation need for translation
	   com.renvonix.geometry.TransformUV xlate2World = com.renvonix.geometry.TransformUV.newScale(scale);
	   com.renvonix.geometry.TransformUV xlateDO = com.renvonix.geometry.TransformUV.newTranslation(wDO);
	   //scale first then translation
	   com.renvonix.geometry.TransformUV combinedXlate = xlate2World.multiply(xlateDO);
	   com.renvonix.geometry.ExtentUV viewExtents = this.getEdgeExtents();
	   // Update segmentCount for each projected edge.
	   for (com.fenvovio.jgl.ForwardIterator it1 = projectedEdges.start(); !it1.atEnd(); )
	   {
		   com.renvonix.drawing.server.ProjectedEdge pe = (com.renvonix.drawing.server.ProjectedEdge)it1.nextElement();
		   com.fenvovio.jgl.Sequence segments = pe.getSegments();
		   for (com.fenvovio.jgl.ForwardIterator it2 = segments.start(); !it2.atEnd(); )
		   {
			   com.renvonix.drawing.IProjectedSegment ps = (com.renvonix.drawing.IProjectedSegment)it2.nextElement();
			   if (ps == null)  // Point2d Segments do not have a projected figure
				   continue;
			   com.renvonix.geometry.FigureUV projectedFigureLocal = ps.getProjectedFigure();
			   if (optimizeNow)
			   {
				   com.renvonix.geometry.ExtentUV figureExtents = (projectedFigureLocal == null) ? null : projectedFigureLocal.getExtentsFromAnalyticalData();
				   if (figureExtents != null)
				   {
					   double blendLength = projectedFigureLocal.getLengthFromExtentsToCenter(figureExtents);
					   com.renvonix.geometry.PointUV figLLFixed = combinedXlate.transform(figureExtents.lower);
					   com.renvonix.geometry.PointUV figURFixed = combinedXlate.transform(figureExtents.upper);
					   // The larger side of the figure's scaled box is compared with the larger
					   // side of the view's edge extents.
					   double figDimFixed = System.Math.Max(System.Math.Abs(figLLFixed.u - figURFixed.u), System.Math.Abs(figLLFixed.v - figURFixed.v));
					   double viewDim = System.Math.Max(System.Math.Abs(viewExtents.lower.u - viewExtents.upper.u), System.Math.Abs(viewExtents.lower.v - viewExtents.upper.v));

					   // For example, with scale 2, a figure box of 3 by 1 gives figDimFixed 6.
					   // Against a view dimension of 20, the ratio is 0.3, so a base of 9 is
					   // multiplied by 3 to give 27. A ratio below 0.05 keeps the base count.
					   double relativeDimRatio = figDimFixed / viewDim;
					   // based on complexity
					   int segmentCount = 6;
					   if (!projectedFigureLocal.isBSpline() && 0 <= blendLength && blendLength < 0.1)
					   {
						   segmentCount = 9;
					   }
					   
					   // based on relative size
					   if (0.05 <= relativeDimRatio && relativeDimRatio < 0.25)
					   {
						   segmentCount *= 2;
					   }
					   else if (0.25 <= relativeDimRatio && relativeDimRatio < 0.50)
					   {
						   segmentCount *= 3;
					   }
					   else if (0.50 <= relativeDimRatio)
					   {
						   segmentCount *= 4;
					   }
					   projectedFigureLocal.setSegmentCount(segmentCount);
				   }
			   }
			   else if (projectedFigureLocal != null)
			   {
				   projectedFigureLocal.setSegmentCount(36);
			   }
		   }
	   }
   }


   /// <summary>
   /// CleanUP the Drawing View
   /// </summary>
   public override void terminate()
   {
	   // References to locators, extents, projected edges and vertices, breakers and the
	   // exploded-view adapter are dropped before base.terminate. Methods that read them
	   // afterwards, such as updateSegmentCount or getClipperSet, find null.
	   this.bendCenterLocators = null;
	   this.centerLineLocators = null;
	   this.centerMarkLocators = null;
	   this.originalTextPoints = null;
	   this.viewTitle = null;

	   this.viewBreakerSet = null;
	   this.segmentPropertyAdapters = null;
	   this.definitionExtents = null;
	   this.dimensionExtents = null;
	   this.dimensionExtentsNoPoints = null;
	   this.projectedEdges = null;
	   this.projectedVertices = null;
	   this.assemblyExplodedViewAdapter = null;
	   tempEdgeExtents = null;
	   base.terminate();
   }

   [com.ms.vjsharp.cor.JavaFlags(0)]
   public virtual void invalidateExtents()
   {
	   // Clears the cached clipped extents.
	   clippedExtents = null;
   }

   [com.ms.vjsharp.cor.JavaFlags(0)]
   public virtual void setHasBuiltDimensions(bool hasBuiltDimensions)
   {
	   this.hasBuiltDimensions = hasBuiltDimensions;
   }

   [com.ms.vjsharp.cor.JavaFlags(4)]
   public virtual void createHatch()
   {

   }
  
   /// <summary>
   /// Projects the view's design onto the view plane through its topology context, which fills
   /// the edge and vertex sets: a part's body (the flattened one for a flat view of sheet metal),
   /// or the bodies of the assembly's members for the view's configuration, each with its member
   /// transform, leaving out the hidden members. The eye looks along the plane normal at the
   /// origin. Without projectView, or with nothing to project, the result is null.
   /// </summary>
   public virtual DesignProjectionData doDesignProjection(com.fenvovio.jgl.Sequence hiddenMembers, bool showWithPerspective, bool showHiddenLines, bool showTangentEdges, bool inSeparateThread, bool projectView, com.renvonix.utils.IBusyBodyContextObject busyBodyContextObject)
   {
       com.renvonix.design.IDesign design = this.getDesign();
       if (!projectView || design == null)
           return null;
       // The three sequences stay parallel: entry i of bodies, transforms and members describes
       // the same body. A part gets the identity transform and a null member.
       com.fenvovio.jgl.Sequence bodies = new com.fenvovio.jgl.Array();
       com.fenvovio.jgl.Sequence transforms = new com.fenvovio.jgl.Array();
       com.fenvovio.jgl.Sequence members = new com.fenvovio.jgl.Array();
       if (design is com.renvonix.design.server.DesignPart)
       {
           com.renvonix.topology.ISolidBody body = this.isFlatViewOfSheetMetalPart() ? this.getFlattenedProjectionBody() : ((com.renvonix.design.server.DesignPart)design).getSolidBody();
           if (body != null)
           {
               bodies.add(body);
               transforms.add(com.renvonix.geometry.TransformXYZ.IDENTITY_TRANSFORM);
               members.add(null);
           }
       }
       else
       {
           java.lang.Integer configurationID = new java.lang.Integer(this.getActiveConfigurationID());
           com.fenvovio.jgl.Sequence allMembers = ((com.renvonix.design.IDesignAssembly)design).getAllMembersForDrawings(false, false, configurationID);
           for (com.fenvovio.jgl.ForwardIterator it = allMembers.start(); !it.atEnd(); )
           {
               com.renvonix.design.server.DesignMember member = (com.renvonix.design.server.DesignMember)it.nextElement();
               if (hiddenMembers != null && hiddenMembers.contains(member))
                   continue;
               com.fenvovio.jgl.Array processedMembers = new com.fenvovio.jgl.Array();
               // getPart fills processedMembers, and its first entry is the configuration used to
               // fetch the member's body.
               com.renvonix.design.IDesignPart part = member.getPart(configurationID, processedMembers);
               com.renvonix.topology.ISolidBody body = (part == null) ? null : part.getSolidBodyForConfiguration((java.lang.Integer)processedMembers.front());
               if (body != null)
               {
                   bodies.add(body);
                   transforms.add(member.getTransform());
                   members.add(member);
               }
           }
       }
       // Nothing is projected when no body was found, for example when every member is hidden or
       // none has a part.
       if (bodies.isEmpty())
           return null;
       com.renvonix.geometry.PlaneXYZ plane = this.getPlane();
       com.fenvovio.jgl.Sequence edges = new com.fenvovio.jgl.Array();
       com.fenvovio.jgl.Sequence vertices = new com.fenvovio.jgl.Array();
       com.renvonix.topology.server.TopologyContext topologyContext = ((com.renvonix.design.server.Design)design).getWorkspace().getTopologyContext();
       com.renvonix.topology.server.ProjectionContext context = topologyContext.getProjection(bodies, transforms, members, showHiddenLines, plane.normal.asPoint(), new com.renvonix.geometry.PointXYZ(0, 0, 0), showWithPerspective, showHiddenLines, showTangentEdges, plane, edges, vertices, inSeparateThread, busyBodyContextObject);
       // getProjection fills edges and vertices, which are wrapped together with the context.
       return (context == null) ? null : DesignProjectionData.newInstance(context, edges, vertices);
   }

   [com.ms.vjsharp.cor.JavaFlags(4)]
   public virtual DesignProjectionData doDesignProjection(com.fenvovio.jgl.Sequence hiddenMembers, bool inSeparateThread, bool projectView, com.renvonix.utils.IBusyBodyContextObject busyBodyContextObject)
   {
       // arq, aro and arp are passed in the showWithPerspective, showHiddenLines and
       // showTangentEdges positions.
       return this.doDesignProjection(hiddenMembers, this.arq, this.aro, this.arp, inSeparateThread, projectView, busyBodyContextObject);
   }
   
   /// <summary>
   /// Returns the AssemblyExploded view of the drawing view based on the respective getAssembly view id..
   /// Returns null if this view is not a exploded view
   /// </summary>
   [com.ms.vjsharp.cor.JavaFlags(17)]
   public com.renvonix.design.IAssemblyExplodedView getAssemblyExplodedView()
   {
       com.renvonix.utils.Guid guid_local = this.getAssemblyExplodedViewID();
       com.renvonix.design.IAssemblyExplodedView iAssemblyExplodedView = null;
       // A view with no exploded-view ID, or whose design isn't an assembly, gets null.
       if (guid_local != null) {
           com.renvonix.design.IDesign design_local = this.getDesign();
           if (design_local is com.renvonix.design.IDesignAssembly) {
              iAssemblyExplodedView = ((com.renvonix.design.IDesignAssembly) design_local).findAssemblyExplodedView(this.getAssemblyExplodedViewID());
           }
       }
       return iAssemblyExplodedView;
   }

   /// <summary>
   /// Builds the exploded view's trail lines for this view: every visible segment of every
   /// visible member trail, projected onto the view plane, held by a new exploded-view adapter.
   /// Nothing is built when the view shows no exploded view, the flag is off, or the exploded
   /// view hides its trails.
   /// </summary>
   public virtual void createExplodedViewAuxiliaryData(bool showExplodedViewAuxData)
   {
       com.renvonix.design.IAssemblyExplodedView explodedView = this.getAssemblyExplodedView();
       if (!showExplodedViewAuxData || explodedView == null || !explodedView.getGlobalTrailVisibility())
           return;
       com.fenvovio.jgl.Sequence trailSegments = new com.fenvovio.jgl.Array();
       com.renvonix.geometry.PlaneXYZ plane = this.getPlane();
       for (java.util.Enumeration holders = explodedView.getAllMemberInfoHolders(); holders.hasMoreElements(); )
       {
           com.renvonix.design.IDesignMemberExplodedViewInfoHolder holder = (com.renvonix.design.IDesignMemberExplodedViewInfoHolder)holders.nextElement();
           com.renvonix.design.ITrailDefinition trail = holder.getTrailDefinition();
           if (trail == null || !trail.getVisible() || trail.getSegments() == null)
               continue;
           // Each projected trail segment is tagged with its member's GUID.
           com.renvonix.utils.Guid memberGuid = holder.getMember().getGuid();
           for (com.fenvovio.jgl.ForwardIterator it = trail.getSegments().start(); !it.atEnd(); )
           {
               com.renvonix.design.ITrailSegment segment = (com.renvonix.design.ITrailSegment)it.nextElement();
               com.renvonix.geometry.FigureUV figure = segment.isVisible() ? segment.getProjectedFigure(plane) : null;
               if (figure != null)
                   trailSegments.add(new ProjectedTrailSegment(memberGuid, figure));
           }
       }
       // A new adapter replaces the view's previous one each time trails are built.
       this.setAssemblyExplodedViewAdapter(new AssemblyExplodedViewAdapter(explodedView.getId(), trailSegments), showExplodedViewAuxData);
   }

   [com.ms.vjsharp.cor.JavaFlags(4)]
   public virtual com.renvonix.geometry.FigureUV getCenterFigureLocatorForFace(com.renvonix.topology.IFace face, com.renvonix.design.IDesignMember designMember, com.renvonix.geometry.TransformXYZ transform)
   {
       // This overload allows any face with a symmetry axis, not only full cylinders.
       return this.getCenterFigureLocatorForFace(face, designMember, transform, false);
   }

   [com.ms.vjsharp.cor.JavaFlags(4)]
   public virtual com.renvonix.geometry.FigureUV getCenterFigureLocatorForFace(com.renvonix.topology.IFace face, com.renvonix.design.IDesignMember designMember, com.renvonix.geometry.TransformXYZ transform, bool fullCylindersOnly)
   {
	   com.renvonix.geometry.FigureUV res;
	   // The result is null for a face without a symmetry axis, or for a face that isn't a full
	   // cylinder when fullCylindersOnly is set (&& binds before ||).
	   if (!face.hasSymmetryAxis() || fullCylindersOnly && !face.isFullCylinder()) {
		   res = null;
	   }
	   else {
		   // Plane this is projected onto
		   com.renvonix.geometry.PlaneXYZ projPlane = this.getPlane();
		   // Axis about which whole body is rotated
		   com.renvonix.geometry.AxisXYZ rotationAxisWorld = transform.transform(face.getSymmetryAxis());
		   // Convert the projected face axis to drawing local coordinates
		   com.renvonix.geometry.PointUV faceOrigProjUV = projPlane.mapXYZtoUV(rotationAxisWorld.origin);
		   com.renvonix.geometry.AxisUV faceAxisProjUV = new com.renvonix.geometry.AxisUV(faceOrigProjUV, projPlane.mapXYZtoUV(rotationAxisWorld.direction));

		   // When the axis is parallel to the plane normal, the view looks down the axis. The
		   // locator is then a circle at the projected origin, with the face's major radius scaled
		   // by the ratio of the part's unit factor to the design's. For example, factors 2 and 1
		   // turn 3 into 6.
		   if (projPlane.normal.isParallel(rotationAxisWorld.direction)) {
			    // get face radius
			    double cylinderTrueDia = face.getMajorRadius();
			    // Without a member, the view's own design is taken as the part. A missing part or
			    // design counts as a factor of 1.
			    DesignPart part = (designMember == null) ? (DesignPart)this.getDesign() :
				    (DesignPart)designMember.getPart(this.activeConfigurationID, new com.fenvovio.jgl.Array());
			    com.renvonix.design.IDesign design = this.getDesign();
			    double designConvFactor = design == null ? 1 : design.getOwner().getDefaultUnitConversionFactor();
			    double partConvFactor = part == null ? 1 : part.getOwner().getDefaultUnitConversionFactor();
			    double conversionScalingFactor = partConvFactor / designConvFactor;

			    double cylinderDepth = cylinderTrueDia * conversionScalingFactor;
			    res = new com.renvonix.geometry.CircleUV(faceOrigProjUV, cylinderDepth);
		   }
		   else {
		       // Source world face extents
		       com.renvonix.geometry.ExtentXYZ srcWorldFaceExtents = transform.transform(face.getExtents());
		       // The eight corners of the face's transformed box are projected and snapped to
		       // their nearest points on the projected axis, so they all lie on that line.
		       com.renvonix.geometry.PointXYZ[] lclWorldFaceExtents = srcWorldFaceExtents.getCorners();
		       com.renvonix.geometry.PointUV[] ptUvLclExt = new com.renvonix.geometry.PointUV[8];
		       for (int j = 0; j < 8; j++) {
			        ptUvLclExt[j] = faceAxisProjUV.nearest(projPlane.mapXYZtoUV(lclWorldFaceExtents[j]));
		       }

		       com.renvonix.geometry.PointUV[] lclUVfaceExtents = com.renvonix.geometry.ExtentUV.fromPointArray(ptUvLclExt).getCorners();

		       // The midline joins opposite corners of the box around the snapped points: corners
		       // 0 and 3, or corners 1 and 2 when corner 0 lies more than 1e-06 off the axis.
		       com.renvonix.geometry.LineUV ptMidline = new com.renvonix.geometry.LineUV(lclUVfaceExtents[0], lclUVfaceExtents[3]);
		       if (lclUVfaceExtents[0].distance(faceAxisProjUV) > 1e-06) {
		            ptMidline.modifyLine(lclUVfaceExtents[1], lclUVfaceExtents[2]);
		       }
		       res = ptMidline;
		   }
	   }
	   return res;
   }

   [com.ms.vjsharp.cor.JavaFlags(4)]
   public virtual com.renvonix.engineering.DetailingOptions getDetailingOptions(int overrideFlag)
   {
       com.renvonix.engineering.DetailingOptions returnVal;
	   // The override is used only when every bit of overrideFlag is set in the override flags and
	   // override options exist. For example, with flags 0b0110, flag 0b0100 selects the override,
	   // while 0b0101 falls back to the defaults.
	   if ((getOverrideFlags() & overrideFlag) == overrideFlag && getOverrideDetailingOptions() != null) {
		   returnVal = overrideDetailingOptions;
	   }
	   else {
		   returnVal = defaultDetailingOptions;
	   }

       return returnVal;
   }

   public virtual com.fenvovio.jgl.Sequence getBoundaryClipperSet()
   {
	   // The default includes the view's clipping figure even for detail views.
	   return this.getBoundaryClipperSet(true);
   }

   public virtual com.fenvovio.jgl.Sequence getBoundaryClipperSet(bool includeDetailViewClipper)
   {
	   // there really is a difference between what we consider the clipper set and the boundary clipper set.
	   com.fenvovio.jgl.Sequence ret = getTransformedClipperSet();

	   // Only a detail view can leave out its own clipping figure, by passing false; every other
	   // view adds it.
	   if (includeDetailViewClipper || !(this is com.renvonix.drawing.IDetailView)) {
		   // Add the drawing view border line into the boundary clipper set
		   com.renvonix.geometry.FigureUV clipper = this.getClippingFigure();
		   if (clipper != null) {
			  ret.add(new com.renvonix.utils.ViewClipper(clipper, true));
		   }
	   }

	   return ret;
   }

   public virtual com.renvonix.geometry.FigureUV getClippingFigure()
   {
	   return this.clippingFigure;
   }

   /// <summary>
   /// The breakers' clippers are collected into one new sequence, in breaker order, without being
   /// transformed.
   /// </summary>
   public virtual com.fenvovio.jgl.Sequence getClipperSet()
   {
	com.fenvovio.jgl.Sequence buildSet = new com.fenvovio.jgl.Array();
	com.fenvovio.jgl.ForwardIterator e = ((com.fenvovio.jgl.Container)this.viewBreakerSet).start();

    while (e.hasMoreElements()) {
            com.renvonix.drawing.IViewBreaker breaker = (com.renvonix.drawing.IViewBreaker)e.nextElement();
            com.fenvovio.jgl.ForwardIterator ie = breaker.getClipperSet().start();
            while (ie.hasMoreElements()) {
        
				 buildSet.add(ie.nextElement());
		}
	}
	return buildSet;
   }

   public virtual com.fenvovio.jgl.Sequence getTransformedClipperSet()
   {
	com.fenvovio.jgl.Sequence set = new com.fenvovio.jgl.Array();
	// Every clipper is mapped through the inverse of viewToSheet.
	com.renvonix.geometry.TransformUV xfrm = this.viewToSheet().invert();
	com.fenvovio.jgl.ForwardIterator clipperSets = getClipperSet().start();
    while (clipperSets.hasMoreElements()) {
        com.renvonix.utils.ViewClipper vc = (com.renvonix.utils.ViewClipper)clipperSets.nextElement();
		// The figure is copied before it is transformed, so the breaker's own clipper stays
		// unchanged. The cast requires a composite figure.
		com.renvonix.geometry.FigureUV modifiedClipper = (com.renvonix.geometry.CompositeFigureUV)vc.getClippingFigure().copy();
		modifiedClipper.applyTransform(xfrm);
		// The offset is a vector, so it is transformed as a line from the origin and then
		// differenced, which drops any translation. For example, a pure translation by (100,50)
		// maps the line (0,0)-(3,4) to (100,50)-(103,54), which still gives (3,4).
		com.renvonix.geometry.LineUV transformOffset = new com.renvonix.geometry.LineUV(com.renvonix.geometry.PointUV.ORIGIN_UV, vc.getOffsetPoint());
		transformOffset.applyTransform(xfrm);
		com.renvonix.geometry.PointUV realOffset = new com.renvonix.geometry.PointUV(transformOffset.getEnd().u - transformOffset.getStart().u, transformOffset.getEnd().v - transformOffset.getStart().v);
		set.add(new com.renvonix.utils.ViewClipper(modifiedClipper, realOffset));
	}
	return set;
   }

   /// <summary>
   /// Return an array of <code>ISolidBody</code>s from the drawing view for
   /// which the projection was built.  Can always return null.
   /// After this call, Drawing Operations must not change bodies list.
   /// </summary>
   [com.ms.vjsharp.cor.JavaFlags(4)]
   public virtual com.fenvovio.jgl.Sequence getProjectionBodies()
   {
	// A flat view of a sheet metal part reports only its flattened body, when there is one.
	com.renvonix.topology.ISolidBody flattenedProjectionBody = this.isFlatViewOfSheetMetalPart() ? this.getFlattenedProjectionBody() : null;
    com.fenvovio.jgl.Sequence projectionBodies;
	if (flattenedProjectionBody != null) {
		projectionBodies = new com.fenvovio.jgl.Array(1, flattenedProjectionBody);
	}
	else {
		// Otherwise the bodies come from the projection context, or null when there is no context.
		projectionBodies = projectionContext == null ? null : projectionContext.getProjectionBodies();
	}
	return projectionBodies;
   }
    }
}
