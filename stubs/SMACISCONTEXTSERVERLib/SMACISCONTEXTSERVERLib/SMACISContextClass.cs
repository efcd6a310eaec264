// Stand-in for the sheet-metal ACIS context server's COM interop library (SMACISCONTEXTSERVERLib), written for this project: the sheet-metal context; sheet-metal attributes are kept per entity; a tab's tool body is its planar body swept through the thickness (the ACIS stand-in's sweep), whose face and that face's copy at the far end are the sheet's two layer faces, each other's partner; a flange on a straight layer edge bends sharp (no bend radius is kept): its cool line is the edge, its profile ends a leg length away from it in the layer face's plane turned about the edge by the bend angle, and its tool body is the profile swept through the thickness against that plane's normal; the other geometry calls make no tool body (handle 0) and find no bend.
using System.Collections.Generic;

namespace SMACISCONTEXTSERVERLib
{
	public class SMACISContextClass : ISMACISContext
	{
		private readonly Dictionary<int, string> persistantAttributes = new Dictionary<int, string>();
		private readonly Dictionary<int, int> layerPartners = new Dictionary<int, int>();

		public virtual void GetCoolLineEndPts(int hEdge, int nBendAlignment, double dblBendAngle, double dblBendRadius, double dblThickness, bool bUseUnFoldLength, double dblKfactor, double dblUnFoldLength, bool bIsMatchTaper, bool bIsTrimSideBends, bool bIsCoolPoint, out double startPointX, out double startPointY, out double startPointZ, out double endPointX, out double endPointY, out double endPointZ)
		{
			double[][] sharp = bend(hEdge, dblBendAngle);
			startPointX = sharp[0][0];
			startPointY = sharp[0][1];
			startPointZ = sharp[0][2];
			endPointX = sharp[1][0];
			endPointY = sharp[1][1];
			endPointZ = sharp[1][2];
		}

		public virtual bool GetSMFaceIDs(int face, ref int pThisFaceID, ref int pOtherFaceID)
		{
			if (!layerPartners.TryGetValue(face, out pOtherFaceID))
				return false;
			pThisFaceID = face;
			return true;
		}

		public virtual void bodyFlatten(ACISUTILSLib.ACISPart part, int body, double sheetThickness, ref int failedBendingFace)
		{
		}

		public virtual void bodyRebend(ACISUTILSLib.ACISPart part, ref System.Array objectArray, double sheetThickness, int body, int faceCount)
		{
		}

		public virtual void bodyUnbend(ACISUTILSLib.ACISPart part, double sheetThickness, int fixedFace, ref System.Array objectArray1, int faceCount)
		{
		}

		public virtual void computeCoolPointsAndEndPoints(int hEdgeForFlange, double dThickness, double dLegLength, int nLengthType, double dBendRadius, double dBendAngle, int bendAlignmentType, bool bReversed, bool bMatchTaper, bool bUseUnfoldLength, double dKFactor, double dUnfoldLength, int bendReliefType, double dBendReliefDepth, double dBendReliefWidth, bool bTrimSidebends, out double coolStartX, out double coolStartY, out double coolStartZ, out double coolEndX, out double coolEndY, out double coolEndZ, out double skEndStartX, out double skEndStartY, out double skEndStartZ, out double skEndEndX, out double skEndEndY, out double skEndEndZ, bool isFlangePreV91)
		{
			double[][] sharp = bend(hEdgeForFlange, dBendAngle);
			double[] skEndStart = plus(sharp[0], scale(sharp[3], dLegLength)), skEndEnd = plus(sharp[1], scale(sharp[3], dLegLength));
			coolStartX = sharp[0][0];
			coolStartY = sharp[0][1];
			coolStartZ = sharp[0][2];
			coolEndX = sharp[1][0];
			coolEndY = sharp[1][1];
			coolEndZ = sharp[1][2];
			skEndStartX = skEndStart[0];
			skEndStartY = skEndStart[1];
			skEndStartZ = skEndStart[2];
			skEndEndX = skEndEnd[0];
			skEndEndY = skEndEnd[1];
			skEndEndZ = skEndEnd[2];
		}

		public virtual int createCornerSeamToolBody(ACISUTILSLib.ACISPart part, int seamEdge, int nJointType)
		{
			return 0;
		}

		public virtual int createDimpleOrDrawnCutoutToolBody(ACISUTILSLib.ACISPart part, int baseBody, int sketchFaceHandle, int planarBody, double sheetThickness, double depth, double draftAngle, int alignOption, bool cutoutMaterial, bool includeRounding, double dieRadius, double punchRadius, bool roundProfileCorners, double profileCornerRadius, ref ACISUTILSLib.SpecialBooleanContext nBooleanConext)
		{
			return 0;
		}

		public virtual int createFlangeToolBody(ACISUTILSLib.ACISPart part, int edgeForFlange, int sketchWireBody, double thickness, double legLength, double bendRadius, double bendAngle, int bendAlignmentType, bool reversed, bool matchTaper, bool useUnfoldLength, double kFactor, double unfoldLength, int bendReliefType, double bendReliefDepth, double bendReliefWidth, bool trimSideBends, ref ACISUTILSLib.SpecialBooleanContext nBooleanConext)
		{
			return sweepSheet(part, sketchWireBody, scale(bend(edgeForFlange, bendAngle)[2], -thickness));
		}

		public virtual int createLoftedFlangeBody(ACISUTILSLib.ACISPart part, int profile1, int profile2, double thickness, bool bReverse, double kFactor)
		{
			return 0;
		}

