/*
 * Holds one design, a part or an assembly, and adds per-configuration topology lookup and file
 * export around it. Static factories build the workspace and attach a design. The empty factories
 * also lay down default properties, seven reference states and an active configuration, while the
 * import factories only attach the design and a "subType" property. Topology contexts are created
 * lazily per configuration id and kept in configContextMap, and topologyContext holds the active
 * one that the lookups and exports read. terminate() releases the design and every mapped context.
 */
using System;
using System.Runtime.InteropServices;

using System.Runtime.CompilerServices;

using com.fenvovio.jgl;

using com.ms.wfc.io;
using System.Runtime.InteropServices.ComTypes;

using com.renvonix.security;
using com.renvonix.utils;
using com.renvonix.net;
using com.renvonix.geometry;
using com.renvonix.topology;
using com.renvonix.topology.server;
using com.renvonix.design;
using com.renvonix.design.ops;
using com.renvonix.design.rose;
using com.renvonix.repository;
using com.renvonix.engineering;
using com.renvonix.engineering.server;
using com.renvonix.executive.locale;
using com.renvonix.parametrics.server;
using com.renvonix.parametrics;
using com.renvonix.os;

namespace com.renvonix.design.server
{
	[Serializable]
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/design/IDesignWorkspace;")]
	public partial class DesignWorkspace : EngineeringWorkspace, IDesignWorkspace
	{
		/// <summary>
		/// Each constant names both a reference element built in initialize and the design state
		/// that holds it: one origin, three axes and three planes.
		/// </summary>
		public static readonly System.String ORIGIN = "ORIGIN";

		public static readonly System.String XAXIS = "XAXIS";

		public static readonly System.String YAXIS = "YAXIS";

		public static readonly System.String ZAXIS = "ZAXIS";

		public static readonly System.String XYPLANE = "XYPLANE";

		public static readonly System.String YZPLANE = "YZPLANE";

		public static readonly System.String ZXPLANE = "ZXPLANE";

		private const int ENDOFFILE = - 1;

		/// <summary>
		/// Context for the active configuration. Export and lookup methods read this field
		/// directly, so it must be set first, through getTopologyContext or setTopologyContext. It
		/// is left out of serialization like the other NonSerialized fields.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(130)]
		[NonSerialized]
		private TopologyContext topologyContext;

		/// <summary>
		/// Maps a configuration id (java.lang.Integer) to its TopologyContext.
		/// getTopologyContextForConfiguration and synchronizeActiveConfigTopologyContext fill it
		/// lazily, and terminate walks it.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(130)]
		[NonSerialized]
		private HashMap configContextMap;

		/// <summary>
		/// Static counter shared by all instances; each constructor takes its current value and
		/// advances it by one.
		/// </summary>
		private static int nextWorkspaceID;

		/// <summary>
		/// Passed to the topology factory for every context this workspace creates;
		/// transferWorkspaceID can replace it.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(130)]
		[NonSerialized]
		private int workspaceID;

		[com.ms.vjsharp.cor.JavaFlags(130)]
		[NonSerialized]
		private java.lang.StringBuffer conversionLog;

		/// <summary>
		/// Advanced by incrementTimeStamp and starts at 0; unlike the fields above, it is
		/// serialized.
		/// </summary>
		private int timeStamp;

		/// <summary>
		/// Public and serialized, unlike the topology fields; terminate sets it to null.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public com.renvonix.design.server.Design design;

		/// <summary>
		/// The map starts empty, so no configuration has a topology context until one is requested.
		/// </summary>
		public DesignWorkspace(RepositoryVersionReference originalVersion):base(originalVersion, true)
		{
			configContextMap = new HashMap();
			this.workspaceID = nextWorkspaceID++;
			conversionLog = null;
			this.timeStamp = 0;
		}

		/// <summary>
		/// Passes no model units string, so initialize falls back to the startup model units.
		/// </summary>
		public static DesignWorkspace newEmptyAssemblyWorkspace(Profile userProfile, RepositoryVersionReference originalVersion, System.String defaultName)
		{
			return newEmptyAssemblyWorkspace(userProfile, originalVersion, defaultName, null);
		}

		public static DesignWorkspace newEmptyAssemblyWorkspace(Profile userProfile, RepositoryVersionReference originalVersion, System.String defaultName, System.String modelUnitsString)
		{
			// Order matters here. The design is built against the workspace, and initialize then
			// sets properties, attaches the design and adds reference states. Only after that is
			// the first configuration created and made active.
			DesignWorkspace workspace = new DesignWorkspace(originalVersion);
			DesignAssembly asm = new DesignAssembly(workspace);
			workspace.initialize(asm, userProfile, defaultName, true, modelUnitsString);
			DesignConfigurationContext cntx = asm.getConfigurationContext();
			cntx.setGlobalControlSetting(3, null);
			DesignConfiguration cfg = null;
			// The configuration name is an indexed variant of the localized configuration label,
			// and its id is the next free one on the assembly.
			cfg = cntx.newConfiguration(asm.getIndexedNewConfigurationName(LString.getLocalizedString("RENVONIX_CONFIG")), asm.getNextAvailableConfigurationId(), 2, 0, false, 0, null, 1);
			asm.setActiveConfiguration(cfg, true, null);

			return workspace;
		}

