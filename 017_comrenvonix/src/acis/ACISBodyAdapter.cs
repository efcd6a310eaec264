/*
 * Wraps one ACIS body, identified by an integer handle inside an ACISPartAdapter, as a Renvonix
 * SolidBody. Most queries and modelling operations are passed on to the part's ACIS COM object,
 * the shared ACIS context or the sheet-metal context. Adapters are normally obtained through
 * newInstance, which reuses the part's existing adapter for a handle and otherwise creates and
 * registers a new one. A lazily fetched ACIS time stamp is cached per adapter and drives both
 * Equals and the cached bounding box in getExtents. Operations that swap the underlying body
 * (unstitch, applyImportOptions, replaceHandle) rewrite the handle field, which also changes
 * GetHashCode. Other topology objects passed in, such as tool bodies, faces and face containers,
 * are turned into ACIS integers through their hash codes.
 */
using System;

namespace com.renvonix.acis
{
	using com.renvonix.geometry;
	using com.renvonix.utils;
	using com.renvonix.topology;
	using com.renvonix.topology.server;
	using com.renvonix.engineering;
	using com.fenvovio.jgl;
	using com.fenvovio.jgl.adapters;
	using com.ms.com;
	using com.renvonix.executive;
	using System.Collections;

	/// <summary> Wrap ACIS solid bodies.  One instance per unique ACIS handle, to make
	/// App.CloneServer equality semantics work properly.
	/// <p>
	/// An ACIS body belongs to one or more ACIS entity lists.  If all entity lists
	/// are deleted, the <CODE>SolidBody</CODE> should be deleted.
	/// 
	/// An ACIS body "dependent" is a next level edge, face, lump(region) , etc. of a body with a body handle in the Renvonix SCV format.
	/// Char 0 -1 front
	/// Char 1 edge type
	/// char 2-5 chars that represent the next level handle number strings in hex.
	/// 
	/// 
	/// </summary>
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/acis/IACISEntityAdapter;")]
    public class ACISBodyAdapter : SolidBody, IACISEntityAdapter
    {

        /// <summary>
        /// Bounding box cached by getExtents and rebuilt whenever the time stamp it was computed at
        /// no longer matches. Being NonSerialized, a deserialized adapter starts with null here and
        /// recomputes the box on first use.
        /// </summary>
        [NonSerialized]
        [com.ms.vjsharp.cor.JavaFlags((0x2 | 0x80))]
        private ExtentXYZ extents;
        /// <summary>
        /// Time stamp at which extents was last computed. Its default of 0 forces the first
        /// getExtents call to query ACIS, because getExtents treats a stored 0 as stale.
        /// </summary>
        [NonSerialized]
        [com.ms.vjsharp.cor.JavaFlags((0x2 | 0x80))]
        private int lastTimeStamp;
        /// <summary>
        /// Cached ACIS time stamp of the body, where -1 means not fetched yet; the constructor and
        /// resetTimeStamp store -1. Because the field is NonSerialized, a deserialized instance
        /// holds 0 rather than -1, so getTimeStamp returns 0 until resetTimeStamp is called. Equals
        /// also compares this value.
        /// </summary>
        [NonSerialized]
        [com.ms.vjsharp.cor.JavaFlags((0x2 | 0x80))]
        private int timeStamp;
        /// <summary>
        /// Owning part adapter. It supplies the ACIS part COM object through getPart(), holds the
        /// handle-to-adapter lookup used by newInstance (findBody, addBody, replaceBodyHandle), and
        /// is returned as this body's TopologyContext.
        /// </summary>
        private ACISPartAdapter part;
        /// <summary>
        /// ACIS handle of the wrapped body. It is passed to every ACIS call and doubles as the hash
        /// code. unstitch, applyImportOptions and replaceHandle overwrite it when ACIS hands back a
        /// different body.
        /// </summary>
        private int body;

        /// <summary>
        /// Stores the part and handle without contacting ACIS and without registering with the
        /// part. Callers that need one adapter per handle must go through newInstance. Starting
        /// timeStamp at -1 makes the first getTimeStamp call fetch the real stamp.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(0x4)]
        public ACISBodyAdapter(ACISPartAdapter part, int body) : base()
        {
            this.timeStamp = -1;
            this.part = part;
            this.body = body;
        }

        /// <summary>
        /// Convenience form that always registers a newly created adapter with the part. See the
        /// three-argument overload for the lookup rules.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(0x8)]
        public static ACISBodyAdapter newInstance(ACISPartAdapter part, int body)
        {
            return ACISBodyAdapter.newInstance(part, body, true);
        }

        /// <summary>
        /// Returns the part's existing adapter for body when findBody finds one, after clearing its
        /// cached stamp so that it is re-read. Otherwise it builds a new adapter and adds it to the
        /// part when addToPart is true. Example: newInstance(p, 42) on a fresh part creates an
        /// adapter, calls p.addBody and fetches its stamp. A second newInstance(p, 42) returns that
        /// same object with a freshly read stamp. A zero handle the part does not already know
        /// yields null.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(0x8)]
        public static ACISBodyAdapter newInstance(ACISPartAdapter part, int body, bool addToPart)
        {
            // flag is fixed at true, so the addToPart == flag test below amounts to testing
            // addToPart.
            bool flag = true;
            ACISBodyAdapter adapter = null;
            if (part != null)
            {
                adapter = part.findBody(body);
            }
            if (adapter != null)
            {
                adapter.resetTimeStamp();
            }
            // The body != 0 test keeps a zero handle from being wrapped in a new adapter; the ACIS
            // calls in this class use 0 as their no-entity result.
            if (adapter == null && body != 0)
            {
                adapter = new ACISBodyAdapter(part, body);
                // With a null part the adapter is still created, but it is not registered and (see
                // below) its stamp is not fetched.
                if (part != null && addToPart == flag)
                {
                    part.addBody(adapter);
                }
            }
            // Fills the time-stamp cache right away, so adapters handed out here carry a real
            // stamp rather than -1 when Equals compares them.
            if (part != null && adapter != null)
            {
                adapter.getTimeStamp();
            }
            return adapter;
        }

        /// <summary>
        /// Perform checkIntegrity on a SolidBody to verify that the body,
        /// faces, dependents, etc are well defined and complete.
        /// </summary>
        /// <exception cref="TopologyException">Thrown if a call to this method fails.</exception>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/IntegrityException;")]
        public override void checkIntegrity()
        {
            return;
        }

        /// <summary>
        /// Writes the short class name with hash, the handle, and the face and edge counts to
        /// standard output. It runs full getFaces and getEdges queries against ACIS to obtain the
        /// counts.
        /// </summary>
        public override void debugDump()
        {
            java.lang.System.@out.println(com.renvonix.utils.ApplicationContext.getShortClassNameAndHash(this));
            java.lang.System.@out.println("   body handle     : " + this.body);
            Sequence baseFacesSeq = getFaces();
            java.lang.System.@out.println("   number of faces : " + baseFacesSeq.size());
            Sequence baseEdgesSeq = getEdges();
            java.lang.System.@out.println("   number of edges : " + baseEdgesSeq.size());
        }

        // Group: Implemented Methods

        /// <summary>
        /// Remove this adapter's underlying ACIS entity without logging.
        /// This is typically done when the ACIS entity is about to be deleted.
        /// </summary>
        public override void deleteSource()
        {
            // Goes through the shared ACIS context rather than the part's COM object. The adapter
            // stays registered with the part and keeps its handle.
            getAcisContext().deleteEntityWithoutLogging(this.body);
        }

        /// <summary>
        /// Get an autorgraph string of the SolidBody.
        /// </summary>
        /// <returns>Returns an autorgraph string of the SolidBody.</returns>
        public override System.String getAutograph()
        {
            // Short autograph from the ACISEntityAdapter helper, keyed by part and handle.
            // getFullAutograph uses the separate full-autograph helper.
            return ACISEntityAdapter.getAutographForEntity(part, body);
        }

        /// <returns>String</returns>
        public override System.String getTopologyTables()
        {
            // The tables come from the whole ACIS part, not from this body alone.
            return part.getPart().getAutographTables();
        }

        /// <summary>
        /// This method is used to compare topology objects between ACIS nad Granite. So this needs
        /// to be in granite format and not the acis string
        /// </summary>
        /// <returns>String</returns>
        public override System.String getFullAutograph()
        {
            return ACISEntityAdapter.getFullAutographForEntity(part, body);
        }

        public override int getStateID()
        {
            return ACISEntityAdapter.getStateIDForEntity(part, body);
        }

        public override int getSubStateID()
        {
            return ACISEntityAdapter.getSubStateIDForEntity(part, body);
        }

        public override double getDistance(TransformXYZ transform1, ITopologyObject entity2, TransformXYZ transform2, PointXYZ[] pos1, PointXYZ[] pos2)
        {
            // Unlike the other delegations, this passes the adapter itself instead of (part,
            // handle). pos1 and pos2 are caller-supplied arrays handed through unchanged.
            return ACISEntityAdapter.getDistanceForEntity(this, transform1, entity2, transform2, pos1, pos2);
        }

        /// <summary>
        /// Only the first call after construction or resetTimeStamp asks ACIS. Later calls return
        /// the cached value even if ACIS has changed the body in the meantime. Example: a stamp
        /// read as 7 stays 7 here until resetTimeStamp (or newInstance on this handle) clears it
        /// back to -1.
        /// </summary>
        public override int getTimeStamp()
        {
            if (this.timeStamp == -1)
            {
                this.timeStamp = ACISEntityAdapter.getTimeStampForEntity(this.part, this.body);
            }
            return this.timeStamp;
        }

