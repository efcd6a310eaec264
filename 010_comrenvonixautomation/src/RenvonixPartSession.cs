/*
 * Exposes one part design session to COM automation clients, wrapping the engineering session's
 * design, solid body and features in automation objects. The constructor registers one factory
 * sponsor per source type with the adapter selector, so each wrapper is created on first lookup
 * and reused until it is removed. Feature listing, key binding and change handling all use the
 * same supported-state filter and the same cached wrappers. Mesh export is a two-call protocol:
 * GetMeshDefinition builds and caches the triangle and vertex arrays and reports their sizes, then
 * GetMeshData hands them out once and clears the cache. On each observation summary, wrappers for
 * removed states and sketches are dropped, and all topology wrappers are cleared when the solid
 * body's time stamp changes.
 */
namespace com.renvonix.automation
{
    ///<summary>Automation object for a part design session.</summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None),
    System.Runtime.InteropServices.ComVisible(true)]
    public class RenvonixPartSession : ObnoFenSession, ValreVo.IADPartSession, com.renvonix.utils.IAdapter
    {
        /// <summary>
        /// Compared with the ItemKey type in BindKeyToItem; a key of this type or the next two is
        /// resolved as a topology object named by a "stateId_topologyText" string.
        /// </summary>
        private const int TOPOLOGY_OBJECT_TYPE_A = 3;
        private const int TOPOLOGY_OBJECT_TYPE_B = 6;
        private const int TOPOLOGY_OBJECT_TYPE_C = 7;
        /// <summary>
        /// ItemKey type whose key text is a 2D sketch ID, matched against getSketchID in
        /// BindKeyToItem.
        /// </summary>
        private const int SKETCH_OBJECT_TYPE = 16;
        /// <summary>
        /// ItemKey type whose key text is a 3D sketch ID, matched the same way against the design's
        /// sketchXYZ list.
        /// </summary>
        private const int SKETCH3D_OBJECT_TYPE = 22;
        /// <summary>
        /// Returned by get_SessionType as the ADObjectSubType for an ordinary part session.
        /// </summary>
        private const int PART_SESSION_SUBTYPE = 1;
        /// <summary>
        /// Returned by get_SessionType in place of the part subtype when isSheetMetal is set.
        /// </summary>
        private const int SHEET_METAL_SESSION_SUBTYPE = 7;

        /// <summary>
        /// Kept separately from the base class so get_Root and every sponsor can return and pass
        /// the concrete RenvonixRoot.
        /// </summary>
        private RenvonixRoot root;
        /// <summary>
        /// Cast to the design session interfaces in most members; each cast assumes a design
        /// session was passed to the constructor.
        /// </summary>
        private com.renvonix.engineering.IEngineeringSession session;
        /// <summary>
        /// Fixed at construction; read through isSheetMetalSession for the session subtype and for
        /// the sheet-metal corner chamfer choice in FeatureAdapterSponsor.
        /// </summary>
        private bool isSheetMetal;
        /// <summary>
        /// Triangle vertex indices built by GetMeshDefinition and given out by the next GetMeshData
        /// call; null between those calls.
        /// </summary>
        private int[] cachedFacetData;
        /// <summary>
        /// Vertex coordinates cached by GetMeshDefinition as floats and widened to doubles when
        /// GetMeshData returns them.
        /// </summary>
        private float[] cachedVertexData;
        /// <summary>
        /// Time stamp of the solid body the topology wrappers were built from; -1 when the part has
        /// no body. A different value seen in updateAutomationWrappers clears all topology
        /// wrappers.
        /// </summary>
        private int bodyTimeStamp;

        /// <summary>
        /// Topology sponsors are kept in fields, not only registered, so deleteTopologyWrappers can
        /// clear each sponsor's adapters when the body changes.
        /// </summary>
        public com.renvonix.utils.FactorySponsor solidBodyAdapterSponsor;
        public com.renvonix.utils.FactorySponsor lumpAdapterSponsor;
        public com.renvonix.utils.FactorySponsor shellAdapterSponsor;
        public com.renvonix.utils.FactorySponsor faceAdapterSponsor;
        public com.renvonix.utils.FactorySponsor loopAdapterSponsor;
        public com.renvonix.utils.FactorySponsor coEdgeAdapterSponsor;
        public com.renvonix.utils.FactorySponsor edgeAdapterSponsor;
        public com.renvonix.utils.FactorySponsor vertexAdapterSponsor;

		#region Constructors
        /// <summary>
        /// Records the current body time stamp before any wrapper exists, so the first observation
        /// summary clears topology wrappers only if the body really changed. Sketch, 3D sketch,
        /// feature and design surface sponsors are registered without being stored, so they are
        /// never cleared by body changes.
        /// </summary>
        public RenvonixPartSession(RenvonixRoot root, com.renvonix.engineering.IEngineeringSession session, bool isSheetMetal) : base(root, session, false)
        {
            this.isSheetMetal = false;
            cachedFacetData = null;
            cachedVertexData = null;
            bodyTimeStamp = -1;
            this.root = root;
            this.session = session;
            this.isSheetMetal = isSheetMetal;
            com.renvonix.design.IDesign design = ((com.renvonix.design.IDesignSession)session).getWorkspace().getOwnedDesign();
            if (design is com.renvonix.design.IDesignPart)
            {
                com.renvonix.topology.ISolidBody body = ((com.renvonix.design.IDesignPart)design).getSolidBody();
                if (body != null)
                {
                    bodyTimeStamp = body.getTimeStamp();
                }
            }
            getAdapterSelector().registerSponsor(new SketchAdapterSponsor(this, java.lang.Class.FromType(typeof(com.renvonix.design.IDesignSketch)), root));
            getAdapterSelector().registerSponsor(new Sketch3DAdapterSponsor(this, java.lang.Class.FromType(typeof(com.renvonix.design.sketchXYZ.IDesignSketchXYZ)), root));
            getAdapterSelector().registerSponsor(new FeatureAdapterSponsor(this, java.lang.Class.FromType(typeof(com.renvonix.design.IDesignState)), root));
            getAdapterSelector().registerSponsor(new DesignSurfaceAdapterSponsor(this, java.lang.Class.FromType(typeof(com.renvonix.design.IDesignSurface)), root));
            solidBodyAdapterSponsor = new SolidBodyAdapterSponsor(this, java.lang.Class.FromType(typeof(com.renvonix.topology.ISolidBody)), root);
            getAdapterSelector().registerSponsor(solidBodyAdapterSponsor);
            lumpAdapterSponsor = new LumpAdapterSponsor(this, java.lang.Class.FromType(typeof(com.renvonix.topology.ILump)), root);
            getAdapterSelector().registerSponsor(lumpAdapterSponsor);
            shellAdapterSponsor = new ShellAdapterSponsor(this, java.lang.Class.FromType(typeof(com.renvonix.topology.IShell)), root);
            getAdapterSelector().registerSponsor(shellAdapterSponsor);
            faceAdapterSponsor = new FaceAdapterSponsor(this, java.lang.Class.FromType(typeof(com.renvonix.topology.IFace)), root);
            getAdapterSelector().registerSponsor(faceAdapterSponsor);
            loopAdapterSponsor = new LoopAdapterSponsor(this, java.lang.Class.FromType(typeof(com.renvonix.topology.ILoop)), root);
            getAdapterSelector().registerSponsor(loopAdapterSponsor);
            coEdgeAdapterSponsor = new CoEdgeAdapterSponsor(this, java.lang.Class.FromType(typeof(com.renvonix.topology.IEdgeReference)), root);
            getAdapterSelector().registerSponsor(coEdgeAdapterSponsor);
            edgeAdapterSponsor = new EdgeAdapterSponsor(this, java.lang.Class.FromType(typeof(com.renvonix.topology.IEdge)), root);
            getAdapterSelector().registerSponsor(edgeAdapterSponsor);
            vertexAdapterSponsor = new VertexAdapterSponsor(this, java.lang.Class.FromType(typeof(com.renvonix.topology.IVertex)), root);
            getAdapterSelector().registerSponsor(vertexAdapterSponsor);
        }
		#endregion

		#region Application logic methods and properties
        /// <summary>Retrieve the FacetData property. The FacetData is the Triangle list for the external surfaces of the part.</summary>
        System.Array ValreVo.IADPartSession.FacetData 
		{ 
			// Each explicit interface accessor forwards to the matching public virtual method, so
			// subclass overrides also apply to COM calls.
			get 
			{
				return get_FacetData(); 
			} 
		}


        /// <summary>Set or retrieve the Color property. The Color specifies the part color.</summary>
        int ValreVo.IADPartSession.Color 
		{ 
			// The getter returns the color with the top byte masked off; the setter keeps the
			// current transparency when writing the new color.
			get 
			{
				return get_Color(); 
			} 
			set 
			{
				set_Color(value);
			} 
		}


        /// <summary>Set or retrieve the Transparency property. The Transparency specifies the part transparency.</summary>
        int ValreVo.IADPartSession.Transparency 
		{ 
			// The setter reuses the current color, so color and transparency can be changed
			// independently.
			get 
			{
				return get_Transparency(); 
			} 
			set 
			{
				set_Transparency(value);
			} 
		}


        /// <summary>Set or retrieve the Reflectivity property. The Reflectivity specifies the part reflectivity.</summary>
        int ValreVo.IADPartSession.Reflectivity 
		{ 
			get 
			{
				return get_Reflectivity(); 
			} 
			set 
			{
				set_Reflectivity(value);
			} 
		}


        /// <summary>Retrieve the Sketches property.</summary>
        ValreVo.IADSketches ValreVo.IADPartSession.Sketches 
		{ 
			get 
			{
				return get_Sketches(); 
			} 
		}


        /// <summary>Retrieve the Sketches3D property.</summary>
        ValreVo.IAD3DSketches ValreVo.IADPartSession.Sketches3D 
		{ 
			get 
			{
				return get_Sketches3D(); 
			} 
		}


        /// <summary>Retrieve the Bodies property.</summary>
        ValreVo.IADBodies ValreVo.IADPartSession.Bodies 
		{ 
			get 
			{
				return get_Bodies(); 
			} 
		}


        /// <summary>Retrieve the DesignSurfaces property.</summary>
        ValreVo.IADDesignSurfaces ValreVo.IADPartSession.DesignSurfaces 
		{ 
			get 
			{
				return get_DesignSurfaces(); 
			} 
		}


        /// <summary>Retrieve the FeatureCount property. The Feature Count contains the number of features in this session.</summary>
        int ValreVo.IADPartSession.FeatureCount 
		{ 
			get 
			{
				return get_FeatureCount(); 
			} 
		}


        /// <summary>Retrieve the Features property. The Features represent the individual features in this part.</summary>
        ValreVo.IADPartFeatures ValreVo.IADPartSession.Features 
		{ 
			get 
			{
				return get_Features(); 
			} 
		}

		#endregion

		#region Property get/set methods
        /// <summary>
        /// Returns null when the session is no longer valid; otherwise the workspace name.
        /// </summary>
        public override string get_Name()
        {
			string refRetval = null;
			if (isSessionValid())
			{
				refRetval = ((com.renvonix.design.IDesignSession)session).getWorkspace().getName();
			}
			return refRetval;
        }

        /// <summary>
        /// Facet data of the default solid body; passing null picks part.getSolidBody rather than a
        /// configuration body.
        /// </summary>
        public virtual System.Array get_FacetData()
        {
			return FacetDataForConfiguration(null);
        }

        /// <summary>
        /// Returns 0 when the session is invalid; otherwise only the low 24 bits of the design
        /// color, for example 0x7F112233 gives 0x112233.
        /// </summary>
        public virtual int get_Color()
        {
			int color = 0;
			if (isSessionValid())
			{
				color = ((com.renvonix.design.IDesignSession)session).getWorkspace().getOwnedDesign().getColor();
				return getColor(color);
			}
			return color;
        }

        /// <summary>
        /// Reads the current transparency first and passes both values to the base getColorRef, so
        /// the combined value written back keeps the transparency unchanged. Failures go to
        /// ExceptionMap and are not rethrown.
        /// </summary>
        public virtual void set_Color(int color)
        {
			try
			{
				if (isSessionValid())
				{
					int transparency = get_Transparency();
					int colorRef = base.getColorRef(color, transparency);
					((com.renvonix.design.IDesignSessionReplicated)session).setDesignColor(colorRef);
				}
			}
			catch (System.Exception e)
			{
				ExceptionMap.getSingleton().handleException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
			}
        }

        /// <summary>
        /// Extracts transparency from the stored design color through the inherited
        /// getTransparency; with an invalid session the result is 0.
        /// </summary>
        public virtual int get_Transparency()
        {
			int color = 0;
			try
			{
				if (isSessionValid())
				{
					color = ((com.renvonix.design.IDesignSession)session).getWorkspace().getOwnedDesign().getColor();
					return getTransparency(color);
				}
			}
			catch (System.Exception e)
			{
				ExceptionMap.getSingleton().handleException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
			}
			return color;
        }

        /// <summary>
        /// Mirrors set_Color: the current color from get_Color is combined with the new
        /// transparency before one setDesignColor call.
        /// </summary>
        public virtual void set_Transparency(int transparency)
        {
			try
			{
				if (isSessionValid())
				{
					int color = get_Color();
					int colorRef = base.getColorRef(color, transparency);
					((com.renvonix.design.IDesignSessionReplicated)session).setDesignColor(colorRef);
				}
			}
			catch (System.Exception e)
			{
				ExceptionMap.getSingleton().handleException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
			}
        }

        /// <summary>
        /// Reflectivity is read and written as a single design value, with no packing like color
        /// and transparency.
        /// </summary>
        public virtual int get_Reflectivity()
        {
			int reflectivity = 0;
			try
			{
				if (isSessionValid())
				{
					reflectivity = ((com.renvonix.design.IDesignSession)session).getWorkspace().getOwnedDesign().getReflectivity();
				}
			}
			catch (System.Exception e)
			{
				ExceptionMap.getSingleton().handleException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
			}
			return reflectivity;
        }

        public virtual void set_Reflectivity(int reflectivity)
        {
			try
			{
				if (isSessionValid())
				{
					((com.renvonix.design.IDesignSessionReplicated)session).setDesignReflectivity(reflectivity);
				}
			}
			catch (System.Exception e)
			{
				ExceptionMap.getSingleton().handleException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
			}
        }

        /// <summary>
        /// Builds a new RenvonixSketches collection on every call from the design's current sketch
        /// sequence; returns null if the session is invalid or a failure is handled.
        /// </summary>
        public virtual ValreVo.IADSketches get_Sketches()
        {
			try
			{
				if (isSessionValid())
				{
					com.renvonix.design.IDesign design = ((com.renvonix.design.IDesignSession)session).getWorkspace().getOwnedDesign();
					return new RenvonixSketches((RenvonixRoot)get_Root(), this, design.getSketches());
				}
			}
			catch (System.Exception e)
			{
				ExceptionMap.getSingleton().handleException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
			}
			return null;
        }

        /// <summary>
        /// Same pattern as get_Sketches, using the design's sketchXYZ sequence.
        /// </summary>
        public virtual ValreVo.IAD3DSketches get_Sketches3D()
        {
			try
			{
				if (isSessionValid())
				{
					com.renvonix.design.IDesign design = ((com.renvonix.design.IDesignSession)session).getWorkspace().getOwnedDesign();
					return new Renvonix3DSketches((RenvonixRoot)get_Root(), this, design.getSketchXYZs());
				}
			}
			catch (System.Exception e)
			{
				ExceptionMap.getSingleton().handleException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
			}
			return null;
        }

        /// <summary>
        /// The collection holds at most one body, the part's solid body. An invalid session or a
        /// non-part design gives an empty collection, but a handled exception gives null.
        /// </summary>
        public virtual ValreVo.IADBodies get_Bodies()
        {
			com.fenvovio.jgl.Sequence bodies = new com.fenvovio.jgl.Array();
			try
			{
				if (isSessionValid())
				{
					com.renvonix.design.IDesign design = ((com.renvonix.design.IDesignSession)session).getWorkspace().getOwnedDesign();
					if (design is com.renvonix.design.IDesignPart)
					{
						com.renvonix.topology.ISolidBody body = ((com.renvonix.design.IDesignPart)design).getSolidBody();
						if (body != null)
						{
                            bodies.add(body);
						}
					}
				}
			}
			catch (System.Exception e)
			{
				ExceptionMap.getSingleton().handleException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
				return null;
			}
			return new RenvonixBodies((RenvonixRoot)get_Root(), this, bodies);
        }

        /// <summary>
        /// Returns null for invalid sessions and for designs that are not parts.
        /// </summary>
        public virtual ValreVo.IADDesignSurfaces get_DesignSurfaces()
        {
			try
			{
				if (isSessionValid())
				{
					com.renvonix.design.IDesign design = ((com.renvonix.design.IDesignSession)session).getWorkspace().getOwnedDesign();
					if (design is com.renvonix.design.IDesignPart)
					{
						// The collection gets a MemberwiseClone of the part's surface sequence,
						// not the part's own sequence object.
						com.fenvovio.jgl.Sequence surfaces = (com.fenvovio.jgl.Sequence)((com.renvonix.design.IDesignPart)design).getSurfaces().MemberwiseClone();
						return new ObnoFenSurfaces((RenvonixRoot)get_Root(), this, surfaces);
					}
				}
			}
			catch (System.Exception e)
			{
				ExceptionMap.getSingleton().handleException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
				return null;
			}
			return null;
        }

        public override ValreVo.IADRoot get_Root()
        {
			return root;
        }

        /// <summary>
        /// Subtype 1 for parts, 7 when the session was built as sheet metal.
        /// </summary>
        public override ValreVo.ADObjectSubType get_SessionType()
        {
			ValreVo.ADObjectSubType refRetval = (ValreVo.ADObjectSubType)PART_SESSION_SUBTYPE;
			if (isSheetMetalSession())
			{
				refRetval = (ValreVo.ADObjectSubType)SHEET_METAL_SESSION_SUBTYPE;
			}
			return refRetval;
        }

        /// <summary>
        /// Counts with the same isStateSupported filter that get_Features uses, so on an unchanged
        /// design the count matches the size of the Features collection.
        /// </summary>
        public virtual int get_FeatureCount()
        {
			int count = 0;
			if (isSessionValid())
			{
				com.fenvovio.jgl.Sequence states = ((com.renvonix.design.IDesignSession)getEngineeringSession()).getAllStates();
				com.fenvovio.jgl.ForwardIterator iterator = states.start();
				while (!iterator.atEnd())
				{
					com.renvonix.design.IDesignState state = (com.renvonix.design.IDesignState)iterator.nextElement();
					if (isStateSupported(state))
					{
						count++;
					}
				}
			}
			return count;
        }

        /// <summary>
        /// Returns null only for an invalid session; otherwise a collection, possibly empty, of the
        /// states that pass isStateSupported, in getAllStates order.
        /// </summary>
        public virtual ValreVo.IADPartFeatures get_Features()
        {
			if (!isSessionValid())
			{
				return null;
			}
			com.fenvovio.jgl.Sequence states = ((com.renvonix.design.IDesignSession)getEngineeringSession()).getAllStates();
			com.fenvovio.jgl.Sequence features = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.ForwardIterator iterator = states.start();
			while (!iterator.atEnd())
			{
				com.renvonix.design.IDesignState state = (com.renvonix.design.IDesignState)iterator.nextElement();
				if (isStateSupported(state))
				{
                    features.add(state);
				}
			}
			return new RenvonixPartFeatures(root, this, features);
        }
		#endregion

		#region Public methods
        /// <summary>
        /// Returns a flat double array copied from the body's float triangle mesh coordinates, and
        /// an empty array, never null, when there is no valid session, no part or no body.
        /// </summary>
        public virtual System.Array FacetDataForConfiguration(ValreVo.IADConfiguration pConfiguration)
        {
			System.Array refRetval = null;
			if (isSessionValid() && session.getEngineeringWorkspace() is com.renvonix.design.IDesignWorkspace)
			{
				com.renvonix.design.IDesignWorkspace workspace = (com.renvonix.design.IDesignWorkspace)session.getEngineeringWorkspace();
				if (workspace.getOwnedDesign() is com.renvonix.design.IDesignPart)
				{
					com.renvonix.design.IDesignPart part = (com.renvonix.design.IDesignPart)workspace.getOwnedDesign();
					java.lang.Integer configurationId = null;
					// A configuration argument is unwrapped through its IAdapter source into an
					// IDesignConfiguration ID; a null argument or a null source leaves the ID null
					// and selects the default body.
					if (pConfiguration != null)
					{
						object source = ((com.renvonix.utils.IAdapter)pConfiguration).getSource();
						if (source != null)
						{
							configurationId = ((com.renvonix.design.IDesignConfiguration)source).getId();
						}
					}
					com.renvonix.topology.ISolidBody body = null;
					if (configurationId == null)
					{
						body = part.getSolidBody();
					}
					else
					{
						body = part.getSolidBodyForConfiguration(configurationId);
					}
					if (body != null)
					{
						float[] coordinates = body.getTriangleMeshCoordinates();
						// Widened element by element from float to double; the length stays the
						// same.
						double[] facets = new double[coordinates.Length];
						for (int i = 0; i < coordinates.Length; i++)
						{
							facets[i] = coordinates[i];
						}
						refRetval = facets;
					}
				}
			}
			if (refRetval == null)
			{
				refRetval = new double[0];
			}
			return refRetval;
        }

        /// <summary>
        /// First call of the mesh protocol: it fills the caches that GetMeshData later returns and
        /// reports their lengths so the caller can allocate arrays of the same size. Both sizes
        /// stay 0 when no body is found.
        /// </summary>
        public virtual void GetMeshDefinition(ValreVo.IADConfiguration pConfiguration, ref int pFaceDataSize, ref int pVertexDataSize)
        {
			pFaceDataSize = 0;
			pVertexDataSize = 0;
			if (isSessionValid() && session.getEngineeringWorkspace() is com.renvonix.design.IDesignWorkspace)
			{
				com.renvonix.design.IDesignWorkspace workspace = (com.renvonix.design.IDesignWorkspace)session.getEngineeringWorkspace();
				if (workspace.getOwnedDesign() is com.renvonix.design.IDesignPart)
				{
					com.renvonix.design.IDesignPart part = (com.renvonix.design.IDesignPart)workspace.getOwnedDesign();
					java.lang.Integer configurationId = null;
					if (pConfiguration != null)
					{
						object source = ((com.renvonix.utils.IAdapter)pConfiguration).getSource();
						if (source != null)
						{
							configurationId = ((com.renvonix.design.IDesignConfiguration)source).getId();
						}
					}
					com.renvonix.topology.ISolidBody body = null;
					bool rootIsPart = false;
					// The section body applies only when this session is the root session or the
					// root session owns a part design.
					if (session.getRootSession() == session)
					{
						rootIsPart = true;
					}
					else if (((com.renvonix.design.IDesignWorkspace)session.getRootSession().getEngineeringWorkspace()).getOwnedDesign() is com.renvonix.design.IDesignPart)
					{
						rootIsPart = true;
					}
					// A sectioned part reports its section body; if that is null it falls back to
					// the configuration or default body below.
					if (rootIsPart && part.getIsSectioning())
					{
						body = part.getSectionBody();
					}
					if (body == null)
					{
						if (configurationId == null)
						{
							body = part.getSolidBody();
						}
						else
						{
							body = part.getSolidBodyForConfiguration(configurationId);
						}
					}
					if (body != null)
					{
						// getMeshData fills element 0 of each one-element array; the normals are
						// requested but not cached.
						com.fenvovio.jgl.adapters.IntArray[] faceArrays = new com.fenvovio.jgl.adapters.IntArray[1];
						com.fenvovio.jgl.adapters.FloatArray[] vertexArrays = new com.fenvovio.jgl.adapters.FloatArray[1];
						com.fenvovio.jgl.adapters.FloatArray[] normalArrays = new com.fenvovio.jgl.adapters.FloatArray[1];
						body.getMeshData(faceArrays, vertexArrays, normalArrays);
						cachedVertexData = null;
						cachedFacetData = null;
						int[] faces = faceArrays[0].get();
						cachedVertexData = vertexArrays[0].get();
						// Converts the raw face records into a flat list of three indices per
						// triangle; records that are not triangles are dropped.
						cachedFacetData = getAllTriangularFacets(faces);
						pFaceDataSize = cachedFacetData.Length;
						pVertexDataSize = cachedVertexData.Length;
					}
				}
			}
        }

        /// <summary>
        /// Second call of the mesh protocol; pConfiguration is ignored and the data cached by the
        /// last GetMeshDefinition is used. Each output array is replaced only when the caller's
        /// array has exactly the cached length (upper bound equals length minus 1), otherwise it is
        /// left untouched. The cache is cleared in both cases, so a second call without a new
        /// GetMeshDefinition does nothing.
        /// </summary>
        public virtual void GetMeshData(ValreVo.IADConfiguration pConfiguration, ref System.Array faceData, ref System.Array vertexData)
        {
			if (cachedFacetData != null && cachedFacetData.Length > 0 && cachedVertexData != null && cachedVertexData.Length > 0)
			{
				if (faceData != null && faceData.GetUpperBound(0) == cachedFacetData.Length - 1)
				{
					faceData = cachedFacetData;
				}
				if (vertexData != null && vertexData.GetUpperBound(0) == cachedVertexData.Length - 1)
				{
					double[] vertices = new double[cachedVertexData.Length];
					for (int i = 0; i < cachedVertexData.Length; i++)
					{
						vertices[i] = cachedVertexData[i];
					}
					vertexData = vertices;
				}
				cachedFacetData = null;
				cachedVertexData = null;
			}
        }

        /// <summary>
        /// Turns a compressed ItemKey byte array back into an automation wrapper. Topology keys
        /// resolve within the workspace or a surface body; sketch keys resolve by ID. Unknown types
        /// and invalid sessions return null, and any exception, for example from a malformed key,
        /// is passed to ExceptionMap before null is returned.
        /// </summary>
        public override object BindKeyToItem(ref System.Array pKey, ValreVo.ADObjectType objectType)
        {
			try
			{
				if (isSessionValid())
				{
					sbyte[] keyBytes = (sbyte[])(object)pKey;
					ItemKey key = ItemKey.fromCompressedByteArray(keyBytes);
					int type = key.getType();
					if (type == TOPOLOGY_OBJECT_TYPE_A || type == TOPOLOGY_OBJECT_TYPE_B || type == TOPOLOGY_OBJECT_TYPE_C)
					{
						string keyText = key.getKey();
						// Splits at the first underscore: a key text "12_abc" gives state ID 12
						// and topology text "abc".
						int separator = keyText.IndexOf('_');
						string stateText = keyText.Substring(0, separator);
						string topologyText = keyText.Substring(separator + 1);
						int stateId = java.lang.Integer.valueOf(stateText).intValue();
						com.renvonix.design.server.DesignWorkspace workspace = (com.renvonix.design.server.DesignWorkspace)((com.renvonix.design.IDesignSession)session).getWorkspace();
						com.renvonix.topology.ITopologyObject topologyObject = null;
						// A positive state ID names a surface insert; the topology text is then
						// looked up only within that surface's body for the active configuration,
						// and only while the state is applied.
						if (stateId > 0)
						{
							com.renvonix.design.IDesignPart part = (com.renvonix.design.IDesignPart)workspace.getOwnedDesign();
							com.renvonix.design.IDesignState state = part.getStateForID(stateId);
							com.renvonix.topology.ISolidBody surfaceBody = null;
							if (state.isApplied() && state.getOperation() is com.renvonix.design.IInsertSurfaceOperation)
							{
								com.renvonix.design.IInsertSurfaceOperation operation = (com.renvonix.design.IInsertSurfaceOperation)state.getOperation();
								java.lang.Integer configurationId = part.getActiveConfiguration().getId();
								surfaceBody = operation.getSurface().getSurfaceBody(configurationId);
							}
							if (surfaceBody != null)
							{
								topologyObject = workspace.getTopologyContext().findEntityFromBody(topologyText, surfaceBody);
							}
						}
						else
						{
							// State ID 0 or less means the text is resolved against the workspace
							// as a whole.
							topologyObject = workspace.findTopologyObjectFromString(topologyText, null);
						}
						// If no object was found, null is passed to getAutomationWrapper.
						return getAutomationWrapper(topologyObject);
					}
					if (type == SKETCH_OBJECT_TYPE)
					{
						int sketchId = int.Parse(key.getKey());
						com.renvonix.design.IDesign design = ((com.renvonix.design.IDesignSession)session).getWorkspace().getOwnedDesign();
						com.fenvovio.jgl.Sequence sketches = design.getSketches();
						com.renvonix.design.IDesignSketch sketch = null;
						com.fenvovio.jgl.ForwardIterator iterator = sketches.start();
						// Linear search; sketch is reset to null after each mismatch so it ends as
						// null when no ID matches.
						while (!iterator.atEnd())
						{
							sketch = (com.renvonix.design.IDesignSketch)iterator.nextElement();
							if (sketch.getSketchID() == sketchId)
							{
								break;
							}
							sketch = null;
						}
						return getAutomationWrapper(sketch);
					}
					if (type == SKETCH3D_OBJECT_TYPE)
					{
						int sketchId = int.Parse(key.getKey());
						com.renvonix.design.IDesign design = ((com.renvonix.design.IDesignSession)session).getWorkspace().getOwnedDesign();
						com.fenvovio.jgl.Sequence sketches = design.getSketchXYZs();
						com.renvonix.design.sketchXYZ.IDesignSketchXYZ sketch = null;
						com.fenvovio.jgl.ForwardIterator iterator = sketches.start();
						while (!iterator.atEnd())
						{
							sketch = (com.renvonix.design.sketchXYZ.IDesignSketchXYZ)iterator.nextElement();
							if (sketch.getSketchID() == sketchId)
							{
								break;
							}
							sketch = null;
						}
						return getAutomationWrapper(sketch);
					}
				}
			}
			catch (System.Exception e)
			{
				ExceptionMap.getSingleton().handleException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
				return null;
			}
			return null;
        }

        public virtual bool isSheetMetalSession()
        {
			return isSheetMetal;
        }

        /// <summary>
        /// Delegates to the base RegenerateDesign with true.
        /// </summary>
        public virtual void RegenerateAll()
        {
			base.RegenerateDesign(true);
        }

        /// <summary>
        /// Unsuppresses every state the session reports, supported or not, one suppressState call
        /// each; there is no isSessionValid check, so failures are only routed to ExceptionMap.
        /// </summary>
        public virtual void UnSuppressAll()
        {
			try
			{
				com.renvonix.design.IDesignSession designSession = (com.renvonix.design.IDesignSession)getEngineeringSession();
				com.fenvovio.jgl.Sequence states = designSession.getAllStates();
				com.fenvovio.jgl.ForwardIterator iterator = states.start();
				while (!iterator.atEnd())
				{
					com.renvonix.design.IDesignState state = (com.renvonix.design.IDesignState)iterator.nextElement();
                    designSession.suppressState(state, false);
				}
			}
			catch (System.Exception e)
			{
				ExceptionMap.getSingleton().handleException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
			}
        }

        /// <summary>
        /// The IAdapter source of this wrapper is the engineering session itself.
        /// </summary>
        public override object getSource()
        {
			return getEngineeringSession();
        }

        public override string getText()
        {
			return null;
        }

        /// <summary>
        /// Selects the body the same way as the mesh methods and returns its time stamp, or 0 when
        /// no body is found or a failure is handled. Unlike GetMeshDefinition, the section body is
        /// chosen when this session has no child sessions.
        /// </summary>
        public virtual int getGetBodyTimeStamp(ValreVo.IADConfiguration pConfiguration)
        {
			try
			{
				if (isSessionValid() && session.getEngineeringWorkspace() is com.renvonix.design.IDesignWorkspace)
				{
					com.renvonix.design.IDesignWorkspace workspace = (com.renvonix.design.IDesignWorkspace)session.getEngineeringWorkspace();
					if (workspace.getOwnedDesign() is com.renvonix.design.IDesignPart)
					{
						com.renvonix.design.IDesignPart part = (com.renvonix.design.IDesignPart)workspace.getOwnedDesign();
						java.lang.Integer configurationId = null;
						if (pConfiguration != null)
						{
							object source = ((com.renvonix.utils.IAdapter)pConfiguration).getSource();
							if (source != null)
							{
								configurationId = ((com.renvonix.design.IDesignConfiguration)source).getId();
							}
						}
						com.renvonix.topology.ISolidBody body = null;
						if (session.getChildSessions().size() == 0 && part.getIsSectioning())
						{
							body = part.getSectionBody();
						}
						if (body == null)
						{
							if (configurationId == null)
							{
								body = part.getSolidBody();
							}
							else
							{
								body = part.getSolidBodyForConfiguration(configurationId);
							}
						}
						if (body != null)
						{
							return body.getTimeStamp();
						}
					}
				}
			}
			catch (System.Exception e)
			{
				ExceptionMap.getSingleton().handleException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
			}
			return 0;
        }

        /// <summary>
        /// A state counts as a feature only if it has an operation, that operation is not
        /// assignable to any type from getUnsupportedOperationTypes, and it implements
        /// ITopologyOperation. Null states and states without an operation return false.
        /// </summary>
        public virtual bool isStateSupported(com.renvonix.design.IDesignState state)
        {
			if (state != null)
			{
				com.renvonix.design.IDesignOperation operation = state.getOperation();
				if (operation == null)
				{
					return false;
				}
				java.lang.Class[] unsupportedTypes = getUnsupportedOperationTypes();
				java.lang.Class operationClass = com.ms.vjsharp.lang.ObjectImpl.getClass(operation);
				for (int i = 0; i < unsupportedTypes.Length; i++)
				{
					if (unsupportedTypes[i].isAssignableFrom(operationClass))
					{
						return false;
					}
				}
				if (operation is com.renvonix.design.ITopologyOperation)
				{
					return true;
				}
			}
			return false;
        }

        /// <summary>
        /// After the base update, two passes keep cached wrappers consistent with the design. Notes
        /// of type 2 about states or sketches remove that object's adapter, so a later lookup
        /// builds a fresh wrapper. Then the solid body's time stamp is compared with bodyTimeStamp,
        /// and all topology wrappers are cleared once when it differs, including when the body
        /// appears or disappears.
        /// </summary>
        public override void updateAutomationWrappers(com.renvonix.net.IRemoteObservable observable, object argument)
        {
			base.updateAutomationWrappers(observable, argument);
			if (argument is com.renvonix.utils.ObservationSummary)
			{
				com.renvonix.utils.ObservationSummary summary = (com.renvonix.utils.ObservationSummary)argument;
				com.fenvovio.jgl.ForwardIterator iterator = summary.getAllNotes().start();
				while (!iterator.atEnd())
				{
					com.renvonix.utils.ObservationNote note = (com.renvonix.utils.ObservationNote)iterator.nextElement();
					object observed = note.getObject();
					int noteType = note.type;
					if (noteType == 2)
					{
						if (observed is com.renvonix.design.IDesignState || observed is com.renvonix.design.IDesignSketch)
						{
							com.renvonix.utils.IAdapter adapter = getAdapterSelector().findAdapter(observed);
							if (adapter != null)
							{
								getAdapterSelector().removeAdapter(adapter);
							}
						}
					}
				}
				com.renvonix.design.IDesign design = ((com.renvonix.design.IDesignSession)session).getWorkspace().getOwnedDesign();
				if (design is com.renvonix.design.IDesignPart)
				{
					int timeStamp = -1;
					com.renvonix.topology.ISolidBody body = ((com.renvonix.design.IDesignPart)design).getSolidBody();
					if (body != null)
					{
						timeStamp = body.getTimeStamp();
					}
					// A missing body gives -1, the same value stored when the session started with
					// no body, so going from no body to no body clears nothing.
					if (timeStamp != bodyTimeStamp)
					{
						deleteTopologyWrappers();
						bodyTimeStamp = timeStamp;
					}
				}
			}
        }

        /// <summary>
        /// Each face record is a vertex count followed by count*2 values; for a triangle, the first
        /// value of each pair (offsets 1, 3 and 5) is kept. The first pass counts triangles to size
        /// the result and the second copies them. Example: {3,a,x,b,y,c,z,4, eight values,0} yields
        /// {a,b,c}: the triangle advances index by 7, the quad is skipped by 9 to index 16, and the
        /// 0 there stops the scan. Null or empty input returns null.
        /// </summary>
        public static int[] getAllTriangularFacets(int[] faceData)
        {
			int[] facets = null;
			if (faceData != null && faceData.Length > 0)
			{
				int count = 0;
				int index = 0;
				int vertexCount = faceData[index];
				// The loop stops at a zero count or when the next record would start past the end;
				// in that case vertexCount keeps its old value and the index test ends the loop.
				while (vertexCount != 0 && index < faceData.Length)
				{
					if (vertexCount == 3)
					{
						count++;
					}
					index = index + vertexCount * 2 + 1;
					if (index < faceData.Length)
					{
						vertexCount = faceData[index];
					}
				}
				facets = new int[count * 3];
				count = 0;
				index = 0;
				vertexCount = faceData[index];
				while (vertexCount != 0 && index < faceData.Length)
				{
					if (vertexCount == 3)
					{
						facets[count * 3] = faceData[index + 1];
						facets[count * 3 + 1] = faceData[index + 3];
						facets[count * 3 + 2] = faceData[index + 5];
						count++;
					}
					index = index + vertexCount * 2 + 1;
					if (index < faceData.Length)
					{
						vertexCount = faceData[index];
					}
				}
			}
			return facets;
        }
		#endregion

		#region Private methods
        /// <summary>
        /// Masks off the top byte and keeps the low 24 bits of the stored design color.
        /// </summary>
        private int getColor(int color)
        {
			return color & 0x00FFFFFF;
        }

        /// <summary>
        /// Clears the adapters made by each of the eight topology sponsors, so later lookups create
        /// wrappers against the current body.
        /// </summary>
        private void deleteTopologyWrappers()
        {
			getAdapterSelector().clearAdaptersBySponsor(solidBodyAdapterSponsor);
			getAdapterSelector().clearAdaptersBySponsor(lumpAdapterSponsor);
			getAdapterSelector().clearAdaptersBySponsor(shellAdapterSponsor);
			getAdapterSelector().clearAdaptersBySponsor(faceAdapterSponsor);
			getAdapterSelector().clearAdaptersBySponsor(loopAdapterSponsor);
			getAdapterSelector().clearAdaptersBySponsor(coEdgeAdapterSponsor);
			getAdapterSelector().clearAdaptersBySponsor(edgeAdapterSponsor);
			getAdapterSelector().clearAdaptersBySponsor(vertexAdapterSponsor);
        }

        /// <summary>
        /// Operation types excluded from features even if they are topology operations; a new array
        /// is built on each call.
        /// </summary>
        private java.lang.Class[] getUnsupportedOperationTypes()
        {
			java.lang.Class[] types = new java.lang.Class[4];
			types[0] = java.lang.Class.FromType(typeof(com.renvonix.design.IDefineSketchOperation));
			types[1] = java.lang.Class.FromType(typeof(com.renvonix.design.IDefineSketchXYZOperation));
			types[2] = java.lang.Class.FromType(typeof(com.renvonix.design.IInsertSurfaceOperation));
			types[3] = java.lang.Class.FromType(typeof(com.renvonix.design.IDesignGeometryOperation));
			return types;
        }
		#endregion

		#region Adapter sponsors
        /// <summary>
        /// Each sponsor below calls setObservation on the part session before building its wrapper,
        /// and passes the shared root and part session to the wrapper's constructor.
        /// </summary>
        public class SketchAdapterSponsor : com.renvonix.utils.FactorySponsor
        {
			private readonly RenvonixPartSession partSession;
			private readonly RenvonixRoot root;

			public SketchAdapterSponsor(RenvonixPartSession partSession, java.lang.Class type, RenvonixRoot root) : base(type)
			{
				this.partSession = partSession;
				this.root = root;
			}

			public override object newInstance(object argument)
			{
				partSession.setObservation();
				return new RenvonixSketch(root, partSession, (com.renvonix.design.IDesignSketch)argument);
			}
        }

        public class Sketch3DAdapterSponsor : com.renvonix.utils.FactorySponsor
        {
			private readonly RenvonixPartSession partSession;
			private readonly RenvonixRoot root;

			public Sketch3DAdapterSponsor(RenvonixPartSession partSession, java.lang.Class type, RenvonixRoot root) : base(type)
			{
				this.partSession = partSession;
				this.root = root;
			}

			public override object newInstance(object argument)
			{
				partSession.setObservation();
				return new Renvonix3DSketch(root, partSession, (com.renvonix.design.sketchXYZ.IDesignSketchXYZ)argument);
			}
        }

        public class FeatureAdapterSponsor : com.renvonix.utils.FactorySponsor
        {
			private readonly RenvonixPartSession partSession;
			private readonly RenvonixRoot root;

			public FeatureAdapterSponsor(RenvonixPartSession partSession, java.lang.Class type, RenvonixRoot root) : base(type)
			{
				this.partSession = partSession;
				this.root = root;
			}

			/// <summary>
			/// Chooses the feature wrapper class from the state's operation type. The checks run in
			/// order and the first match wins. The chamfer branch runs before the sheet-metal
			/// corner chamfer branch, so a corner chamfer that is also a chamfer gets the
			/// sheet-metal wrapper only in a sheet-metal session. Operations with no specific
			/// branch get the generic RenvonixPartFeature.
			/// </summary>
			public override object newInstance(object argument)
			{
				partSession.setObservation();
				com.renvonix.design.IDesignState state = (com.renvonix.design.IDesignState)argument;
				com.renvonix.design.IDesignOperation operation = state.getOperation();
				object feature;
				if (operation is com.renvonix.design.IExtrudeSketchOperation)
				{
					// Extrude, revolve and sweep operations are cast to IThinProducer, and the
					// thin-wall wrapper is used when isThin is true.
					if (((com.renvonix.design.IThinProducer)operation).isThin())
					{
						feature = new RenvonixThinWallExtrusionFeature(root, partSession, state);
					}
					else
					{
						feature = new RenvonixExtrusionFeature(root, partSession, state);
					}
				}
				else if (operation is com.renvonix.design.IRevolveSketchOperation)
				{
					if (((com.renvonix.design.IThinProducer)operation).isThin())
					{
						feature = new RenvonixThinWallRevolutionFeature(root, partSession, state);
					}
					else
					{
						feature = new RenvonixRevolutionFeature(root, partSession, state);
					}
				}
				else if (operation is com.renvonix.design.ISweepSketchOperation)
				{
					if (((com.renvonix.design.IThinProducer)operation).isThin())
					{
						feature = new RenvonixThinWallSweepFeature(root, partSession, state);
					}
					else
					{
						feature = new RenvonixSweepFeature(root, partSession, state);
					}
				}
				else if (operation is com.renvonix.design.ILoftOperation)
				{
					feature = new RenvonixLoftFeature(root, partSession, state);
				}
				else if (operation is com.renvonix.design.IFilletOperation)
				{
					feature = new RenvonixFilletFeature(root, partSession, state);
				}
				else if (operation is com.renvonix.design.IChamferOperation)
				{
					if (partSession.isSheetMetalSession() && operation is com.renvonix.design.SM.ICornerChamferOperation)
					{
						feature = new RenvonixSMCornerChamferFeature(root, partSession, state);
					}
					else
					{
						feature = new RenvonixChamferFeature(root, partSession, state);
					}
				}
				else if (operation is com.renvonix.design.IChamferVertexOperation)
				{
					feature = new RenvonixChamferFeature(root, partSession, state);
				}
				else if (operation is com.renvonix.design.IShellOperation)
				{
					feature = new RenvonixShellFeature(root, partSession, state);
				}
				else if (operation is com.renvonix.design.IDraftOperation)
				{
					feature = new RenvonixDraftFeature(root, partSession, state);
				}
				else if (operation is com.renvonix.design.IHoleOperation)
				{
					feature = new RenvonixHoleFeature(root, partSession, state);
				}
				else if (operation is com.renvonix.design.IMirrorPatternOperation)
				{
					feature = new RenvonixMirrorFeature(root, partSession, state);
				}
				else if (operation is com.renvonix.design.IPatternOperation)
				{
					feature = new RenvonixPatternFeature(root, partSession, state);
				}
				else if (operation is com.renvonix.design.IDesignBooleanOperation)
				{
					// Boolean operations are wrapped with RenvonixPatternFeature, the same class
					// used for pattern operations.
					feature = new RenvonixPatternFeature(root, partSession, state);
				}
				else if (operation is com.renvonix.design.IImportFileOperation)
				{
					feature = new RenvonixImportFileFeature(root, partSession, state);
				}
				else if (operation is com.renvonix.design.IHelixOperation)
				{
					feature = new RenvonixHelicalFeature(root, partSession, state);
				}
				else if (operation is com.renvonix.design.IScaleOperation)
				{
					feature = new RenvonixScaleFeature(root, partSession, state);
				}
				else if (operation is com.renvonix.design.IThickenSurfaceOperation)
				{
					feature = new RenvonixThickenSurfaceFeature(root, partSession, state);
				}
				else if (operation is com.renvonix.design.ITrimModelOperation)
				{
					feature = new RenvonixTrimModelFeature(root, partSession, state);
				}
				else if (operation is com.renvonix.design.IRemoveFaceOperation)
				{
					feature = new RenvonixRemoveFaceFeature(root, partSession, state);
				}
				else if (operation is com.renvonix.design.IOffsetFaceOperation)
				{
					feature = new RenvonixOffsetFaceFeature(root, partSession, state);
				}
				else if (operation is com.renvonix.design.IMoveFaceOperation)
				{
					feature = new RenvonixMoveFaceFeature(root, partSession, state);
				}
				else if (operation is com.renvonix.design.IExternalCosmeticThreadOperation)
				{
					feature = new RenvonixExternalThreadFeature(root, partSession, state);
				}
				else if (operation is com.renvonix.design.ITabOperation)
				{
					feature = new RenvonixSMTabFeature(root, partSession, state);
				}
				else if (operation is com.renvonix.design.SM.IClosedCornerOperation)
				{
					feature = new RenvonixSMClosedCornerFeature(root, partSession, state);
				}
				else if (operation is com.renvonix.design.SM.ICornerChamferOperation)
				{
					feature = new RenvonixSMCornerChamferFeature(root, partSession, state);
				}
				else if (operation is com.renvonix.design.SM.ICornerRoundOperation)
				{
					feature = new RenvonixSMCornerRoundFeature(root, partSession, state);
				}
				else if (operation is com.renvonix.design.SM.IDimpleOperation)
				{
					feature = new RenvonixSMDimpleFeature(root, partSession, state);
				}
				else if (operation is com.renvonix.design.SM.IFlangeOperation)
				{
					feature = new RenvonixSMFlangeFeature(root, partSession, state);
				}
				else if (operation is com.renvonix.design.SM.IPunchOperation)
				{
					feature = new RenvonixSMPunchFeature(root, partSession, state);
				}
				else if (operation is com.renvonix.design.SM.IRebendOperation)
				{
					feature = new RenvonixSMRebendFeature(root, partSession, state);
				}
				else if (operation is com.renvonix.design.SM.IUnbendOperation)
				{
					feature = new RenvonixSMUnbendFeature(root, partSession, state);
				}
				else
				{
					feature = new RenvonixPartFeature(root, partSession, state);
				}
				return feature;
			}
        }

        public class DesignSurfaceAdapterSponsor : com.renvonix.utils.FactorySponsor
        {
			private readonly RenvonixPartSession partSession;
			private readonly RenvonixRoot root;

			public DesignSurfaceAdapterSponsor(RenvonixPartSession partSession, java.lang.Class type, RenvonixRoot root) : base(type)
			{
				this.partSession = partSession;
				this.root = root;
			}

			public override object newInstance(object argument)
			{
				partSession.setObservation();
				return new ObnoFenSurface(root, partSession, (com.renvonix.design.IDesignSurface)argument);
			}
        }

        /// <summary>
        /// Creates RenvonixBody wrappers for solid bodies; kept in solidBodyAdapterSponsor so the
        /// body wrapper is cleared with the other topology wrappers.
        /// </summary>
        public class SolidBodyAdapterSponsor : com.renvonix.utils.FactorySponsor
        {
			private readonly RenvonixPartSession partSession;
			private readonly RenvonixRoot root;

			public SolidBodyAdapterSponsor(RenvonixPartSession partSession, java.lang.Class type, RenvonixRoot root) : base(type)
			{
				this.partSession = partSession;
				this.root = root;
			}

			public override object newInstance(object argument)
			{
				partSession.setObservation();
				return new RenvonixBody(root, partSession, (com.renvonix.topology.ISolidBody)argument);
			}
        }

        public class LumpAdapterSponsor : com.renvonix.utils.FactorySponsor
        {
			private readonly RenvonixPartSession partSession;
			private readonly RenvonixRoot root;

			public LumpAdapterSponsor(RenvonixPartSession partSession, java.lang.Class type, RenvonixRoot root) : base(type)
			{
				this.partSession = partSession;
				this.root = root;
			}

			public override object newInstance(object argument)
			{
				partSession.setObservation();
				return new RenvonixLump(root, partSession, (com.renvonix.topology.ILump)argument);
			}
        }

        public class ShellAdapterSponsor : com.renvonix.utils.FactorySponsor
        {
			private readonly RenvonixPartSession partSession;
			private readonly RenvonixRoot root;

			public ShellAdapterSponsor(RenvonixPartSession partSession, java.lang.Class type, RenvonixRoot root) : base(type)
			{
				this.partSession = partSession;
				this.root = root;
			}

			public override object newInstance(object argument)
			{
				partSession.setObservation();
				return new RenvonixShell(root, partSession, (com.renvonix.topology.IShell)argument);
			}
        }

        public class FaceAdapterSponsor : com.renvonix.utils.FactorySponsor
        {
			private readonly RenvonixPartSession partSession;
			private readonly RenvonixRoot root;

			public FaceAdapterSponsor(RenvonixPartSession partSession, java.lang.Class type, RenvonixRoot root) : base(type)
			{
				this.partSession = partSession;
				this.root = root;
			}

			public override object newInstance(object argument)
			{
				partSession.setObservation();
				return new RenvonixFace(root, partSession, (com.renvonix.topology.IFace)argument);
			}
        }

        public class LoopAdapterSponsor : com.renvonix.utils.FactorySponsor
        {
			private readonly RenvonixPartSession partSession;
			private readonly RenvonixRoot root;

			public LoopAdapterSponsor(RenvonixPartSession partSession, java.lang.Class type, RenvonixRoot root) : base(type)
			{
				this.partSession = partSession;
				this.root = root;
			}

			public override object newInstance(object argument)
			{
				partSession.setObservation();
				return new RenvonixLoop(root, partSession, (com.renvonix.topology.ILoop)argument);
			}
        }

        /// <summary>
        /// Edge references are wrapped as RenvonixCoedge objects.
        /// </summary>
        public class CoEdgeAdapterSponsor : com.renvonix.utils.FactorySponsor
        {
			private readonly RenvonixPartSession partSession;
			private readonly RenvonixRoot root;

			public CoEdgeAdapterSponsor(RenvonixPartSession partSession, java.lang.Class type, RenvonixRoot root) : base(type)
			{
				this.partSession = partSession;
				this.root = root;
			}

			public override object newInstance(object argument)
			{
				partSession.setObservation();
				return new RenvonixCoedge(root, partSession, (com.renvonix.topology.IEdgeReference)argument);
			}
        }

        public class EdgeAdapterSponsor : com.renvonix.utils.FactorySponsor
        {
			private readonly RenvonixPartSession partSession;
			private readonly RenvonixRoot root;

			public EdgeAdapterSponsor(RenvonixPartSession partSession, java.lang.Class type, RenvonixRoot root) : base(type)
			{
				this.partSession = partSession;
				this.root = root;
			}

			public override object newInstance(object argument)
			{
				partSession.setObservation();
				return new RenvonixEdge(root, partSession, (com.renvonix.topology.IEdge)argument);
			}
        }

        public class VertexAdapterSponsor : com.renvonix.utils.FactorySponsor
        {
			private readonly RenvonixPartSession partSession;
			private readonly RenvonixRoot root;

			public VertexAdapterSponsor(RenvonixPartSession partSession, java.lang.Class type, RenvonixRoot root) : base(type)
			{
				this.partSession = partSession;
				this.root = root;
			}

			public override object newInstance(object argument)
			{
				partSession.setObservation();
				return new RenvonixVertex(root, partSession, (com.renvonix.topology.IVertex)argument);
			}
        }
		#endregion
        /// <summary>
        /// IADSession members forward to the same public methods as the part-specific properties;
        /// Parameters comes from the base class get_Parameters.
        /// </summary>
        string ValreVo.IADSession.Name { get { return get_Name(); } }
        ValreVo.IADRoot ValreVo.IADSession.Root { get { return get_Root(); } }
        ValreVo.ADObjectSubType ValreVo.IADSession.SessionType { get { return get_SessionType(); } }
        ValreVo.IADParameters ValreVo.IADSession.Parameters { get { return get_Parameters(); } }
    }
}