		public static DesignWorkspace newEmptyPartWorkspace(RepositoryVersionReference originalVersion, Profile userProfile, System.String defaultName, bool isSheetMetal)
		{
			return newEmptyPartWorkspace(originalVersion, userProfile, defaultName, isSheetMetal, true);
		}

		/// <summary>
		/// With resetModelUnits false, initialize sets neither density nor default units; the
		/// four-argument overload always passes true. Otherwise this follows the assembly factory:
		/// design, initialize, configuration context, new active configuration.
		/// </summary>
		public static DesignWorkspace newEmptyPartWorkspace(RepositoryVersionReference originalVersion, Profile userProfile, System.String defaultName, bool isSheetMetal, bool resetModelUnits)
		{
			DesignWorkspace workspace = new DesignWorkspace(originalVersion);
			// Sheet metal parts are created with the user profile, plain parts without it.
			DesignPart part = !isSheetMetal? DesignPart.createPart(workspace) : DesignPart.createNewSheetMetal(workspace, userProfile);
			workspace.initialize(part, userProfile, defaultName, resetModelUnits, null);
			DesignConfigurationContext cntx = part.getConfigurationContext();
			cntx.setGlobalControlSetting(3, null);
			DesignConfiguration cfg = null;
			cfg = cntx.newConfiguration(part.getIndexedNewConfigurationName(LString.getLocalizedString("RENVONIX_CONFIG")), part.getNextAvailableConfigurationId(), 2, 0, false, 0, null, 1);
			part.setActiveConfiguration(cfg, true, null);
		 
			return workspace;
		}

		/// <summary>
		/// No initialize runs here, so no profile defaults, reference states or configuration are
		/// added; only the design and its subType are set.
		/// </summary>
		public static DesignWorkspace newImportPartWorkspace(RepositoryVersionReference originalVersion)
		{
			DesignWorkspace workspace = new DesignWorkspace(originalVersion);
			// Item types 7 and 9 count as sheet metal and give subType 4; any other type gives a
			// plain part and subType 1, the same values initialize writes.
			bool isSheetMetalpart = originalVersion.getItemType() == 7 || originalVersion.getItemType() == 9;
			DesignPart part = isSheetMetalpart == false? DesignPart.createPart(workspace) : DesignPart.createSheetMetal(workspace);
			workspace.setOwnedDesign(part);
			workspace.setProperty("subType", new java.lang.Integer(isSheetMetalpart == false?1:4));
			return workspace;
		}

		public static DesignWorkspace newImportAssemblyWorkspace(RepositoryVersionReference originalVersion)
		{
			DesignWorkspace workspace = new DesignWorkspace(originalVersion);
			DesignAssembly asm = new DesignAssembly(workspace);
			workspace.setOwnedDesign(asm);
			// 2 is also the subType initialize gives any design that is not a part.
			workspace.setProperty("subType", new java.lang.Integer(2));
			return workspace;
		}

		public virtual IDesign getOwnedDesign()
		{
			return design;
		}

		public virtual IDesignSession getDesignSession()
		{
			return (IDesignSession) getEngineeringSession();
		}

		/// <summary>
		/// Looks the remote up in the design's GUID table and returns null when none is found and
		/// createNew is false.
		/// </summary>
		public virtual com.renvonix.utils.Guid findGuidForRemote(IRemote remoteObject, bool createNew)
		{
			com.renvonix.utils.Guid guid = design.findGuidForRemote(remoteObject);

			if (guid == null && createNew)
			{
				// The new GUID is registered with the session rather than the design, and the
				// session is marked dirty.
				guid = OSAdapter.getSingleton().createNewGuid();
				DesignSession ds = (DesignSession) getEngineeringSession();
				ds.addGuidForRemote(remoteObject, guid);
				ds.makeDirty();
			}
			return guid;
		}

		public virtual IRemote findRemoteObject(com.renvonix.utils.Guid inputGuid)
		{
			// Null when no design is attached.
			return design!=null?design.findInGuidTable(inputGuid):null;
		}

		/// <summary>
		/// Searches in two stages: first the active topology context with no body restriction, then
		/// the bodies of inserted surfaces.
		/// </summary>
		public virtual ITopologyObject findTopologyObjectFromString(System.String signature, java.lang.Integer configID)
		{
			ITopologyObject topoObj = findTopologyObject(signature, (ISolidBody) null);

			if (topoObj != null)
			{
				return topoObj;
			}
			// A null configuration id means the design's active configuration.
			if (configID == null)
			{
				configID = getOwnedDesignLocal().getActiveConfiguration().getId();
			}
			java.util.Enumeration iter = getOwnedDesignLocal().getStates().elements();
			while (iter.hasMoreElements())
			{
				DesignState ds = (DesignState) iter.nextElement();
				DesignOperation op = ds.getOperationLocal();
				// Only surface insertions that are applied and not suppressed are considered;
				// every other state is skipped.
				if ((op is IInsertSurfaceOperation) && ds.isApplied() && !ds.isSuppressed())
				{
					
					ISolidBody body = ((IInsertSurfaceOperation) op).getSurface().getSurfaceBody(configID);
					// A bracketed signature names an entity inside the surface body; anything else
					// is read as a state ID that matches the whole body.
					if (signature.StartsWith("[", StringComparison.Ordinal))
					{
						ITopologyObject entity = topologyContext.findEntityFromBody(signature, body);

						if (entity != null)
						{
							return entity;
						}
					}
					else if (java.lang.Integer.parseInt(signature) > 0)
					{
						// For signature "12", the body of the insert state whose ID is 12 is
						// returned. Values of 0 or below never match, and a non-numeric signature
						// makes parseInt throw before any comparison.
						int id = java.lang.Integer.parseInt(signature);
						if (ds.getStateID() == id)
						{
							return body;
						}
					}
				}
			}
			// Null when neither the context nor any surface body matches.
			return null;
		}