        /// <summary>
        /// Get persistence attributes associated with this body.
        /// </summary>
        /// <returns>String Renvonix scheme for storing persistent id</returns>
        public override System.String getPersistantAttributes()
        {
            return ACISEntityAdapter.getPersistantAttributesForEntity(part, body);
        }

        public override System.String rememberAutograph()
        {
            return null;
        }

        public override System.String rememberAutograph(ISolidBody rememberInBody)
        {

            return null;
        }

        /// <summary>
        /// Forces re-computation of the timeStamp in getTimeStamp() the next time it is called.
        /// This method should generally not be called externally.
        /// </summary>
        public override void resetTimeStamp()
        {
            // getTimeStamp tests for the -1 sentinel stored here. newInstance calls this whenever
            // it returns an existing adapter, so each lookup leads to a fresh stamp.
            this.timeStamp = -1;
        }

        /// <summary>
        /// Set the persistent attributes of this body.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public override void setPersistantAttributes(System.String persistantAttribute)
        {
            // Persistent attributes are written on the ACIS entity through the helper. Errors
            // surface as the TopologyException declared in the attribute.
            ACISEntityAdapter.setPersistantAttributesForEntity(this.part, this.body, persistantAttribute);
        }

        public override int getPersistentID()
        {
            return 0;
        }

        /// <summary>
        /// Whether this object is a surface body
        /// Always returns false
        /// </summary>
        public override bool belongsToSurface()
        {
            return false;
        }

        public override Sequence getEdges()
        {
            // The sub-entity queries in this class pass null as the helper's second argument and
            // this body's handle as the entity.
            return ACISEntityAdapter.getEdgesForEntity(part, null, body);
        }

        public override com.fenvovio.jgl.HashSet getTangentEdges()
        {
            return ACISEntityAdapter.getTangentEdgesForEntity(part, null, body);
        }

        /// <summary>
        /// When updateTimeStamps is true, the helper variant that also refreshes time stamps is
        /// used. Otherwise this is the same as getEdges().
        /// </summary>
        public override Sequence getEdges(System.Boolean updateTimeStamps)
        {
            Sequence topos;
            if (updateTimeStamps)
            {
                topos = ACISEntityAdapter.getEdgesForEntityWithUpdatedTimeStamps(part, null, body);
            }
            else
            {
                topos = ACISEntityAdapter.getEdgesForEntity(part, null, body);
            }
            return topos;
        }

        public override Sequence getBendFaces()
        {

            // Creates an empty entity-list container for the part and asks the sheet-metal context
            // to fill it with the body's unique bend faces. It then returns the container's
            // contents. If the factory throws, container stays null and null is returned. If only
            // the sheet-metal call fails, the assertion fires and whatever the container holds is
            // still returned.
            TopologyContainer container = null;
            try
            {
                container = ACISEntityListFactory.getSingleton().newInstance(this.part);
                SMACISCONTEXTSERVERLib.ISMACISContext sheetMetalContext = ACISPackage.getSingleton().getSheetMetalContext();
                int body = this.body;
                TopologyContainer tc = container;
                // The container reaches the sheet-metal call as an int, its hash code, which
                // serves as the entity-list handle. The String branch applies only to string
                // objects.
                sheetMetalContext.getAllUniqueBendFaces(body, !((object)tc is String) ? com.ms.vjsharp.lang.ObjectImpl.hashCode(tc) : com.ms.vjsharp.lang.StringImpl.hashCode((String)(object)tc));
            }
            catch (TopologyException te)
            {
                ErrorHandling.assert(false, "getBendFaces.");
            }
            catch (com.ms.com.ComException ce)
            {
                ErrorHandling.assert(false, "getBendFaces.");
            }
            return container == null ? null : container.getAll();
        }

        /// <summary>
        /// Get the faces that make up this body.
        /// For an open body this includes both front and back sides of each face.
        /// </summary>
        public override Sequence getFaces()
        {
            // Same helper as getFaces(false) and getFaces(false, x). For an open body the helper
            // returns both sides of each face, per the summary.
            return ACISEntityAdapter.getFacesForEntity(part, null, body);
        }

        /// <summary> Get the faces that make up this body that are in the given stateId.
        /// For an open body this includes both front and back sides of each face.
        /// </summary>
        /// <param name="stateIDs"></param>
        public override Sequence getFacesForStateIDs(Sequence stateIDs)
        {
            // State IDs are passed before the body handle, so the helper can restrict the faces to
            // those states.
            return ACISEntityAdapter.getFacesForEntityStateIDs(part, null, stateIDs, body);
        }

        public override Sequence getFacesAndEgesForStateIDs(Sequence stateIDs, System.Boolean getSectionViewData)
        {
            // This helper takes no null placeholder, and stateIDs precede the handle.
            // getSectionViewData is handed through unchanged.
            return ACISEntityAdapter.getFacesAndEdgesForStateIDs(part, stateIDs, body, getSectionViewData);
        }

    	public override Sequence getLumps()
        {
            return ACISEntityAdapter.getLumpsForEntity(part, null, body);
        }

    	public override Sequence getShells()
        {
            return ACISEntityAdapter.getShellsForEntity(part, null, body);
        }

        /// <summary> Return the source "handle" of this body.
        /// </summary>
        /// <returns>Object</returns>
        public override java.lang.Integer getSourceHandle()
        {
            // Boxes the handle in a new java.lang.Integer on every call, so callers get equal but
            // distinct objects.
            return new java.lang.Integer(this.body);
        }

        public override Sequence getFaces(System.Boolean updateTimeStamps)
        {
            // Forwards with checkForPartLoadState set to true. The two-argument form picks between
            // the time-stamp-updating and plain face queries based only on updateTimeStamps.
            return getFaces(updateTimeStamps, true);
        }

        public override Sequence getFaces(System.Boolean updateTimeStamps, System.Boolean checkForPartLoadState)
        {
            Sequence topos;
            if (updateTimeStamps)
            {
                topos = ACISEntityAdapter.getFacesForEntityWithUpdatedTimeStamps(part, null, body);
            }
            else
            {
                topos = ACISEntityAdapter.getFacesForEntity(part, null, body);
            }
            return topos;
        }

        public override Sequence getFacesByGeometry(int targetGeometryFlags)
        {
            // Passes null for restrictedConeAxis. The two-argument overload calls the same helper
            // with the caller's axis.
            return ACISEntityAdapter.getFacesForEntityByGeometry(part, null, this.body, targetGeometryFlags, null);
        }

        public override Sequence getFacesByGeometry(int targetGeometryFlags, VectorXYZ restrictedConeAxis)
        {
            return ACISEntityAdapter.getFacesForEntityByGeometry(part, null, this.body, targetGeometryFlags, restrictedConeAxis);
        }		

        /// <summary> Provide a Sequence of Vertex objects belonging to this object.</summary>
        public override Sequence getVertices()
        {
            return ACISEntityAdapter.getVerticesForEntity(part, null, body);
        }

        /// <summary> Get a guid for a body.</summary>
        /// <returns>A Guid that identifies this body.
        /// </returns>
        /// <exception cref="TopologyException">Thrown if a call to this method fails.</exception>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public override com.renvonix.utils.Guid getMemberGuid()
        {
            // The context returns the member guid as a string, which the Guid constructor parses.
            // Only ComException is converted to ACISException, so an error raised while parsing
            // propagates unchanged.
            System.String result;
            try
            {
                result = getAcisContext().entityGetMemberGuidString(this.body);
                return new com.renvonix.utils.Guid(result);
            }
            catch (com.ms.com.ComException e)
            {
                throw new ACISException(e);
            }
        }

        //ACIS to Renvonix
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public override com.renvonix.utils.DataMeshHolder createMesh()
        {
            // get a bunch of stuff.
            double tol = 2.0;
            // The three arrays start empty and are replaced through ref by entityGetMeshData with
            // facet indices, vertex coordinates and normals. The fixed tolerance of 2.0 is passed
            // to ACIS as is.
            System.Array facets = new int[0];
            System.Array coordinates = new double[0];
            System.Array normals = new double[0];

		    try
		    {
			    // Any exception from the meshing call, COM or otherwise, is wrapped in
			    // ACISException. The casts below sit outside the try and are not wrapped.
			    part.getPart().entityGetMeshData(body, tol, ref facets, ref coordinates, ref normals);
		    }
		    catch(Exception e)
		    {
			    throw new ACISException(e);
		    }
            // Each coordinate is narrowed from double to float for the FloatArray holder, keeping
            // about seven significant digits. For example, 1.23456789 becomes 1.2345679.
            double[] doubleCoordinates = (double[])coordinates;
            int length = doubleCoordinates.Length;
            float[] shortCoordinates = new float[length];
            for (int i = 0; i < doubleCoordinates.Length; i++)
            {
                shortCoordinates[i] = (float)doubleCoordinates[i];
            }

            // Normals get the same double-to-float narrowing as the coordinates, element by
            // element, so their count is unchanged.
            double[] doubleNormals = (double[])normals;
            length = doubleNormals.Length;
            float[] shortNormals = new float[length];
            for (int i = 0; i < doubleNormals.Length; i++)
            {
                shortNormals[i] = (float)doubleNormals[i];
            }
            // The facet indices are wrapped as int[] without conversion. The holder receives
            // facets, vertex coordinates and normals in that order, and getMeshData later reads
            // them back the same way.
            com.renvonix.utils.DataMeshHolder holder = new com.renvonix.utils.DataMeshHolder(new com.fenvovio.jgl.adapters.IntArray((int[])facets), new com.fenvovio.jgl.adapters.FloatArray(shortCoordinates), new com.fenvovio.jgl.adapters.FloatArray(shortNormals));
            facets = null;
            normals = null;
            coordinates = null;
            return holder;
            
        }

