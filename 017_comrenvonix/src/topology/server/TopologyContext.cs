using com.ms.vjsharp;

namespace com.renvonix.topology.server {
    using System;
    using com.renvonix.design.server;
    using Sequence = com.fenvovio.jgl.Sequence;
    /**
     * Manages topology objects, their states and transactions.
     */

    [Serializable]
    public abstract class TopologyContext : com.renvonix.utils.TraceableObject
    {
        /// <summary>
        /// Drops cached lookups so that later find calls resolve against the current topology
        /// rather than against earlier results.
        /// </summary>
        public abstract void clearTopologyLookupCache();

        public abstract void clearProjection(com.renvonix.drawing.IDrawingView drawingView);

        public abstract void clearSectionBodies(TopologyContainer __sectionBodyContainer, Sequence __sectionBodies);

        /**
         * Creates new ISolidBody object.
         */
        public abstract ISolidBody constructSolidBody(int __lumpHandle);

        /**
         * @return Number of topological objects managed by it.
         */
        public abstract int countObjects();

        /// <summary>
        /// Deletes the entity without recording the deletion in history, so rolling back to an
        /// earlier state does not bring it back.
        /// </summary>
        public abstract void deleteEntityWithNoHistory(ITopologyObject __entity, int __entityHistoryHandle);

        /// <summary>
        /// A null body presumably means searching the whole context; this is decided by the
        /// implementation, not here.
        /// </summary>
        public abstract int findTopologyIndex(ITopologyObject __topology, ISolidBody __findInBody);

        public abstract IEdge findTopologyEdge(int __edgeIndex, ISolidBody __findInBody);

        public abstract IFace findTopologyFace(int __faceIndex, ISolidBody __findInBody);

        public abstract IVertex findTopologyVertex(int __vertexIndex, ISolidBody __findInBody);

        /// <summary>
        /// Resolves an autograph string back to a live object; it is the reverse of getAutograph or
        /// rememberAutograph on the entity.
        /// </summary>
        public abstract ITopologyObject findTopologyObject(String __autograph, ISolidBody __findInBody);

        public abstract TopologyContainer getAll();

        public abstract Sequence getAttributeTable();

        /**
         * Returns a design member for a given Guid.
         * @param guid -- Guid of the design matching one of the design members, or a design level solidbody.
         */
        public abstract DesignMember findMember(com.renvonix.utils.Guid __guid);

        /**
         * @return current version of topology object.
         */
        public abstract int getCurrentVersion(int[] __minorVersion);

        /// <summary>
        /// Convenience overload that discards the minor version; the one-element array is the
        /// output slot the abstract overload fills.
        /// </summary>
        public virtual int getCurrentVersion() {
            int[] minorVersion = new int[1];
            return getCurrentVersion(minorVersion);
        }

        /**
         * @return current state of the context.
         */
        public abstract TopologyState getCurrentState();

        /// <summary>
        /// Opens a permanent-state transaction stamped with a default-constructed product version.
        /// </summary>
        public virtual TopologyTransaction openPermanentStateTransaction() {
            return openPermanentStateTransaction(new com.renvonix.utils.ProductVersion());
        }

        /// <summary>
        /// Looks up a previously closed state by its ID so that rollToState can be applied to it.
        /// </summary>
        public abstract TopologyState getStateForID(int __stateID);

        /**
         * Returns information about mass properties of the context.
         *
         * @exception TopologyException
         */
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public abstract MassProperties getMassProperties(Sequence __solidBodies, double __accuracy, Sequence __transforms, double[] __densities);

        /**
         * Returns a topological object generating projection of a part.
         *
         * @exception TopologyException
         */
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public abstract ProjectionContext getProjection(Sequence __solidBodies, Sequence __transforms, Sequence __members, bool __needOccluded, com.renvonix.geometry.PointXYZ __eyePosition, com.renvonix.geometry.PointXYZ __targetPosition, bool __needPerspective, bool __needHiddenLines, bool __needTangentEdges, com.renvonix.geometry.PlaneXYZ __projectionPlane, Sequence __edgeSet, Sequence __vertexSet, bool __inSeparateThread, com.renvonix.utils.IBusyBodyContextObject __busyBodyContextObject);

