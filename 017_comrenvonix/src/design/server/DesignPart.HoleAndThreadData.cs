using System;
using com.ms.wfc.io;
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.topology.server;
using com.fenvovio.jgl;
using Array = com.fenvovio.jgl.Array;
using HashMap = com.fenvovio.jgl.HashMap;

namespace com.renvonix.design.server
{
	/// <summary>
	/// The readers of the hole and external thread data a part stores beside its file
	/// (HOLE_OPERATIONS_DATA, written by DesignSponsor.exportHoleOperationsData, and
	/// EXTERNAL_THREAD_OPERATIONS_DATA, written by DesignSponsor.exportExternalCosmeticThreadOperationsData
	/// and getExternalCosmeticThreadOperationsDataForConfiguration). Drawings use them to show
	/// threads and hole callouts without loading the part's full history; the data goes into the
	/// topology context of the configuration, where the drawing views look for it.
	/// </summary>
	public partial class DesignPart
	{
		/// <summary>Schema number at the head of a full EXTERNAL_THREAD_OPERATIONS_DATA stream.</summary>
		private const int SCHEMA_EXTERNAL_THREAD_OPERATIONS_DATA = 12014;

		/// <summary>
		/// The tolerance of the modelling kernel the part's topology is built with: two points
		/// closer than this are the same point.
		/// </summary>
		public virtual double getEntityTolerance()
		{
			HelperXYZ helper = HelperXYZ.getSingleton();
			// Without a kernel helper (no engine loaded) the ACIS default resolution is used.
			return (helper != null) ? helper.getTolerance() : 1.0E-6;
		}

		/// <summary>
		/// Reads the HOLE_OPERATIONS_DATA stream into the topology context of the configuration:
		/// getNoOfHoleFaces gets the configuration's hole face count (-1 when a state has no faces
		/// stored for it, so callers fall back to the loaded design), and for every hole or pattern
		/// state the lists keyed by Pair(state id, configuration id) (face indices, depth points,
		/// node centroids, node indices, hole depths, original state ids, pattern transforms).
		/// getHoleDatas and getThreadDatas are filled in the order of getStateIDs, one Array for
		/// each state id there (empty for states that are no holes): the hole data is diameter,
		/// counterbore diameter, counterbore depth, countersink angle (radians) and largest
		/// diameter; the thread data is the tapped thread, the thread taper and the thread start
		/// plane. The context is marked as read afterwards.
		/// </summary>
		public virtual void getHoleOpDataFromStream(System.Runtime.InteropServices.ComTypes.IStream holeOpData, java.lang.Integer configID)
		{
			DesignWorkspace workspace = (DesignWorkspace)getOwner();
			TopologyContext topologyContext = workspace.getTopologyContextForConfiguration(configID, false);
			MemoryStream stream = new MemoryStream();
			com.renvonix.utils.FileHelper.copyIStreamToMemoryStream(holeOpData, stream);
			stream.setPosition(0);
			int configurationCount = getConfigurations().size();
			HashMap holeDataByState = new HashMap();
			HashMap threadDataByState = new HashMap();
			int holeFaces = 0;
			int stateCount = (stream.getLength() >= 4) ? stream.readInt() : 0;
			for (int i = 0; i < stateCount; i++)
			{
				java.lang.Integer stateID = new java.lang.Integer(stream.readInt());
				Array holeData = new Array();
				holeData.add(new java.lang.Double(stream.readDouble()));
				holeData.add(new java.lang.Double(stream.readDouble()));
				holeData.add(new java.lang.Double(stream.readDouble()));
				holeData.add(new java.lang.Double(stream.readDouble()));
				holeData.add(new java.lang.Double(stream.readDouble()));
				string threadName = stream.readUTF();
				double pitch = stream.readDouble();
				double tapDrillDiameter = stream.readDouble();
				double majorDiameter = stream.readDouble();
				double minorDiameter = stream.readDouble();
				double pitchDiameter = stream.readDouble();
				int threadType = stream.readInt();
				string threadClass = stream.readUTF();
				bool isInternal = stream.readBoolean();
				double threadLength = stream.readDouble();
				AngleUV threadTaper = AngleUV.fromRadians(stream.readDouble());
				PointXYZ origin = new PointXYZ(stream.readDouble(), stream.readDouble(), stream.readDouble());
				VectorXYZ normal = new VectorXYZ(stream.readDouble(), stream.readDouble(), stream.readDouble());
				VectorXYZ uVector = new VectorXYZ(stream.readDouble(), stream.readDouble(), stream.readDouble());
				Array threadData = new Array();
				threadData.add(new TappedThread(threadName, pitch, tapDrillDiameter, majorDiameter, minorDiameter, pitchDiameter, threadType, threadClass, isInternal, threadLength));
				threadData.add(threadTaper);
				threadData.add(new PlaneXYZ(origin, normal, uVector));
				holeDataByState.put(stateID, holeData);
				threadDataByState.put(stateID, threadData);
				Pair key = new Pair(stateID, configID);
				// One block a configuration, in the design's configuration order; only the block of
				// the asked configuration is kept.
				for (int c = 0; c < configurationCount; c++)
				{
					int blockConfigID = stream.readInt();
					int faceCount = stream.readInt();
					bool keep = configID != null && blockConfigID == configID.intValue();
					if (keep && faceCount < 0)
					{
						holeFaces = -1;
					}
					Array faceIndices = new Array();
					Array depthPoints = new Array();
					Array nodeCentroids = new Array();
					Array nodeIndices = new Array();
					Array holeDepths = new Array();
					Array originalStateIDs = new Array();
					Array patternTransforms = new Array();
					for (int f = 0; f < faceCount; f++)
					{
						faceIndices.add(new java.lang.Integer(stream.readInt()));
						depthPoints.add(new PointXYZ(stream.readDouble(), stream.readDouble(), stream.readDouble()));
						nodeCentroids.add(new PointUV(stream.readDouble(), stream.readDouble()));
						nodeIndices.add(new java.lang.Integer(stream.readInt()));
						holeDepths.add(new java.lang.Double(stream.readDouble()));
						originalStateIDs.add(new java.lang.Integer(stream.readInt()));
						double[] m = new double[12];
						for (int k = 0; k < 12; k++)
						{
							m[k] = stream.readDouble();
						}
						patternTransforms.add(new TransformXYZ(m));
					}
					if (keep && faceCount >= 0)
					{
						if (holeFaces >= 0)
						{
							holeFaces += faceCount;
						}
						topologyContext.getFaceIndices().put(key, faceIndices);
						topologyContext.getDepthPoints().put(key, depthPoints);
						topologyContext.getNodeCentroids().put(key, nodeCentroids);
						topologyContext.getNodeIndices().put(key, nodeIndices);
						topologyContext.getHoleDepths().put(key, holeDepths);
						topologyContext.getOriginalStateIDs().put(key, originalStateIDs);
						topologyContext.getPatternTransforms().put(key, patternTransforms);
					}
				}
			}
			topologyContext.getNoOfHoleFaces().put(configID, new java.lang.Integer(holeFaces));
			// The hole and thread data lists run parallel to the context's state ids.
			Sequence holeDatas = topologyContext.getHoleDatas();
			Sequence threadDatas = topologyContext.getThreadDatas();
			holeDatas.clear();
			threadDatas.clear();
			Sequence stateIDs = topologyContext.getStateIDs();
			for (int i = 0; i < stateIDs.size(); i++)
			{
				object holeData = holeDataByState.get(stateIDs.at(i));
				object threadData = threadDataByState.get(stateIDs.at(i));
				holeDatas.add((holeData != null) ? holeData : new Array());
				threadDatas.add((threadData != null) ? threadData : new Array());
			}
			topologyContext.setThreadDataRead(true);
		}