        /// <summary>
        /// Returns the cached box while the body's stamp is unchanged and non-zero; otherwise it
        /// asks ACIS for the bound again. Because getTimeStamp caches too, the box only refreshes
        /// after resetTimeStamp or newInstance has cleared that cache. Example: stamps 5 then 5
        /// reuse the box, 5 then 6 recompute it, and a stamp of 0 recomputes every time.
        /// </summary>
        public override ExtentXYZ getExtents()
        {
            int currTimeStamp = getTimeStamp();

		    // There seems to be a issue with a time stamp of 0 not matching because of a bug.
		    // It must be present in acis and not in java. Its bad acis so get on another call.
		    // I don't know why this issue exists becasue time stamp suppose to reflect state changes only.
		    if(lastTimeStamp == 0 || lastTimeStamp != currTimeStamp || extents == null)
		    {
                lastTimeStamp = currTimeStamp;
                // Single-element arrays supply the ref slots for the six bound values. They start
                // at 0.0, so if entityGetBound throws and execution continues past the assertion,
                // the box built below is a single point at the origin.
                double[] minX = new double[1];
                double[] maxX = new double[1];
                double[] minY = new double[1];
                double[] maxY = new double[1];
                double[] minZ = new double[1];
                double[] maxZ = new double[1];
                try
                {
                    part.getPart().entityGetBound(body, ref minX[0], ref maxX[0], ref minY[0], ref maxY[0], ref minZ[0], ref maxZ[0]);
                }
                catch (Exception e)
                {
                    ErrorHandling.assert(false, "getBound fails. ..may be invalid body by acis defn.");
                }
                PointXYZ min = new PointXYZ(minX[0], minY[0], minZ[0]);
                PointXYZ max = new PointXYZ(maxX[0], maxY[0], maxZ[0]);
                extents = new ExtentXYZ(min, max);
		    }

		    return extents;
        }

    	public override Sequence getExternalCosmeticThreadTopology(Sequence chamferCreatingStateIds,
                                                            Sequence chamferCreatingThreadInfoBags,
                                                            Sequence nonChamferCreatingStateIds,
                                                            Sequence nonChamferCreatingThreadInfoBags)
        {
            // The part adapter does the thread-topology work, given this adapter and the four
            // sequences unchanged.
            Sequence threadTopo = this.part.getExternalCosmeticThreadTopology(this, 
                                                                        chamferCreatingStateIds, chamferCreatingThreadInfoBags,
                                                                        nonChamferCreatingStateIds, nonChamferCreatingThreadInfoBags);
            return threadTopo;
        }

        public override void getTopologyData(int[] faces, int[] edges, int[] vertices)
        {
            // Element 0 of each output array receives the value returned by the matching part call
            // for faces, edges and vertices. All three calls share one new entity list from the
            // shared context. Callers must pass arrays of length at least 1.
            int entList = getAcisContext().newEntityList();

            faces[0] = part.getPart().entityGetFaces(body, entList);
            edges[0] = part.getPart().entityGetEdges(body, entList);
            vertices[0] = part.getPart().entityGetVertices(body, entList);
        }

        public override TopologySummary getTopologySummary(int filter)
        {
            // The helper takes the handle first, then the filter, then the part.
            return ACISEntityAdapter.getTopologySummary(body, filter, part);
        }

        public override IShell getOutside()
        {
            return null;
        }

        public override Sequence getInsides()
        {
            return null;
        }

        /// <summary>
        /// Casts a ray from rayOrigin along rayDirection. ACIS returns a face handle, or 0 when
        /// nothing is hit. On a hit, the point written into the three ref slots goes into
        /// hitPointHolder and the face is wrapped with ACISFaceAdapter.newInstance. On a miss, the
        /// holder is left untouched and null is returned. needFirstFace is passed straight to ACIS.
        /// </summary>
        public override IFace getIntersectedFace(PointXYZ rayOrigin, VectorXYZ rayDirection, System.Boolean needFirstFace, PointHolderXYZ hitPointHolder)
        {
            double[] returnX = new double[1];
            double[] returnY = new double[1];
            double[] returnZ = new double[1];

            int acisFaceHandle = part.getPart().bodyGetIntersectedFace(body, rayOrigin.x, rayOrigin.y, rayOrigin.z, rayDirection.x, rayDirection.y, rayDirection.z, needFirstFace, ref returnX[0], ref returnY[0], ref returnZ[0]);

            ACISFaceAdapter hitFace = null;
            if (acisFaceHandle != 0)
            {
                hitPointHolder.setPoint(new PointXYZ(returnX[0], returnY[0], returnZ[0]));
                hitFace = ACISFaceAdapter.newInstance(part, acisFaceHandle);
            }
            return hitFace;
        }

        public override Sequence getSilhouetteEdges(TransformXYZ transf, PointXYZ fromPt, PointXYZ toPt, System.Boolean needParallelProj)
        {
            // The view transform is flattened into a double array for COM. Each returned integer
            // handle becomes a SilhouetteEdge paired with the part's mesh factory handle, in ACIS
            // order. Any exception, including the cast of the result to int[], is rethrown as
            // ACISRuntimeException rather than the ACISException used elsewhere.
            try
            {
                int meshCounter = part.getRenvonixMeshFactoryHandle();
                SafeArray safeArray = ACISEntityAdapter.asSafeArray(transf);
                System.Array sa_double_m = safeArray.toDoubleArray();
                System.Array tempVar = part.getPart().bodyGetSilhouetteEdges(this.body, ref sa_double_m, fromPt.x, fromPt.y, fromPt.z, toPt.x, toPt.y, toPt.z, needParallelProj);
                int[] edgeHandles = (int[])tempVar;
                int length = edgeHandles.Length;
                Sequence silhoueteEdges = new com.fenvovio.jgl.Array();
                for (int i = 0; i < length; i++)
                {
                    silhoueteEdges.add(new SilhouetteEdge(edgeHandles[i], meshCounter));
                }
                ((IList)tempVar).Clear();
                return silhoueteEdges;
            }
            catch (Exception e)
            {
                throw new ACISRuntimeException(e);
            }
        }

        //ACIS to Renvonix
        public override Sequence getFHLSilhouetteEdges(TransformXYZ transf, PointXYZ fromPt, PointXYZ toPt, System.Boolean needParallelProj)
        {
            // Friend-hidden-line pairs come straight from the helper, which takes the handle
            // rather than this adapter.
            Sequence fhlPairs = ACISEntityAdapter.getFHLSilhouetteEdgesForEntity(part, this.body, transf, fromPt, toPt, needParallelProj);
		    return fhlPairs;
        }

        public override TransformXYZ getTransform()
        {
            return null;
        }

        public override System.Boolean hasScrap()
        {
            // Asks the ACIS part whether this body carries scrap; removeScrap is the operation
            // that takes it off.
            return part.getPart().bodyHasScrap(body);
        }

        public override System.Boolean hasInsides()
        {
            return false;
        }

        public override void check(System.Int32 checkLevel, Sequence badTopologyObjects, CheckTopologyDescription checkTopologyDescription)
        {
            // Passes the ACISPartAdapter from getPart() rather than the raw ACIS part. The caller
            // supplies both the sequence for bad objects and the description object.
            ACISEntityAdapter.checkEntity(this.getPart(), this.body, checkLevel, badTopologyObjects, checkTopologyDescription);
        }

        //ACIS to Renvonix
        public override void checkPhysicalAndMassProperties(System.Int32 checkLevel, Sequence badTopologyObjects, CheckTopologyDescription checkTopologyDescription)
        {
            // Same argument pattern as check, but the helper examines physical and mass
            // properties.
            ACISEntityAdapter.checkProperties(this.getPart(), this.body, checkLevel, badTopologyObjects, checkTopologyDescription);
        }

        /// <summary>
        /// Apply Import options as listed below.
        /// </summary>
        /// <param name="healOnImport"></param>
        /// <param name="makeTolerantOnImport"></param>
        /// <param name="stitchSurfacesOnImport"></param>
        /// <param name="unstitchSolidsOnImport"></param>
        /// <param name="discardNonSolidFaces"></param>
        /// <param name="createCheckBodyReport"></param>
        /// <param name="checkBodyLevel"></param>
        /// <param name="createHealingReport"></param>
        /// <param name="importFileReport"></param>
        /// <exception cref="TopologyException">Thrown if a call to this method fails.</exception>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public override void applyImportOptions(System.Boolean healOnImport, System.Boolean makeTolerantOnImport, System.Boolean stitchSurfacesOnImport, System.Boolean unstitchSolidsOnImport, System.Boolean discardNonSolidFaces, System.Boolean createCheckBodyReport, System.Int32 checkBodyLevel, System.Boolean createHealingReport, ImportFileOperationReport importFileReport)
        {
            // Runs ACIS import processing on the body. The handle goes by ref because ACIS may
            // hand back a different body, and the field is updated before anything else uses it.
            // When healing was requested, the healing analysis comes from the same call. Otherwise
            // it comes from a separate bodyHealAnalyze, but only when a healing report is wanted.
            // The optional check then runs against the possibly new handle and writes into the
            // report's own bad-object sequence and description.
            bool t = true;
            int[] bodyIn = new int[1]; bodyIn[0] = this.body;
            System.Array healingAnalysisArray = new double[0];
            try
            {
                part.getPart().bodyApplyImportOptions(ref bodyIn[0], healOnImport, makeTolerantOnImport, stitchSurfacesOnImport, unstitchSolidsOnImport, discardNonSolidFaces, ref healingAnalysisArray);
                // Storing the returned handle changes this adapter's hash code. Unlike
                // replaceHandle, this path does not tell the part about the new handle.
                this.body = bodyIn[0];
                if (healOnImport == t)
                {
                    importFileReport.setHealingAnalysis((double[])healingAnalysisArray);
                }
                else
                {
                    if (createHealingReport == t)
                    {
                        healingAnalysisArray = part.getPart().bodyHealAnalyze(this.body);
                        importFileReport.setHealingAnalysis((double[])healingAnalysisArray);
                    }
                }
                if (createCheckBodyReport)
                {
                    this.check(checkBodyLevel, importFileReport.getBadTopologyObjects(), importFileReport.getCheckTopologyDescription());
                }
            }
            catch (Exception e)
            {
                // Every failure, including failures from check and from the report setters, is
                // wrapped in ACISException.
                throw new ACISException(e);
            }
        }