        /**
         * Returns a topological object generating projection of a part.
         *
         * @exception TopologyException
         */
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public abstract ProjectionContext getSectionProjection(Sequence __solidBodies, Sequence __bodyTransforms, Sequence __members, Sequence __uncutMembers, java.lang.Integer __configurationID, com.renvonix.geometry.TransformXYZ __viewTransform, int __reasonForCallIndicator, bool __needOccluded, IWire __wire, com.renvonix.geometry.VectorXYZ __viewDirection, com.renvonix.geometry.VectorXYZ __sectionDirection, bool __needHiddenLines, bool __needTangentEdges, com.renvonix.geometry.PlaneXYZ __projectionPlane, Sequence __edgeSet, Sequence __vertexSet, bool __inSeparateThread, com.fenvovio.jgl.HashMap __memberOutlineSegmentMap);

        /// <summary>
        /// Blanks and tools are parallel to their transform sequences; each body pairs with the
        /// transform at the same position.
        /// </summary>
        public abstract bool generateAssemblyBooleanFiles(Sequence __blankBodies, Sequence __blankTransforms, Sequence __toolBodies, Sequence __toolTransforms, Sequence __fileNames, bool __joinBlanks);

        /// <summary>
        /// The persistent ID is unique only within a topology type, so the type is needed to pick
        /// the right table.
        /// </summary>
        public abstract ITopologyObject getTopologyFromPersistentID(int __topologyType, int __persistentID);

        /// <summary>
        /// Returns a plain array ordered by persistent ID, which gives a stable ordering across
        /// sessions.
        /// </summary>
        public abstract ITopologyObject[] getTopologyOrderedByPersistentID(ISolidBody __targetBody);

        /// <summary>
        /// Returns Object, so callers must cast to whatever the implementation produces.
        /// </summary>
        public abstract Object getHatchFigures(TopologyContainer __sectionBodiesContainer, com.renvonix.geometry.VectorXYZ __viewDirection, com.renvonix.geometry.PlaneXYZ __projectionPlane, bool __getMemberInfo);

        /**
         * @return True, if there are no objects in contexts.
         */
        public abstract bool isEmpty();

        /// <summary>
        /// Lets a caller check for an open transaction before opening another.
        /// </summary>
        public abstract bool hasActiveTransaction();

        /**
         * Returns a new topology container for this context.
         *
         * @exception TopologyException
         */
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public abstract TopologyContainer newContainer();

        /**
         * Starts new permanent state storing process.
         *
         * @return Resulting transaction.
         */

        public abstract TopologyTransaction openPermanentStateTransaction(com.renvonix.utils.ProductVersion __stateVersion);

        /**
         * Starts new transaction.
         *
         * @param stateID Allows to specify state ID for the transaction.
         * @return Resulting transaction.
         */
        public abstract TopologyTransaction openTransaction(int __stateID, com.renvonix.utils.ProductVersion __stateVersion);

        /**
         * Reads all objects from a file.
         * @param filename Name of a file to read.
         * @param textMode Specifies a mode to store objects.
         * @param withHistory Specifies if history is to be read.
         * @param stateIDs Will contain state IDs of histories in the file.
         * @param restoreAutographTables If true, will restore autograph tables.
         */
        public abstract Sequence restoreFromFile(String __filename, bool __textMode, bool __withHistory, Sequence __stateIDs, bool __restoreAutographTables);

        /// <summary>
        /// Extended overload; the shorter one takes the first five arguments with the same meaning.
        /// </summary>
        public abstract Sequence restoreFromFile(String __filename, bool __textMode, bool __withHistory, Sequence __stateIDs, bool __restoreAutographTables, bool __restoreSurfaces, Design __design, java.lang.Integer __configID, bool __restoreAutographTablesFromSurface);

        /**
         * Rolls the container to a given state.
         * @param state State to roll container to.
         */
        public abstract int rollToState(TopologyState __state);