		/// <summary>
		/// Reads external thread data into the topology context of the configuration. With
		/// fullStream true the stream is a whole EXTERNAL_THREAD_OPERATIONS_DATA stream (schema
		/// number, then for each configuration its id and its block); otherwise it is the block of
		/// this configuration alone, as getExternalCosmeticThreadOperationsDataForConfiguration
		/// writes it. A block is the thread count (negated when the configuration had no body, so
		/// its threads must be computed again) and one record a thread.
		/// The callout map gets Pair(count, the ExternalThreadCalloutInfoBags) under the
		/// configuration id (Pair(0, empty) when the stream has nothing for it). The face maps are
		/// keyed by Pair(configuration id, topology index): the faces map holds the thread's info
		/// bag under its major face, the cap faces map under its cap face, the major faces map
		/// gives the major face index for the chamfer and cap faces, the major edges map gives it
		/// for the major and chamfer edges, and the cap-major map gives the major face index (an
		/// Integer) under the cap face index.
		/// </summary>
		public virtual void getExternalThreadOpDataFromStream(MemoryStream stream, java.lang.Integer configID, bool fullStream)
		{
			DesignWorkspace workspace = (DesignWorkspace)getOwner();
			TopologyContext topologyContext = workspace.getTopologyContextForConfiguration(configID, false);
			HashMap calloutData = topologyContext.getExternalThreadsCalloutData(false);
			HashMap facesData = topologyContext.getExternalThreadsFacesData(false);
			HashMap capFacesData = topologyContext.getExternalThreadsCapFacesData(false);
			HashMap majorFacesData = topologyContext.getExternalThreadsMajorFacesData(false);
			HashMap majorEdgesData = topologyContext.getExternalThreadsMajorEdgesData(false);
			HashMap capMajorFacesData = topologyContext.getExternalThreadsCapMajorFacesData(false);
			// A full stream describes every thread again, so it starts the maps afresh.
			if (fullStream || calloutData == null)
			{
				calloutData = topologyContext.getExternalThreadsCalloutData(true);
			}
			if (fullStream || facesData == null)
			{
				facesData = topologyContext.getExternalThreadsFacesData(true);
				capFacesData = topologyContext.getExternalThreadsCapFacesData(true);
				majorFacesData = topologyContext.getExternalThreadsMajorFacesData(true);
				majorEdgesData = topologyContext.getExternalThreadsMajorEdgesData(true);
				capMajorFacesData = topologyContext.getExternalThreadsCapMajorFacesData(true);
			}
			stream.setPosition(0);
			long length = stream.getLength();
			if (!fullStream)
			{
				if (length >= 4)
				{
					readExternalThreadBlock(stream, configID, true, calloutData, facesData, capFacesData, majorFacesData, majorEdgesData, capMajorFacesData);
				}
			}
			else if (length >= 4)
			{
				int schema = stream.readInt();
				if (schema != SCHEMA_EXTERNAL_THREAD_OPERATIONS_DATA)
				{
					throw new System.IO.IOException("EXTERNAL_THREAD_OPERATIONS_DATA has schema " + schema + ", expected " + SCHEMA_EXTERNAL_THREAD_OPERATIONS_DATA);
				}
				while (stream.getPosition() + 8 <= length)
				{
					int blockConfigID = stream.readInt();
					bool keep = configID != null && blockConfigID == configID.intValue();
					readExternalThreadBlock(stream, configID, keep, calloutData, facesData, capFacesData, majorFacesData, majorEdgesData, capMajorFacesData);
				}
			}
			if (calloutData.get(configID) == null)
			{
				calloutData.put(configID, new Pair(new java.lang.Integer(0), new Array()));
			}
		}