        /// <summary>
        /// Generate an advisory message: operations to make the imported acis body okay will be suggested, if such operations have not already been performed.
        /// </summary>
        /// <param name="importFileOptions"></param>
        /// <param name="importFileReport"></param>
        public override void generateImportAdvice(ImportFileOperationOptions importFileOptions, ImportFileOperationReport importFileReport)
        {
            bool t = true;
            // Chooses exactly one advisor key and one suggested option set. The import counts as
            // clean only when the check found no bad objects and recorded no error. The
            // pass-through branches show the argument order of setSuggestedImportOptions: heal,
            // make tolerant, discard non-solid faces, stitch, unstitch.
            if (importFileReport.getBadTopologyObjects().size() == 0 && importFileReport.getCheckTopologyDescription().getErrorOccurred() == false)
            {
                // Clean result with unstitching on: heal, tolerance and discard are kept, and
                // stitching on with unstitching off is suggested.
                if (importFileOptions.getUnStitchOnImport() == t)
                {
                    importFileReport.setImportAdvisorKey("importOKUnstitched");
                    importFileReport.setSuggestedImportOptions(importFileOptions.getHealOnImport(), importFileOptions.getMakeTolerantOnImport(), importFileOptions.getDiscardNonSolidFaces(), true, false);
                }
                else
                {
                    // Example: a clean import with unstitch off, heal on and file type 1 gives
                    // importOKwithHeal, suggesting heal off and make tolerant on. The same options
                    // with file type 2 fall through to importOK.
                    if (importFileOptions.getHealOnImport() == t && importFileOptions.getFileType() != 2) // 2 = IGES
                    {
                        importFileReport.setImportAdvisorKey("importOKwithHeal");
                        importFileReport.setSuggestedImportOptions(false, true, importFileOptions.getDiscardNonSolidFaces(), importFileOptions.getStitchOnImport(), importFileOptions.getUnStitchOnImport());
                    }
                    else
                    {
                        importFileReport.setImportAdvisorKey("importOK");
                        importFileReport.setSuggestedImportOptions(importFileOptions.getHealOnImport(), importFileOptions.getMakeTolerantOnImport(), importFileOptions.getDiscardNonSolidFaces(), importFileOptions.getStitchOnImport(), importFileOptions.getUnStitchOnImport());
                    }
                }
            }
            else
            {
                // An error during the check takes precedence over the bad-object list. It yields
                // ImportAnalyzeError and echoes the user's options unchanged.
                if (importFileReport.getCheckTopologyDescription().getErrorOccurred() == t)
                {
                    importFileReport.setImportAdvisorKey("ImportAnalyzeError");
                    importFileReport.setSuggestedImportOptions(importFileOptions.getHealOnImport(), importFileOptions.getMakeTolerantOnImport(), importFileOptions.getDiscardNonSolidFaces(), importFileOptions.getStitchOnImport(), importFileOptions.getUnStitchOnImport());
                }
                else
                {
                    // For file type 2, two specific option combinations return early. Both suggest
                    // heal on, tolerant off and stitch on. Any other combination falls through to
                    // the general unstitch and heal tests below.
                    if (importFileOptions.getFileType() == 2) // 2 = IGES
                    {
                        if (importFileOptions.getHealOnImport() == false && importFileOptions.getStitchOnImport() == t)
                        {
                            importFileReport.setImportAdvisorKey("importIGESnoHeal");
                            importFileReport.setSuggestedImportOptions(true, false, importFileOptions.getDiscardNonSolidFaces(), true, importFileOptions.getUnStitchOnImport());
                            return;
                        }
                        else
                        {
                            // Example: file type 2 with heal on, stitch off and unstitch off fails
                            // the first test (heal is on) and passes this one, giving
                            // importIGESnoStitch.
                            if (importFileOptions.getStitchOnImport() == false && importFileOptions.getUnStitchOnImport() != t)
                            {
                                importFileReport.setImportAdvisorKey("importIGESnoStitch");
                                importFileReport.setSuggestedImportOptions(true, false, importFileOptions.getDiscardNonSolidFaces(), true, importFileOptions.getUnStitchOnImport());
                                return;
                            }
                        }
                    }
                    // Bad objects with unstitching on: the other options are kept, and stitching
                    // on with unstitching off is suggested.
                    if (importFileOptions.getUnStitchOnImport() == t)
                    {
                        importFileReport.setImportAdvisorKey("ImportBadUnstitch");
                        importFileReport.setSuggestedImportOptions(importFileOptions.getHealOnImport(), importFileOptions.getMakeTolerantOnImport(), importFileOptions.getDiscardNonSolidFaces(), true, false);
                    }
                    else
                    {
                        // Example: bad objects, no check error, file type 1, unstitch off, heal on
                        // and tolerant off give ImportHealMakeTolerant, suggesting heal, tolerant
                        // and stitch all on. With heal and tolerant both already on,
                        // ImportNoAdvice echoes the current options.
                        if (importFileOptions.getHealOnImport() == false || importFileOptions.getMakeTolerantOnImport() == false)
                        {
                            importFileReport.setImportAdvisorKey("ImportHealMakeTolerant");
                            importFileReport.setSuggestedImportOptions(true, true, importFileOptions.getDiscardNonSolidFaces(), true, false);
                        }
                        else
                        {
                            importFileReport.setImportAdvisorKey("ImportNoAdvice");
                            importFileReport.setSuggestedImportOptions(importFileOptions.getHealOnImport(), importFileOptions.getMakeTolerantOnImport(), importFileOptions.getDiscardNonSolidFaces(), importFileOptions.getStitchOnImport(), importFileOptions.getUnStitchOnImport());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Attempt to intelligently "heal" the solid body - i.e., improve the solid body's topology?
        /// </summary>
        /// <param name="makeTolerant"></param>
        /// <exception cref="TopologyException">Thrown if a call to this method fails.</exception>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public override void heal(System.Boolean makeTolerant)
        {
            // Heals the body in place through the ACIS part; the handle field is not changed. The
            // analysis array filled through ref is not passed to any report here, unlike
            // applyImportOptions. Failures are wrapped in ACISException.
            System.Array healingAnalysisArray = new double[0];
            try
            {
                part.getPart().bodyHeal(this.body, makeTolerant, ref healingAnalysisArray);
            }
            catch (Exception e)
            {
                throw new ACISException(e);
            }
        }

        /// <summary>
        /// Attempt to breakup the solid body into multiple bodies - removing cut lines that separate planar faces?
        /// </summary>
        /// <exception cref="TopologyException">Thrown if a call to this method fails.</exception>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public override void unstitch()
        {
            try
            {
                // The unstitched body is created before the old one is deleted, and the field
                // changes only after the delete returns. If either step throws, the adapter keeps
                // its old handle. Replacing the handle changes GetHashCode.
                int newBody = part.getPart().bodyUnstitchFaces(body);
                getAcisContext().deleteEntity(this.body);
                this.body = newBody;
            }
            catch (Exception e)
            {
                throw new ACISException(e);
            }
            // BUG#8004 - replaceBodyd whith decendent hanlding is now taken care of in the C++ code
        }

        /// <summary> Attempt to make the solid body tolerant(imprecise)?
        /// </summary>
        /// <exception cref="TopologyException">Thrown if a call to this method fails.</exception>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public override void makeTolerant()
        {
            try
            {
                // Modifies the body in place through the ACIS part; the handle field stays the
                // same.
                part.getPart().bodyMakeTolerant(this.body);
            }
            catch (Exception e)
            {
                throw new ACISException(e);
            }
        }

        /// <summary> Perform heal analyze on whichever type of body this is.
        /// 
        /// </summary>
        /// <param name="importFileReport">
        /// </param>
        /// <exception cref="TopologyException">Thrown if a call to this method fails.</exception>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public override void healAnalyze(ImportFileOperationReport importFileReport)
        {
            System.Array healingAnalysisArray = new double[0];
            try
            {
                // Analysis only: the body is not modified, and the returned doubles are stored in
                // the report. A result that is not a double array fails the cast inside the try
                // and is wrapped like any other error.
                healingAnalysisArray = part.getPart().bodyHealAnalyze(this.body);
                importFileReport.setHealingAnalysis((double[])healingAnalysisArray);
            }
            catch (Exception e)
            {
                throw new ACISException(e);
            }
        }

        public override void removeScrap(TopologyTransaction transaction, Sequence scrap)
        {
            // A null sequence makes this a no-op, so no scrap removal reaches ACIS.
            if (scrap == null)
            {
                return;
            }

            // The scrap pieces that ACIS splits off are collected in a temporary entity list from
            // the shared context. The count returned by bodyRemoveScrap bounds the read loop
            // below.
            int scrapEntList = getAcisContext().newEntityList();

            int count = part.getPart().bodyRemoveScrap(body, scrapEntList);

            getAcisContext().listInit(scrapEntList);
            for (int i = 0; i < count; i += 1)
            {
                // Each scrap handle is wrapped through newInstance, which registers it with this
                // part. For example, a count of 2 reads two handles with listGetNext and appends
                // two adapters.
                scrap.add(ACISBodyAdapter.newInstance(part, getAcisContext().listGetNext(scrapEntList)));
            }
            // The temporary list is removed with false as its flag once every handle has been read
            // from it.
            getAcisContext().removeEntityList(scrapEntList, false);
        }

    	public virtual ACISPartAdapter getPart()
        {
            return this.part;
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public override void applyBoolean(TopologyTransaction transaction, com.renvonix.topology.BooleanOperator @operator, SolidBody toolSolid)
        {
            // Combines this body with the tool body in place, using the operator's operation code.
            // The tool's ACIS handle is its hash code, which for an ACISBodyAdapter is its body
            // field. Afterwards, a body with no lump (bodyGetLump returns 0) is reported with the
            // SERVER_OPERATION_RESULTS_IN key. Because that throw sits inside the try, it reaches
            // the caller wrapped in a second ACISException.
            try {
			    ACISUTILSLib.IACISPart acisPart = part.getPart();
                ACISUTILSLib.IACISPart iacisPart_1 = acisPart;
				int bodyHandle = this.body;
                int operationCode = @operator.operationCode;
				object toolSolid_1 = toolSolid ;
                int toolHandle = !(toolSolid_1 is String) ? com.ms.vjsharp.lang.ObjectImpl.hashCode(toolSolid_1) : com.ms.vjsharp.lang.StringImpl.hashCode((String)toolSolid_1);
                iacisPart_1.bodyApplyBoolean(bodyHandle, operationCode, toolHandle);
			    if(acisPart.bodyGetLump(body) == 0)
			    {
				    throw new ACISException("SERVER_OPERATION_RESULTS_IN", true);
			    }
            }
            catch (Exception e)
            {
                throw new ACISException(e);
            }
        }

        //ACIS to Renvonix
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public override void applySpecialBoolean(TopologyTransaction transaction, com.renvonix.topology.BooleanOperator @operator, SolidBody toolSolid, ACISUTILSLib.ISpecialBooleanContext booleanContext)
        {
            // Same flow as applyBoolean, including the empty-result lump check. The caller's
            // boolean context is additionally cast to the concrete
            // ACISUTILSLib.SpecialBooleanContext class. A context of any other implementation
            // fails that cast and is wrapped like other errors.
            try
            {
                ACISUTILSLib.IACISPart acisPart = part.getPart();
                ACISUTILSLib.IACISPart iacisPart_1 = acisPart;
                int bodyHandle = this.body;
                int operationCode = @operator.operationCode;
                object toolSolid_1 = toolSolid;
                int toolHandle = !(toolSolid_1 is String) ? com.ms.vjsharp.lang.ObjectImpl.hashCode(toolSolid_1) : com.ms.vjsharp.lang.StringImpl.hashCode((String)toolSolid_1);
                iacisPart_1.bodyApplySpecialBoolean(bodyHandle, operationCode, toolHandle, (ACISUTILSLib.SpecialBooleanContext)booleanContext);
                if(acisPart.bodyGetLump(body) == 0)
                {
                    throw new ACISException("SERVER_OPERATION_RESULTS_IN", true);
                }
            }
            catch (Exception e)
            {
                throw new ACISException(e);
            }
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public override SolidBody buildMoldCavityBody(TopologyTransaction transaction, TransformXYZ blankTransform, SolidBody cavityBody, TransformXYZ cavityTransform)
        {
            // Both transforms are flattened to double arrays, and the cavity body is identified by
            // its hash code. The resulting handle is wrapped with newInstance, so the new body is
            // registered with this part, and a zero handle gives null. There is no try here, so
            // COM failures propagate as thrown.
            SafeArray blankTransSafeArray = ACISEntityAdapter.asSafeArray(blankTransform);
            SafeArray cavityTransSafeArray = ACISEntityAdapter.asSafeArray(cavityTransform);
            System.Array blankTransArr = blankTransSafeArray.toDoubleArray();
            System.Array cavityTransArr = cavityTransSafeArray.toDoubleArray();
            ACISUTILSLib.IACISPart iacisPart_1 = part.getPart();
            int bodyHandle = this.body;
            SolidBody solidBody_1 = cavityBody;
            
            int cavityBodyHndl = iacisPart_1.bodyBuildMoldCavity(bodyHandle, ref blankTransArr, !((object)cavityBody is String) ? com.ms.vjsharp.lang.ObjectImpl.hashCode(solidBody_1) : com.ms.vjsharp.lang.StringImpl.hashCode((String)(object)solidBody_1), ref cavityTransArr);
            SolidBody nbody = null;
            if (cavityBodyHndl != 0)
            {
                nbody = newInstance(part, cavityBodyHndl);
            }
            return nbody;
        }

        public override SolidBody copy()
        {
            // Duplicates the body in ACIS and wraps the new handle through newInstance,
            // registering it with the same part. A zero copy handle that the part does not already
            // know yields null.
            int newHndl = part.getPart().entityCopyEntity(body);

            return newInstance(part, newHndl);
        }

        //ACIS to Renvonix
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public override ISolidBody makeSingleSidedSurfaceBody(System.Boolean reverseFaceNormalsOfTool, int options)
        {
            // ACIS returns 0 when no surface body results, and the method then returns null. Any
            // other handle is wrapped and registered through newInstance.
            int resultHndl = part.getPart().makeSingleSidedSurfaceBody(this.body, reverseFaceNormalsOfTool, options);

            ISolidBody ret;
            if (resultHndl != 0)
            {
                ret = newInstance(part, resultHndl);
            }
            else
            {
                ret = null;
            }
            return ret;
        }

        //ACIS to Renvonix
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public override void trimBodyWithSurface(SolidBody toolBody, System.Boolean reverseFaceNormalsOfTool, int options)
        {
            // Trims this body in place by the tool body, identified through its hash code. It
            // applies the same empty-result lump check and double wrapping as applyBoolean.
            try {
                ACISUTILSLib.IACISPart acisPart = part.getPart();
                ACISUTILSLib.IACISPart iacisPart_1 = acisPart;
                int bodyHandle = this.body;
                SolidBody toolBody_1 = toolBody ;
                int toolHandle = !((object)toolBody_1 is String) ? com.ms.vjsharp.lang.ObjectImpl.hashCode(toolBody_1) : com.ms.vjsharp.lang.StringImpl.hashCode((String)(object)toolBody_1);
                iacisPart_1.trimBodyWithSurface(bodyHandle, toolHandle, reverseFaceNormalsOfTool, options);
			    if(acisPart.bodyGetLump(body) == 0)
			    {
				    throw new ACISException("SERVER_OPERATION_RESULTS_IN", true);
			    }
            }
            catch (Exception e)
            {
                throw new ACISException(e);
            }
        }

        /// <summary>
        /// Two adapters are equal when their hash codes (the body handles) match and their cached
        /// stamps match. An adapter still holding -1 therefore does not equal one with a fetched
        /// stamp for the same handle. Two wrappers of one handle read at different stamps also
        /// differ. Null and objects of other types are never equal.
        /// </summary>
        public override bool Equals(Object @object)
        {
            if ((@object is ACISBodyAdapter))
            {
                Object tempObject = @object;
                // @object is already known to be an ACISBodyAdapter, so the ObjectImpl path is
                // taken, and the comparison is between the two body handles.
                bool deref = this.GetHashCode() == (!(@object is String) ? com.ms.vjsharp.lang.ObjectImpl.hashCode(tempObject) : com.ms.vjsharp.lang.StringImpl.hashCode((String)tempObject));
                if ((deref && timeStamp == ((ACISBodyAdapter)@object).timeStamp))
                {
                    return true;
                }
            }
            return false;
        }

        public override TopologyContext getContext()
        {
            // The owning part adapter is the topology context for every body it holds.
            return this.part;
        }

        /// <summary>
        /// Returns the raw handle. A hash-keyed container holding this adapter sees a different
        /// hash once unstitch, applyImportOptions or replaceHandle reassigns body. The hash codes
        /// of other adapters are likewise what this class passes to ACIS as their handles.
        /// </summary>
        public override int GetHashCode()
        {
            return this.body;
        }

        // also used by template interference detection.
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public override System.Boolean isInterfering(TransformXYZ thisTransform, ISolidBody otherBody, TransformXYZ otherTransform)
        {
            // Each transform is converted to a double array for COM, and the other body is
            // identified by its hash code. ACIS answers the interference test directly. The
            // SafeArray conversions run before the try, so failures there are not wrapped.
            SafeArray thisTransSafeArray = ACISEntityAdapter.asSafeArray(thisTransform);
            SafeArray otherTransSafeArray = ACISEntityAdapter.asSafeArray(otherTransform);

            try
            {
                System.Array doubleArray_world2stub_1 = thisTransSafeArray.toDoubleArray();
                System.Array doubleArray_world2other_1 = otherTransSafeArray.toDoubleArray();
                ACISUTILSLib.IACISPart iacisPart = part.getPart();
                int bodyHandle = this.body;
                ISolidBody iSolidBody_1 = otherBody;
                return iacisPart.bodyIsInterfering(bodyHandle, ref doubleArray_world2stub_1, !((object)otherBody is String) ? com.ms.vjsharp.lang.ObjectImpl.hashCode(iSolidBody_1) : com.ms.vjsharp.lang.StringImpl.hashCode((String)(object)iSolidBody_1), ref doubleArray_world2other_1);
            }
            catch (Exception e)
            {
                throw new ACISException(e);
            }
        }

        /// <summary>
        /// Used as the Converter delegate in getInterferenceData to narrow overlap coordinates to
        /// float. Values outside float range become infinity.
        /// </summary>
        public virtual float convertDoubleToFloat(double input)
        {
            return (float)input;
        }

        /// <summary>
        /// Provides interference data from the second solid body.
        /// "Collision Information" for detailed screen dump, used to animate collision
        /// as well.  Implemented in the server. 
        /// </summary>
        /// <exception cref="TopologyException">Thrown if a call to this method fails.</exception>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public override com.renvonix.topology.InterferenceData getInterferenceData(TransformXYZ thisTransform, ISolidBody otherBody, TransformXYZ otherTransform)
        {
            // Pairs the two bodies the same way as isInterfering, but also collects hull face
            // handles, overlap X and Y coordinates and a volume through ref slots.
            SafeArray thisTransSafeArray = ACISEntityAdapter.asSafeArray(thisTransform);
            SafeArray otherTransSafeArray = ACISEntityAdapter.asSafeArray(otherTransform);
            System.Array doubleArray_world2stub = thisTransSafeArray.toDoubleArray();
            System.Array doubleArray_world2other = otherTransSafeArray.toDoubleArray();
            System.Array hullFaceHandlesArray = new int[0];
            System.Array overlapPointsX = new double[0];
            System.Array overlapPointsY = new double[0];
            double[] volume = new double[1];
            bool res = false;
            try
            {
                ACISUTILSLib.IACISPart iacisPart = part.getPart();
                int bodyHandle = this.body;
                ISolidBody iSolidBody_1 = otherBody;
                res = iacisPart.bodyGetInterferenceData(bodyHandle, ref doubleArray_world2stub, !((object)otherBody is String) ? com.ms.vjsharp.lang.ObjectImpl.hashCode(iSolidBody_1) : com.ms.vjsharp.lang.StringImpl.hashCode((String)(object)iSolidBody_1), ref doubleArray_world2other, ref hullFaceHandlesArray, ref overlapPointsX, ref overlapPointsY, ref volume[0]);
            }
            catch (Exception e)
            {
                throw new ACISException(e);
            }
            
            // Null overlap arrays return null before any conversion. Otherwise the overlap doubles
            // are narrowed to float and the hull handles wrapped as they are.
            if (overlapPointsX == null || overlapPointsY == null)
            {
                return null;
            }
            else
            {
                com.fenvovio.jgl.adapters.IntArray hullFaceHandleIntArray = new IntArray((int[])hullFaceHandlesArray);
                com.fenvovio.jgl.adapters.FloatArray overlapPointsXFloat = new FloatArray(System.Array.ConvertAll((double[])overlapPointsX, new System.Converter<double, float>(convertDoubleToFloat)));
                com.fenvovio.jgl.adapters.FloatArray  overlapPointsYFloat = new FloatArray(System.Array.ConvertAll((double[])overlapPointsY, new System.Converter<double, float>(convertDoubleToFloat)));

                // A false result from ACIS also yields null, even though the arrays were
                // converted.
                com.renvonix.topology.InterferenceData interference = res == false ? null : new com.renvonix.topology.InterferenceData(volume[0], hullFaceHandleIntArray, overlapPointsXFloat, overlapPointsYFloat);
                // With the data already copied into the int and float holders, the transform
                // SafeArrays are destroyed and the marshalled arrays zeroed.
                thisTransSafeArray.destroy();
                otherTransSafeArray.destroy();
                ((IList)doubleArray_world2stub).Clear();
                ((IList)doubleArray_world2other).Clear();
                ((IList)overlapPointsY).Clear();
                ((IList)overlapPointsX).Clear();
                return interference;
            }
        }


        // Group: Section View

        /// <summary>
        /// Create Section view of solid body in a given plane, also returns history handle.
        /// </summary>
        /// <parameter name="plane">plane origin, normal.
        /// Caller gets bodyHistoryHandle and operationStatus.
        /// </parameter>
        public override ISolidBody sectionView(PlaneXYZ plane, System.Int32[] bodyHistoryHandle, System.Int32[] operationStatus)
        {
            int retBodyHndl = 0;
            try
            {
                // Sections the body by the plane, given normal first and then origin. ACIS writes
                // the history handle into bodyHistoryHandle[0], so callers pass one-element arrays
                // for both outputs. An exception becomes an assertion plus a -1 result, which the
                // analysis below maps to error status.
                retBodyHndl = part.getPart().bodySectionView(body, plane.normal.x, plane.normal.y, plane.normal.z, plane.origin.x, plane.origin.y, plane.origin.z, ref bodyHistoryHandle[0]);
            }
            catch(Exception e)
            {
                ErrorHandling.assert(false, "ACISBodyAdapter.sectionView()");
                retBodyHndl = -1;
            }
            // A bit confusing result analysis.
            //    >0   Got a valid body
            //    0    No error but body not intersecting the plane.
            //    <0   Error
            ISolidBody nbody;
            if (retBodyHndl > 0)    {
                operationStatus[0] = 0; // Success
                // The section body is built with the constructor, not newInstance. It is therefore
                // not registered with the part, and its stamp stays unfetched until getTimeStamp
                // is called.
                nbody = new ACISBodyAdapter(part, retBodyHndl);
            }
            else if (retBodyHndl == 0)    {
                operationStatus[0] = 0; // Success but no section body(not interferring body..
                nbody = null;
            }
            else {
                operationStatus[0] = (-1); // Error
                nbody = null;
            }
            return nbody;
        }
    	
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public override Sequence getSectionViewFaceData()
        {
            // ACIS fills three parallel arrays: first-face handles, second-face handles and one
            // flag per pair. Each pair becomes a SectionViewData of two face adapters from
            // ACISFaceAdapter.newInstance.
            System.Array face1Handles = new int[0];
            System.Array face2Handles = new int[0];
            System.Array isSketch = new int[0];
            try {
                part.getPart().getDesignSectionViewFaceData(body, ref face1Handles, ref face2Handles, ref isSketch);
            } catch (Exception e)
            {
                throw new ACISException(e);
            }
            // These checks compare Rank, the number of dimensions, so they confirm that all three
            // arrays are one-dimensional. The loop count comes from the first array alone.
            ErrorHandling.assert(face1Handles.Rank == face2Handles.Rank);
            ErrorHandling.assert(face1Handles.Rank == isSketch.Rank);
            ErrorHandling.assert(face2Handles.Rank == isSketch.Rank);

            int[] face1HndlArr = (int[])face1Handles;
            int[] face2HndlArr = (int[])face2Handles;
            int[] isSketchArr = (int[])isSketch;

            int facesCount = face1HndlArr.Length;
            Sequence sectionViewFacesData = new com.fenvovio.jgl.Array();

            for (int i = 0; i < facesCount; i++)
            {
                // The sketch flag is true only for the value 1. For example, flags 1, 0 and 2 give
                // true, false and false.
                SectionViewData face1AndFace2 = new SectionViewData(ACISFaceAdapter.newInstance(part, face1HndlArr[i]), ACISFaceAdapter.newInstance(part, face2HndlArr[i]), isSketchArr[i] == 1 ? true : false);
                sectionViewFacesData.add(face1AndFace2);
            }
            return sectionViewFacesData;
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public override Sequence getSectionViewEdgeData()
        {
            // Edge counterpart of getSectionViewFaceData: the same three parallel arrays and rank
            // checks, with pairs wrapped by ACISEdgeAdapter.newInstance.
            System.Array edge1Handles = new int[0];
            System.Array edge2Handles = new int[0];
            System.Array isSketch = new int[0];
            try
            {
                part.getPart().getDesignSectionViewEdgeData(body, ref edge1Handles, ref edge2Handles, ref isSketch);
            }
            catch (Exception e)
            {
                throw new ACISException(e);
            }
            ErrorHandling.assert(edge1Handles.Rank == edge2Handles.Rank);
            ErrorHandling.assert(edge1Handles.Rank == isSketch.Rank);
            ErrorHandling.assert(edge2Handles.Rank == isSketch.Rank);
            int[] edge1HndlArr = (int[])edge1Handles;
            int[] edge2HndlArr = (int[])edge2Handles;
            int[] isSketchArr = (int[])isSketch;

            int edgesCount = edge1HndlArr.Length;
            Sequence sectionViewEdgesData = new com.fenvovio.jgl.Array();

            for (int i = 0; i < edgesCount; i++)
            {
                SectionViewData edge1AndEdge2 = new SectionViewData(ACISEdgeAdapter.newInstance(part, edge1HndlArr[i]), ACISEdgeAdapter.newInstance(part, edge2HndlArr[i]), isSketchArr[i] == 1 ? true : false);
                sectionViewEdgesData.add(edge1AndEdge2);
            }
            return sectionViewEdgesData;
        }

        /// <summary>
        /// Get Triangle mesh data in the from of just array of
        /// triangle coordinates. Number of triangle coordinates = 9 * numTriangles
        /// </summary>
        /// <exception cref="TopologyException">Thrown if a call to this method fails.</exception>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public override float[] getTriangleMeshCoordinates()
        {
            // Builds a fresh mesh from ACIS on every call; nothing is cached, so repeated calls
            // repeat the meshing and the float narrowing.
            com.renvonix.utils.DataMeshHolder meshHolder = createMesh();
            return meshHolder.getTriangleMeshCoordinates();
        }

        /// <summary>
        /// Get Triangle mesh data from ACIS.
        /// numFacetCoords = 3
        /// numVertexCoords  = 3 * 3 * numTriangles
        /// numNormalCoords = numVertexCoords;
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public override void getMeshData(IntArray[] facets, FloatArray[] vertexData, FloatArray[] normalData)
        {
            // Element 0 of each caller-supplied one-element array receives one part of a freshly
            // built mesh: facets, vertex coordinates and normals.
            com.renvonix.utils.DataMeshHolder meshHolder = createMesh();
            facets[0] = meshHolder.getFaceData();
            vertexData[0] = meshHolder.getVertexData();
            normalData[0] = meshHolder.getNormalData();
            meshHolder = null;
        }


        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public override void linearPatternFaces(TopologyTransaction transaction, TopologyContainer faces, System.Boolean checkResults, VectorXYZ direction_1, VectorXYZ direction_2, System.Int32 count_1, System.Int32 count_2) {
            try {
                // Patterns the faces in the container along two directions, passing count_1 and
                // count_2 through unchanged. The part is cast to the concrete
                // ACISUTILSLib.ACISPart class that the context call takes. The container becomes a
                // face-list handle through its hash code, and each vector is passed as separate x,
                // y and z values.
                ACISUTILSLib.IACISContext iacisContext_1 = getAcisContext();
                ACISUTILSLib.ACISPart acisPart = (ACISUTILSLib.ACISPart)part.getPart();
                ACISUTILSLib.ACISPart objectArray = acisPart;
                TopologyContainer topologyContainer_1 = faces ;
                int faceListHandle = !((object)faces is String) ? com.ms.vjsharp.lang.ObjectImpl.hashCode(topologyContainer_1) : com.ms.vjsharp.lang.StringImpl.hashCode((String)(object)topologyContainer_1);
                iacisContext_1.linearPatternFaces(objectArray, faceListHandle, checkResults, direction_1.x, direction_1.y, direction_1.z, direction_2.x, direction_2.y, direction_2.z, count_1, count_2);
            }
            catch (Exception e) {
                throw new ACISException(e);
            }
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public override void circularPatternFaces(TopologyTransaction transaction, TopologyContainer faces, bool checkResults, double spacingRadians, AxisXYZ rotationAxis, int count) {
            try {
                // Same preparation as linearPatternFaces. The rotation axis is split into origin
                // and direction components, and the spacing is already in radians.
                ACISUTILSLib.IACISContext iacisContext_1 = getAcisContext();
                ACISUTILSLib.ACISPart acisPart = (ACISUTILSLib.ACISPart)part.getPart();
                ACISUTILSLib.ACISPart objectArray = acisPart;
                TopologyContainer topologyContainer_1 = faces ;
                int faceListHandle = !((object)faces is String) ? com.ms.vjsharp.lang.ObjectImpl.hashCode(topologyContainer_1) : com.ms.vjsharp.lang.StringImpl.hashCode((String)(object)topologyContainer_1);
                iacisContext_1.circularPatternFaces(objectArray, faceListHandle, checkResults, spacingRadians, rotationAxis.origin.x, rotationAxis.origin.y, rotationAxis.origin.z, rotationAxis.direction.x, rotationAxis.direction.y, rotationAxis.direction.z, count);
            }
            catch (Exception e) {
                throw new ACISException(e);
            }
        }

        /// <summary>
        /// Non - uniform scale solid body.
        /// </summary>
        /// <param name="scaleFactorX"></param>
        /// <param name="scaleFactorY"></param>
        /// <param name="scaleFactorZ"></param>
        /// <param name="isAboutCentroid"></param>
        /// <exception cref="TopologyException">Thrown if a call to this method fails.</exception>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public override void scale(double scaleFactorX, double scaleFactorY, double scaleFactorZ, System.Boolean isAboutCentroid)
        {
            try
            {
                // Scales in place through the ACIS part, with the per-axis factors and
                // isAboutCentroid passed through unchanged; the handle field stays the same.
                part.getPart().bodyApplyScale(body, scaleFactorX, scaleFactorY, scaleFactorZ, isAboutCentroid);
            }
            catch (Exception e)
            {
                throw new ACISException(e);
            }
        }

        /// <summary>
        /// Uniform scale solid body.
        /// </summary>
        /// <param name="scaleFactor"></param>
        /// <exception cref="TopologyException">Thrown if a call to this method fails.</exception>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public override void scale(double scaleFactor)
        {
            try
            {
                // Uniform form of scale, using the part's separate bodyScale call with one factor.
                part.getPart().bodyScale(body, scaleFactor);
            }
            catch (Exception e)
            {
                throw new ACISException(e);
            }
        }

        /// <summary>
        /// Create a shelled body given a list of faces to be removed.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public override void shellBody(TopologyTransaction transaction, TopologyContainer faces, double thickness, TopologyContainer multithickFaces, double[] thicknesses, bool shellInside)
        {
            // The per-face thickness array goes by ref as a System.Array. Both face containers
            // become list handles through their hash codes, alongside the single default thickness
            // and the shellInside flag.
            System.Array SucIn = thicknesses;
            try {
                ACISUTILSLib.IACISPart iacisPart_1 = part.getPart();
                int bodyHandle = this.body;
                TopologyContainer topologyContainer_1 = faces;
                int faceListHandle = !((object)faces is String) ? com.ms.vjsharp.lang.ObjectImpl.hashCode(topologyContainer_1) : com.ms.vjsharp.lang.StringImpl.hashCode((String)(object)topologyContainer_1);
                double doubleValue = thickness;
                int multithickFaceListHandle = !((object) multithickFaces is String) ? com.ms.vjsharp.lang.ObjectImpl.hashCode(multithickFaces) : com.ms.vjsharp.lang.StringImpl.hashCode((String)(object)multithickFaces);
                iacisPart_1.bodyShell(bodyHandle, faceListHandle, doubleValue, multithickFaceListHandle, ref SucIn, shellInside);
            }
            catch (Exception e)
            {
                throw new ACISException(e);
            }
        }

        /// <summary> Taper faces.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public override void taperFaces(TopologyTransaction transaction, TopologyContainer faces, PointXYZ point, VectorXYZ vector, AngleUV draftAngle)
        {
            // The draft angle is converted to radians with getRadians, and the point and vector
            // are passed component by component. The face container becomes a list handle through
            // its hash code.
            try {
                ACISUTILSLib.IACISContext iacisContext_1 = getAcisContext();
                ACISUTILSLib.ACISPart acisPart = (ACISUTILSLib.ACISPart)part.getPart();
                ACISUTILSLib.ACISPart objectArray = acisPart;
                TopologyContainer topologyContainer_1 = faces ;
                int faceListHandle = !((object)faces is String) ? com.ms.vjsharp.lang.ObjectImpl.hashCode(topologyContainer_1) : com.ms.vjsharp.lang.StringImpl.hashCode((String)(object)topologyContainer_1);
                iacisContext_1.taperFaces(objectArray, faceListHandle, point.x, point.y, point.z, vector.x, vector.y, vector.z, draftAngle.getRadians());
            }
            catch (Exception e) {
                throw new ACISException(e);
            }
        }

        /// <summary>
        /// Tapers faces whose its edge intersects with any faces in edgeFaceCont 
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public override void taperEdgeFaces(TopologyTransaction transaction, TopologyContainer faces, TopologyContainer edges, VectorXYZ vector, AngleUV draftAngle) {
            // Both the face and edge containers become list handles through their hash codes. The
            // draft angle is converted to radians before the context call.
            try {
                ACISUTILSLib.IACISContext iacisContext_1 = getAcisContext();
                ACISUTILSLib.ACISPart acisPart = (ACISUTILSLib.ACISPart)part.getPart();
                ACISUTILSLib.ACISPart objectArray = acisPart;
                TopologyContainer topologyContainer_1 = faces;
                int faceListHandle = !((object)faces is String) ? com.ms.vjsharp.lang.ObjectImpl.hashCode(topologyContainer_1) : com.ms.vjsharp.lang.StringImpl.hashCode((String)(object)topologyContainer_1);
                TopologyContainer topologyContainer_2 = edges;
                int edgeListHandle = !((object)edges is String) ? com.ms.vjsharp.lang.ObjectImpl.hashCode(topologyContainer_2) : com.ms.vjsharp.lang.StringImpl.hashCode((String)(object)topologyContainer_2);
                iacisContext_1.taperEdgeFaces(objectArray, faceListHandle, edgeListHandle, vector.x, vector.y, vector.z, draftAngle.getRadians());
            }
            catch (Exception e) {
                throw new ACISException(e);
            }
        }

        /// <summary>
        /// Remove the given faces from the body.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public override void removeFaces(TopologyTransaction transaction, Sequence faces)
        {
            try {
            // Each face's hash code is stored in the array as its ACIS handle. The loop stops at
            // the sequence end or after faceCount entries; if the iterator yields fewer than
            // size() elements, the trailing slots stay 0. Example: a sequence of three faces gives
            // a three-slot array and a count of 3.
            int faceCount = faces.size();
            int[] faceInHandles = new int[faceCount];
            {
                ForwardIterator iterator = faces.start();
                int i = 0;
                for (; !iterator.atEnd() && i < faceCount; iterator.advance())
                {
                    Object face = iterator.get();
                    faceInHandles[i++] = !(face is String) ? com.ms.vjsharp.lang.ObjectImpl.hashCode(face) : com.ms.vjsharp.lang.StringImpl.hashCode((String)face);
                }
            }
            ACISUTILSLib.IACISContext acisContext = getAcisContext();
            ACISUTILSLib.ACISPart acisPart = (ACISUTILSLib.ACISPart)part.getPart();
            System.Array objectArray = faceInHandles;
            acisContext.removeFaces(acisPart, objectArray, faceCount);
            } catch (Exception e) {
                throw new ACISException(e);
            }
        }

        // For internal use only
        [com.ms.vjsharp.cor.JavaFlags(0x0)]
        public virtual void replaceHandle(int updatedHandle)
        {
            // Sets the field first and then passes the old handle together with this adapter to
            // the part's replaceBodyHandle. The part therefore sees the adapter already carrying
            // updatedHandle. The hash code changes with the field.
            int oldHandle = this.body;
            this.body = updatedHandle;

            part.replaceBodyHandle(oldHandle, this);
        }
    	
        /// <summary> Offset the input faces.</summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public override void offsetFaces(TopologyTransaction tansaction, Sequence faces, double offset)
        {
            try{
            // Collects face handles by hash code, with the same bounded loop as removeFaces, and
            // passes them with their count and the offset distance to the shared context.
            int faceCount = faces.size();

            int[] faceInHandles = new int[faceCount];
            {
                ForwardIterator iterator = faces.start();
                int i = 0;
                for (; !iterator.atEnd() && i < faceCount; iterator.advance())
                {
                    Object face = iterator.get();
                    faceInHandles[i++] = !(face is String) ? com.ms.vjsharp.lang.ObjectImpl.hashCode(face) : com.ms.vjsharp.lang.StringImpl.hashCode((String)face);
                }
            }
            ACISUTILSLib.IACISContext acisContext = getAcisContext();
            ACISUTILSLib.ACISPart acisPart = (ACISUTILSLib.ACISPart)part.getPart();
            System.Array objectArray = faceInHandles;
            acisContext.offsetFaces(acisPart, objectArray, faceCount, offset);
            }
            catch (Exception e)
            {
                throw new ACISException(e);
            }
        }

        /// <summary>
        /// Offset faces, and  sheet bodies for the offseted faces will be obtained.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public override Sequence offsetFacesWithSheetBody(Sequence faces, double offset)
        {
            // Processes the faces one at a time. Each face's hash code goes into a one-element
            // array, ACIS offsets that single face and writes the result handle, and the handle is
            // wrapped with ACISFaceAdapter.newInstance. Example: three faces give three ACIS calls
            // and three results, in sequence order.
            try{
            Sequence solidBodies = new com.fenvovio.jgl.Array();
            int[] resultBodyHandle = new int[1];
            int sizeOfFaces = faces.size();
            int[] faceHandle = new int[1];
            {
                ForwardIterator iterator = faces.start();
                int i = 0;

                while (!iterator.atEnd() && i < sizeOfFaces)
                {
                    Object face = iterator.get();
                    faceHandle[0] = !(face is String) ? com.ms.vjsharp.lang.ObjectImpl.hashCode(face) : com.ms.vjsharp.lang.StringImpl.hashCode((String)face);
                    System.Array handleToOffsetFace = faceHandle;
					getAcisContext().offsetFacesWithSheetBody((ACISUTILSLib.ACISPart)part.getPart(), handleToOffsetFace, 1, offset, ref resultBodyHandle[0]);
                					
					solidBodies.add(ACISFaceAdapter.newInstance(part, resultBodyHandle[0]));
					i += 1;
					iterator.advance();
                }
            }
            return solidBodies;
            }
            catch(Exception e) 
            {
                // Any exception is printed to the console and answered with an empty sequence,
                // which discards results already collected.
                Console.WriteLine(" offsetFacesWithSheetBody "); 
                return new com.fenvovio.jgl.Array();
             }
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public override void moveFaces(TopologyTransaction tansaction, Sequence faces, TransformXYZ moveTransform)
        {
            try {
            // Like offsetFaces, but the transform is converted to a SafeArray and then a double
            // array, which is passed with the face handles and their count.
            SafeArray safeArray = ACISEntityAdapter.asSafeArray(moveTransform);
            int faceCount = faces.size();

            int[] faceInHandles = new int[faceCount];
            {
                ForwardIterator iterator = faces.start();
                int i = 0;
                for (; !iterator.atEnd() && i < faceCount; iterator.advance())
                {
                    Object face = iterator.get();
                    faceInHandles[i++] = !(face is String) ? com.ms.vjsharp.lang.ObjectImpl.hashCode(face) : com.ms.vjsharp.lang.StringImpl.hashCode((String)face);
                }
            
            }
            System.Array doubleArray = safeArray.toDoubleArray();
            ACISUTILSLib.IACISContext acisContext = getAcisContext();
            ACISUTILSLib.ACISPart acisPart = (ACISUTILSLib.ACISPart)part.getPart();
            System.Array objectArray = faceInHandles;
            System.Array objectArray_1 = doubleArray;
            acisContext.moveFaces(acisPart, objectArray, faceCount, objectArray_1);
            }catch (Exception e)
            {
                throw new ACISException(e);
            }
        }

        //ACIS to Renvonix
	    public override System.Boolean isSectioned()
        {
            return false;
        }
	
	    //ACIS to Renvonix
        public override void setIsSectioned(System.Boolean isSectioned)
	    {}

        /// <summary>
        /// Unbend sheetmetal body.
        /// </summary>
        /// <param name="transaction"></param>
        /// <param name="sheetThickness"></param>
        /// <param name="fixedFace"></param>
        /// <param name="faces"></param>
        /// <exception cref="TopologyException">Thrown if a call to this method fails.</exception>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public override void unbend(TopologyTransaction transaction, double sheetThickness, IFace fixedFace, Sequence faces)
        {
            try
            {
                // An empty face sequence sends nothing to the sheet-metal context. The fixed face
                // becomes a handle through its hash code, or 0 when fixedFace is null. This body's
                // own handle is not passed, only the part.
                int faceCount = faces.size();
                if (faceCount > 0)
                {
                    int[] faceInHandles = new int[faceCount];
                    {
                        ForwardIterator iterator = faces.start();
                        int i = 0;
                        for (; !iterator.atEnd() && i < faceCount; iterator.advance())
                        {
                            Object face = iterator.get();
                            faceInHandles[i++] = !(face is String) ? com.ms.vjsharp.lang.ObjectImpl.hashCode(face) : com.ms.vjsharp.lang.StringImpl.hashCode((String)face);
                        }
                    }

                    System.Array objectArray1 = faceInHandles;

                    ACISPackage.getSingleton().getSheetMetalContext().bodyUnbend((ACISUTILSLib.ACISPart)part.getPart(), sheetThickness, fixedFace != null ? (!((object)fixedFace is String) ? com.ms.vjsharp.lang.ObjectImpl.hashCode(fixedFace) : com.ms.vjsharp.lang.StringImpl.hashCode((String)(object)fixedFace)) : (0), ref objectArray1, faceCount);
                }
            }
            catch (Exception e)
            {
                throw new ACISException(e);
            }
        }

        /// <summary>
        ///  Flatten whole body.  (needed for flattening regions assembly)
        /// </summary>
        /// <param name="transaction"></param>
        /// <param name="sheetThickness"></param>
        /// <exception cref="TopologyException">Thrown if a call to this method fails.</exception>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public override void flatten(TopologyTransaction transaction, double sheetThickness)
        {
            try
            {
                int[] failedBendingFace = new int[1];
                int[] failedBendingFaceList = new int[1];
                // Flattens through the sheet-metal context using this body's handle. The context
                // writes into the failedBendingFace slot, and that value is not returned to the
                // caller.
                ACISPackage.getSingleton().getSheetMetalContext().bodyFlatten((ACISUTILSLib.ACISPart)part.getPart(), this.body, sheetThickness, ref failedBendingFace[0]);
            }
            catch (Exception e)
            {
                throw new ACISException(e);
            }
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public override void rebend(TopologyTransaction transaction, double sheetThickness, Sequence faces)
        {
            try {
                // Face handles are gathered by hash code as in removeFaces. bodyRebend takes the
                // handle array before the thickness, then the body handle and count, an order that
                // differs from bodyUnbend.
                int faceCount = faces.size();
                int[] faceInHandles = new int[faceCount];
                {
                    ForwardIterator iterator = faces.start();
                    int i = 0;
                    for (; !iterator.atEnd() && i < faceCount; iterator.advance())
                    {
                        Object face = iterator.get();
                        faceInHandles[i++] = !(face is String) ? com.ms.vjsharp.lang.ObjectImpl.hashCode(face) : com.ms.vjsharp.lang.StringImpl.hashCode((String)face);
                    }
                }

                System.Array objectArray = faceInHandles;

                ACISPackage.getSingleton().getSheetMetalContext().bodyRebend((ACISUTILSLib.ACISPart)part.getPart(), ref objectArray, sheetThickness, this.body, faceCount);

            }
            catch (Exception e)
            {
                throw new ACISException(e);
	        }
        }

        public override Sequence makeLumpsToSolidBodies()
        {
            System.Array resultBodies = null;
            // Asks the shared context to split the body's lumps into separate solids. Each
            // returned handle is wrapped with the constructor, so the new adapters are not
            // registered with the part and carry unfetched stamps. The count is printed to
            // standard output, and there is no exception wrapping here.
            resultBodies = (System.Array)(ACISPackage.getSingleton().getContext().makeLumpsToIndividualSolids(this.body)); 
            int[] hndlsArray = (int[])resultBodies;
            int bodyCount = hndlsArray.Length;
            java.lang.System.@out.println("Lumps To SolidBodies length : " + bodyCount);
            Sequence solidBodies = new com.fenvovio.jgl.Array();
            for (int i = 0; i < bodyCount; i++)
            {
                solidBodies.add(new ACISBodyAdapter(part, hndlsArray[i]));
            }
            return solidBodies;
        }

        public override void onPostWrapperUpdateState()
        {
        }
    	
        /// <summary>
        /// Fetches the ACISPackage singleton's context on each call, the one context shared by
        /// every adapter. It is static because it reads no instance state.
        /// </summary>
        private static ACISUTILSLib.IACISContext getAcisContext()
        {
            return ACISPackage.getSingleton().getContext();
        }
    }
}