        /// <summary>
        /// Writes only the autograph tables, which restoreFromFile can read back when
        /// restoreAutographTables is true.
        /// </summary>
        public abstract void saveAutographTablesToFile(String __filename);

        /**
         * Writes all objects contained in the context into a file.
         * @param filename Name of a file to write.
         * @param textMode Specifies a mode to store objects.
         * @param saveHistory Specifies if history is to be saved.
         */
        public abstract void saveToFile(String __filename, bool __textMode, bool __saveHistory, int __unitsCode);

        /// <summary>
        /// Bodies, transforms and colours are parallel sequences, matched by position.
        /// </summary>
        public abstract void saveToSATFile(Sequence __solidBodies, Sequence __transforms, Sequence __colors, String __filename, int __version, bool __isText, bool __saveAttributes, int __unitsCode);

        /// <summary>
        /// Same as the previous overload, with the colour attribute written only when
        /// saveColorAttribute is true.
        /// </summary>
        public abstract void saveToSATFile(Sequence __solidBodies, Sequence __transforms, Sequence __colors, String __filename, int __version, bool __isText, bool __saveAttributes, int __unitsCode, bool __saveColorAttribute);

        /// <summary>
        /// The conversion factor plays the same role as the STL scale factor on the container: it
        /// converts from ACIS millimetres to the part units.
        /// </summary>
        public abstract void saveToSTLFile(Sequence __solidBodies, Sequence __transforms, String __filename, double __maxCellSize, double __normalDeviation, double __surfaceDeviation, double __conversionFactor);

        /// <summary>
        /// Replaces the whole attribute table; TopologyTable calls this before writing face
        /// attributes so that the attribute strings resolve against the matching table.
        /// </summary>
        public abstract void setAttributeTable(Sequence __table);

        /// <summary>
        /// Records the version of the file being read so that restores which follow can interpret
        /// older formats.
        /// </summary>
        public abstract void setReadFileVersion(String __readFileVersion);

        /**
         * Prepares context for deletion.
         */
        public abstract void terminate();

        /// <summary>
        /// Wraps a native container handle in a TopologyContainer without loading data into it.
        /// </summary>
        public abstract TopologyContainer wrapContainerHandle(int __handle);

        /**
         * @returns Guid for member corresponding to a given face.
         */
        public abstract com.renvonix.utils.Guid getMemberGuid(ITopologyObject __topology);

        /**
 * @returns The entity from a part body that duplicates the given body.
 */
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public abstract ISolidBody findProjectionBodyByGuid(TopologyContainer __projectionBodyContainer, com.renvonix.utils.Guid __memberGuid);

        /// <summary>
        /// Returns a text dump of the topology tables for diagnostics.
        /// </summary>
        public abstract String getTopologyTables();

        /// <summary>
        /// Maps a proxy signature string to its translated form; the format is defined by the
        /// implementation.
        /// </summary>
        public abstract String translateProxyString(String __signature);

        /// <summary>
        /// Diagnostic dump; each flag adds one more level of detail to the history listing.
        /// </summary>
        public abstract void dumpHistory(bool __includeDeltaStates, bool __includeBulletinBoards, bool __includeBulletins, bool __includeBulletinDesc);
        
		/**
         * Returns a topological object generating flat projection of a given SM body.
         *
         * @exception TopologyException
         */
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public abstract ProjectionContext getSMFlatProjection(ISolidBody __smBody, com.renvonix.geometry.TransformXYZ __transform, double __tickness, bool __needOccluded, com.renvonix.geometry.PointXYZ __eyePosition, com.renvonix.geometry.PointXYZ __targetPosition, bool __needPerspective, bool __needHiddenLines, bool __needTangentEdges, com.renvonix.geometry.PlaneXYZ __projectionPlane, Sequence __edgeSet, Sequence __vertexSet, bool __inSeparateThread, com.renvonix.utils.IBusyBodyContextObject __busyBodyContextObject);

        /// <summary>
        /// Check this before calling getSMFlatProjection or getSMBodyFlattenCopy on a body.
        /// </summary>
        public abstract bool isSheetMetalPart(ISolidBody __smBody);