		public virtual int createTabToolBody(ACISUTILSLib.ACISPart part, int planarBody, double vectorX, double vectorY, double vectorZ)
		{
			return sweepSheet(part, planarBody, new double[] { vectorX, vectorY, vectorZ });
		}

		/// <summary>A planar body swept through the sheet along the vector; each planar face and its copy at the far end become layer faces, each other's partner.</summary>
		private int sweepSheet(ACISUTILSLib.ACISPart part, int planarBody, double[] vector)
		{
			List<int> edgeCounts = new List<int>();
			foreach (int face in entities(list => part.entityGetFaces(planarBody, list)))
				edgeCounts.Add(entities(list => part.entityGetEdges(face, list)).Count);
			System.Array loopIds = null, curveIds = null;
			int body = acis.sweepAlongVector(part, planarBody, vector[0], vector[1], vector[2], 0, ref loopIds, ref curveIds);
			List<int> faces = entities(list => part.entityGetFaces(body, list));
			// The sweep gives each planar face, its copy at the far end, then a side face per edge.
			for (int i = 0, next = 0; i < edgeCounts.Count; next += 2 + edgeCounts[i++])
			{
				layerPartners[faces[next]] = faces[next + 1];
				layerPartners[faces[next + 1]] = faces[next];
			}
			return body;
		}

		private static readonly ACISUTILSLib.ACISContextClass acis = new ACISUTILSLib.ACISContextClass();
		private static readonly ACISUTILSLib.ACISPartClass kernel = new ACISUTILSLib.ACISPartClass();

		/// <summary>The entities that a kernel call puts into a new list.</summary>
		private static List<int> entities(System.Func<int, int> fill)
		{
			int list = acis.newEntityList();
			List<int> result = new List<int>();
			for (int count = fill(list); count > 0; count--)
				result.Add(acis.listGetNext(list));
			acis.removeEntityList(list, false);
			return result;
		}

		private static double[] position(int vertex)
		{
			double x = 0, y = 0, z = 0;
			kernel.vertexGetGeometryPos(vertex, ref x, ref y, ref z);
			return new double[] { x, y, z };
		}

		/// <summary>A sharp bend on a straight layer edge: the edge's start and end, the layer face's normal turned about the edge (start to end) by the angle, and the direction in the turned plane away from the face.</summary>
		private double[][] bend(int edge, double angle)
		{
			List<int> ends = entities(list => kernel.entityGetVertices(edge, list));
			double[] start = position(ends[0]), end = position(ends[1]), along = scale(minus(end, start), 1 / length(minus(end, start)));
			int face = entities(list => kernel.entityGetFaces(edge, list)).Find(candidate => layerPartners.ContainsKey(candidate));
			double[] normal = new double[3], middle = new double[3];
			kernel.faceGetPlaneNormal(face, ref normal[0], ref normal[1], ref normal[2]);
			int count = 0;
			foreach (int faceEdge in entities(list => kernel.entityGetEdges(face, list)))
				foreach (int vertex in entities(list => kernel.entityGetVertices(faceEdge, list)))
				{
					middle = plus(middle, position(vertex));
					count++;
				}
			double[] away = cross(normal, along);
			if (dot(away, minus(start, scale(middle, 1.0 / count))) < 0)
				away = scale(away, -1);
			return new double[][] { start, end, turn(normal, along, angle), turn(away, along, angle) };
		}

		private static double[] turn(double[] vector, double[] axis, double angle)
		{
			return plus(scale(vector, System.Math.Cos(angle)), scale(cross(axis, vector), System.Math.Sin(angle)));
		}

		private static double[] plus(double[] a, double[] b)
		{
			return new double[] { a[0] + b[0], a[1] + b[1], a[2] + b[2] };
		}

		private static double[] minus(double[] a, double[] b)
		{
			return new double[] { a[0] - b[0], a[1] - b[1], a[2] - b[2] };
		}

		private static double[] scale(double[] a, double factor)
		{
			return new double[] { a[0] * factor, a[1] * factor, a[2] * factor };
		}

		private static double dot(double[] a, double[] b)
		{
			return a[0] * b[0] + a[1] * b[1] + a[2] * b[2];
		}

		private static double[] cross(double[] a, double[] b)
		{
			return new double[] { a[1] * b[2] - a[2] * b[1], a[2] * b[0] - a[0] * b[2], a[0] * b[1] - a[1] * b[0] };
		}

		private static double length(double[] a)
		{
			return System.Math.Sqrt(dot(a, a));
		}

		public virtual void getAllUniqueBendFaces(int body, int tc)
		{
		}

		public virtual void getBendCenterLine(int face, ref double startX, ref double startY, ref double startZ, ref double endX, ref double endY, ref double endZ)
		{
		}

		public virtual void getCongruentBendFaces(int face, int topologyContainer)
		{
		}

		public virtual string entityGetPersistantAttributes(int entity)
		{
			string attributes;
			return persistantAttributes.TryGetValue(entity, out attributes) ? attributes : string.Empty;
		}

		public virtual void entitySetPersistantAttributes(int entity, string newAttrString)
		{
			persistantAttributes[entity] = newAttrString;
		}

		public virtual int getThicknessEdgesFromFace(int face)
		{
			return 0;
		}

		public virtual bool isSMBendFace(int face, ref bool unbent)
		{
			return false;
		}

		public virtual int isSMLayerFace(int face)
		{
			return layerPartners.ContainsKey(face) ? 1 : 0;
		}
	}
}
