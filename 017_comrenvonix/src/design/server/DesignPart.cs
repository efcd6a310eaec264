/*
 * Models a part design with a single solid body, plus an optional sheet-metal anchor and a
 * temporary section body, and answers colour, extent, mass, topology-count, projection and
 * thread-export queries about them. Several queries take an optional configuration id: null or the
 * active id uses the cached body field, and any other id reads the first body held by that
 * configuration's topology context in the owning DesignWorkspace. Other members walk the inherited
 * state list to collect 3D sketches, inserted surfaces and the tool workspaces of design-boolean
 * operations; updateAllVersions refreshes those included workspaces before the base update runs.
 * restoreTopology reapplies stored topology states after regeneration and decides whether the
 * recovered body goes to a state or to the part. readObject rebuilds the body from the stream
 * after the default fields, and three nested predicates choose which faces getFaceOperationPairs
 * pairs with operations of a requested type.
 */
using System;
using System.ComponentModel;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.wfc.io;
using java.io;
using java.util;
using com.renvonix.design;
using com.renvonix.design.ops;
using com.renvonix.design.server.sketchXYZ;
using com.renvonix.engineering;
using com.renvonix.engineering.server;
using com.renvonix.geometry;
using com.renvonix.repository;
using com.renvonix.topology;
using com.renvonix.topology.server;
using com.renvonix.utils;
using com.fenvovio.jgl;
using com.fenvovio.jgl.algorithms;
using Array = com.fenvovio.jgl.Array;
using HashMap = com.fenvovio.jgl.HashMap;
using HashSet = com.fenvovio.jgl.HashSet;
using Container = com.fenvovio.jgl.Container;
namespace com.renvonix.design.server
{
	[JavaInterfaces("1;com/renvonix/design/IDesignPart;")]
	public partial class DesignPart : Design, IDesignPart
	{
		/// <summary>
		/// This flag is not marked NonSerialized, so it is saved with the part. Both constructors
		/// reset it to false, and only setPreservePreV91Flanges changes it afterwards.
		/// </summary>
		private bool bPreservePreV91Flanges;

		/// <summary>
		/// getSurfaces reuses this buffer: each call clears it and refills it. A sequence returned
		/// by an earlier call therefore changes on the next call.
		/// </summary>
		[NonSerialized]
		[JavaFlags(130)]
		private Sequence surfaceList;

		/// <summary>
		/// Holds the body of the active configuration. The constructors, setSolidBody,
		/// restoreTopology and readObject set it; resetTopology and terminate clear it. Because it
		/// is NonSerialized, readObject rebuilds it from the stream instead of the default
		/// mechanism.
		/// </summary>
		[NonSerialized]
		[JavaFlags(130)]
		private SolidBody solidBody;

		/// <summary>
		/// Built by updateSectionViewBodies and deleted by clearSectionBody. setSectionBody writes
		/// it together with the history handle below.
		/// </summary>
		[NonSerialized]
		[JavaFlags(130)]
		private ISolidBody sectionBody;

		/// <summary>
		/// clearSectionBody needs this handle, from the same sectioning call as sectionBody, to
		/// delete the section body from the topology context.
		/// </summary>
		[NonSerialized]
		[JavaFlags(130)]
		private int sectionBodyHistoryHandle;

		/// <summary>
		/// A non-null anchor is what isSheetMetalPart tests. The flatten and flat-projection
		/// methods return null or false while it is null.
		/// </summary>
		[NonSerialized]
		[JavaFlags(130)]
		private SheetMetalAnchor sheetMetalAnchor;

		private IDesignAssembly currentDedicatedAssembly;

		public const int NO_SCHEMA_EXTERNAL_THREAD_OPERATIONS_DATA = -1;

		/// <summary>
		/// Has the same value as the V12014 constant, so code that compares against either name
		/// gets the same result.
		/// </summary>
		public const int V12014_SCHEMA_EXTERNAL_THREAD_OPERATIONS_DATA = 12014;

		public const int CURRENT_SCHEMA_EXTERNAL_THREAD_OPERATIONS_DATA = 12014;

		/// <summary>
		/// Only the three static factories call this constructor. The anchor is initialized from
		/// the profile only when a sheet-metal part is requested with a non-null profile, so
		/// createSheetMetal leaves it uninitialized. The configuration context is installed last,
		/// after the anchor exists.
		/// </summary>
		private DesignPart(DesignWorkspace workspace, bool isSheetMetal, Profile userProfile)
			: base(workspace)
		{
			surfaceList = new Array();
			setPreservePreV91Flanges(false);
			if (isSheetMetal)
			{
				sheetMetalAnchor = new SheetMetalAnchor(this);
				if (userProfile != null)
				{
					sheetMetalAnchor.initialize(userProfile);
				}
			}
			setDesignConfigurationContext(new DesignPartConfigurationContext(this));
		}

		/// <summary>
		/// copyIntoWorkspace uses this constructor to wrap a body that already exists. A
		/// sheet-metal anchor made here is new and is never given a profile.
		/// </summary>
		[JavaFlags(4)]
		public DesignPart(DesignWorkspace workspace, SolidBody solidBody, bool isSheetMetal)
			: base(workspace)
		{
			surfaceList = new Array();
			setSolidBody(solidBody);
			setPreservePreV91Flanges(false);
			if (isSheetMetal)
			{
				sheetMetalAnchor = new SheetMetalAnchor(this);
			}
			setDesignConfigurationContext(new DesignPartConfigurationContext(this));
		}

		[JavaFlags(8)]
		public static DesignPart createPart(DesignWorkspace workspace)
		{
			// A plain part: no sheet-metal anchor and no profile.
			return new DesignPart(workspace, false, null);
		}

		[JavaFlags(8)]
		public static DesignPart createNewSheetMetal(DesignWorkspace workspace, Profile userProfile)
		{
			// A sheet-metal part whose anchor is initialized from userProfile when that profile is
			// non-null.
			return new DesignPart(workspace, true, userProfile);
		}

		[JavaFlags(8)]
		public static DesignPart createSheetMetal(DesignWorkspace workspace)
		{
			// A sheet-metal part whose anchor is created but not initialized from a profile.
			return new DesignPart(workspace, true, null);
		}

		/// <summary>
		/// Does nothing if an anchor already exists, so repeated calls keep the first anchor. A new
		/// anchor is not initialized from any profile.
		/// </summary>
		public virtual void setupSheetMetal()
		{
			if (sheetMetalAnchor == null)
			{
				sheetMetalAnchor = new SheetMetalAnchor(this);
			}
		}

		public override int getColor()
		{
			return getColor(null);
		}

		/// <summary>
		/// A null id means the active configuration; otherwise the id is looked up. If the
		/// configuration is missing or has no colour for this part, the code raises an assertion
		/// and then returns the workspace default face colour, so callers still receive a usable
		/// value.
		/// </summary>
		public override int getColor(java.lang.Integer configurationID)
		{
			DesignConfiguration designConfiguration = null;
			if (configurationID == null)
			{
				designConfiguration = getConfigurationContext().getActiveConfiguration();
			}
			else
			{
				designConfiguration = (DesignConfiguration)base.getConfigurationById(configurationID);
			}
			java.lang.Integer integer = null;
			if (designConfiguration != null)
			{
				integer = designConfiguration.getColor(this);
			}
			int result;
			if (integer == null)
			{
				ErrorHandling.assert(false, "DesignPart without color override for configuration.");
				result = IEngineeringWorkspace.DEFAULT_FACE_COLOR.intValue();
			}
			else
			{
				result = integer.intValue();
			}
			return result;
		}

		/// <summary>
		/// Resolves the configuration the same way as getColor, then reports the per-part
		/// hide-feature-colours bit that the configuration stores.
		/// </summary>
		public override bool isHidingFeatureColors(java.lang.Integer configurationID)
		{
			DesignConfiguration designConfiguration = null;
			if (configurationID == null)
			{
				designConfiguration = getConfigurationContext().getActiveConfiguration();
			}
			else
			{
				designConfiguration = (DesignConfiguration)base.getConfigurationById(configurationID);
			}
			return designConfiguration.isHideFeatureColorsBitSet(this);
		}