        /// <summary>
        /// Returns a flattened copy, leaving the given body unchanged.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public abstract ISolidBody getSMBodyFlattenCopy(ISolidBody __smBody, double __thickness);

        /// <summary>
        /// Gives the ID of the last state that changed the entity's autograph.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public abstract int getLatestAutographStateID(ITopologyObject __topology);

        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public abstract String getAutographFromEntity(ITopologyObject __topology);

        /// <summary>
        /// Takes a native factory handle as an int; it is stored for later meshing and not checked
        /// here.
        /// </summary>
        public abstract void setLightRenvonixMeshFactory(int __hLightRenvonixMeshFactory);

        /// <summary>
        /// All four sequences are parallel, one entry per target state ID.
        /// </summary>
        public abstract void setFeatureColorTable(Sequence __targetStateIDs, Sequence __targetFaceColors, Sequence __targetEdgeColors, Sequence __targetReflectivities);
        
		/// <summary>
		/// Unlike findTopologyObject, this signals a missing match by throwing TopologyException.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		public abstract ITopologyObject findEntityFromBody(String __topologyAutograph, ISolidBody __givenBody);

        /// <summary>
        /// Returns whether the context changed as a result of the configuration.
        /// </summary>
        public abstract bool synchronizeWithConfigurationChanges(com.renvonix.design.IDesignPartConfiguration __partConfiguration);
      
		//Hole Improvements
        //get StateIDs
        public abstract Sequence getStateIDs();
        //get NoOfHoleFaces
        public abstract com.fenvovio.jgl.HashMap getNoOfHoleFaces();
        // get holeDatas
        public abstract Sequence getHoleDatas();
        //get ThreadDatas
        public abstract Sequence getThreadDatas();
        //get FaceIndices
        public abstract com.fenvovio.jgl.HashMap getFaceIndices();
        //get DepthPoints
        public abstract com.fenvovio.jgl.HashMap getDepthPoints();
        //get NodeCentroids
        public abstract com.fenvovio.jgl.HashMap getNodeCentroids();
        //get NodeIndices
        public abstract com.fenvovio.jgl.HashMap getNodeIndices();
        //get Hole Depths
        public abstract com.fenvovio.jgl.HashMap getHoleDepths();
        //get Original State Id
        public abstract com.fenvovio.jgl.HashMap getOriginalStateIDs();
        //get Patterns Hashmap
        public abstract com.fenvovio.jgl.HashMap getPatternTransforms();
        //get set Thread Data read
        public abstract bool getThreadDataRead();

        /// <summary>
        /// Marks the hole and thread data (getHoleDatas, getThreadDatas, getNoOfHoleFaces and the
        /// maps beside them) as read from the part's stored stream.
        /// </summary>
        public abstract void setThreadDataRead(bool __threadDataRead);

        /// <summary>
        /// These maps are cleared and rebuilt when initializeMap is true, and otherwise returned as
        /// they stand.
        /// </summary>
        public abstract com.fenvovio.jgl.HashMap getExternalThreadsCapFacesData(bool __initializeMap);
        public abstract com.fenvovio.jgl.HashMap getExternalThreadsCapMajorFacesData(bool __initializeMap);
        public abstract com.fenvovio.jgl.HashMap getExternalThreadsFacesData(bool __initializeMap);
        public abstract com.fenvovio.jgl.HashMap getExternalThreadsMajorFacesData(bool __initializeMap);
        public abstract com.fenvovio.jgl.HashMap getExternalThreadsMajorEdgesData(bool __initializeMap);
        public abstract com.fenvovio.jgl.HashMap getExternalThreadsCalloutData(bool __initializeMap);

        /// <summary>
        /// Subclasses supply all state.
        /// </summary>
        public TopologyContext() {
        }

        /// <summary>
        /// The runtime clone check runs first so that a class not declaring Cloneable throws before
        /// any copy is made.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(4227077)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public override Object MemberwiseClone() {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        /// <summary>
        /// Java-style text of class name and hash code.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override String ToString() {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }
} // end of package