		public virtual ITopologyObject findTopologyObject(System.String signature, ISolidBody findInBody)
		{
			return topologyContext.findTopologyObject(signature, findInBody);
		}

		public virtual ITopologyObject findTopologyObject(System.String signature, java.lang.Integer configurationId)
		{
			return findTopologyObject(signature, configurationId, null);
		}

		/// <summary>
		/// A null configuration id stands for the active one. The context is fetched with
		/// generateBodyIfNeeded true, so this call may briefly switch the design to another
		/// configuration and back. tc is null only when cID is null.
		/// </summary>
		public virtual ITopologyObject findTopologyObject(System.String signature, java.lang.Integer configurationId, ISolidBody findInBody)
		{
			java.lang.Integer cID = configurationId;
			if (cID == null)
			{
				cID = this.design.getActiveConfiguration().getId();
			}
			TopologyContext tc = getTopologyContextForConfiguration(cID, true);
			return tc!=null?tc.findTopologyObject(signature, findInBody):null;
		}

		public virtual System.String translateProxyString(System.String signature)
		{
			// Reads the topologyContext field directly, so it must already be set.
			return topologyContext.translateProxyString(signature);
		}

		public virtual int getTimeStamp()
		{
			return this.timeStamp;
		}

		public override IWorkspace copy()
		{
			// The copy gets a fresh workspace ID and an empty context map. Only the design, copied
			// into the new workspace, and the subType property carry over.
			DesignWorkspace aCopy = new DesignWorkspace(getOriginalVersion());
			aCopy.setOwnedDesign(this.design.copyIntoWorkspace(aCopy));
			aCopy.setProperty("subType", getProperty("subType"));
			return aCopy;
		}

		public override bool isEquivalent(IWorkspace workspace)
		{
			// Equivalence depends on the owned design alone: any IDesignWorkspace whose design is
			// equal by Design.Equals counts.
			if (!(workspace is IDesignWorkspace) || !this.design.Equals(((IDesignWorkspace) workspace).getOwnedDesign()))
			{
				return false;
			}
			return true;
		}

		public override Container getAllVersions()
		{
			return this.design.getAllVersions();
		}

		public override Container getAllToolVersions()
		{
			return this.design.getAllToolVersions();
		}

		public override Sequence getIncludedWorkspaces()
		{
			return this.design.getIncludedWorkspaces();
		}

		/// <summary>
		/// Only parts that include other workspaces change the map; assemblies and parts with no
		/// inclusions leave it as it is.
		/// </summary>
		public override void updateConstituentMap(ConstituentMap constituentMap)
		{
			if (!(getOwnedDesign() is IDesignPart))
			{
				return ;
			}
			Sequence previousDependsOns = getIncludedWorkspaces();

			if (previousDependsOns.size() > 0)
			{
				Sequence vOwns = new com.fenvovio.jgl.Array();
				RepositoryVersionReference thisVersion = getCurrentVersion();
				// This version's entry is cleared here and rebuilt from the current inclusions at
				// the end of the method.
				constituentMap.removeConstituent(thisVersion);
				java.util.Enumeration iterator = previousDependsOns.elements();
				while (iterator.hasMoreElements())
				{
					// Every included workspace must be a DesignWorkspace. Each one adds its
					// current version to this version's list and records its own tool versions as
					// its constituents. For example, a part including A and B ends with this
					// version -> {A, B}, A -> A's tool versions and B -> B's tool versions.
					DesignWorkspace vDependsOn = (DesignWorkspace) iterator.nextElement();
					RepositoryVersionReference curDependsOnVersion = vDependsOn.getCurrentVersion();
					vOwns.add(curDependsOnVersion);
					Sequence dependsOnOwns = new com.fenvovio.jgl.Array();
					Container allToolVersions = vDependsOn.getAllToolVersions();
					java.util.Enumeration iterator2 = allToolVersions.elements();
					while (iterator2.hasMoreElements())
					{
						RepositoryVersionReference curDependsOnOwns = (RepositoryVersionReference) iterator2.nextElement();
						dependsOnOwns.add(curDependsOnOwns);
					}
					constituentMap.addConstituents(curDependsOnVersion, dependsOnOwns);
				}
				constituentMap.addConstituents(thisVersion, vOwns);
			}
		}

		private TopologyContext createTopologyContextForWorkspace()
		{
			// Every context is created with this workspace's current ID, so a transferWorkspaceID
			// call affects only contexts created after it.
			return TopologyContextFactory.getSingleton().newInstance(workspaceID);
		}

