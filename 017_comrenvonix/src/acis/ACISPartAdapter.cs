using com.fenvovio.jgl;
using com.renvonix.design.server;
using com.renvonix.topology;
using com.renvonix.topology.server;
using ACISUTILSLib;
using SMACISCONTEXTSERVERLib;

namespace com.renvonix.acis
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// The topology context of one workspace: adapts a part of the ACIS kernel (IACISPart) to
    /// TopologyContext, keeps one adapter per kernel handle so that repeated lookups answer the
    /// same object, and numbers the states that its transactions close.
    /// </summary>
    [Serializable]
    public class ACISPartAdapter : TopologyContext
    {
        [NonSerialized]
        private IACISPart part;
        [NonSerialized]
        private Dictionary<int, ACISFaceAdapter> faces = new Dictionary<int, ACISFaceAdapter>();
        [NonSerialized]
        private Dictionary<int, ACISEdgeAdapter> edges = new Dictionary<int, ACISEdgeAdapter>();
        [NonSerialized]
        private Dictionary<int, ACISVertexAdapter> vertices = new Dictionary<int, ACISVertexAdapter>();
        [NonSerialized]
        private Dictionary<int, ACISBodyAdapter> bodies = new Dictionary<int, ACISBodyAdapter>();
        [NonSerialized]
        private Dictionary<int, ACISSurfaceBodyAdapter> surfaceBodies = new Dictionary<int, ACISSurfaceBodyAdapter>();
        [NonSerialized]
        private Dictionary<int, ACISShellAdapter> shells = new Dictionary<int, ACISShellAdapter>();
        [NonSerialized]
        private Dictionary<int, ACISLumpAdapter> lumps = new Dictionary<int, ACISLumpAdapter>();
        [NonSerialized]
        private Dictionary<int, ACISLoopAdapter> loops = new Dictionary<int, ACISLoopAdapter>();
        [NonSerialized]
        private Dictionary<int, ACISCoEdgeAdapter> coedges = new Dictionary<int, ACISCoEdgeAdapter>();
        [NonSerialized]
        private Dictionary<int, ACISState> states = new Dictionary<int, ACISState>();
        [NonSerialized]
        private ACISState currentState;
        [NonSerialized]
        private ACISTransaction activeTransaction;
        private int lastStateID;
        private int renvonixMeshFactoryHandle;
        private Sequence attributeTable;
        private string readFileVersion;
        private com.fenvovio.jgl.HashMap noOfHoleFaces = new com.fenvovio.jgl.HashMap();
        private com.fenvovio.jgl.HashMap faceIndices = new com.fenvovio.jgl.HashMap();
        private com.fenvovio.jgl.HashMap depthPoints = new com.fenvovio.jgl.HashMap();
        private com.fenvovio.jgl.HashMap nodeCentroids = new com.fenvovio.jgl.HashMap();
        private com.fenvovio.jgl.HashMap nodeIndices = new com.fenvovio.jgl.HashMap();
        private com.fenvovio.jgl.HashMap holeDepths = new com.fenvovio.jgl.HashMap();
        private com.fenvovio.jgl.HashMap originalStateIDs = new com.fenvovio.jgl.HashMap();
        private com.fenvovio.jgl.HashMap patternTransforms = new com.fenvovio.jgl.HashMap();
        private Sequence holeDatas = new com.fenvovio.jgl.Array();
        private Sequence threadDatas = new com.fenvovio.jgl.Array();
        private bool threadDataRead;
        private com.fenvovio.jgl.HashMap externalThreadsCapFacesData;
        private com.fenvovio.jgl.HashMap externalThreadsCapMajorFacesData;
        private com.fenvovio.jgl.HashMap externalThreadsFacesData;
        private com.fenvovio.jgl.HashMap externalThreadsMajorFacesData;
        private com.fenvovio.jgl.HashMap externalThreadsMajorEdgesData;
        private com.fenvovio.jgl.HashMap externalThreadsCalloutData;

        public ACISPartAdapter(IACISPart part)
        {
            this.part = part;
        }

        public virtual IACISPart getPart()
        {
            return part;
        }

        public virtual ISMACISContext getSheetMetalContext()
        {
            return ACISPackage.getSingleton().getSheetMetalContext();
        }

        public virtual int getRenvonixMeshFactoryHandle()
        {
            return renvonixMeshFactoryHandle;
        }

        public virtual ACISFaceAdapter findFace(int face) { return find(faces, face); }
        public virtual void addFace(ACISFaceAdapter face) { faces[face.GetHashCode()] = face; }
        public virtual ACISEdgeAdapter findEdge(int edge) { return find(edges, edge); }
        public virtual void addEdge(ACISEdgeAdapter edge) { edges[edge.GetHashCode()] = edge; }
        public virtual ACISVertexAdapter findVertex(int vertex) { return find(vertices, vertex); }
        public virtual void addVertex(ACISVertexAdapter vertex) { vertices[vertex.GetHashCode()] = vertex; }
        public virtual ACISBodyAdapter findBody(int body) { return find(bodies, body); }
        public virtual void addBody(ACISBodyAdapter body) { bodies[body.GetHashCode()] = body; }
        public virtual ACISSurfaceBodyAdapter findSurfaceBody(int surfaceBody) { return find(surfaceBodies, surfaceBody); }
        public virtual void addSurfaceBody(ACISSurfaceBodyAdapter surfaceBody) { surfaceBodies[surfaceBody.GetHashCode()] = surfaceBody; }
        public virtual ACISShellAdapter findShell(int shell) { return find(shells, shell); }
        public virtual void addShell(ACISShellAdapter shell) { shells[shell.GetHashCode()] = shell; }
        public virtual ACISLumpAdapter findLump(int lump) { return find(lumps, lump); }
        public virtual void addLump(ACISLumpAdapter lump) { lumps[lump.GetHashCode()] = lump; }
        public virtual ACISLoopAdapter findLoop(int loop) { return find(loops, loop); }
        public virtual void addLoop(ACISLoopAdapter loop) { loops[loop.GetHashCode()] = loop; }
        public virtual ACISCoEdgeAdapter findCoedge(int coedge) { return find(coedges, coedge); }
        public virtual void addCoedge(ACISCoEdgeAdapter coedge) { coedges[coedge.GetHashCode()] = coedge; }

        private static T find<T>(Dictionary<int, T> adapters, int handle) where T : class
        {
            T adapter;
            adapters.TryGetValue(handle, out adapter);
            return adapter;
        }

        /// <summary>The body's handle changed: its adapter is found under the new one.</summary>
        public virtual void replaceBodyHandle(int oldHandle, ACISBodyAdapter body)
        {
            bodies.Remove(oldHandle);
            addBody(body);
        }

        /// <summary>
        /// The faces of the body created by the given thread states, each kind in its own sequence
        /// (the faces of the chamfer-creating states first).
        /// </summary>
        public virtual Sequence getExternalCosmeticThreadTopology(ACISBodyAdapter body, Sequence chamferCreatingStateIds, Sequence chamferCreatingThreadInfoBags, Sequence nonChamferCreatingStateIds, Sequence nonChamferCreatingThreadInfoBags)
        {
            Sequence result = new com.fenvovio.jgl.Array();
            result.add(body.getFacesForStateIDs(chamferCreatingStateIds));
            result.add(body.getFacesForStateIDs(nonChamferCreatingStateIds));
            return result;
        }

        public override void clearTopologyLookupCache()
        {
            faces.Clear(); edges.Clear(); vertices.Clear(); bodies.Clear(); surfaceBodies.Clear(); shells.Clear(); lumps.Clear(); loops.Clear(); coedges.Clear();
        }

        public override void clearProjection(com.renvonix.drawing.IDrawingView drawingView)
        {
            
        }

        public override void clearSectionBodies(TopologyContainer __sectionBodyContainer, Sequence __sectionBodies)
        {
            
        }

        public override ISolidBody constructSolidBody(int __lumpHandle)
        {
            return null;
        }

        public override int countObjects()
        {
            return bodies.Count + surfaceBodies.Count + faces.Count + edges.Count + vertices.Count;
        }

        public override void deleteEntityWithNoHistory(ITopologyObject __entity, int __entityHistoryHandle)
        {
            
        }

        public override int findTopologyIndex(ITopologyObject __topology, ISolidBody __findInBody)
        {
            return 0;
        }

        public override IEdge findTopologyEdge(int __edgeIndex, ISolidBody __findInBody)
        {
            return null;
        }

        public override IFace findTopologyFace(int __faceIndex, ISolidBody __findInBody)
        {
            return null;
        }

        public override IVertex findTopologyVertex(int __vertexIndex, ISolidBody __findInBody)
        {
            return null;
        }

        public override ITopologyObject findTopologyObject(String __autograph, ISolidBody __findInBody)
        {
            return findEntityFromBody(__autograph, __findInBody);
        }

        public override TopologyContainer getAll()
        {
            TopologyContainer all = newContainer();
            foreach (ACISBodyAdapter body in new System.Collections.Generic.List<ACISBodyAdapter>(bodies.Values))
            {
                all.add(body);
            }
            return all;
        }

        public override Sequence getAttributeTable()
        {
            return attributeTable;
        }

        public override DesignMember findMember(com.renvonix.utils.Guid __guid)
        {
            return null;
        }

        public override int getCurrentVersion(int[] __minorVersion)
        {
            if (__minorVersion != null && __minorVersion.Length > 0)
            {
                __minorVersion[0] = 0;
            }
            return currentState != null ? currentState.getID() : 0;
        }

        public override TopologyState getCurrentState()
        {
            return currentState;
        }

        public override TopologyState getStateForID(int __stateID)
        {
            ACISState state;
            states.TryGetValue(__stateID, out state);
            return state;
        }

        public override MassProperties getMassProperties(Sequence __solidBodies, double __accuracy, Sequence __transforms, double[] __densities)
        {
            return null;
        }

        /// <summary>
        /// The plainest projection (no hidden-line removal, no silhouettes): each model edge of each body whose ends
        /// the kernel gives, carried by its body's transform and mapped onto the projection plane, as one visible line
        /// segment, its topology index being its place in the body's edges; an edge seen end-on is left out.
        /// </summary>
        public override ProjectionContext getProjection(Sequence __solidBodies, Sequence __transforms, Sequence __members, bool __needOccluded, com.renvonix.geometry.PointXYZ __eyePosition, com.renvonix.geometry.PointXYZ __targetPosition, bool __needPerspective, bool __needHiddenLines, bool __needTangentEdges, com.renvonix.geometry.PlaneXYZ __projectionPlane, Sequence __edgeSet, Sequence __vertexSet, bool __inSeparateThread, com.renvonix.utils.IBusyBodyContextObject __busyBodyContextObject)
        {
            TopologyContainer projectionBodies = newContainer();
            for (int b = 0; b < __solidBodies.size(); b++)
            {
                ISolidBody body = (ISolidBody) __solidBodies.at(b);
                com.renvonix.geometry.TransformXYZ transform = (com.renvonix.geometry.TransformXYZ) __transforms.at(b);
                com.renvonix.utils.Guid memberGuid = __members == null || __members.at(b) == null ? null : ((DesignMember) __members.at(b)).getGuid();
                projectionBodies.add(body);
                Sequence edges = body.getEdges();
                for (int i = 0; i < edges.size(); i++)
                {
                    IEdge edge = (IEdge) edges.at(i);
                    if (edge.getStartPoint() == null || edge.getEndPoint() == null)
                        continue;
                    com.renvonix.geometry.PointXYZ start = transform.transform(edge.getStartPoint()), end = transform.transform(edge.getEndPoint());
                    com.renvonix.geometry.PointUV startUV = __projectionPlane.mapXYZtoUV(start), endUV = __projectionPlane.mapXYZtoUV(end);
                    if (startUV.equals(endUV, 1E-09))
                        continue;
                    com.renvonix.drawing.server.ProjectedEdge projected = HLMProjectedEdgeFactory.getSingleton().getProjectedEdge(memberGuid, false, false, i, -1, -1, -1);
                    projected.setSegments(new com.fenvovio.jgl.Array(1, new com.renvonix.drawing.server.ProjectedSegment(new com.renvonix.geometry.LineUV(startUV, endUV), start, end, 0, 1, -1)));
                    __edgeSet.add(projected);
                }
            }
            return new ProjectionContext(0, projectionBodies);
        }

        public override ProjectionContext getSectionProjection(Sequence __solidBodies, Sequence __bodyTransforms, Sequence __members, Sequence __uncutMembers, java.lang.Integer __configurationID, com.renvonix.geometry.TransformXYZ __viewTransform, int __reasonForCallIndicator, bool __needOccluded, IWire __wire, com.renvonix.geometry.VectorXYZ __viewDirection, com.renvonix.geometry.VectorXYZ __sectionDirection, bool __needHiddenLines, bool __needTangentEdges, com.renvonix.geometry.PlaneXYZ __projectionPlane, Sequence __edgeSet, Sequence __vertexSet, bool __inSeparateThread, com.fenvovio.jgl.HashMap __memberOutlineSegmentMap)
        {
            return null;
        }

        public override bool generateAssemblyBooleanFiles(Sequence __blankBodies, Sequence __blankTransforms, Sequence __toolBodies, Sequence __toolTransforms, Sequence __fileNames, bool __joinBlanks)
        {
            return false;
        }

        /// <summary>The face (type 3) or edge (type 4, as the light workspace asks) of this context's bodies with that persistent ID; null when none has it.</summary>
        public override ITopologyObject getTopologyFromPersistentID(int __topologyType, int __persistentID)
        {
            foreach (ACISBodyAdapter body in new List<ACISBodyAdapter>(bodies.Values))
            {
                ITopologyObject topology = findTopology(__topologyType == 3 ? body.getFaces() : body.getEdges(), t => t.getPersistentID() == __persistentID);
                if (topology != null)
                    return topology;
            }
            return null;
        }

        public override ITopologyObject[] getTopologyOrderedByPersistentID(ISolidBody __targetBody)
        {
            return null;
        }

        public override Object getHatchFigures(TopologyContainer __sectionBodiesContainer, com.renvonix.geometry.VectorXYZ __viewDirection, com.renvonix.geometry.PlaneXYZ __projectionPlane, bool __getMemberInfo)
        {
            return null;
        }

        public override bool isEmpty()
        {
            return countObjects() == 0;
        }

        public override bool hasActiveTransaction()
        {
            return activeTransaction != null && activeTransaction.isActive();
        }

        public override TopologyContainer newContainer()
        {
            return ACISEntityListFactory.getSingleton().newInstance(this);
        }

        public override TopologyTransaction openPermanentStateTransaction(com.renvonix.utils.ProductVersion __stateVersion)
        {
            return openTransaction(0, __stateVersion);
        }

        public override TopologyTransaction openTransaction(int __stateID, com.renvonix.utils.ProductVersion __stateVersion)
        {
            activeTransaction = new ACISTransaction(this, __stateID);
            return activeTransaction;
        }

        public override Sequence restoreFromFile(String __filename, bool __textMode, bool __withHistory, Sequence __stateIDs, bool __restoreAutographTables)
        {
            return restoreFromFile(__filename, __textMode, __withHistory, __stateIDs, __restoreAutographTables, false, null, null, false);
        }

        /// <summary>
        /// Reads the bodies that saveToFile wrote into this part and closes one state for each
        /// requested state ID (a state with a new ID when none is given); answers those states in order.
        /// </summary>
        public override Sequence restoreFromFile(String __filename, bool __textMode, bool __withHistory, Sequence __stateIDs, bool __restoreAutographTables, bool __restoreSurfaces, Design __design, java.lang.Integer __configID, bool __restoreAutographTablesFromSurface)
        {
            TopologyContainer restored = newContainer();
            restored.restoreFromSATFile(__filename, __textMode, true, this);
            for (int i = 0; i < restored.countContents(); i++)
            {
                ACISBodyAdapter.newInstance(this, restored.get(i).GetHashCode());
            }
            Sequence result = new com.fenvovio.jgl.Array();
            int count = __stateIDs == null || __stateIDs.size() == 0 ? 1 : __stateIDs.size();
            for (int i = 0; i < count; i++)
            {
                int stateID = __stateIDs != null && __stateIDs.size() > i ? ((java.lang.Integer) __stateIDs.at(i)).intValue() : 0;
                result.add(openTransaction(stateID, null).close());
            }
            return result;
        }

        public override int rollToState(TopologyState __state)
        {
            currentState = (ACISState) __state;
            return currentState != null ? currentState.getID() : 0;
        }

        public override void saveAutographTablesToFile(String __filename)
        {
            
        }

        /// <summary>Writes the bodies of this part (getAll) to a SAB file that restoreFromFile reads.</summary>
        public override void saveToFile(String __filename, bool __textMode, bool __saveHistory, int __unitsCode)
        {
            getAll().saveToSATFile(__filename, 0, 0, __textMode, true, true, __unitsCode, this);
        }

        public override void saveToSATFile(Sequence __solidBodies, Sequence __transforms, Sequence __colors, String __filename, int __version, bool __isText, bool __saveAttributes, int __unitsCode)
        {
            
        }

        public override void saveToSATFile(Sequence __solidBodies, Sequence __transforms, Sequence __colors, String __filename, int __version, bool __isText, bool __saveAttributes, int __unitsCode, bool __saveColorAttribute)
        {
            
        }

        public override void saveToSTLFile(Sequence __solidBodies, Sequence __transforms, String __filename, double __maxCellSize, double __normalDeviation, double __surfaceDeviation, double __conversionFactor)
        {
            
        }

        public override void setAttributeTable(Sequence __table)
        {
            attributeTable = __table;
        }

        public override void setReadFileVersion(String __readFileVersion)
        {
            readFileVersion = __readFileVersion;
        }

        public override void terminate()
        {
            clearTopologyLookupCache();
            states.Clear();
            currentState = null;
            activeTransaction = null;
        }

        public override TopologyContainer wrapContainerHandle(int __handle)
        {
            return ACISEntityListAdapter.newInstance(this, __handle);
        }

        public override com.renvonix.utils.Guid getMemberGuid(ITopologyObject __topology)
        {
            return null;
        }

        public override ISolidBody findProjectionBodyByGuid(TopologyContainer __projectionBodyContainer, com.renvonix.utils.Guid __memberGuid)
        {
            return null;
        }

        public override String getTopologyTables()
        {
            return part.getAutographTables();
        }

        public override String translateProxyString(String __signature)
        {
            return null;
        }

        public override void dumpHistory(bool __includeDeltaStates, bool __includeBulletinBoards, bool __includeBulletins, bool __includeBulletinDesc)
        {
            
        }

        public override ProjectionContext getSMFlatProjection(ISolidBody __smBody, com.renvonix.geometry.TransformXYZ __transform, double __tickness, bool __needOccluded, com.renvonix.geometry.PointXYZ __eyePosition, com.renvonix.geometry.PointXYZ __targetPosition, bool __needPerspective, bool __needHiddenLines, bool __needTangentEdges, com.renvonix.geometry.PlaneXYZ __projectionPlane, Sequence __edgeSet, Sequence __vertexSet, bool __inSeparateThread, com.renvonix.utils.IBusyBodyContextObject __busyBodyContextObject)
        {
            return null;
        }

        public override bool isSheetMetalPart(ISolidBody __smBody)
        {
            return false;
        }

        public override ISolidBody getSMBodyFlattenCopy(ISolidBody __smBody, double __thickness)
        {
            return null;
        }

        public override int getLatestAutographStateID(ITopologyObject __topology)
        {
            return __topology.getStateID();
        }

        public override String getAutographFromEntity(ITopologyObject __topology)
        {
            return __topology.getAutograph();
        }

        public override void setLightRenvonixMeshFactory(int __hLightRenvonixMeshFactory)
        {
            renvonixMeshFactoryHandle = __hLightRenvonixMeshFactory;
        }

        public override void setFeatureColorTable(Sequence __targetStateIDs, Sequence __targetFaceColors, Sequence __targetEdgeColors, Sequence __targetReflectivities)
        {
            
        }

        /// <summary>The face or edge of the given body (of any body of this context when none is given) with that autograph; null when none has it.</summary>
        public override ITopologyObject findEntityFromBody(String __topologyAutograph, ISolidBody __givenBody)
        {
            foreach (ACISBodyAdapter body in new List<ACISBodyAdapter>(bodies.Values))
            {
                if (__givenBody != null && !__givenBody.Equals(body))
                    continue;
                ITopologyObject topology = findTopology(body.getFaces(), t => t.getAutograph() == __topologyAutograph) ?? findTopology(body.getEdges(), t => t.getAutograph() == __topologyAutograph);
                if (topology != null)
                    return topology;
            }
            return null;
        }

        /// <summary>The first of the topologies that matches; null when none does.</summary>
        private static ITopologyObject findTopology(Sequence topologies, System.Predicate<ITopologyObject> matches)
        {
            ForwardIterator iterator = topologies.start();
            while (!iterator.atEnd())
            {
                ITopologyObject topology = (ITopologyObject)iterator.nextElement();
                if (matches(topology))
                    return topology;
            }
            return null;
        }

        public override bool synchronizeWithConfigurationChanges(com.renvonix.design.IDesignPartConfiguration __partConfiguration)
        {
            return false;
        }

        public override Sequence getStateIDs()
        {
            Sequence ids = new com.fenvovio.jgl.Array();
            foreach (int id in states.Keys)
            {
                ids.add(new java.lang.Integer(id));
            }
            return ids;
        }

        public override com.fenvovio.jgl.HashMap getNoOfHoleFaces()
        {
            return noOfHoleFaces;
        }

        public override Sequence getHoleDatas()
        {
            return holeDatas;
        }

        public override Sequence getThreadDatas()
        {
            return threadDatas;
        }

        public override com.fenvovio.jgl.HashMap getFaceIndices()
        {
            return faceIndices;
        }

        public override com.fenvovio.jgl.HashMap getDepthPoints()
        {
            return depthPoints;
        }

        public override com.fenvovio.jgl.HashMap getNodeCentroids()
        {
            return nodeCentroids;
        }

        public override com.fenvovio.jgl.HashMap getNodeIndices()
        {
            return nodeIndices;
        }

        public override com.fenvovio.jgl.HashMap getHoleDepths()
        {
            return holeDepths;
        }

        public override com.fenvovio.jgl.HashMap getOriginalStateIDs()
        {
            return originalStateIDs;
        }

        public override com.fenvovio.jgl.HashMap getPatternTransforms()
        {
            return patternTransforms;
        }

        public override bool getThreadDataRead()
        {
            return threadDataRead;
        }

        public override void setThreadDataRead(bool __threadDataRead)
        {
            threadDataRead = __threadDataRead;
        }

        public override com.fenvovio.jgl.HashMap getExternalThreadsCapFacesData(bool __initializeMap)
        {
            // Null until the thread data has been read (callers test for that); true starts a
            // new, empty map.
            if (__initializeMap)
            {
                externalThreadsCapFacesData = new com.fenvovio.jgl.HashMap(true);
            }
            return externalThreadsCapFacesData;
        }

        public override com.fenvovio.jgl.HashMap getExternalThreadsCapMajorFacesData(bool __initializeMap)
        {
            // Null until the thread data has been read (callers test for that); true starts a
            // new, empty map.
            if (__initializeMap)
            {
                externalThreadsCapMajorFacesData = new com.fenvovio.jgl.HashMap();
            }
            return externalThreadsCapMajorFacesData;
        }

        public override com.fenvovio.jgl.HashMap getExternalThreadsFacesData(bool __initializeMap)
        {
            // Null until the thread data has been read (callers test for that); true starts a
            // new, empty map.
            if (__initializeMap)
            {
                externalThreadsFacesData = new com.fenvovio.jgl.HashMap(true);
            }
            return externalThreadsFacesData;
        }

        public override com.fenvovio.jgl.HashMap getExternalThreadsMajorFacesData(bool __initializeMap)
        {
            // Null until the thread data has been read (callers test for that); true starts a
            // new, empty map.
            if (__initializeMap)
            {
                externalThreadsMajorFacesData = new com.fenvovio.jgl.HashMap();
            }
            return externalThreadsMajorFacesData;
        }

        public override com.fenvovio.jgl.HashMap getExternalThreadsMajorEdgesData(bool __initializeMap)
        {
            // Null until the thread data has been read (callers test for that); true starts a
            // new, empty map.
            if (__initializeMap)
            {
                externalThreadsMajorEdgesData = new com.fenvovio.jgl.HashMap();
            }
            return externalThreadsMajorEdgesData;
        }

        public override com.fenvovio.jgl.HashMap getExternalThreadsCalloutData(bool __initializeMap)
        {
            // Null until the thread data has been read (callers test for that); true starts a
            // new, empty map.
            if (__initializeMap)
            {
                externalThreadsCalloutData = new com.fenvovio.jgl.HashMap();
            }
            return externalThreadsCalloutData;
        }

        /// <summary>A closed state of the part; states are numbered in the order they close.</summary>
        [Serializable]
        private class ACISState : TopologyState
        {
            private readonly ACISPartAdapter context;
            private readonly int id;
            private readonly ACISState previous;
            internal ACISState next;

            internal ACISState(ACISPartAdapter context, int id, ACISState previous)
            {
                this.context = context;
                this.id = id;
                this.previous = previous;
            }

            public override TopologyContext getContext() { return context; }
            public override int getID() { return id; }
            public override TopologyState getNext() { return next; }
            public override TopologyState getPrevious() { return previous; }

            public override void remove()
            {
                context.states.Remove(id);
                if (context.currentState == this)
                {
                    context.currentState = previous;
                }
            }
        }

        /// <summary>Collects the objects of one change; closing it makes the part's next state.</summary>
        private class ACISTransaction : TopologyTransaction
        {
            private readonly ACISPartAdapter context;
            private readonly int stateID;
            private int subStateID;
            private bool active = true;
            private readonly List<ITopologyObject> objects = new List<ITopologyObject>();

            internal ACISTransaction(ACISPartAdapter context, int stateID)
            {
                this.context = context;
                this.stateID = stateID;
            }

            public override void add(ITopologyObject __object) { objects.Add(__object); }
            public override void add(ITopologyObject __object, bool __copyIntoTopologyContext) { objects.Add(__object); }
            public override void remove(ITopologyObject __object) { objects.Remove(__object); }
            public override void addMatchingState(int __matchingStateID, int __matchingSubStateID) { subStateID = __matchingSubStateID; }

            public override void cancel()
            {
                active = false;
                objects.Clear();
            }

            public override TopologyState close() { return close(true, false); }
            public override TopologyState close(bool __updateStateIDAttribute) { return close(__updateStateIDAttribute, false); }

            public override TopologyState close(bool __updateStateIDAttribute, bool __bAlwaysGetEntitiesFromState)
            {
                active = false;
                int id = stateID > context.lastStateID ? stateID : context.lastStateID + 1;
                context.lastStateID = id;
                ACISState state = new ACISState(context, id, context.currentState);
                if (context.currentState != null)
                {
                    context.currentState.next = state;
                }
                context.states[id] = state;
                context.currentState = state;
                return state;
            }

            public override TopologyContext getContext() { return context; }
            public override int getCurrentStateID() { return stateID; }
            public override int getCurrentSubStateID() { return subStateID; }
            public override bool isActive() { return active; }
            public override TopologyTransaction openSubTransaction() { return new ACISTransaction(context, stateID); }
        }
    }
}
