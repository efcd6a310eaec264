/*
 * Builds drawing-view thread figures for a member's tapped holes and external threads, and finds
 * the hole, tapped, bend or symmetric face behind an edge. The thread builders and the hole and
 * tapped face finders work the same way up front: they resolve the owning part, its configuration
 * ID and its version, then fetch that configuration's topology context. From there they either
 * load the full design session and ask the live operations ("local handling"), or read per-face
 * data that was parsed out of stored streams into the topology context. With addThreadsToView set,
 * each figure is wrapped in a DecoratorPrimitive and added to the view's block definition. The
 * hole stream, when fetched, is released, and the rootStorage field is released and cleared before
 * these methods return at their end.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;

namespace com.renvonix.drawing.server
{
    /** @com.jni.cliClass(com.renvonix::drawing::server::DrawingView) */
    public abstract partial class DrawingView : global::com.renvonix.drawing.server.SheetInhabitant, global::com.renvonix.drawing.IDrawingView, global::com.renvonix.geometry.IPlaneProducerXYZ
    {
        /**
         * @com.jni.javaMethod(name=createInternalThreadsForMember, returnType=com::fenvovio::jgl::HashMap, returnArrayDimension=0, parameterTypes={com::renvonix::design::server::DesignMember, com::renvonix::topology::IFace, com::renvonix::geometry::AngleUV, com::renvonix::geometry::AngleUV, boolean}, signature=(Lcom/renvonix/design/server/DesignMember;Lcom/renvonix/topology/IFace;Lcom/renvonix/geometry/AngleUV;Lcom/renvonix/geometry/AngleUV;Z)Lcom/fenvovio/jgl/HashMap;)
         * @com.jni.cliMethod(name=createInternalThreadsForMember, returnType=com::fenvovio::jgl::HashMap, returnArrayDimension=0, parameterTypes={com::renvonix::design::server::DesignMember, com::renvonix::topology::IFace, com::renvonix::geometry::AngleUV, com::renvonix::geometry::AngleUV, boolean}, signature=(Lcom/renvonix/design/server/DesignMember;Lcom/renvonix/topology/IFace;Lcom/renvonix/geometry/AngleUV;Lcom/renvonix/geometry/AngleUV;Z)Lcom/fenvovio/jgl/HashMap;)
         * @com.jni.javaMethod(name=createInternalThreadsForMember, returnType=com::fenvovio::jgl::HashMap, returnArrayDimension=0, parameterTypes={com::renvonix::design::server::DesignMember, com::renvonix::topology::IFace, com::renvonix::geometry::AngleUV, com::renvonix::geometry::AngleUV, boolean}, signature=(Lcom/renvonix/design/server/DesignMember;Lcom/renvonix/topology/IFace;Lcom/renvonix/geometry/AngleUV;Lcom/renvonix/geometry/AngleUV;Z)Lcom/fenvovio/jgl/HashMap;)
         * @com.jni.cliMethod(name=createInternalThreadsForMember, returnType=com::fenvovio::jgl::HashMap, returnArrayDimension=0, parameterTypes={com::renvonix::design::server::DesignMember, com::renvonix::topology::IFace, com::renvonix::geometry::AngleUV, com::renvonix::geometry::AngleUV, boolean}, signature=(Lcom/renvonix/design/server/DesignMember;Lcom/renvonix/topology/IFace;Lcom/renvonix/geometry/AngleUV;Lcom/renvonix/geometry/AngleUV;Z)Lcom/fenvovio/jgl/HashMap;)
         */
        private global::com.fenvovio.jgl.HashMap createInternalThreadsForMember(global::com.renvonix.design.server.DesignMember designMember, global::com.renvonix.topology.IFace face, global::com.renvonix.geometry.AngleUV internalStartAngle, global::com.renvonix.geometry.AngleUV internalEmptyAngle, bool addThreadsToView)
        {
            DrawingView api = this;
            com.renvonix.design.server.DesignPart dpOwner = null;
            java.lang.Integer parentConfigID = null;
            com.renvonix.geometry.TappedFigureUV threadData = null;
            // Result map with a TappedFigureUV key and its source face as the value; it is
            // returned empty when no face yields a figure.
            com.fenvovio.jgl.HashMap threadDataMap = new com.fenvovio.jgl.HashMap();
            com.renvonix.repository.RepositoryVersionReference version = null;
            // These defaults stay in place when no member is given: NULL_GUID selects the view's
            // source body and the identity transform leaves figures unprojected.
            com.renvonix.utils.Guid memberGuid = com.renvonix.utils.Guid.NULL_GUID;
            com.renvonix.geometry.TransformXYZ projTransform = com.renvonix.geometry.TransformXYZ.IDENTITY_TRANSFORM;

            if (designMember != null)
            {
                // getPart fills element 0 of this array with the configuration ID under which the
                // part is used for the active configuration. Every later topology lookup uses that
                // ID, not activeConfigurationID.
                com.fenvovio.jgl.Array backContainer = new com.fenvovio.jgl.Array();
                
                dpOwner = (com.renvonix.design.server.DesignPart)designMember.getPart(api.activeConfigurationID, backContainer);
                parentConfigID = (java.lang.Integer)backContainer.at(0);
                version = dpOwner.getOwner().getCurrentVersion();
                memberGuid = designMember.getGuid();
                projTransform = api.getProjectedMemberTransform(designMember);
            }
            else
            {
                // With no member, the view's own design, design version and active configuration
                // stand in for the member's part.
                version = api.getDesignVersion();
                dpOwner = (com.renvonix.design.server.DesignPart)api.getDesign();
                parentConfigID = api.activeConfigurationID;
            }

            com.renvonix.design.server.DesignWorkspace dw = (com.renvonix.design.server.DesignWorkspace)dpOwner.getOwner();
            // The topology context for the resolved configuration holds the cached hole and thread
            // tables that the non-local path reads.
            com.renvonix.topology.server.TopologyContext tc = dw.getTopologyContextForConfiguration(parentConfigID, false);
            bool isLocalHandling = false;
            // A view of a design part never fetches the hole stream, so it always falls through to
            // local handling below.
            System.Runtime.InteropServices.ComTypes.IStream holeOpData = (api.isViewOfDesignPart()) ? null : api.getHoleOpDataForVersion(version);
            if (holeOpData != null)
            {
                // The stream is parsed into the topology context only once; later calls find
                // getThreadDataRead true and reuse the tables.
                if (!tc.getThreadDataRead()) //by this time if this is a view, this data is populated
                {
                    dpOwner.getHoleOpDataFromStream(holeOpData, parentConfigID);
                }
                // A negative hole-face count for this configuration switches to local handling. A
                // missing entry or a count of zero or more keeps the cached path.
                java.lang.Integer holeFaces = (java.lang.Integer)tc.getNoOfHoleFaces().get(parentConfigID);
                if (holeFaces != null && holeFaces.intValue() < 0)
                    isLocalHandling = true;
            }
            else
            {
                isLocalHandling = true;
            }

            // Local path: the tapped operations are asked directly for each threaded face.
            if (isLocalHandling)
            {
                // The session for the part's version is opened and fully loaded so that
                // getFaceOperationPairs can reach the operations and their faces.
                global::com.renvonix.design.IDesignSession session = api.getWorkspace().getDesignSessionForVersion(version, true);
                session.loadFullWorkspace();

                // Collects face/operation pairs for every ITappedOperation in the configuration;
                // each element is a Pair read through FaceOperationAssociator.getFace and
                // getOperation.
                com.renvonix.design.server.FaceOperationAssociator allThreads = dpOwner.getFaceOperationPairs(
                    java.lang.Class.FromType(typeof(com.renvonix.design.ops.ITappedOperation)), parentConfigID
                );
                
                global::com.fenvovio.jgl.ForwardIterator threadsIterator = allThreads.start();
                while (!threadsIterator.atEnd())
                {
                    com.fenvovio.jgl.Pair o = (global::com.fenvovio.jgl.Pair)threadsIterator.nextElement();
                    global::com.renvonix.topology.IFace threadFace = com.renvonix.design.server.FaceOperationAssociator.getFace(o);

                    // When a single face is requested, pairs on other faces are skipped, so the
                    // map holds at most that face's figures.
                    if (face != null && !threadFace.Equals(face))//only that thread data needed
                        continue;

                    if (!api.isValidTopology(designMember, threadFace))
                        continue;
                    
                    // On this path the operation supplies the thread, so the cached-data arguments
                    // (thread, depth point, dimension angle, plane, centroid) are passed as null.
                    threadData = api.getInternalThreadFigureForFace(
                        threadFace, 
                        projTransform,
                        com.renvonix.geometry.TransformXYZ.IDENTITY_TRANSFORM,
                        parentConfigID,
                        com.renvonix.design.server.FaceOperationAssociator.getOperation(o),
                        null, null, null,
                        internalStartAngle,
                        internalEmptyAngle,
                        null, null
                    );

                    if (threadData == null)
                        continue; //may be the face that has holes, but not the one with threads - who cares!

                    // The figure is the key, so each figure is stored once with the face it came
                    // from.
                    threadDataMap.add(threadData, threadFace);
                }
            }
            else
            {
                DrawingView viewRef = api.getRootReferenceViewLocal();
                // The source solid body serves both to list faces and to turn a face into the
                // topology index used by the cached tables.
                global::com.renvonix.topology.ISolidBody sbView = api.getSourceViewDesignSolidBody(viewRef, memberGuid);
                
                // Faces to scan: only the requested face, or else every face of the source body.
                // If neither exists, the empty Array makes the loop do nothing.
                com.fenvovio.jgl.Sequence facesToExplore = new global::com.fenvovio.jgl.Array();
                if (face != null)
                {
                    facesToExplore.add(face);
                }
                else if (sbView != null)
                {
                    facesToExplore = sbView.getFaces(false, false);
                }
                
                global::com.fenvovio.jgl.ForwardIterator facesIterator = facesToExplore.start();
                while (!facesIterator.atEnd())
                {
                    global::com.renvonix.topology.IFace threadFace = (global::com.renvonix.topology.IFace)facesIterator.nextElement();
                    
                    if (face != null && !threadFace.Equals(face))
                        continue;

                    // Faces whose state ID is not among the context's known state IDs carry no
                    // cached thread data and are skipped.
                    java.lang.Integer threadStateID = new java.lang.Integer(
                        threadFace.getStateID(false)
                    );

                    int index = tc.getStateIDs().indexOf(threadStateID); //if state ID doesnt exist, continue

                    if (index < 0)
                        continue;

                    // The key (stateID, configID) selects five sequences that run in parallel:
                    // position k in each one describes the same thread instance.
                    global::com.fenvovio.jgl.Pair threadStateConfigPair =
                        new global::com.fenvovio.jgl.Pair(threadStateID, parentConfigID);
                    //depth points
                    com.fenvovio.jgl.Sequence dpp = (com.fenvovio.jgl.Sequence)tc.getDepthPoints().get(threadStateConfigPair);
                    //node centroids
                    com.fenvovio.jgl.Sequence ncp = (com.fenvovio.jgl.Sequence)tc.getNodeCentroids().get(threadStateConfigPair);
                    //face indices
                    com.fenvovio.jgl.Sequence fip = (com.fenvovio.jgl.Sequence)tc.getFaceIndices().get(threadStateConfigPair);
                    //orig state ids
                    com.fenvovio.jgl.Sequence osip = (com.fenvovio.jgl.Sequence)tc.getOriginalStateIDs().get(threadStateConfigPair);
                    //transforms
                    com.fenvovio.jgl.Sequence tfp = (com.fenvovio.jgl.Sequence)tc.getPatternTransforms().get(threadStateConfigPair);
                    // The face's topology index within sbView is located in the face-index
                    // sequence; that position picks the matching entry from the other four. For
                    // example, with fip = [4, 9] and faceIndex 9, pi is 1 and dpp.at(1),
                    // ncp.at(1), osip.at(1) and tfp.at(1) are used.
                    java.lang.Integer faceIndex = 
                        new java.lang.Integer(tc.findTopologyIndex(threadFace, sbView));
                    
                    int pi = fip.indexOf(faceIndex);
                    if (pi < 0)
                        continue;
                    
                    global::com.renvonix.geometry.PointXYZ depthpoint = (com.renvonix.geometry.PointXYZ)dpp.at(pi);
                    global::com.renvonix.geometry.PointUV centroid = (global::com.renvonix.geometry.PointUV)ncp.at(pi);
                    java.lang.Integer tcStateID = (java.lang.Integer)osip.at(pi);
                    global::com.renvonix.geometry.TransformXYZ trans = (global::com.renvonix.geometry.TransformXYZ)tfp.at(pi);
                    
                    // The original state ID is looked up again because its position, not the
                    // face's own, indexes getThreadDatas.
                    index = tc.getStateIDs().indexOf(tcStateID);
                    if (index < 0)
                        continue; //will be generated anyway since the state ID does not exist already in the resulting list

                    // Each thread-data entry is an Array holding the TappedThread at 0, the
                    // dimension angle at 1 and the plane at 2.
                    global::com.renvonix.engineering.TappedThread tapThrd
                        = (global::com.renvonix.engineering.TappedThread)((global::com.fenvovio.jgl.Array)tc.getThreadDatas().at(index)).at(0);
                    
                    global::com.renvonix.geometry.AngleUV dimAngle
                        = (global::com.renvonix.geometry.AngleUV)((global::com.fenvovio.jgl.Array)tc.getThreadDatas().at(index)).at(1);
                    
                    global::com.renvonix.geometry.PlaneXYZ pln
                        = (global::com.renvonix.geometry.PlaneXYZ)((global::com.fenvovio.jgl.Array)tc.getThreadDatas().at(index)).at(2);

                    // Threads that report themselves invalid produce no figure.
                    if (!tapThrd.isValidThread())
                        continue;
                    
                    // On the cached path the operation is null and the stored thread, depth point,
                    // angle, plane, centroid and pattern transform describe the figure.
                    threadData = api.getInternalThreadFigureForFace(
                        threadFace,
                        projTransform,
                        trans,
                        parentConfigID,
                        null,
                        tapThrd,
                        depthpoint,
                        dimAngle,
                        internalStartAngle,
                        internalEmptyAngle,
                        pln,
                        centroid);
                    
                    if (threadData == null)
                        continue; //may be the face that has holes, but not the one with threads - who cares!

                    threadDataMap.add(threadData, threadFace);
                }
            }
            
            // Placing the figures is optional; the returned map is the same either way.
            if (addThreadsToView)
            {
                ThreadRepresentationOptions tro = api.getWorkspace().getThreadRepresentationOptions();
                // This is declared outside the loop, so a figure that is neither axial nor radial
                // keeps the previous figure's layer, or 2 if it comes first.
                int internalLayerID = 2;//default - threads

                global::com.fenvovio.jgl.HashMapIterator hmI = threadDataMap.begin();
                while (!hmI.atEnd())
                {
                    global::com.renvonix.geometry.TappedFigureUV figure = (global::com.renvonix.geometry.TappedFigureUV)hmI.key();
                    // The value is cast to the concrete server Face, so every stored face must be
                    // that type here.
                    global::com.renvonix.topology.server.Face faceObject = (global::com.renvonix.topology.server.Face)hmI.value();

                    if (figure is global::com.renvonix.geometry.TappedFigureAxialUV)
                    {
                        internalLayerID = tro.internalMinorDiaAxialLayerID;
                    }
                    else if (figure is global::com.renvonix.geometry.TappedFigureRadialUV)
                    {
                        internalLayerID = tro.internalMinorDiaRadialLayerID;
                    }

                    // No holder is passed for internal threads, and the final true hides the
                    // primitive when the member is invisible.
                    com.renvonix.engineering.server.DecoratorPrimitive dp
                        = new com.renvonix.engineering.server.DecoratorPrimitive(
                            api.newTopologyTargetProxy(designMember, faceObject),
                            figure,
                            null,
                            new com.renvonix.engineering.EntityHeaderProperties(internalLayerID, null),
                            true /*should hide this guy if member invisible*/
                        );

                    // The clipper set is attached before the primitive is added, so the view
                    // boundary clips it.
                    dp.setClipperSet(api.getBoundaryClipperSet());
                    api.getBlockDefinitionLocal().addDecoratorPrimitive(dp);

                    hmI.advance();
                }
            }

            // The COM stream obtained above is released explicitly rather than left to
            // finalization.
            if (holeOpData != null)
            {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(holeOpData);
                holeOpData = null;
            }

            // The rootStorage field is released and set to null, so later code sees no open
            // storage.
            if (rootStorage != null)
            {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(rootStorage);
                rootStorage = null;
            }
            
            return threadDataMap;
        }

        /**
         * @com.jni.javaMethod(name=createExternalThreadsForMember, returnType=com::fenvovio::jgl::HashMap, returnArrayDimension=0, parameterTypes={com::renvonix::design::server::DesignMember, com::fenvovio::jgl::Sequence, com::renvonix::geometry::AngleUV, com::renvonix::geometry::AngleUV, boolean, boolean, boolean}, signature=(Lcom/renvonix/design/server/DesignMember;Lcom/fenvovio/jgl/Sequence;Lcom/renvonix/geometry/AngleUV;Lcom/renvonix/geometry/AngleUV;ZZZ)Lcom/fenvovio/jgl/HashMap;)
         * @com.jni.cliMethod(name=createExternalThreadsForMember, returnType=com::fenvovio::jgl::HashMap, returnArrayDimension=0, parameterTypes={com::renvonix::design::server::DesignMember, com::fenvovio::jgl::Sequence, com::renvonix::geometry::AngleUV, com::renvonix::geometry::AngleUV, boolean, boolean, boolean}, signature=(Lcom/renvonix/design/server/DesignMember;Lcom/fenvovio/jgl/Sequence;Lcom/renvonix/geometry/AngleUV;Lcom/renvonix/geometry/AngleUV;ZZZ)Lcom/fenvovio/jgl/HashMap;)
         * @com.jni.javaMethod(name=createExternalThreadsForMember, returnType=com::fenvovio::jgl::HashMap, returnArrayDimension=0, parameterTypes={com::renvonix::design::server::DesignMember, com::fenvovio::jgl::Sequence, com::renvonix::geometry::AngleUV, com::renvonix::geometry::AngleUV, boolean, boolean, boolean}, signature=(Lcom/renvonix/design/server/DesignMember;Lcom/fenvovio/jgl/Sequence;Lcom/renvonix/geometry/AngleUV;Lcom/renvonix/geometry/AngleUV;ZZZ)Lcom/fenvovio/jgl/HashMap;)
         * @com.jni.cliMethod(name=createExternalThreadsForMember, returnType=com::fenvovio::jgl::HashMap, returnArrayDimension=0, parameterTypes={com::renvonix::design::server::DesignMember, com::fenvovio::jgl::Sequence, com::renvonix::geometry::AngleUV, com::renvonix::geometry::AngleUV, boolean, boolean, boolean}, signature=(Lcom/renvonix/design/server/DesignMember;Lcom/fenvovio/jgl/Sequence;Lcom/renvonix/geometry/AngleUV;Lcom/renvonix/geometry/AngleUV;ZZZ)Lcom/fenvovio/jgl/HashMap;)
         */
        private global::com.fenvovio.jgl.HashMap createExternalThreadsForMember(global::com.renvonix.design.server.DesignMember designMember, global::com.fenvovio.jgl.Sequence faces, global::com.renvonix.geometry.AngleUV externalStartAngle, global::com.renvonix.geometry.AngleUV externalEmptyAngle, bool externalRunoutVisible, bool addThreadsToView, bool isVisible)
        {
            DrawingView api = this;
            com.renvonix.design.server.DesignPart dpOwner = null;
            java.lang.Integer parentConfigID = null;
            // threadPairMap keys are Pair(figure, holder) and its values are the face each figure
            // came from.
            ThreadFigureUV threadPair = null;
            com.renvonix.repository.RepositoryVersionReference version = null;
            com.fenvovio.jgl.HashMap threadPairMap = new com.fenvovio.jgl.HashMap();
            com.renvonix.utils.Guid memberGuid = com.renvonix.utils.Guid.NULL_GUID;
            com.renvonix.geometry.TransformXYZ projTransform = com.renvonix.geometry.TransformXYZ.IDENTITY_TRANSFORM;

            if (designMember != null)
            {
                com.fenvovio.jgl.Array backContainer = new com.fenvovio.jgl.Array();
                
                dpOwner = (com.renvonix.design.server.DesignPart)designMember.getPart(api.activeConfigurationID, backContainer);
                parentConfigID = (java.lang.Integer)backContainer.at(0);
                version = dpOwner.getOwner().getCurrentVersion();
                memberGuid = designMember.getGuid();
                projTransform = api.getProjectedMemberTransform(designMember);
            }
            else
            {
                version = api.getDesignVersion();
                dpOwner = (com.renvonix.design.server.DesignPart)api.getDesign();
                parentConfigID = api.activeConfigurationID;
            }

            DrawingView viewRef = api.getRootReferenceViewLocal();
            // The body is fetched before any early return because both face listing and topology
            // indexing depend on it.
            com.renvonix.topology.ISolidBody sbView = api.getSourceViewDesignSolidBody(viewRef, memberGuid);

            com.renvonix.design.server.DesignWorkspace dw = (com.renvonix.design.server.DesignWorkspace)dpOwner.getOwner();
            com.renvonix.topology.server.TopologyContext tc = dw.getTopologyContextForConfiguration(parentConfigID, false);
                        
            // The external thread stream is read only when this context has no external face table
            // yet.
            if (tc.getExternalThreadsFacesData(false) == null)
            {
                try
                {
                    System.Runtime.InteropServices.ComTypes.IStream externalThreadOpDataStream = api.getExternalThreadOpDataForVersion(version);

                    // A missing stream means the member has no external threads, so the empty map
                    // is returned.
                    if (externalThreadOpDataStream == null)
                        return threadPairMap; //an empty member

                    // The COM stream is copied into a managed MemoryStream so it can be released
                    // before the data is parsed.
                    com.ms.wfc.io.MemoryStream nStream = new com.ms.wfc.io.MemoryStream();
                    
                    com.renvonix.utils.FileHelper.copyIStreamToMemoryStream(externalThreadOpDataStream, nStream);

                    if (externalThreadOpDataStream != null)
                    {
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(externalThreadOpDataStream);
                        externalThreadOpDataStream = null;
                    }
                    
                    // set configuration selected for configuration dependent members
                    // so that the member occurance is set to selected configuration 
                    // instead of the active configurtion of the member
                    dpOwner.getExternalThreadOpDataFromStream(nStream, parentConfigID, true);
                }
                catch (global::System.Exception ex)
                {
                    // Read failures are logged and reported, and the member is treated as having
                    // no external threads.
                    java.lang.System.@out.println("FAILURE READING EXTERNAL_THREAD_OPERATIONS_DATA Stream - " + ex.Message);
                    // Any read or parse failure is printed, passed to the application's problem
                    // reporter, and treated as no external threads.
                    com.renvonix.utils.ApplicationContext.getSingleton().getProblemReporter().report(ex);
                    //that's okay, just means no tapped/holeOps exist on this part
                    return threadPairMap;
                }
            }

            // For each configuration the callout data holds a Pair whose first element is the
            // thread callout count.
            com.fenvovio.jgl.HashMap calloutData = tc.getExternalThreadsCalloutData(false);
            com.fenvovio.jgl.Pair calloutPair = (global::com.fenvovio.jgl.Pair)calloutData.get(parentConfigID);
            java.lang.Integer calloutCount = (java.lang.Integer)calloutPair.first;

            // A count of zero returns the empty map before any faces are scanned.
            if (calloutCount.intValue() == 0)
                return threadPairMap; //an empty member

            // A negative count marks cosmetic threads: their data is written into cosmStream and
            // parsed with the flag false, whereas the stored-stream read above passed true.
            if (calloutCount.intValue() < 0)
            {
                //there are cosmetic threads - read the data!
                com.ms.wfc.io.MemoryStream cosmStream = new com.ms.wfc.io.MemoryStream();
                dpOwner.getExternalCosmeticThreadOperationsDataForConfiguration(parentConfigID, cosmStream, false);
                dpOwner.getExternalThreadOpDataFromStream(cosmStream, parentConfigID, false);
            }

            // Faces to scan: the given faces, or else every face of the source body, or else
            // nothing.
            global::com.fenvovio.jgl.Sequence facesToTraverse = new global::com.fenvovio.jgl.Array();

            if (faces != null)
            {
                facesToTraverse = faces;
            }
            else if (sbView != null)
            {
                facesToTraverse = sbView.getFaces(false, false);
            }
            
            // Both tables are multimaps keyed by (configID, faceIndex), one holding general face
            // data and one holding cap-face data.
            global::com.fenvovio.jgl.HashMap ftd = tc.getExternalThreadsFacesData(false);
            global::com.fenvovio.jgl.HashMap ftcd = tc.getExternalThreadsCapFacesData(false);

            global::com.fenvovio.jgl.ForwardIterator facesIterator = facesToTraverse.start();
            while (!facesIterator.atEnd())
            {
                com.renvonix.topology.ITopologyObject facingIn
                    = (global::com.renvonix.topology.ITopologyObject)facesIterator.nextElement();

                // The faces passed in are also the ones iterated, so this filter drops only
                // elements that contains does not find.
                if (faces != null && !faces.contains(facingIn))
                {
                    continue; //we need to filter this guy
                }
                
                java.lang.Integer facingInIndex = new java.lang.Integer(
                    tc.findTopologyIndex(facingIn, sbView)
                );
                
                // The key order here is (configID, faceIndex), the reverse of the (stateID,
                // configID) key that the internal path uses.
                global::com.fenvovio.jgl.Pair threadKey = new global::com.fenvovio.jgl.Pair(
                    parentConfigID, facingInIndex
                );
                
                
                java.util.Enumeration externalThreadOps = null;
                // With explicit faces, cap-face entries are tried first, and the general table is
                // used only when the cap table has nothing for this key.
                if(faces != null) //cylinder usecase
                { 
                        // first lets see if this face has threads on it. - use the cap faces.
                        externalThreadOps = ftcd.values(threadKey);

                        if (!externalThreadOps.hasMoreElements())
                        { //if no threads there, lets get the normal data
                            externalThreadOps = ftd.values(threadKey);
                        }
                }
                else //cap faces is prefered
                {
                    // Without explicit faces, a single table is chosen by shouldUseCapFaceData for
                    // the workspace, with no fallback to the other.
                    global::com.fenvovio.jgl.HashMap threadDataMap = (api.shouldUseCapFaceData(dw)) ? ftcd : ftd;

                    externalThreadOps = threadDataMap.values(threadKey);
                }

                // values(threadKey) yields every thread info bag stored under the key, so a face
                // can carry several external threads.
                while (externalThreadOps.hasMoreElements())
                {
                    global::com.renvonix.design.server.ExternalCosmeticThreadInfoBag ectib
                        = (global::com.renvonix.design.server.ExternalCosmeticThreadInfoBag)externalThreadOps.nextElement();

                    global::com.fenvovio.jgl.HashMap threadFigures = api.getExternalThreadFigureForFace(
                        projTransform,
                        parentConfigID,
                        externalStartAngle,
                        externalEmptyAngle,
                        externalRunoutVisible,
                        ectib
                    );

                    // A null result yields no figures for this info bag.
                    if (threadFigures == null)
                        continue; //batch thread has only cosmetic details!

                    // Only the first entry of the returned map is read: its key is the sequence of
                    // figures and its value is the holder they all share.
                    global::com.fenvovio.jgl.Sequence allThreadFigures = (global::com.fenvovio.jgl.Sequence)threadFigures.begin().key();
                    global::com.renvonix.engineering.server.DecoratorPrimitiveHolder holder
                        = (global::com.renvonix.engineering.server.DecoratorPrimitiveHolder)threadFigures.begin().value();
                    
                    global::com.fenvovio.jgl.ForwardIterator thIt = allThreadFigures.start();
                    while (thIt.hasMoreElements())
                    {
                        ThreadFigureUV figure = (ThreadFigureUV)thIt.get();                        
                        // Each figure is paired with the shared holder and keyed to the same face,
                        // so one info bag can add several entries.
                        threadPairMap.add(new com.fenvovio.jgl.Pair(figure, holder), facingIn);
                        thIt.advance();
                    }
                }
            }

            if (addThreadsToView)
            {
                ThreadRepresentationOptions tro = api.getWorkspace().getThreadRepresentationOptions();
                // As with internal threads, a figure matching none of the three types keeps the
                // layer chosen for the previous figure, or 2 first.
                int externalLayerID = 2;//default - threads

                global::com.fenvovio.jgl.HashMapIterator hmI = threadPairMap.begin();
                while (!hmI.atEnd())
                {
                    com.fenvovio.jgl.Pair figureHolderPair = (com.fenvovio.jgl.Pair)hmI.key();
                    com.renvonix.topology.ITopologyObject faceObject = (com.renvonix.topology.ITopologyObject)hmI.value();
                    ThreadFigureUV figure = (ThreadFigureUV)figureHolderPair.first;
                    com.renvonix.engineering.server.DecoratorPrimitiveHolder holder = (com.renvonix.engineering.server.DecoratorPrimitiveHolder)figureHolderPair.second;
                    
                    if (figure is ThreadFigureRadialUV)
                    {
                        externalLayerID = tro.externalMinorDiaRadialLayerID;
                    }
                    else if (figure is ThreadFigureAxialUV)
                    {
                        externalLayerID = tro.externalMinorDiaAxialLayerID;
                    }
                    else if (figure is ThreadFigureEndUV)
                    {
                        externalLayerID = tro.externalThreadEndLayerID;
                    }
                    
                    // Unlike internal threads, the holder is passed along and visibility comes
                    // from the isVisible argument.
                    com.renvonix.engineering.server.DecoratorPrimitive dp
                        = new com.renvonix.engineering.server.DecoratorPrimitive(
                            api.newTopologyTargetProxy(designMember, faceObject),
                            figure,
                            holder, //want a threadFigureHolder.
                            new com.renvonix.engineering.EntityHeaderProperties(externalLayerID, null),
                            isVisible /*should hide this guy if member invisible*/
                        );

                    dp.setClipperSet(api.getBoundaryClipperSet());
                    api.getBlockDefinitionLocal().addDecoratorPrimitive(dp);

                    hmI.advance();
                }
            }

            // rootStorage is released only at the normal end; the early returns above leave the
            // field as it is.
            if (rootStorage != null)
            {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(rootStorage);
                rootStorage = null;
            }

            return threadPairMap;
        }

        /**
         * @com.jni.javaMethod(name=duplicate, returnType=com::fenvovio::jgl::Sequence, returnArrayDimension=0, parameterTypes={com.fenvovio.jgl.Sequence}, signature=(Lcom/fenvovio/jgl/Sequence;)Lcom/fenvovio/jgl/Sequence;)
         * @com.jni.cliMethod(name=duplicate, returnType=com::fenvovio::jgl::Sequence, returnArrayDimension=0, parameterTypes={com.fenvovio.jgl.Sequence}, signature=(Lcom/fenvovio/jgl/Sequence;)Lcom/fenvovio/jgl/Sequence;)
         */
        private com.fenvovio.jgl.Sequence duplicate(com.fenvovio.jgl.Sequence availableDimensions)
        {
            //make a duplicate copy of the array available.
            com.fenvovio.jgl.Sequence duplicateList = new com.fenvovio.jgl.Array();

            // The new Array holds the same element references in the same order, so removing from
            // one list leaves the other intact.
            int size = availableDimensions.size();
            for (int i = 0; i < size; i++)
            {
                duplicateList.add(availableDimensions.at(i));
            }
            return duplicateList;
        }

        /**
         * @com.jni.javaMethod(name=filterMovedDimension, returnType=void, returnArrayDimension=0, parameterTypes={com.renvonix.geometry.PointUV, com.fenvovio.jgl.Sequence}, signature=(Lcom/renvonix/geometry/PointUV;Lcom/fenvovio/jgl/Sequence;)V)
         * @com.jni.cliMethod(name=filterMovedDimension, returnType=void, returnArrayDimension=0, parameterTypes={com.renvonix.geometry.PointUV, com.fenvovio.jgl.Sequence}, signature=(Lcom/renvonix/geometry/PointUV;Lcom/fenvovio/jgl/Sequence;)V)
         */
        private void filterMovedDimension(com.renvonix.geometry.PointUV originalTextPoint, com.fenvovio.jgl.Sequence availableDimensions)
        {
            DrawingView api = this;
            // The loop walks an unchanged copy so i stays stable while entries are removed from
            // availableDimensions. Each removal shifts later entries left by one, and removedIndex
            // corrects for that. For [A, B, C, D] where only B's text point matches: A is removed
            // at 0, B is kept, C is removed at 2-1=1 and D at 3-2=1, leaving [B].
            com.fenvovio.jgl.Sequence duplicateCopy = api.duplicate(availableDimensions);
            int removedIndex = 0;

            //now remove the moved one.
            int size = duplicateCopy.size();

            for (int i = 0; i < size; i++)
            {
                // Each element is a Pair whose first item is the DimensionUV; only entries whose
                // text point equals originalTextPoint survive.
                com.renvonix.engineering.DimensionUV dim = (com.renvonix.engineering.DimensionUV)((com.fenvovio.jgl.Pair)duplicateCopy.at(i)).first;
                com.renvonix.geometry.PointUV tPoint = dim.getTextPoint();

                if (!originalTextPoint.Equals(tPoint))
                {
                    ((com.fenvovio.jgl.Array)availableDimensions).remove(i - removedIndex);
                    removedIndex++;
                    //we are safe since we are removing from the left!
                }
            }
        }

        /**
         * @com.jni.javaMethod(name=findBendFaceForEdge, returnType=com::renvonix::topology::IFace, returnArrayDimension=0, parameterTypes={com.renvonix.topology.IEdge}, signature=(Lcom/renvonix/topology/IEdge;)Lcom/renvonix/topology/IFace;)
         * @com.jni.cliMethod(name=findBendFaceForEdge, returnType=com::renvonix::topology::IFace, returnArrayDimension=0, parameterTypes={com.renvonix.topology.IEdge}, signature=(Lcom/renvonix/topology/IEdge;)Lcom/renvonix/topology/IFace;)
         */
        private global::com.renvonix.topology.IFace findBendFaceForEdge(global::com.renvonix.topology.IEdge edgeTarget)
        {
            com.fenvovio.jgl.Sequence possibleFaces = edgeTarget.getFaces();
            global::com.fenvovio.jgl.ForwardIterator ffi = possibleFaces.start();
            // Returns the first face adjacent to the edge that lies on a bend, in the edge's face
            // order, or null if none does.
            while (ffi.hasMoreElements())
            {
                global::com.renvonix.topology.IFace face = (global::com.renvonix.topology.IFace)ffi.nextElement();
                if (face.isOnBend())
                {
                    return face; //for decoratorPrimitiveSLSDBs
                }
            }
            return null;
        }

        /**
         * @com.jni.javaMethod(name=findCylindricalFaceForEdge, returnType=com::renvonix::topology::IFace, returnArrayDimension=0, parameterTypes={com::renvonix::topology::IEdge,com::renvonix::topology::IFace}, signature=(Lcom/renvonix/topology/IEdge;Lcom/renvonix/topology/IFace;)Lcom/renvonix/topology/IFace;)
         * @com.jni.cliMethod(name=findCylindricalFaceForEdge, returnType=com::renvonix::topology::IFace, returnArrayDimension=0, parameterTypes={com::renvonix::topology::IEdge,com::renvonix::topology::IFace}, signature=(Lcom/renvonix/topology/IEdge;Lcom/renvonix/topology/IFace;)Lcom/renvonix/topology/IFace;)
         */
        private global::com.renvonix.topology.IFace findCylindricalFaceForEdge(com.renvonix.topology.IEdge targetEdge, com.renvonix.topology.IFace targetFace)
        {
            com.renvonix.geometry.FigureUV cylindricalFigure = null;

            // A given face is returned unchecked; the edge is scanned only when no face is
            // supplied.
            if (targetFace != null)
            {
                return targetFace;
            }
            else
            {
                //either pick the targetFace or cycle through all faces.
                com.fenvovio.jgl.Sequence possibleFaces = targetEdge.getFaces();
                global::com.renvonix.topology.IFace face = null;
                global::com.fenvovio.jgl.ForwardIterator it = possibleFaces.start();
                // Returns the first adjacent face that has a symmetry axis, or null when no
                // adjacent face has one.
                while (!it.atEnd())
                {
                    face = (com.renvonix.topology.IFace)it.nextElement();
                    if (face.hasSymmetryAxis())
                    {
                        return face;
                    }
                }
                return null;
            }
        }

        /**
         * @com.jni.javaMethod(name=findDesignMember, returnType=com::renvonix::design::server::DesignMember, returnArrayDimension=0, parameterTypes={com::renvonix::utils::Guid}, signature=(Lcom/renvonix/utils/Guid;)Lcom/renvonix/design/server/DesignMember;)
         * @com.jni.cliMethod(name=findDesignMember, returnType=com::renvonix::design::server::DesignMember, returnArrayDimension=0, parameterTypes={com::renvonix::utils::Guid}, signature=(Lcom/renvonix/utils/Guid;)Lcom/renvonix/design/server/DesignMember;)
         */
        private com.renvonix.design.server.DesignMember findDesignMember(com.renvonix.utils.Guid memberGuid)
        {
            com.renvonix.design.IDesign design = getDesign();
            // The design is narrowed to its server-side object; a null design leaves sDesign null
            // and the method returns null.
            com.renvonix.design.server.Design sDesign = ((design == null) ? null :
                    (com.renvonix.design.server.Design)com.renvonix.net.Orb.getSingleton().narrow(design));

            com.renvonix.design.server.DesignMember memberFound = null;
            com.renvonix.design.IDesignMember tMemberFound = null;

            // A member is found only when the design is an assembly and the GUID is non-null, so a
            // part design always yields null here.
            if (sDesign != null && memberGuid != null && sDesign is com.renvonix.design.server.DesignAssembly)
            {
                tMemberFound = ((com.renvonix.design.IDesignAssembly)design).getMemberByGuid(memberGuid, true);
                memberFound = (com.renvonix.design.server.DesignMember)com.renvonix.net.Orb.getSingleton().narrow(tMemberFound);
            }

            return memberFound;
        }

        /**
         * @com.jni.javaMethod(name=findHoleFaceForEdge, returnType=com::renvonix::topology::IFace, returnArrayDimension=0, parameterTypes={com::renvonix::topology::IEdge, com::renvonix::topology::IFace, com::renvonix::utils::Guid}, signature=(Lcom/renvonix/topology/IEdge;Lcom/renvonix/topology/IFace;Lcom/renvonix/utils/Guid;)Lcom/renvonix/topology/IFace;)
         * @com.jni.cliMethod(name=findHoleFaceForEdge, returnType=com::renvonix::topology::IFace, returnArrayDimension=0, parameterTypes={com::renvonix::topology::IEdge, com::renvonix::topology::IFace, com::renvonix::utils::Guid}, signature=(Lcom/renvonix/topology/IEdge;Lcom/renvonix/topology/IFace;Lcom/renvonix/utils/Guid;)Lcom/renvonix/topology/IFace;)
         */
        private global::com.renvonix.topology.IFace findHoleFaceForEdge(com.renvonix.topology.IEdge edgeTarget, com.renvonix.topology.IFace faceTarget, com.renvonix.utils.Guid sourceMemberGuid)
        {
            DrawingView api = this;
            com.renvonix.design.server.Design sDesign = (com.renvonix.design.server.Design)com.renvonix.net.Orb.getSingleton().narrow(api.getDesign());
            com.renvonix.topology.IFace fTarget = faceTarget;
            java.lang.Integer threadStateID = new java.lang.Integer(0);
            java.lang.Integer parentConfigID;

            com.renvonix.design.server.DesignPart dpOwner = null;
            com.renvonix.repository.RepositoryVersionReference version = null;
            com.renvonix.topology.ISolidBody sbView = null;

            // When no member is found, the view's own design, active configuration and design
            // version are used, and memberFound stays null for the operation lookups below.
            com.renvonix.design.server.DesignMember memberFound = api.findDesignMember(sourceMemberGuid);

            if (memberFound != null)
            {
                com.fenvovio.jgl.Array backContainer = new com.fenvovio.jgl.Array();
                dpOwner = (com.renvonix.design.server.DesignPart)memberFound.getPart(api.activeConfigurationID, backContainer);
                parentConfigID = (java.lang.Integer)backContainer.at(0);
                version = dpOwner.getOwner().getCurrentVersion();
            }
            else
            {
                dpOwner = (com.renvonix.design.server.DesignPart)api.getDesign();
                parentConfigID = api.activeConfigurationID;
                version = api.getDesignVersion();
            }

            com.renvonix.design.server.DesignWorkspace dw = (com.renvonix.design.server.DesignWorkspace)dpOwner.getOwner();
            com.renvonix.topology.server.TopologyContext tc = dw.getTopologyContextForConfiguration(parentConfigID, false);
            bool isLocalHandling = false;
            // Local handling is chosen by the same rules as for internal threads: no hole stream,
            // or a negative hole-face count for the configuration.
            System.Runtime.InteropServices.ComTypes.IStream holeOpData = (api.isViewOfDesignPart()) ? null : api.getHoleOpDataForVersion(version);

            if (holeOpData != null)
            {
                if (!tc.getThreadDataRead()) //by this time if this is a view, this data is populated
                {
                    dpOwner.getHoleOpDataFromStream(holeOpData, parentConfigID);
                }
                java.lang.Integer holeFaces = (java.lang.Integer)tc.getNoOfHoleFaces().get(parentConfigID);
                if (holeFaces != null && holeFaces.intValue() < 0)
                    isLocalHandling = true; //bad member in assembly!
            }
            else
            {
                isLocalHandling = true;
            }

            if (isLocalHandling)
            {
                //get the part and update the TC!
                global::com.renvonix.design.IDesignSession session = api.getWorkspace().getDesignSessionForVersion(version, true);
                // Loading the full workspace lets getHoleOperation query the live operations on
                // the local path.
                session.loadFullWorkspace();
            }
            else
            {
                DrawingView viewRef = api.getRootReferenceViewLocal();
                // The source body is needed only on the cached path, where isMajorFaceForOperation
                // resolves faces against it.
                sbView = api.getSourceViewDesignSolidBody(viewRef, sourceMemberGuid);
            }

            if (fTarget == null)
            {
                // Without a target face, the edge's faces are scanned and the first that has a
                // hole operation (local) or is a major face for an operation (cached) wins.
                com.fenvovio.jgl.Sequence faceSequence = edgeTarget.getFaces();
                global::com.fenvovio.jgl.ForwardIterator fi = faceSequence.start();
                while (!fi.atEnd())
                {
                    fTarget = (global::com.renvonix.topology.IFace)fi.nextElement();
                    if ((isLocalHandling && api.getHoleOperation(fTarget, memberFound) != null)
                    || (!isLocalHandling && api.isMajorFaceForOperation(tc, fTarget, sbView, parentConfigID)))
                    {
                        break; //found the face that is required.
                    }
                    // fTarget is reset after every miss, so it is null when no adjacent face
                    // qualifies.
                    fTarget = null; //the first is not open since it has threads.
                }
            }
            else
            {
                // A given face is checked instead: it is kept only if it has a hole operation
                // (local) or its state ID is in the context's state IDs (cached).
                threadStateID = new java.lang.Integer(fTarget.getStateID(false));

                if ((isLocalHandling && api.getHoleOperation(fTarget, memberFound) == null)
                || (!isLocalHandling && !tc.getStateIDs().contains(threadStateID)))
                {
                    fTarget = null;
                }
            }

            // Both the hole stream and rootStorage are released before the face is returned.
            if (holeOpData != null)
            {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(holeOpData);
                holeOpData = null;
            }

            if (rootStorage != null)
            {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(rootStorage);
                rootStorage = null;
            }

            return fTarget;
        }

        /**
         * @com.jni.javaMethod(name=findTappedFaceForEdge, returnType=com::renvonix::topology::IFace, returnArrayDimension=0, parameterTypes={com::renvonix::topology::IEdge, com::renvonix::topology::IFace, com::renvonix::utils::Guid}, signature=(Lcom/renvonix/topology/IEdge;Lcom/renvonix/topology/IFace;Lcom/renvonix/utils/Guid;)Lcom/renvonix/topology/IFace;)
         * @com.jni.cliMethod(name=findTappedFaceForEdge, returnType=com::renvonix::topology::IFace, returnArrayDimension=0, parameterTypes={com::renvonix::topology::IEdge, com::renvonix::topology::IFace, com::renvonix::utils::Guid}, signature=(Lcom/renvonix/topology/IEdge;Lcom/renvonix/topology/IFace;Lcom/renvonix/utils/Guid;)Lcom/renvonix/topology/IFace;)
         */
        private global::com.renvonix.topology.IFace findTappedFaceForEdge(com.renvonix.topology.IEdge edgeTarget, com.renvonix.topology.IFace faceTarget, com.renvonix.utils.Guid sourceMemberGuid)
        {
            DrawingView api = this;
            com.renvonix.design.server.Design sDesign = (com.renvonix.design.server.Design)com.renvonix.net.Orb.getSingleton().narrow(api.getDesign());
            com.renvonix.topology.IFace fTarget = faceTarget;
            java.lang.Integer threadStateID;
            java.lang.Integer parentConfigID;

            com.renvonix.design.server.DesignPart dpOwner = null;
            com.renvonix.repository.RepositoryVersionReference version = null;
            com.renvonix.topology.ISolidBody sbView = null;

            // Resolution of member, part, configuration, version and handling mode matches the
            // hole-face lookup; only the operation test differs.
            com.renvonix.design.server.DesignMember memberFound = api.findDesignMember(sourceMemberGuid);

            if (memberFound != null)
            {
                com.fenvovio.jgl.Array backContainer = new com.fenvovio.jgl.Array();
                dpOwner = (com.renvonix.design.server.DesignPart)memberFound.getPart(api.activeConfigurationID, backContainer);
                parentConfigID = (java.lang.Integer)backContainer.at(0);
                version = dpOwner.getOwner().getCurrentVersion();
            }
            else
            {
                dpOwner = (com.renvonix.design.server.DesignPart)api.getDesign();
                parentConfigID = api.activeConfigurationID;
                version = api.getDesignVersion();
            }

            com.renvonix.design.server.DesignWorkspace dw = (com.renvonix.design.server.DesignWorkspace)dpOwner.getOwner();
            com.renvonix.topology.server.TopologyContext tc = dw.getTopologyContextForConfiguration(parentConfigID, false);
            bool isLocalHandling = false;
            System.Runtime.InteropServices.ComTypes.IStream holeOpData = (api.isViewOfDesignPart()) ? null : api.getHoleOpDataForVersion(version);

            if (holeOpData != null)
            {
                if (!tc.getThreadDataRead()) //by this time if this is a view, this data is populated
                {
                    dpOwner.getHoleOpDataFromStream(holeOpData, parentConfigID);
                }
                java.lang.Integer holeFaces = (java.lang.Integer)tc.getNoOfHoleFaces().get(parentConfigID);
                if (holeFaces != null && holeFaces.intValue() < 0)
                    isLocalHandling = true; //bad member in assembly!
            }
            else
            {
                isLocalHandling = true;
            }

            if (isLocalHandling)
            {
                //get the part and update the TC!
                global::com.renvonix.design.IDesignSession session = api.getWorkspace().getDesignSessionForVersion(version, true);
                session.loadFullWorkspace();
            }
            else
            {
                DrawingView viewRef = api.getRootReferenceViewLocal();
                sbView = api.getSourceViewDesignSolidBody(viewRef, sourceMemberGuid);
            }

            if (fTarget == null)
            {
                com.fenvovio.jgl.Sequence faceSequence = edgeTarget.getFaces();
                global::com.fenvovio.jgl.ForwardIterator fi = faceSequence.start();
                while (!fi.atEnd())
                {
                    fTarget = (global::com.renvonix.topology.IFace)fi.nextElement();
                    // The first adjacent face that has a tapped operation (local) or is a major
                    // face for an operation (cached) is chosen.
                    if ((isLocalHandling && (api.getTappedOperation(fTarget, memberFound)) != null)
                    || (!isLocalHandling && api.isMajorFaceForOperation(tc, fTarget, sbView, parentConfigID)))
                    {
                        break; //found the face that is required.
                    }
                    fTarget = null; //the first is not open since it has threads.
                }
            }
            else
            {
                // A given face survives only if getTappedOperation finds an operation on it
                // (local) or its state ID is known to the context (cached).
                threadStateID = new java.lang.Integer(fTarget.getStateID(false));

                if ((isLocalHandling && api.getTappedOperation(fTarget, memberFound) == null)
                || (!isLocalHandling && !tc.getStateIDs().contains(threadStateID)))
                {
                    fTarget = null;
                }
            }

            if (holeOpData != null)
            {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(holeOpData);
                holeOpData = null;
            }

            // rootStorage is released and cleared before returning the chosen face, which may be
            // null.
            if (rootStorage != null)
            {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(rootStorage);
                rootStorage = null;
            }

            return fTarget;
        }
    }
}