		/// <summary>
		/// Registers the current context under the active configuration id only when a context
		/// exists, a configuration is active and no entry exists yet. An existing entry is never
		/// replaced.
		/// </summary>
		public virtual void synchronizeActiveConfigTopologyContext()
		{
			DesignConfiguration cdc = this.design.getConfigurationContext().getActiveConfiguration();

			if (this.topologyContext != null && cdc != null && configContextMap.get(cdc.getId()) == null)
			{
				configContextMap.put(cdc.getId(), this.topologyContext);
			}
		}

		/// <summary>
		/// Lazy. With no active configuration, a standalone context is created and not put in the
		/// map. Otherwise the active configuration's context is fetched or created without
		/// generating bodies, which also stores it in the map.
		/// </summary>
		public virtual TopologyContext getTopologyContext()
		{
			if (this.topologyContext == null)
			{
				DesignConfiguration cdc = this.design.getConfigurationContext().getActiveConfiguration();
				if (cdc == null)
				{
					this.topologyContext = createTopologyContextForWorkspace();
				}
				else
				{
					this.topologyContext = getTopologyContextForConfiguration(cdc.getId(), false);
				}
			}
			return this.topologyContext;
		}

		/// <summary>
		/// True only when a context is already mapped; unlike getTopologyContextForConfiguration,
		/// this never creates one.
		/// </summary>
		public virtual bool hasTopologyContextForConfiguration(java.lang.Integer configurationId)
		{
			if (configurationId == null)
			{
				return false;
			}
			TopologyContext configContext = (TopologyContext) configContextMap.get(configurationId);

			if (configContext != null)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		public virtual TopologyContext getTopologyContextForConfiguration(java.lang.Integer configurationId, bool generateBodyIfNeeded)
		{
			return getTopologyContextForConfiguration(configurationId, generateBodyIfNeeded, false);
		}

		/// <summary>
		/// Returns null only for a null id. A missing context is created and mapped, and an
		/// existing one is recomputed only on request. Computing means activating the target
		/// configuration; the finally block then puts the previous configuration back.
		/// </summary>
		public virtual TopologyContext getTopologyContextForConfiguration(java.lang.Integer configurationId, bool generateBodyIfNeeded, bool forceCompute)
		{
			TopologyContext configContext = null;

			if (configurationId == null)
			{
				return null;
			}
			configContext = (TopologyContext) configContextMap.get(configurationId);

			if (configContext == null)
			{
				configContext=createTopologyContextForWorkspace();
				configContextMap.put(configurationId, configContext);

				if (generateBodyIfNeeded && configContext.getAll().countContents() < 1)
				{
					DesignConfiguration dc = (DesignConfiguration) this.design.getConfigurationById(configurationId);
					DesignConfiguration oldConfiguration = (DesignConfiguration) this.design.getActiveConfiguration();
					try
					{
						this.design.setActiveConfiguration(dc, true, null);
					}
					catch (System.Exception)
					{
					 	// If activation fails the entry is removed, so a later call creates a
					 	// fresh context; the context made here is still returned.
					 	configContextMap.remove(configurationId);
					}
					finally
					{
						this.design.setActiveConfiguration(oldConfiguration, true, null);
					}
				}
			}
			else if (generateBodyIfNeeded)
			{
				DesignConfiguration dc = (DesignConfiguration) this.design.getConfigurationById(configurationId);
		  
				// An existing context is refreshed when its configuration is out of sync with the
				// active one, or always when forceCompute is set.
				if ((dc != null && !dc.isInSyncWithActiveConfig()) || forceCompute)
				{
					DesignConfiguration oldConfiguration = (DesignConfiguration) this.design.getActiveConfiguration();
					try
					{
						this.design.setActiveConfiguration(dc, true, null);
					}
					catch (System.Exception)
					{
					 	// As above, a failed activation drops the mapping for this id.
					 	configContextMap.remove(configurationId);
					}
					finally
					{
						this.design.setActiveConfiguration(oldConfiguration, true, null);
					}
				}
			}
			return configContext;
		}

		public virtual Design getOwnedDesignLocal()
		{
			return this.design;
		}

		public override ParameterTable getParameterTable()
		{
			return this.design != null?this.design.getParameterTable():null;
		}

		public virtual int getWorkspaceID()
		{
			return this.workspaceID;
		}

		public virtual void transferWorkspaceID(DesignWorkspace lightWorkspace)
		{
			this.workspaceID = lightWorkspace.getWorkspaceID();
		 
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		public virtual void exportToIGESFile(System.String tempName, IgesOptions igesOptions, System.Boolean includeSurfaces)
		{
			// The model's default units are mapped to a unit option, then to an IGES unit code
			// through getIgesUnitCode.
			System.String modelUnits = getDefaultUnitString();
			System.Int32 inputUnits = UnitOptions.mapDistanceDelimiterSetToUnitOptions(modelUnits);
			System.Int32 inputIgesUnitCode = getIgesUnitCode(inputUnits);
			// The override unit code is shifted down by one before mapping. For example, an
			// override of 1 becomes 0, which getIgesUnitCode maps to 2.
			System.Int32 outputIgesUnitCode = getIgesUnitCode(igesOptions.getWriteOverideUnitCode() - 1);

			// Reads the topologyContext field directly, so the active context must already be set.
			TopologyContainer tc = topologyContext.getAll();

			// Surface bodies for the active configuration are added only for parts and only when
			// includeSurfaces is true; assemblies export just the context's contents.
			if ((this.design is DesignPart) && includeSurfaces)
			{
				DesignPart dp = (DesignPart) this.design;
				Sequence seq = dp.getSurfaces();
				java.util.Enumeration iterator = seq.elements();
				while (iterator.hasMoreElements())
				{
					DesignSurface surface = (DesignSurface) iterator.nextElement();
					tc.add(surface.getSurfaceBody(this.design.getActiveConfiguration().getId()));
				}
			}
			tc.saveToIGESFile(tempName, igesOptions, inputIgesUnitCode, outputIgesUnitCode);

		}

		/// <summary>
		/// Writes the bill of materials as a CSV file: one row per included design with the number
		/// of its inclusions, or the part itself once. False when the file can't be written.
		/// </summary>
		/// <summary>
		/// Drawings saved with step file version 2 or lower keep their silhouette edges only as
		/// the face they were taken from; this gives the body in which such an edge is looked up
		/// again, given the full autograph of that face, the member's reference frame and the
		/// part's entity tolerance. The kernel this build uses keeps every edge of the body it
		/// stored (silhouettes are computed per view, see Face.getFHLSilhouetteEdges), so the body
		/// given is the body to search; null stays null (the lookup then uses the workspace's
		/// bodies).
		/// </summary>
		public virtual com.renvonix.topology.ISolidBody reconstructSilhouetteEdgesFromOneFace(com.renvonix.topology.ISolidBody body, System.String faceFullAutograph, com.renvonix.geometry.TransformXYZ referenceFrame, double entityTolerance)
		{
			return body;
		}

		/// <summary>
		/// As reconstructSilhouetteEdgesFromOneFace, for an edge known by the autographs of the two
		/// faces it lies between (the second is null for an edge on one face only).
		/// </summary>
		public virtual com.renvonix.topology.ISolidBody reconstructSilhouetteEdgesFromManifoldFaces(com.renvonix.topology.ISolidBody body, System.String faceAutograph, System.String otherFaceAutograph, com.renvonix.geometry.TransformXYZ referenceFrame, double entityTolerance)
		{
			return body;
		}

		/// <summary>
		/// Counts inclusions per included design name in an ordered map. A design that is not an
		/// assembly gives a single row with the workspace name and quantity 1.
		/// </summary>
		public virtual bool exportBOMData(System.String filename)
		{
			com.fenvovio.jgl.OrderedMap counts = new com.fenvovio.jgl.OrderedMap();
			if (this.design is DesignAssembly)
			{
				com.fenvovio.jgl.ForwardIterator i = ((DesignAssembly) this.design).getInclusions().start();
				for (; !i.atEnd(); i.advance())
				{
					// A null name is counted under the empty string; two inclusions named Bolt
					// give the entry Bolt -> 2.
					System.String name = ((DesignInclusion) i.get()).getIncludedDesignName() ?? "";
					java.lang.Integer count = (java.lang.Integer) counts.get(name);
					counts.put(name, new java.lang.Integer(count == null ? 1 : count.intValue() + 1));
				}
			}
			else
			{
				counts.put(getName(), new java.lang.Integer(1));
			}
			System.Text.StringBuilder csv = new System.Text.StringBuilder("Name,Quantity\r\n");
			for (com.fenvovio.jgl.ForwardIterator i = counts.start(); !i.atEnd(); i.advance())
			{
				com.fenvovio.jgl.Pair pair = (com.fenvovio.jgl.Pair) i.get();
				// Each name is quoted with embedded quotes doubled, so a name of Bolt "M6" counted
				// twice gives the row "Bolt ""M6""",2.
				csv.Append("\"" + System.Convert.ToString(pair.first).Replace("\"", "\"\"") + "\"," + pair.second + "\r\n");
			}
			try
			{
				System.IO.File.WriteAllText(filename, csv.ToString());
				return true;
			}
			catch (System.IO.IOException)
			{
				return false;
			}
		}

		public virtual void exportToAP203(System.String tempName)
		{
			AP203Converter converter = new AP203Converter(null);
			converter.exportToAP203(tempName, this);
		}

		public virtual void exportToAP214(System.String tempName, bool saveMassOnExport)
		{
			AP214Converter converter = new AP214Converter(null);
			converter.exportToAP214(tempName, this, saveMassOnExport);
		}

		public virtual void saveToSTEP(System.String tempName, System.Int32 meshProviderHandle)
		{
			DesignWorkspaceConverter converter = new DesignWorkspaceConverter(null, meshProviderHandle);
			converter.exportSTEPFile(this, tempName, true);
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		public virtual void exportToSATFile(System.String tempName, System.Int32 version)
		{
			exportToSATFile(tempName, version, true, true);
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		public virtual void exportToSATFile(System.String tempName, System.Int32 version, System.Boolean saveColorAttribute, System.Boolean includeSurfaces)
		{
			// Assemblies save through their own SAT writer with fixed flags, and includeSurfaces
			// is not used on that path.
			if (this.design is DesignAssembly)
			{
				((DesignAssembly)this.design).saveToSATFile(tempName, version, true, false, saveColorAttribute);
				return ;
			}
			System.String modelUnits = getDefaultUnitString();
			System.Int32 modelSatUnits = UnitOptions.mapDistanceDelimiterSetToUnitOptions(modelUnits);
			// Color is 0 when colors are not saved, otherwise the design's color.
			System.Int32 saveColor = saveColorAttribute == false?0:this.design.getColor();
			TopologyContainer tc = topologyContext.getAll();

			if ((this.design is DesignPart) && includeSurfaces)
			{
				DesignPart dp = (DesignPart) this.design;
				Sequence seq = dp.getSurfaces();
				java.util.Enumeration iterator = seq.elements();
				while (iterator.hasMoreElements())
				{
					DesignSurface surface = (DesignSurface) iterator.nextElement();
					tc.add(surface.getSurfaceBody(this.design.getActiveConfiguration().getId()));
				}
			}
			tc.saveToSATFile(tempName, saveColor, version, true, false, false, modelSatUnits, null);
		}

		public virtual void exportToSTLFile(System.String tempName, System.Double maxCellSize, System.Double normalDeviation, System.Double surfaceDeviation)
		{
			try
			{
				java.lang.Integer unitOption = (java.lang.Integer) getProperty("Distance Units");
				System.String unitStr = UnitOptions.getUnitStringFromUnitInteger(unitOption.intValue());
				System.String enginUnit = getDefaultUnitString();
				DistanceDelimiterSet sourceUnitDelimiterSet = new DistanceDelimiterSet(enginUnit);
				// Factor from the engineering default units to the units in the "Distance Units"
				// property; a conversion factor of 2 gives unitChange 0.5.
				System.Double unitChange = 1.0 / sourceUnitDelimiterSet.getConversionFactor(unitStr);

				if (this.design is DesignAssembly)
				{
					((DesignAssembly)this.design).saveToSTLFile(tempName, maxCellSize, normalDeviation, surfaceDeviation, unitChange);
				}
				else
				{
					TopologyContainer tc = topologyContext.getAll();
					tc.saveToSTLFile(tempName, maxCellSize, normalDeviation, surfaceDeviation, unitChange);
				}
			}
			catch (TopologyException t)
			{
				ApplicationContext.getSingleton().getProblemReporter().report(t);
			}
		}

		/// <summary>
		/// Locks on this instance; the three-argument overload it calls takes no lock.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual sbyte[] exportToSATByteArray(int version)
		{
			return exportToSATByteArray(version, true, true);
		}

		/// <summary>
		/// The SAT data, written through a temporary file that is deleted afterwards.
		/// </summary>
		public virtual sbyte[] exportToSATByteArray(int version, bool saveColorAttribute, bool includeSurfaces)
		{
			// The finally block deletes the temporary file whether or not the export succeeds.
			System.String tempName = OSAdapter.getSingleton().getTempFileName(null, "tempDesign", ".sat");
			try
			{
				exportToSATFile(tempName, version, saveColorAttribute, includeSurfaces);
				// The cast through object reinterprets the byte[] as sbyte[], which the CLR allows
				// between same-size integer element arrays.
				return (sbyte[])(object)System.IO.File.ReadAllBytes(tempName);
			}
			finally
			{
				System.IO.File.Delete(tempName);
			}
		}

		/// <summary>
		/// The IGES data with the surfaces, written through a temporary file that is deleted
		/// afterwards.
		/// </summary>
		public virtual sbyte[] exportToIGESByteArray(IgesOptions igesOptions)
		{
			// Surfaces are always included, and the temp file is deleted in finally as for SAT.
			System.String tempName = OSAdapter.getSingleton().getTempFileName(null, "tempDesign", ".igs");
			try
			{
				exportToIGESFile(tempName, igesOptions, true);
				return (sbyte[])(object)System.IO.File.ReadAllBytes(tempName);
			}
			finally
			{
				System.IO.File.Delete(tempName);
			}
		}

		/// <summary>
		/// Null until setConversionLogBuffer gives a buffer; the buffer is not serialized.
		/// </summary>
		public virtual java.lang.StringBuffer getConversionLogBuffer()
		{
			return this.conversionLog;
		}

		public virtual void setConversionLogBuffer(java.lang.StringBuffer value)
		{
			this.conversionLog = value;
		}

		/// <summary>
		/// Maps unit option codes to IGES unit codes: 0-&gt;2, 3-&gt;1, 1-&gt;10 and 2-&gt;6, with
		/// both 4 and 5 giving 4. Every other value, negatives included, gives 3.
		/// </summary>
		public virtual int getIgesUnitCode(int unitRenvonix)
		{
			System.Int32 igesUnit = 0;

			if (unitRenvonix == 0)
			{
				igesUnit = 2;
			}
			else if (unitRenvonix == 3)
			{
				igesUnit = 1;
			}
			else if (unitRenvonix == 1)
			{
				igesUnit = 10;
			}
			else if (unitRenvonix == 4)
			{
				igesUnit = 4;
			}
			else if (unitRenvonix == 5)
			{
				igesUnit = 4;
			}
			else if (unitRenvonix == 2)
			{
				igesUnit = 6;
			}
			else
			{
				igesUnit = 3;
			}
			return igesUnit;
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;System/Exception;")]
		public override void persist(System.String storageFilename, System.Int32 meshProviderHandle)
		{
			DesignWorkspaceConverter cc = new DesignWorkspaceConverter(null, meshProviderHandle);

			System.String tmpFile = OSAdapter.getSingleton().getTempFileName(null, "tempDesign", ".stp");
			com.renvonix.utils.IStorage iStorage = null;

			System.Runtime.InteropServices.ComTypes.IStream iStreamSTEPData = null;
			try
			{
				// StgIsStorageFile returns 0 (S_OK) only for a compound file, so a plain file at
				// the path is not opened and is overwritten by the CREATE below.
				if (com.ms.wfc.io.File.exists(storageFilename) && Ole32API.StgIsStorageFile(storageFilename) == 0)
				{
					Ole32API.StgOpenStorage(storageFilename, null, STGM.READWRITE | STGM.SHARE_EXCLUSIVE, System.IntPtr.Zero, 0u, ref iStorage);
				}
				if (iStorage == null)
				{
					Ole32API.StgCreateDocfile(storageFilename, STGM.CREATE | STGM.READWRITE | STGM.SHARE_EXCLUSIVE, 0u, ref iStorage);
				}
				// CREATE replaces any STEP_DATA stream already in the storage.
				iStorage.CreateStream("STEP_DATA", System.Convert.ToUInt32(STGM.CREATE | STGM.READWRITE | STGM.SHARE_EXCLUSIVE), 0u, 0u, ref iStreamSTEPData);
				// The root storage is handed to the converter before exportSTEPFile runs, so
				// anything the converter writes to it is part of the commit below.
				cc.setWorkspaceRootStorage(iStorage);

				// The STEP text goes to a temporary file first and is then copied into the stream.
				cc.exportSTEPFile(this, tmpFile, false);

				com.renvonix.utils.FileHelper.copyFileToIStream(tmpFile, iStreamSTEPData);
				// Released and nulled on success so the finally block does not commit or release
				// it a second time.
				System.Runtime.InteropServices.Marshal.ReleaseComObject(iStreamSTEPData);
				iStreamSTEPData = null;

				iStorage.Commit(0u);
				System.Runtime.InteropServices.Marshal.ReleaseComObject(iStorage);
				iStorage = null;
			}
			catch (System.Exception t)
			{
				// Any failure is rethrown as a plain System.Exception whose message is the
				// original exception's text.
				throw new System.Exception(t.ToString());
		  
			}
			finally
			{
				// Runs on every path. The temp file is deleted, and any stream or storage still
				// held after a failure is committed and released, so data written before the
				// failure stays in the file.
				java.io.File file = new java.io.File(tmpFile);
				if (file.exists())
				{
					file.delete();
				}
				if (iStreamSTEPData != null)
				{
					iStreamSTEPData.Commit(0);
					System.Runtime.InteropServices.Marshal.ReleaseComObject(iStreamSTEPData);
					iStreamSTEPData = null;
				}
				if (iStorage != null)
				{
					iStorage.Commit(0u);
					System.Runtime.InteropServices.Marshal.ReleaseComObject(iStorage);
					iStorage = null;
				}
			}
		}

		public override void replaceVersion(RepositoryVersionReference parentVersion, RepositoryVersionReference oldVersion, RepositoryVersionReference newVersion)
		{
		}

		public override void replaceVersion(RepositoryVersionReference oldVersion, RepositoryVersionReference newVersion)
		{
			this.design.replaceVersion(oldVersion, newVersion);
		}

		/// <summary>
		/// For parts, the design's references move from the old current version to the new one
		/// before the base class records it. Reversed, getCurrentVersion would already return the
		/// new version.
		/// </summary>
		public override void setCurrentVersion(RepositoryVersionReference currentVersion)
		{
			if ((this.design is DesignPart))
			{
				this.design.replaceVersion(this.getCurrentVersion(), currentVersion);
			}
			base.setCurrentVersion(currentVersion);
		}

		/// <summary>
		/// Sets the active context and makes the map agree. When the active configuration maps to a
		/// different context, the map is pointed at the new one and the old one is terminated.
		/// Needs an active configuration.
		/// </summary>
		public virtual void setTopologyContext(TopologyContext context)
		{
			topologyContext = context;
			TopologyContainer tc = context.getAll();
			DesignConfiguration cdc = this.design.getConfigurationContext().getActiveConfiguration();
			TopologyContext tcontext = (TopologyContext) configContextMap.get(cdc.getId());

			if (tcontext != context)
			{
				java.lang.System.@out.println(" ************** Over-writing TopologyContext ******************\n");
				setTopologyContextForConfiguration(cdc.getId(), context);
				if (tcontext != null)
				{
					tcontext.terminate();
				}
			}
		}

		public virtual void setTopologyContextForConfiguration(java.lang.Integer configurationId, TopologyContext context)
		{
			configContextMap.put(configurationId, context);
		}

		/// <summary>
		/// Terminates the design first, then every context in the map, then drops the design
		/// reference, so getOwnedDesign returns null afterwards.
		/// </summary>
		public virtual void terminate()
		{
			if (this.design != null)
			{
				this.design.terminate();
			}
			ForwardIterator iter = this.configContextMap.start();
			while (!iter.atEnd())
			{
				// Map entries are Pairs whose second member is the context; null values are
				// skipped.
				TopologyContext tc = (TopologyContext) ((Pair) iter.nextElement()).second;

				if (tc != null)
				{
					tc.terminate();
				}
			}
			this.design = null;
		}

		/// <summary>
		/// Each updateAllVersions overload forwards to the design with null for the arguments it
		/// does not take, and does nothing when there is no design.
		/// </summary>
		public override void updateAllVersions(bool deepUpdate)
		{
			if (this.design != null)
			{
				this.design.updateAllVersions(deepUpdate);
			}
		}

		public virtual void updateAllVersions(bool deepUpdate, RepositoryVersionReference overRidingParentRvr, HashMap inputReplacedReferencesMap)
		{
			if (this.design != null)
			{
				this.design.updateAllVersions(deepUpdate, overRidingParentRvr, inputReplacedReferencesMap, null);
			}
		}

		public override void updateAllVersions(bool deepUpdate, java.lang.Integer configID)
		{
			if (this.design != null)
			{
				this.design.updateAllVersions(deepUpdate, null, null, configID);
			}
		}

		public virtual void updateAllVersions(bool deepUpdate, RepositoryVersionReference overRidingParentRvr, HashMap inputReplacedReferencesMap, java.lang.Integer configID)
		{
			if (this.design != null)
			{
				this.design.updateAllVersions(deepUpdate, overRidingParentRvr, inputReplacedReferencesMap, configID);
			}
		}

		/// <summary>
		/// Here a format update refreshes only the design's dimensions.
		/// </summary>
		public override void updateAllFormats()
		{
			if (this.design != null)
			{
				this.design.updateDimensions();
			}
		}

		private void initialize(com.renvonix.design.server.Design design, Profile userProfile, System.String defaultName)
		{
			initialize(design, userProfile, defaultName, true, null);
		}

		/// <summary>
		/// Builds the engineering defaults profile and records subType (1 plain part, 4 sheet
		/// metal, 2 otherwise) and the model units. It then stores the properties, attaches the
		/// design and appends the seven reference states.
		/// </summary>
		private void initialize(com.renvonix.design.server.Design design, Profile userProfile, System.String defaultName, bool resetModelUnits, System.String modelUnitsString)
		{
			Profile profile = EngineeringWorkspace.newEngineeringDefaults(userProfile, defaultName!=null?defaultName:LString.getLocalizedString("SERVER_UNKNOWN_1"), 2, "Design Workspace");

			if (design is DesignPart)
			{
				DesignPart dp = (DesignPart) design;
				profile.setValue("subType", new java.lang.Integer(!dp.isSheetMetalPart()?1:4));
			}
			else
			{
				profile.setValue("subType", new java.lang.Integer(2));
			}
			// With a units string, density is synchronized against the abbreviated inches string
			// while Default Units takes the given string; without one, both use the startup model
			// units.
			if ((resetModelUnits == true))
			{
		 
				if ((modelUnitsString != null))
				{
					synchronizeDensityWithModelUnits(DelimiterSet.INCHES_STRING_ABBREVIATED, profile);
					profile.setValue("Default Units", modelUnitsString);
				}
				else
				{
					synchronizeDensityWithModelUnits(UnitOptions.RENVONIX_STARTUP_MODEL_UNITS, profile);
					profile.setValue("Default Units", UnitOptions.RENVONIX_STARTUP_MODEL_UNITS);
				}
			}
			setProperties(profile);
			setOwnedDesign(design);
			DesignState state = null;
			// Each reference element becomes a current state named by its constant and is applied
			// at once, in order: origin, X, Y and Z axes, then XY, YZ and ZX planes.
			state = design.newCurrentState(new DesignPointOperation(new DesignPrimaryPoint(this, PointXYZ.ORIGIN_XYZ, ORIGIN)), ORIGIN);
			state.makeApplied();
			state = design.newCurrentState(new DesignAxisOperation(new DesignPrimaryAxis(this, AxisXYZ.AXIS_X, XAXIS)), XAXIS);
			state.makeApplied();
			state = design.newCurrentState(new DesignAxisOperation(new DesignPrimaryAxis(this, AxisXYZ.AXIS_Y, YAXIS)), YAXIS);
			state.makeApplied();
			state = design.newCurrentState(new DesignAxisOperation(new DesignPrimaryAxis(this, AxisXYZ.AXIS_Z, ZAXIS)), ZAXIS);
			state.makeApplied();
			state = design.newCurrentState(new DesignPlaneOperation(new DesignPrimaryPlane(this, PlaneXYZ.PLANE_XY, XYPLANE)), XYPLANE);
			state.makeApplied();
			state = design.newCurrentState(new DesignPlaneOperation(new DesignPrimaryPlane(this, PlaneXYZ.PLANE_YZ, YZPLANE)), YZPLANE);
			state.makeApplied();
			state = design.newCurrentState(new DesignPlaneOperation(new DesignPrimaryPlane(this, PlaneXYZ.PLANE_ZX, ZXPLANE)), ZXPLANE);
			state.makeApplied();
		}

		private void setOwnedDesign(com.renvonix.design.server.Design design)
		{
			this.design = design;
		}

		/// <summary>
		/// Wraps to 0 at int.MaxValue instead of overflowing to a negative value.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual void incrementTimeStamp()
		{
			if (this.timeStamp == int.MaxValue)
			{
				this.timeStamp = 0;
			}
			else
			{
				this.timeStamp++;
			}
		}
	}
}