		/// <summary>
		/// Reads one configuration block (count and records); when keep is false the block is only
		/// skipped.
		/// </summary>
		private void readExternalThreadBlock(MemoryStream stream, java.lang.Integer configID, bool keep, HashMap calloutData, HashMap facesData, HashMap capFacesData, HashMap majorFacesData, HashMap majorEdgesData, HashMap capMajorFacesData)
		{
			int count = stream.readInt();
			Array callouts = new Array();
			for (int i = 0; i < count; i++)
			{
				int stateID = stream.readInt();
				string calloutString = stream.readString();
				stream.readBoolean(); // create chamfer; the chamfer indices say it as well
				double minorDiameter = stream.readDouble();
				double threadLength = stream.readDouble();
				double majorDiameter = stream.readDouble();
				double chamferDiameter = stream.readDouble();
				double chamferSetback = stream.readDouble();
				PointXYZ start = new PointXYZ(stream.readDouble(), stream.readDouble(), stream.readDouble());
				VectorXYZ direction = new VectorXYZ(stream.readDouble(), stream.readDouble(), stream.readDouble());
				int majorEdgeIndex = stream.readInt();
				int chamferEdgeIndex = stream.readInt();
				int majorFaceIndex = stream.readInt();
				int chamferFaceIndex = stream.readInt();
				int capFaceIndex = stream.readInt();
				if (!keep)
				{
					continue;
				}
				RayXYZ ray = new RayXYZ(start, direction);
				callouts.add(new ExternalThreadCalloutInfoBag(stateID, majorFaceIndex, majorEdgeIndex, chamferFaceIndex, chamferEdgeIndex, capFaceIndex, ray, majorDiameter, threadLength, calloutString));
				ExternalCosmeticThreadInfoBag bag = new ExternalCosmeticThreadInfoBag(minorDiameter, majorDiameter, threadLength, ray, chamferDiameter, chamferSetback);
				java.lang.Integer majorFace = new java.lang.Integer(majorFaceIndex);
				if (majorFaceIndex != -1)
				{
					facesData.add(new Pair(configID, majorFace), bag);
				}
				if (capFaceIndex != -1)
				{
					capFacesData.add(new Pair(configID, new java.lang.Integer(capFaceIndex)), bag);
					majorFacesData.put(new Pair(configID, new java.lang.Integer(capFaceIndex)), majorFace);
					capMajorFacesData.put(new java.lang.Integer(capFaceIndex), majorFace);
				}
				if (chamferFaceIndex != -1)
				{
					majorFacesData.put(new Pair(configID, new java.lang.Integer(chamferFaceIndex)), majorFace);
				}
				if (majorEdgeIndex != -1)
				{
					majorEdgesData.put(new Pair(configID, new java.lang.Integer(majorEdgeIndex)), majorFace);
				}
				if (chamferEdgeIndex != -1)
				{
					majorEdgesData.put(new Pair(configID, new java.lang.Integer(chamferEdgeIndex)), majorFace);
				}
			}
			if (keep)
			{
				calloutData.put(configID, new Pair(new java.lang.Integer(count), callouts));
			}
		}
	}
}