		public override int getEdgeColor()
		{
			return getEdgeColor(null);
		}

		/// <summary>
		/// Follows the same lookup as getColor. When no configuration or no edge-colour override is
		/// found, it asserts and returns 0 instead of a workspace default.
		/// </summary>
		public override int getEdgeColor(java.lang.Integer configurationID)
		{
			DesignConfiguration designConfiguration = null;
			if (configurationID == null)
			{
				designConfiguration = getConfigurationContext().getActiveConfiguration();
			}
			else
			{
				designConfiguration = (DesignConfiguration)base.getConfigurationById(configurationID);
			}
			java.lang.Integer integer = null;
			if (designConfiguration != null)
			{
				integer = designConfiguration.getEdgeColor(this);
			}
			int result;
			if (integer == null)
			{
				ErrorHandling.assert(false, "DesignPart without edge color override for configuration.");
				result = 0;
			}
			else
			{
				result = integer.intValue();
			}
			return result;
		}

		[JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		public override MassProperties getMassProperties(double accuracy, java.lang.Integer configID)
		{
			// This runs before configID is examined, so an active configuration must exist even
			// when an explicit id is given.
			java.lang.Integer currentConfigID = getActiveConfiguration().getId();
			ISolidBody solidBody = null;
			if (configID == null || configID.Equals(currentConfigID))
			{
				solidBody = getSolidBodyLocal();
			}
			else
			{
				TopologyContext topologyContextForConfiguration = ((DesignWorkspace)getOwner()).getTopologyContextForConfiguration(configID, false);
				TopologyContainer all = topologyContextForConfiguration.getAll();
				int bodyCount = all.countContents();
				if (bodyCount > 0)
				{
					solidBody = (ISolidBody)all.get(0);
				}
			}
			Sequence sequence = new Array(1, solidBody);
			Sequence sequence2 = new Array(1, TransformXYZ.IDENTITY_TRANSFORM);
			double[] densities = new double[1]
			{
				1.0
			};
			object property = getWorkspace().getProperty("Density");
			if (property is java.lang.Double)
			{
				densities[0] = ((java.lang.Double)property).doubleValue();
			}
			// The three sequences are parallel, with one entry each. Index 0 of densities belongs
			// to the single body and the single identity transform.
			return getWorkspace().getTopologyContextForConfiguration(configID, false).getMassProperties(sequence, accuracy, sequence2, densities);
		}

		/// <summary>
		/// Builds the union of the extents of the faces whose state id equals stateID, starting
		/// from an empty ExtentXYZ. If no face matches, the empty extent is returned, not null.
		/// </summary>
		public virtual ExtentXYZ getExtentsForState(int stateID)
		{
			ISolidBody solidBody = getSolidBody();
			Sequence faces = solidBody.getFaces();
			ExtentXYZ extentXYZ = new ExtentXYZ();
			ForwardIterator start = faces.start();
			while (!start.atEnd())
			{
				IFace face = (IFace)start.nextElement();
				if (face.getStateID() == stateID)
				{
					extentXYZ = extentXYZ.add(face.getExtents());
				}
			}
			return extentXYZ;
		}

		public override ExtentXYZ getExtents()
		{
			return getExtents(null);
		}

		/// <summary>
		/// For another configuration, a body is read only if three things hold: the configuration
		/// exists, its change recorder reports the current design state as valid, and a topology
		/// context already exists for it. No context is created here. If any check fails, the
		/// result is a zero-size extent at the origin rather than null.
		/// </summary>
		public virtual ExtentXYZ getExtents(java.lang.Integer configID)
		{
			ISolidBody solidBody = null;
			if (configID == null || configID.Equals(base.getActiveConfiguration().getId()))
			{
				solidBody = getSolidBody();
			}
			else
			{
				DesignPartConfiguration designPartConfiguration = (DesignPartConfiguration)base.getConfigurationById(configID);
				if (designPartConfiguration != null)
				{
					DesignPartConfiguration.DesignChangeRecorder designChangeRecorder = null;
					designChangeRecorder = designPartConfiguration.getDesignChangeRecorder();
					if (designChangeRecorder.isCurrentDesignStateValid())
					{
						DesignWorkspace designWorkspace = (DesignWorkspace)getOwner();
						if (designWorkspace.hasTopologyContextForConfiguration(configID))
						{
							TopologyContext topologyContextForConfiguration = designWorkspace.getTopologyContextForConfiguration(configID, false);
							TopologyContainer all = topologyContextForConfiguration.getAll();
							int bodyCount = all.countContents();
							if (bodyCount > 0)
							{
								solidBody = (SolidBody)all.get(0);
							}
						}
					}
				}
			}
			ExtentXYZ result;
			if (solidBody == null)
			{
				// Both corners are the origin, so callers always receive an extent object even
				// when there is no body.
				result = new ExtentXYZ(PointXYZ.ORIGIN_XYZ, PointXYZ.ORIGIN_XYZ);
			}
			else
			{
				result = solidBody.getExtents();
			}
			return result;
		}

		/// <summary>
		/// Returns null when there is no active configuration or when no listed surface has a body
		/// for it. The first surface body found seeds the extent, and later ones are merged in.
		/// </summary>
		public virtual ExtentXYZ getSurfaceExtents()
		{
			ExtentXYZ extentXYZ = null;
			IDesignConfiguration activeConfiguration = base.getActiveConfiguration();
			if (activeConfiguration != null)
			{
				java.lang.Integer id = activeConfiguration.getId();
				// getSurfaces() excludes suppressed states and includes pending ones, as set by
				// its parameterless overload.
				Sequence surfaces = getSurfaces();
				ForwardIterator start = surfaces.start();
				while (!start.atEnd())
				{
					IDesignSurface designSurface = (IDesignSurface)start.nextElement();
					if (designSurface.getSurfaceBody(id) != null)
					{
						if (extentXYZ == null)
						{
							extentXYZ = designSurface.getSurfaceBody(id).getExtents();
						}
						else
						{
							extentXYZ = extentXYZ.add(designSurface.getSurfaceBody(id).getExtents());
						}
					}
				}
			}
			return extentXYZ;
		}

		/// <summary>
		/// Merges four sources: the solid body, the sketch extents from
		/// getExtentForSketchesNoOrigin, the 3D sketch extents, and the active configuration's
		/// surface bodies. A merged result that is still empty becomes null.
		/// </summary>
		public override ExtentXYZ getExtentsAll(IAssemblyExplodedView assemblyExplodedView)
		{
			ExtentXYZ extentXYZ = new ExtentXYZ();
			ISolidBody solidBody = getSolidBody();
			if (solidBody != null)
			{
				extentXYZ = extentXYZ.add(solidBody.getExtents());
			}
			ExtentXYZ extentForSketchesNoOrigin = getExtentForSketchesNoOrigin(false, false, true, true);
			if (extentForSketchesNoOrigin != null)
			{
				extentXYZ = extentXYZ.add(extentForSketchesNoOrigin);
			}
			ExtentXYZ extentsForSketchXYZs = getExtentsForSketchXYZs();
			if (extentsForSketchXYZs != null)
			{
				extentXYZ = extentXYZ.add(extentsForSketchXYZs);
			}
			Sequence surfaces = getSurfaces();
			java.lang.Integer id = base.getActiveConfiguration().getId();
			ForwardIterator start = surfaces.start();
			while (!start.atEnd())
			{
				IDesignSurface designSurface = (IDesignSurface)start.nextElement();
				if (designSurface.getSurfaceBody(id) != null)
				{
					extentXYZ = extentXYZ.add(designSurface.getSurfaceBody(id).getExtents());
				}
			}
			return ((extentXYZ != null && !extentXYZ.isEmpty()) ? extentXYZ : null);
		}

		/// <summary>
		/// Collects the extents of all 3D sketches gathered by getSketchXYZs and skips the empty
		/// ones. Returns null when nothing contributed, so getExtentsAll can skip it.
		/// </summary>
		public virtual ExtentXYZ getExtentsForSketchXYZs()
		{
			ExtentXYZ extentXYZ = new ExtentXYZ();
			ForwardIterator start = getSketchXYZs().start();
			while (!start.atEnd())
			{
				DesignSketchXYZ designSketchXYZ = (DesignSketchXYZ)start.nextElement();
				ExtentXYZ extent = designSketchXYZ.getSketchXYZ().getExtents(false, false, true, false);
				if (!extent.isEmpty())
				{
					extentXYZ = extentXYZ.add(extent);
				}
			}
			return ((!extentXYZ.isEmpty()) ? extentXYZ : null);
		}

		/// <summary>
		/// Uses the inherited list of external cosmetic thread states as the states to export.
		/// </summary>
		public virtual void getExternalCosmeticThreadOperationsDataForConfiguration(java.lang.Integer targetConfigId, MemoryStream dataStream, bool debugPrint)
		{
			getExternalCosmeticThreadOperationsDataForConfiguration(targetConfigId, dataStream, getExternalCosmeticThreadStates(), debugPrint);
		}

		/// <summary>
		/// Writes a binary record for the external cosmetic threads of one configuration. If that
		/// configuration has no body and no context is created, only the negated count of requested
		/// states is written; for example, three states give -3. Otherwise the thread count is
		/// written, followed by one fixed-layout block per thread. A reader must consume the fields
		/// in exactly the order written below.
		/// </summary>
		public virtual void getExternalCosmeticThreadOperationsDataForConfiguration(java.lang.Integer targetConfigId, MemoryStream dataStream, Sequence externalThreadDesignStates, bool debugPrint)
		{
			ISolidBody solidBodyForConfiguration = getSolidBodyForConfiguration(targetConfigId, false);
			if (solidBodyForConfiguration == null)
			{
				dataStream.writeInt(-externalThreadDesignStates.size());
				if (debugPrint)
				{
					java.lang.System.@out.println("   number of threads = " + (-externalThreadDesignStates.size()));
				}
				return;
			}
			DesignConfiguration designConfiguration = (DesignConfiguration)base.getConfigurationById(targetConfigId);
			Array chamferStateIds = new Array();
			Array chamferInfoBags = new Array();
			Array plainStateIds = new Array();
			Array plainInfoBags = new Array();
			// Fills two pairs of parallel arrays: state ids with info bags for threads that create
			// a chamfer, and state ids with info bags for plain threads. Position i of each id
			// array matches position i of its bag array.
			designConfiguration.getExternalCosmeticThreadInformation(externalThreadDesignStates, chamferStateIds, chamferInfoBags, plainStateIds, plainInfoBags);
			Sequence externalCosmeticThreadTopology = ((SolidBody)solidBodyForConfiguration).getExternalCosmeticThreadTopology(chamferStateIds, chamferInfoBags, plainStateIds, plainInfoBags);
			// The topology sequence is flat, with seven integers per thread, so 14 entries mean 2
			// threads. The count written here must match the number of blocks the loop below
			// writes.
			int threadCount = externalCosmeticThreadTopology.size() / 7;
			dataStream.writeInt(threadCount);
			if (debugPrint)
			{
				java.lang.System.@out.println("   number of threads = " + threadCount);
			}
			Enumeration enumeration = externalCosmeticThreadTopology.elements();
			while (enumeration.hasMoreElements())
			{
				// These seven reads must follow the order in which the seven values are stored for
				// each thread: state id, start ray index, then edge and face topology indexes.
				java.lang.Integer stateId = (java.lang.Integer)enumeration.nextElement();
				java.lang.Integer startRayIndex = (java.lang.Integer)enumeration.nextElement();
				java.lang.Integer majorEdgeIndex = (java.lang.Integer)enumeration.nextElement();
				java.lang.Integer chamferEdgeIndex = (java.lang.Integer)enumeration.nextElement();
				java.lang.Integer majorFaceIndex = (java.lang.Integer)enumeration.nextElement();
				java.lang.Integer chamferFaceIndex = (java.lang.Integer)enumeration.nextElement();
				java.lang.Integer capFaceIndex = (java.lang.Integer)enumeration.nextElement();
				IDesignState stateForID = getStateForID(stateId.intValue());
				ExternalCosmeticThreadOperation externalCosmeticThreadOperation = (ExternalCosmeticThreadOperation)stateForID.getOperation();
				ExternalCosmeticThreadInfoBag externalCosmeticThreadInfoBag = null;
				// The operation's chamfer flag decides which parallel arrays are searched. The
				// state id's position in the id array then selects the matching info bag.
				if (externalCosmeticThreadOperation.getCreateChamfer())
				{
					int index = chamferStateIds.indexOf(stateId);
					externalCosmeticThreadInfoBag = ((ExternalCosmeticThreadInfoBag)chamferInfoBags.at(index));
				}
				else
				{
					int index2 = plainStateIds.indexOf(stateId);
					externalCosmeticThreadInfoBag = ((ExternalCosmeticThreadInfoBag)plainInfoBags.at(index2));
				}
				// Block layout: state id; callout string; chamfer flag; minor diameter, thread
				// length, major diameter, chamfer diameter, chamfer setback; start point x,y,z;
				// direction x,y,z; then the major edge, chamfer edge, major face, chamfer face and
				// cap face indexes.
				dataStream.writeInt(stateId.intValue());
				dataStream.writeString(externalCosmeticThreadOperation.getCalloutString());
				dataStream.writeBoolean(externalCosmeticThreadOperation.getCreateChamfer());
				dataStream.writeDouble(externalCosmeticThreadInfoBag.minorDiameter);
				dataStream.writeDouble(externalCosmeticThreadInfoBag.threadLength);
				dataStream.writeDouble(externalCosmeticThreadInfoBag.majorDiameter);
				dataStream.writeDouble(externalCosmeticThreadInfoBag.chamferDiameter);
				dataStream.writeDouble(externalCosmeticThreadInfoBag.chamferSetback);
				// startRayIndex selects one of the info bag's start centre rays. The ray's start
				// point and direction are written as six doubles.
				RayXYZ rayXYZ = (RayXYZ)externalCosmeticThreadInfoBag.startCenterRays.at(startRayIndex.intValue());
				PointXYZ start = rayXYZ.start;
				dataStream.writeDouble(start.x);
				dataStream.writeDouble(start.y);
				dataStream.writeDouble(start.z);
				VectorXYZ vector = rayXYZ.getVector();
				dataStream.writeDouble(vector.x);
				dataStream.writeDouble(vector.y);
				dataStream.writeDouble(vector.z);
				dataStream.writeInt(majorEdgeIndex.intValue());
				dataStream.writeInt(chamferEdgeIndex.intValue());
				dataStream.writeInt(majorFaceIndex.intValue());
				dataStream.writeInt(chamferFaceIndex.intValue());
				dataStream.writeInt(capFaceIndex.intValue());
				if (debugPrint)
				{
					java.lang.System.@out.println("   -----------------");
					java.lang.System.@out.println("   State Id:     : " + stateId.intValue());
					java.lang.System.@out.println("   Callout string: " + externalCosmeticThreadOperation.getCalloutString());
					java.lang.System.@out.println("   Create chamfer: " + (externalCosmeticThreadOperation.getCreateChamfer() ? "true" : "false") + "\n");
					java.lang.System.@out.println("   Minor diameter:     " + java.lang.Double.toString(externalCosmeticThreadInfoBag.minorDiameter));
					java.lang.System.@out.println("   Thread length:      " + java.lang.Double.toString(externalCosmeticThreadInfoBag.threadLength));
					java.lang.System.@out.println("   Major diameter:     " + java.lang.Double.toString(externalCosmeticThreadInfoBag.majorDiameter));
					java.lang.System.@out.println("   Chamfered diameter: " + java.lang.Double.toString(externalCosmeticThreadInfoBag.chamferDiameter));
					java.lang.System.@out.println("   Chamfered setback:  " + java.lang.Double.toString(externalCosmeticThreadInfoBag.chamferSetback) + "\n");
					java.lang.System.@out.println("   Start point: " + start.toString(10, 2));
					java.lang.System.@out.println("   Direction:   " + vector.toString(10, 2) + "\n");
					java.lang.System.@out.println("   Major edge topology index:      " + majorEdgeIndex.intValue());
					java.lang.System.@out.println("   Chamfered edge topology index:  " + chamferEdgeIndex.intValue());
					java.lang.System.@out.println("   Major face topology index:      " + majorFaceIndex.intValue());
					java.lang.System.@out.println("   Chamfered faced topology index: " + chamferFaceIndex.intValue());
					java.lang.System.@out.println("   Cap face topology index:        " + capFaceIndex.intValue());
				}
			}
			// The lookup cache is cleared only after every topology index has been read and
			// written.
			TopologyContext topologyContextForConfiguration = ((DesignWorkspace)getOwner()).getTopologyContextForConfiguration(designConfiguration.getId(), false);
			topologyContextForConfiguration.clearTopologyLookupCache();
		}

		/// <summary>
		/// Each output array returns its value in element 0. All five are zeroed first, so the
		/// caller gets zeros when there is no body. With a body, face, edge and vertex counts come
		/// from the body, and both part counts are 1.
		/// </summary>
		public override void getTopologyData(java.lang.Integer configID, int[] parts, int[] faces, int[] edges, int[] verticies, int[] uniqueParts)
		{
			parts[0] = 0;
			faces[0] = 0;
			edges[0] = 0;
			verticies[0] = 0;
			uniqueParts[0] = 0;
			java.lang.Integer id = base.getActiveConfiguration().getId();
			ISolidBody solidBody = null;
			if (configID == null || configID.Equals(id))
			{
				solidBody = getSolidBody();
			}
			else
			{
				DesignWorkspace designWorkspace = (DesignWorkspace)getOwner();
				TopologyContext topologyContextForConfiguration = designWorkspace.getTopologyContextForConfiguration(configID, false);
				TopologyContainer all = topologyContextForConfiguration.getAll();
				int bodyCount = all.countContents();
				if (bodyCount > 0)
				{
					solidBody = (ISolidBody)all.get(0);
				}
			}
			if (solidBody != null)
			{
				solidBody.getTopologyData(faces, edges, verticies);
				uniqueParts[0] = 1;
				parts[0] = 1;
			}
		}

		[JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		public virtual ProjectionContext getProjection(bool needOccluded, PointXYZ eyePosition, PointXYZ targetPosition, bool needPerspective, bool needHiddenLines, bool needTangentEdges, PlaneXYZ projectionPlane, Sequence edgeSet, Sequence vertexSet, bool inSeparateThread, IBusyBodyContextObject busyBodyContextObject)
		{
			ProjectionContext result;
			if (solidBody == null)
			{
				result = null;
			}
			else
			{
				Sequence parts = new Array(1, solidBody);
				Sequence transforms = new Array(1, TransformXYZ.IDENTITY_TRANSFORM);
				result = getWorkspace().getTopologyContext().getProjection(parts, transforms, null, needOccluded, eyePosition, targetPosition, needPerspective, needHiddenLines, needTangentEdges, projectionPlane, edgeSet, vertexSet, inSeparateThread, busyBodyContextObject);
			}
			return result;
		}

		[JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		public virtual ProjectionContext getSMFlatProjection(TransformXYZ transform, bool needOccluded, PointXYZ eyePosition, PointXYZ targetPosition, bool needPerspective, bool needHiddenLines, bool needTangentEdges, PlaneXYZ projectionPlane, Sequence edgeSet, Sequence vertexSet, bool inSeparateThread, IBusyBodyContextObject busyBodyContextObject)
		{
			ProjectionContext result;
			if (solidBody == null || getSheetMetalAnchor() == null)
			{
				result = null;
			}
			else
			{
				double doubleValue = getSheetMetalAnchor().getThickness().getDoubleValue();
				result = getWorkspace().getTopologyContext().getSMFlatProjection(solidBody, transform, doubleValue, needOccluded, eyePosition, targetPosition, needPerspective, needHiddenLines, needTangentEdges, projectionPlane, edgeSet, vertexSet, inSeparateThread, busyBodyContextObject);
			}
			return result;
		}

		[JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		public virtual ISolidBody getSMBodyFlattenCopy()
		{
			ISolidBody result;
			if (solidBody == null || getSheetMetalAnchor() == null)
			{
				result = null;
			}
			else
			{
				double doubleValue = getSheetMetalAnchor().getThickness().getDoubleValue();
				result = getWorkspace().getTopologyContext().getSMBodyFlattenCopy(solidBody, doubleValue);
			}
			return result;
		}

		public virtual ISolidBody getSectionBody()
		{
			return sectionBody;
		}

		[JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		public virtual ProjectionContext getSectionProjection(int reasonForCallIndicator, bool needOccluded, PlaneXYZ selectedViewPlane, FigureUV sectionFigure, VectorXYZ sectionDirection, bool needHiddenLines, bool needTangentEdges, PlaneXYZ projectionPlane, Sequence edgeSet, Sequence vertexSet, bool inSeparateThread)
		{
			ProjectionContext result;
			if (solidBody == null)
			{
				result = null;
			}
			else
			{
				VectorXYZ vector = selectedViewPlane.normal.negate();
				TopologyTransaction topologyTransaction = null;
				Sequence labels = null;
				Sequence parts = new Array(1, solidBody);
				Sequence transforms = new Array(1, TransformXYZ.IDENTITY_TRANSFORM);
				IWire section = WireFactory.getSingleton().newInstance(topologyTransaction, PlaneXYZ.PLANE_XY, sectionFigure);
				result = getWorkspace().getTopologyContext().getSectionProjection(parts, transforms, null, null, base.getActiveConfiguration().getId(), selectedViewPlane.asTransform(), reasonForCallIndicator, needOccluded, section, vector, sectionDirection, needHiddenLines, needTangentEdges, projectionPlane, edgeSet, vertexSet, inSeparateThread, null);
			}
			return result;
		}

		public override int getReflectivity()
		{
			return getReflectivity(null);
		}

		/// <summary>
		/// Resolves the configuration like getColor. When no reflectivity override is found, it
		/// asserts and returns 0.
		/// </summary>
		public override int getReflectivity(java.lang.Integer configurationID)
		{
			DesignConfiguration designConfiguration = null;
			if (configurationID == null)
			{
				designConfiguration = getConfigurationContext().getActiveConfiguration();
			}
			else
			{
				designConfiguration = (DesignConfiguration)base.getConfigurationById(configurationID);
			}
			java.lang.Integer integer = null;
			if (designConfiguration != null)
			{
				integer = designConfiguration.getReflectivity(this);
			}
			int result;
			if (integer == null)
			{
				ErrorHandling.assert(false, "DesignPart without reflectivity override for configuration.");
				result = 0;
			}
			else
			{
				result = integer.intValue();
			}
			return result;
		}

		/// <summary>
		/// Concatenates, in state order, the 3D sketches of every state whose local operation is a
		/// TopologyOperation. A new sequence is built on each call.
		/// </summary>
		public override Sequence getSketchXYZs()
		{
			Sequence sequence = new Array();
			ForwardIterator start = base.getStates().start();
			while (!start.atEnd())
			{
				DesignState designState = (DesignState)start.nextElement();
				DesignOperation operationLocal = designState.getOperationLocal();
				if (operationLocal is TopologyOperation)
				{
					Copying.copy(((TopologyOperation)operationLocal).getSketchXYZs(), sequence);
				}
			}
			return sequence;
		}

		public virtual ISolidBody getSolidBody()
		{
			return solidBody;
		}

		public virtual Sequence getSurfaces()
		{
			return getSurfaces(false, true, null);
		}

		public virtual Sequence getSurfaces(bool includeSuppressed, bool includePending)
		{
			return getSurfaces(includeSuppressed, includePending, null);
		}

		/// <summary>
		/// A state contributes its surface only if all of these hold: its operation inserts a
		/// surface, it has no errors, it is applied, it is not suppressed in configID unless
		/// includeSuppressed is set, and it is not pending unless includePending is set. Null
		/// surfaces are skipped. The returned sequence is the shared surfaceList buffer.
		/// </summary>
		public virtual Sequence getSurfaces(bool includeSuppressed, bool includePending, java.lang.Integer configID)
		{
			surfaceList.clear();
			Sequence states = base.getStates();
			int startIndex = 0;
			for (int i = startIndex; i < states.size(); i++)
			{
				DesignPartState designPartState = (DesignPartState)states.at(i);
				// The middle test equals includeSuppressed or not suppressed. For example, a
				// suppressed state passes only when includeSuppressed is true.
				if (designPartState.getOperation() is IInsertSurfaceOperation && !designPartState.hasErrors() && !(!includeSuppressed && designPartState.isSuppressed(configID)) && designPartState.isApplied() && (includePending || !designPartState.isPending()))
				{
					IInsertSurfaceOperation insertSurfaceOperation = (IInsertSurfaceOperation)designPartState.getOperation();
					IDesignSurface surface = insertSurfaceOperation.getSurface();
					if (surface != null)
					{
						surfaceList.add(surface);
					}
				}
			}
			return surfaceList;
		}

		/// <summary>
		/// Reads the configuration's body without creating a topology context.
		/// getOperationCheckPredicate then picks the face test that matches the requested operation
		/// type.
		/// </summary>
		public override FaceOperationAssociator getFaceOperationPairs(java.lang.Class operationClassType, java.lang.Integer configId)
		{
			ISolidBody solidBodyForConfiguration = getSolidBodyForConfiguration(configId, false);
			return getFaceOperationPairs(getOperationCheckPredicate(operationClassType), solidBodyForConfiguration);
		}

		/// <summary>
		/// Maps each face to the design state named by the face's state id. The pair is recorded
		/// when that state's local operation is a TopologyOperation and the predicate accepts the
		/// operation and face together. A null body yields an empty associator.
		/// </summary>
		private FaceOperationAssociator getFaceOperationPairs(BinaryPredicate predicate, ISolidBody configSoldBody)
		{
			FaceOperationAssociator faceOperationAssociator = new FaceOperationAssociator();
			if (configSoldBody == null)
			{
				return faceOperationAssociator;
			}
			ForwardIterator start = configSoldBody.getFaces().start();
			while (start.hasMoreElements())
			{
				IFace face = (IFace)start.nextElement();
				DesignState designState = findStateForID(face.getStateID());
				if (designState != null)
				{
					DesignOperation operationLocal = designState.getOperationLocal();
					if (operationLocal is TopologyOperation && predicate.execute((TopologyOperation)operationLocal, face))
					{
						faceOperationAssociator.addEntry(null, face, (TopologyOperation)operationLocal);
					}
				}
			}
			return faceOperationAssociator;
		}

		/// <summary>
		/// Returns true as soon as any design-boolean state reports an inclusion with a missing
		/// configuration. The state walk stops at that point.
		/// </summary>
		public override bool hasInclusionsWithMissingConfig(java.lang.Integer assemblyConfigID, bool recurseIntoSubAssemblies)
		{
			ForwardIterator start = base.getStates().start();
			while (!start.atEnd())
			{
				DesignState designState = (DesignState)start.nextElement();
				if (designState.getOperation() is IDesignBooleanOperation)
				{
					DesignBooleanOperation designBooleanOperation = (DesignBooleanOperation)designState.getOperation();
					if (designBooleanOperation.hasInclusionsWithMissingConfig(recurseIntoSubAssemblies))
					{
						return true;
					}
				}
			}
			return false;
		}

		public override Sequence getInclusionsWithMissingConfig(java.lang.Integer assemblyConfigID, bool recurseIntoSubAssemblies)
		{
			return getInclusionsWithMissingConfig(assemblyConfigID, recurseIntoSubAssemblies, null);
		}

		/// <summary>
		/// Each design-boolean state gets its own copy of the parent path with a Pair of null and
		/// the state's name appended, so sibling states do not share path entries. Each operation
		/// appends any missing-configuration paths it finds to the shared result.
		/// </summary>
		public virtual Sequence getInclusionsWithMissingConfig(java.lang.Integer assemblyConfigID, bool recurseIntoSubAssemblies, Array parentInclusionPath)
		{
			Array missingInclusionPaths = new Array();
			ForwardIterator start = base.getStates().start();
			while (!start.atEnd())
			{
				DesignState designState = (DesignState)start.nextElement();
				if (designState.getOperation() is IDesignBooleanOperation)
				{
					Array inclusionPath = null;
					if (parentInclusionPath != null)
					{
						inclusionPath = new Array(parentInclusionPath);
					}
					else
					{
						inclusionPath = new Array();
					}
					inclusionPath.add(new Pair(null, designState.getName()));
					DesignBooleanOperation designBooleanOperation = (DesignBooleanOperation)designState.getOperation();
					designBooleanOperation.getInclusionsWithMissingConfig(missingInclusionPaths, recurseIntoSubAssemblies, inclusionPath);
				}
			}
			return missingInclusionPaths;
		}

		/// <summary>
		/// Searches forward from the position after startingState. The first state that does not
		/// define a sketch, has no errors, is not suppressed and has a topology operation is
		/// returned. Returns null when startingState is not in the list or when no later state
		/// qualifies.
		/// </summary>
		public virtual DesignState getNextTopologyGeneratingState(DesignState startingState)
		{
			Sequence states = base.getStates();
			int startIndex = 0;
			if (startingState != null)
			{
				startIndex = states.indexOf(startingState);
			}
			DesignState result;
			if (startIndex < 0)
			{
				result = null;
			}
			else
			{
				for (int i = startIndex + 1; i < states.size(); i++)
				{
					DesignState designState = (DesignState)states.at(i);
					if (!designState.definesSketch() && !designState.hasErrors() && !designState.isSuppressed() && designState.getOperation() is ITopologyOperation)
					{
						result = designState;
						return result;
					}
				}
				result = null;
			}
			return result;
		}

		/// <summary>
		/// The set removes duplicates, so a version reference used by several boolean operations
		/// appears once.
		/// </summary>
		public override Container getAllToolVersions()
		{
			HashSet hashSet = new HashSet();
			ForwardIterator start = base.getStates().start();
			while (!start.atEnd())
			{
				DesignState designState = (DesignState)start.nextElement();
				if (designState.getOperation() is IDesignBooleanOperation)
				{
					IDesignBooleanOperation designBooleanOperation = (IDesignBooleanOperation)designState.getOperation();
					ForwardIterator start2 = designBooleanOperation.getAllToolVersions().start();
					while (!start2.atEnd())
					{
						RepositoryVersionReference repositoryVersionReference = (RepositoryVersionReference)start2.nextElement();
						hashSet.add(repositoryVersionReference);
					}
				}
			}
			return hashSet;
		}

		/// <summary>
		/// Every design-boolean operation adds its tool versions and their configurations into the
		/// same map.
		/// </summary>
		public virtual HashMap getAllToolVersionsAndConfigurations()
		{
			HashMap hashMap = new HashMap(true);
			ForwardIterator start = base.getStates().start();
			while (!start.atEnd())
			{
				DesignState designState = (DesignState)start.nextElement();
				if (designState.getOperation() is IDesignBooleanOperation)
				{
					DesignBooleanOperation designBooleanOperation = (DesignBooleanOperation)designState.getOperation();
					designBooleanOperation.getAllToolVersionsAndConfigurations(hashMap);
				}
			}
			return hashMap;
		}

		/// <summary>
		/// Applies the predicate to the owned design of each boolean operation's assembly workspace
		/// and stops at the first rejection. Only if all are accepted is the predicate also applied
		/// to the current dedicated assembly, and that last answer becomes the result. For example,
		/// if every inclusion is accepted and the holder's assembly is rejected, the method returns
		/// false.
		/// </summary>
		public override bool processInclusions(UnaryPredicate predicate)
		{
			bool flag = true;
			bool allAccepted = true;
			ForwardIterator start = base.getStates().start();
			while (!start.atEnd())
			{
				DesignState designState = (DesignState)start.nextElement();
				if (designState.getOperation() is IDesignBooleanOperation)
				{
					IDesignBooleanOperation designBooleanOperation = (IDesignBooleanOperation)designState.getOperation();
					if (designBooleanOperation.getAssemblyWorkspace() != null)
					{
						allAccepted = predicate.execute(designBooleanOperation.getAssemblyWorkspace().getOwnedDesign());
						if (!allAccepted)
						{
							break;
						}
					}
				}
			}
			// flag is always true here, so this branch runs exactly when no inclusion was
			// rejected.
			if (allAccepted == flag)
			{
				IDesignSession designSession = getWorkspace().getDesignSession();
				IDesignBooleanInfoHolder currentDesignBooleanInfoHolder = designSession.getCurrentDesignBooleanInfoHolder();
				if (currentDesignBooleanInfoHolder != null)
				{
					allAccepted = predicate.execute(currentDesignBooleanInfoHolder.getDedicatedAssembly());
				}
			}
			return allAccepted;
		}

		/// <summary>
		/// Adds one entry per design-boolean state, in state order, with whatever
		/// getAssemblyWorkspace returns.
		/// </summary>
		public override Sequence getIncludedWorkspaces()
		{
			Sequence sequence = new Array();
			ForwardIterator start = base.getStates().start();
			while (!start.atEnd())
			{
				DesignState designState = (DesignState)start.nextElement();
				if (designState.getOperation() is IDesignBooleanOperation)
				{
					IDesignBooleanOperation designBooleanOperation = (IDesignBooleanOperation)designState.getOperation();
					sequence.add(designBooleanOperation.getAssemblyWorkspace());
				}
			}
			return sequence;
		}

		[JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		public virtual void clearSMFlattenBody(ISolidBody body)
		{
			// Deletes the body, typically one returned by getSMBodyFlattenCopy, through HelperXYZ.
			HelperXYZ.getSingleton().deleteTopologyNOP(body);
		}

		/// <summary>
		/// Deletes the section body using the history handle stored with it, then forgets it. Does
		/// nothing when no section body exists.
		/// </summary>
		public virtual void clearSectionBody()
		{
			if (sectionBody != null)
			{
				getWorkspace().getTopologyContext().deleteEntityWithNoHistory(sectionBody, sectionBodyHistoryHandle);
				sectionBody = null;
			}
		}

		/// <summary>
		/// Copies the body, if there is one, and whether the part is sheet metal. The copy gets a
		/// new, profile-less anchor and a PreservePreV91Flanges flag of false.
		/// </summary>
		public override Design copyIntoWorkspace(DesignWorkspace workspace)
		{
			return new DesignPart(workspace, (solidBody != null) ? solidBody.copy() : null, isSheetMetalPart());
		}

		/// <summary>
		/// Sets only the colour on the active configuration; the other four colour properties are
		/// passed as null. Does nothing without an active configuration.
		/// </summary>
		public virtual void setColorOnActiveConfiguration(int color)
		{
			DesignConfiguration designConfiguration = (DesignConfiguration)base.getActiveConfiguration();
			if (designConfiguration != null)
			{
				designConfiguration.setColorProperties(this, new java.lang.Integer(color), null, null, null, null);
			}
		}

		/// <summary>
		/// The old section body is discarded whenever the view changes. updateSectionViewBodies
		/// builds the body for the new view.
		/// </summary>
		public override void setCurrentSectionView(DesignSectionView sectionView)
		{
			base.setCurrentSectionView(sectionView);
			clearSectionBody();
		}

		private void setSectionBody(ISolidBody sectionBody, int sectionBodyHistoryHandle)
		{
			this.sectionBody = sectionBody;
			this.sectionBodyHistoryHandle = sectionBodyHistoryHandle;
		}

		/// <summary>
		/// Returns the same field as getSolidBody, typed as the concrete SolidBody.
		/// </summary>
		public virtual SolidBody getSolidBodyLocal()
		{
			return solidBody;
		}

		public virtual bool isSolidBodyAvailable()
		{
			return solidBody != null;
		}

		public virtual ISheetMetalAnchor getSheetMetalAnchor()
		{
			return sheetMetalAnchor;
		}

		public virtual bool isSheetMetalPart()
		{
			return sheetMetalAnchor != null;
		}

		/// <summary>
		/// Needs both a body and an anchor before the topology context is asked whether the body is
		/// sheet metal.
		/// </summary>
		public virtual bool isFlattenableSheetMetalPart()
		{
			bool result;
			if (solidBody == null || getSheetMetalAnchor() == null)
			{
				result = false;
			}
			else
			{
				result = getWorkspace().getTopologyContext().isSheetMetalPart(solidBody);
			}
			return result;
		}

		/// <summary>
		/// True when the first state is a catalog feature, or when the first state defines a sketch
		/// and the second is a catalog feature. For example, [sketch, catalog feature] gives true,
		/// and [sketch, extrude] gives false.
		/// </summary>
		public virtual bool isCatalogFeaturePart()
		{
			Sequence states = base.getStates();
			bool result;
			if (states == null || states.isEmpty())
			{
				result = false;
			}
			else
			{
				DesignState designState = null;
				if ((designState = (DesignState)states.front()) is DesignState)
				{
					if (designState.getOperation() is com.renvonix.design.SM.IBaseCatalogFeatureOperation)
					{
						result = true;
						return result;
					}
					if (designState.getOperation() is IDefineSketchOperation && states.size() > 1)
					{
						DesignState designState2 = (DesignState)states.at(1);
						if (designState2.getOperation() is com.renvonix.design.SM.IBaseCatalogFeatureOperation)
						{
							result = true;
							return result;
						}
						result = false;
						return result;
					}
				}
				result = false;
			}
			return result;
		}

		/// <summary>
		/// When the id matches the active configuration, the cached body is returned. Otherwise a
		/// context is created if needed. A null id never matches, so it reaches the three-argument
		/// form and yields null.
		/// </summary>
		public virtual ISolidBody getSolidBodyForConfiguration(java.lang.Integer configurationId)
		{
			DesignConfiguration activeConfiguration = getConfigurationContext().getActiveConfiguration();
			return ((activeConfiguration == null || !activeConfiguration.getId().Equals(configurationId)) ? getSolidBodyForConfiguration(configurationId, true) : solidBody);
		}

		public virtual ISolidBody getSolidBodyForConfiguration(java.lang.Integer configurationId, bool createIfNeeded)
		{
			return getSolidBodyForConfiguration(configurationId, createIfNeeded, false);
		}

		/// <summary>
		/// Returns null for a null id or an unknown configuration. Otherwise the configuration's
		/// context is fetched with the given create and force flags, and the first body in it is
		/// returned.
		/// </summary>
		public virtual ISolidBody getSolidBodyForConfiguration(java.lang.Integer configurationId, bool createIfNeeded, bool forceCompute)
		{
			IDesignConfiguration designConfiguration = ((configurationId != null) ? getConfigurationById(configurationId) : null);
			ISolidBody result;
			if (designConfiguration == null)
			{
				result = null;
			}
			else
			{
				DesignWorkspace designWorkspace = (DesignWorkspace)getOwner();
				TopologyContext topologyContextForConfiguration = designWorkspace.getTopologyContextForConfiguration(configurationId, createIfNeeded, forceCompute);
				result = getSolidBodyFromContext(topologyContextForConfiguration);
			}
			return result;
		}

		/// <summary>
		/// Only the first entry of the context's container counts as the part body. An empty
		/// container yields null.
		/// </summary>
		private ISolidBody getSolidBodyFromContext(TopologyContext context)
		{
			ISolidBody solidBody = null;
			TopologyContainer all = context.getAll();
			int bodyCount = all.countContents();
			if (bodyCount > 0)
			{
				solidBody = (ISolidBody)all.get(0);
			}
			return solidBody;
		}

		public virtual void setSolidBody(SolidBody solidBody)
		{
			this.solidBody = solidBody;
		}

		public virtual void setCurrentDedicatedAssembly(IDesignAssembly dedicatedAssembly)
		{
			currentDedicatedAssembly = dedicatedAssembly;
		}

		public virtual IDesignAssembly getCurrentDedicatedAssembly()
		{
			return currentDedicatedAssembly;
		}

		/// <summary>
		/// Included workspaces are updated first, then the base class replaces the version for this
		/// design.
		/// </summary>
		public override void replaceVersion(RepositoryVersionReference oldVersion, RepositoryVersionReference newVersion)
		{
			ForwardIterator start = getWorkspace().getIncludedWorkspaces().start();
			while (!start.atEnd())
			{
				DesignWorkspace designWorkspace = (DesignWorkspace)start.nextElement();
				designWorkspace.replaceVersion(oldVersion, newVersion);
			}
			base.replaceVersion(oldVersion, newVersion);
		}

		/// <summary>
		/// The body reference is dropped before the base class terminates the design.
		/// </summary>
		public override void terminate()
		{
			solidBody = null;
			base.terminate();
		}

		public override void updateAllVersions(bool deepUpdate)
		{
			updateAllVersions(deepUpdate, null, null);
		}

		public virtual void updateAllVersions(bool deepUpdate, RepositoryVersionReference overRidingParentRvr, HashMap inputReplacedReferencesMap)
		{
			// The overriding parent reference and the replaced-references map are passed on to
			// the four-argument form, with no configuration id.
			updateAllVersions(deepUpdate, overRidingParentRvr, inputReplacedReferencesMap, null);
		}

		/// <summary>
		/// For each included workspace, an existing session is used or a dedicated assembly session
		/// is created. Its loading status is set around a deep update that uses this workspace's
		/// current version as the overriding parent. The code then checks for changed constituents
		/// and, after loading the boolean tool workspaces, for missing configurations. If anything
		/// changed, the design is regenerated without notification and marked dirty, and the root
		/// session is flagged when it differs. The base update always runs last.
		/// </summary>
		public override void updateAllVersions(bool deepUpdate, RepositoryVersionReference overRidingParentRvr, HashMap inputReplacedReferencesMap, java.lang.Integer configurationID)
		{
			bool flag = true;
			Sequence includedWorkspaces = getWorkspace().getIncludedWorkspaces();
			if (includedWorkspaces.size() > 0)
			{
				IDesignSession designSession = getWorkspace().getDesignSession();
				bool anyChanged = false;
				ForwardIterator start = includedWorkspaces.start();
				while (!start.atEnd())
				{
					DesignWorkspace designWorkspace = (DesignWorkspace)start.nextElement();
					DesignSession includedSession = (DesignSession)designWorkspace.getDesignSession();
					if (includedSession == null)
					{
						includedSession = (DesignSession)designSession.createDedicatedAssemblySession(null, null, designWorkspace);
					}
                    includedSession.setSessionLoadingStatus(true);
					// Included workspaces are always updated deeply, whatever deepUpdate is.
					designWorkspace.updateAllVersions(true, getWorkspace().getCurrentVersion(), inputReplacedReferencesMap);
                    includedSession.setSessionLoadingStatus(false);
					// The flag accumulates over all included workspaces, so one change in any of
					// them triggers the regeneration below.
					anyChanged |= includedSession.areAnyConstituentsChanged();
					includedSession.loadWorkspacesForDesignBooleanTools(true, new java.lang.Integer(0));
					IDesign ownedDesign = designWorkspace.getOwnedDesign();
					anyChanged |= ownedDesign.hasInclusionsWithMissingConfig(new java.lang.Integer(0), true);
				}
				if (anyChanged == flag)
				{
					((DesignSession)designSession).regenerateDesignWithoutNotification();
                    designSession.makeDirty();
					EngineeringSession engineeringSession = (EngineeringSession)designSession.getRootSession();
					// When this session is not the root engineering session, the change is also
					// recorded on the root so that the root sees it.
					if (designSession != engineeringSession)
					{
						engineeringSession.setAnyConstituentsChanged(true);
					}
				}
			}
			base.updateAllVersions(deepUpdate);
		}

		/// <summary>
		/// Does nothing for a null view or when there is no body. A section is computed only when
		/// the extents side test against the plane returns 0. The result is kept only when the
		/// reported status is 0 and a body is returned. An earlier section body is not deleted
		/// here; setCurrentSectionView does that.
		/// </summary>
		public override void updateSectionViewBodies(DesignSectionView sectionView)
		{
			if (sectionView == null)
			{
				return;
			}
			ISolidBody solidBodyLocal = getSolidBodyLocal();
			if (solidBodyLocal != null)
			{
				PlaneXYZ plane = sectionView.getPlane();
				int planeSide = solidBodyLocal.getExtents().side(plane);
				if (planeSide == 0)
				{
					int[] bodyHistoryHandle = new int[1];
					int[] operationStatus = new int[1];
					ISolidBody solidBody = solidBodyLocal.sectionView(sectionView.getPlane(), bodyHistoryHandle, operationStatus);
					if (operationStatus[0] == 0 && solidBody != null)
					{
						setSectionBody(solidBody, bodyHistoryHandle[0]);
					}
				}
			}
		}

		[JavaFlags(4)]
		public override DesignState newState(DesignOperation operation, int designStateID)
		{
			return new DesignPartState(this, operation, designStateID);
		}

		[JavaFlags(4)]
		public override void resetTopology()
		{
			ForwardIterator start = base.getStates().start();
			while (!start.atEnd())
			{
				DesignState designState = (DesignState)start.nextElement();
				designState.setTopologyState(null);
				if (designState.hasChildStates())
				{
					ForwardIterator start2 = designState.getAllChildStates().start();
					while (!start2.atEnd())
					{
						DesignState designState2 = (DesignState)start2.nextElement();
						designState2.setTopologyState(null);
					}
				}
			}
			setSolidBody(null);
		}

		/// <summary>
		/// A null id uses the active configuration. If no configuration is found, a new empty map
		/// is returned instead of null.
		/// </summary>
		public virtual HashMap getConfigOverridenColorMap(java.lang.Integer configID)
		{
			DesignConfiguration designConfiguration = null;
			if (configID == null)
			{
				designConfiguration = configurations.getActiveConfiguration();
			}
			else
			{
				designConfiguration = configurations.getConfiguration(configID);
			}
			HashMap result;
			if (designConfiguration == null)
			{
				result = new HashMap();
			}
			else
			{
				result = (HashMap)designConfiguration.getOverridenColorMap();
			}
			return result;
		}

		/// <summary>
		/// A null id uses the main topology context and the active configuration. For another id,
		/// the table is updated only if that configuration's context already exists. The four
		/// parallel arrays are filled from the configuration and then pushed to the context as its
		/// feature colour table.
		/// </summary>
		public virtual void updateFeatureColorTable(java.lang.Integer configID)
		{
			TopologyContext topologyContext = null;
			if (configID == null)
			{
				topologyContext = ((DesignWorkspace)getOwner()).getTopologyContext();
			}
			else if (((DesignWorkspace)getOwner()).hasTopologyContextForConfiguration(configID))
			{
				topologyContext = ((DesignWorkspace)getOwner()).getTopologyContextForConfiguration(configID, false);
			}
			if (topologyContext != null)
			{
				DesignPartConfiguration designPartConfiguration = null;
				designPartConfiguration = ((configID == null) ? ((DesignPartConfiguration)configurations.getActiveConfiguration()) : ((DesignPartConfiguration)base.getConfigurationById(configID)));
				Array stateIDs = new Array();
				Array faceColors = new Array();
				Array edgeColors = new Array();
				Array reflectivities = new Array();
				designPartConfiguration.getFeatureColors(stateIDs, faceColors, edgeColors, reflectivities, true);
				topologyContext.setFeatureColorTable(stateIDs, faceColors, edgeColors, reflectivities);
			}
		}

		[JavaFlags(4)]
		public override bool restoreTopology()
		{
			TopologyContext topologyContext = ((DesignWorkspace)getOwner()).getTopologyContext();
			DesignPartConfiguration designPartConfiguration = (DesignPartConfiguration)configurations.getActiveConfiguration();
			if (topologyContext != null)
			{
				topologyContext.synchronizeWithConfigurationChanges(designPartConfiguration);
				updateFeatureColorTable(null);
				ISolidBody solidBody = null;
				TopologyContainer all = topologyContext.getAll();
				int bodyCount = all.countContents();
				if (bodyCount > 0)
				{
					solidBody = (ISolidBody)all.get(0);
					if (solidBody != null)
					{
						DesignPartState designPartState = null;
						DesignPartState designPartState2 = null;
						ForwardIterator start = getStates(true).start();
						while (!start.atEnd())
						{
							DesignPartState designPartState3 = (DesignPartState)start.nextElement();
							if (designPartState == null && designPartState3.getIsSolidBodyChanged())
							{
								designPartState = designPartState3;
							}
							int stateID;
							if (designPartState3.hasChildStates())
							{
								Sequence allChildStates = designPartState3.getAllChildStates();
								// For a state with children, its stored topology sits under the
								// last child's id, so that id is used for the lookup.
								DesignState designState = (DesignState)allChildStates.back();
								stateID = designState.getStateID();
							}
							else
							{
								stateID = designPartState3.getStateID();
							}
							TopologyState stateForID = topologyContext.getStateForID(stateID);
							if (stateForID != null)
							{
								designPartState3.reApply(stateForID);
								if (designPartState2 == null)
								{
									designPartState2 = designPartState3;
								}
							}
						}
						// Example: if s1 is flagged as changed but only s2 has stored topology, s1
						// releases the body and s2 receives it, and the part field is not set
						// here.
						if (designPartState != designPartState2)
						{
							if (designPartState != null)
							{
								designPartState.setSolidBody(null, null);
							}
							if (designPartState2 != null)
							{
								designPartState2.setSolidBody(null, (SolidBody)solidBody);
							}
						}
						else
						{
							// This branch also runs when both states are null, so the part then
							// keeps the body directly.
							setSolidBody((SolidBody)solidBody);
						}
						return true;
					}
					return false;
				}
				return false;
			}
			return true;
		}

		/// <summary>
		/// The class is compared exactly with IHoleOperation and ITappedOperation; any other class,
		/// including subtypes, gets the plain type-and-suppression predicate.
		/// </summary>
		private BinaryPredicate getOperationCheckPredicate(java.lang.Class operationClassType)
		{
			BinaryPredicate result = null;
			if (operationClassType.Equals(java.lang.Class.FromType(typeof(IHoleOperation))))
			{
				result = new HoleMajorFacePredicate(this, operationClassType);
			}
			else if (operationClassType.Equals(java.lang.Class.FromType(typeof(ITappedOperation))))
			{
				result = new TappedFacePredicate(this, operationClassType);
			}
			else
			{
				result = new OperationTypePredicate(this, operationClassType);
			}
			return result;
		}

		/// <summary>
		/// Only pattern operations can contain sub-operations. Each original operation is tested
		/// with a predicate built for the same class, so nested patterns are searched recursively.
		/// Once found is true, the || skips testing the remaining elements.
		/// </summary>
		private bool containsAsSubOperation(java.lang.Class operationClassType, object operation, object face)
		{
			if (!(operation is PatternOperation))
			{
				return false;
			}
			Sequence originalOperations = ((PatternOperation)operation).getOriginalOperations();
			bool found = false;
			ForwardIterator start = originalOperations.start();
			while (!start.atEnd())
			{
				object originalOperation = start.nextElement();
				found = found || getOperationCheckPredicate(operationClassType).execute(originalOperation, face);
			}
			return found;
		}

		[JavaThrownExceptions("3;com/renvonix/topology/TopologyException;java/io/IOException;java/lang/ClassNotFoundException;")]
		private void readObject(ObjectInputStream stream)
		{
			stream.defaultReadObject();
			try
			{
				TopologyContext topologyContext = getWorkspace().getTopologyContext();
				TopologyTransaction topologyTransaction = topologyContext.openTransaction(1, new ProductVersion());
				TopologyContainer topologyContainer = topologyContext.newContainer();
				topologyContainer.restoreFromStream(stream, false, null);
				if (topologyContainer.countContents() > 0)
				{
					solidBody = (SolidBody)topologyContainer.get(0);
					// The restored body is added to the transaction before the transaction is
					// closed.
					topologyTransaction.add(solidBody);
				}
				topologyTransaction.close();
			}
			catch (TopologyException ex)
			{
				throw new java.io.IOException(ex.ToString());
			}
		}

		/// <summary>
		/// The four flags are passed unchanged to the workspace topology context's history dump.
		/// </summary>
		public virtual void dumpHistory(bool includeDeltaStates, bool includeBulletinBoards, bool includeBulletins, bool includeBulletinDescriptions)
		{
			getWorkspace().getTopologyContext().dumpHistory(includeDeltaStates, includeBulletinBoards, includeBulletins, includeBulletinDescriptions);
		}

		public virtual void dumpStates()
		{
			// Dumps the states using the base class with its flag set to false.
			base.dump(false);
		}

		public virtual bool getPreservePreV91Flanges()
		{
			return bPreservePreV91Flanges;
		}

		public virtual void setPreservePreV91Flanges(bool value)
		{
			bPreservePreV91Flanges = value;
		}

		[JavaFlags(32)]
		[JavaInterfaces("1;com/fenvovio/jgl/BinaryPredicate;")]
		[InnerAttribute]
		public class HoleMajorFacePredicate : BinaryPredicate
		{
			private DesignPart owner;

			public readonly java.lang.Class operationClassType;

			public HoleMajorFacePredicate(DesignPart owner, java.lang.Class operationClassType)
			{
				this.owner = owner;
				this.operationClassType = operationClassType;
			}

			public virtual bool execute(object operation, object face)
			{
				bool result;
				if (!operationClassType.isInstance(operation) || ((HoleOperation)operation).isSuppressed() || !((HoleOperation)operation).isMajorFace((IFace)face))
				{
					result = false;
				}
				else
				{
					result = true;
				}
				return result;
			}
		}

		[JavaFlags(32)]
		[JavaInterfaces("1;com/fenvovio/jgl/BinaryPredicate;")]
		[InnerAttribute]
		public class TappedFacePredicate : BinaryPredicate
		{
			private DesignPart owner;

			public readonly java.lang.Class operationClassType;

			public TappedFacePredicate(DesignPart owner, java.lang.Class operationClassType)
			{
				this.owner = owner;
				this.operationClassType = operationClassType;
			}

			public virtual bool execute(object operation, object face)
			{
				bool result;
				if ((!operationClassType.isInstance(operation) || ((IDesignOperation)operation).isSuppressed() || !((ITappedOperation)operation).isFaceTapped((IFace)face)) && !owner.containsAsSubOperation(java.lang.Class.FromType(typeof(ITappedOperation)), operation, face))
				{
					result = false;
				}
				else
				{
					result = true;
				}
				return result;
			}
		}

		[JavaFlags(32)]
		[JavaInterfaces("1;com/fenvovio/jgl/BinaryPredicate;")]
		[InnerAttribute]
		public class OperationTypePredicate : BinaryPredicate
		{
			private DesignPart owner;

			public readonly java.lang.Class operationClassType;

			public OperationTypePredicate(DesignPart owner, java.lang.Class operationClassType)
			{
				this.owner = owner;
				this.operationClassType = operationClassType;
			}

			public virtual bool execute(object operation, object face)
			{
				bool result;
				if (!operationClassType.isInstance(operation) || ((IDesignOperation)operation).isSuppressed())
				{
					result = false;
				}
				else
				{
					result = true;
				}
				return result;
			}
		}
	}
}
