// Stand-in for the ACIS geometry kernel's COM interop library (ACISUTILSLib), written for this project: a part of the kernel; persistent attributes are kept per entity, the faces and edges of the bodies the stand-in made (and the faces holding an edge) are given with their persistent IDs, which are also their autographs, and an edge's vertices at its start and end (Bodies), a body with faces is its own lump, a union adds the tool's faces to the body, a face whose edges' points lie in one plane is planar with that plane, an entity's bound is the box of its edges' points, the other geometry queries leave their out values as they are and answer zero, false or empty.
using System.Collections.Generic;
using System.Linq;

namespace ACISUTILSLib
{
	public class ACISPartClass : ACISPart
	{
		private readonly Dictionary<int, string> persistantAttributes = new Dictionary<int, string>();

		/// <summary>A union (operator 0) adds the tool's faces to the body; other operators leave it as it is.</summary>
		public virtual void bodyApplyBoolean(int num1, int num2, int num3)
		{
			List<int> toolFaces;
			if (num2 == 0 && Bodies.faces.ContainsKey(num1) && Bodies.faces.TryGetValue(num3, out toolFaces))
				Bodies.faces[num1].AddRange(toolFaces);
		}

		public virtual void bodyApplyImportOptions(ref int bodyIn, bool healOnImport, bool makeTolerantOnImport, bool stitchSurfacesOnImport, bool unstitchSolidsOnImport, bool discardNonSolidFaces, ref System.Array healingAnalysisArray)
		{
		}

		public virtual void bodyApplyScale(int body, double scaleFactorX, double scaleFactorY, double scaleFactorZ, bool isAboutCentroid)
		{
		}

		public virtual void bodyApplySpecialBoolean(int num1, int num2, int num3, SpecialBooleanContext booleanContext)
		{
			bodyApplyBoolean(num1, num2, num3);
		}

		public virtual int bodyBuildMoldCavity(int num1, ref System.Array blankTransArr, int solidBody_1, ref System.Array cavityTransArr)
		{
			return 0;
		}

		public virtual bool bodyGetInterferenceData(int num1, ref System.Array doubleArray_world2stub, int iSolidBody_1, ref System.Array doubleArray_world2other, ref System.Array hullFaceHandlesArray, ref System.Array overlapPointsX, ref System.Array overlapPointsY, ref double volume)
		{
			return false;
		}

		public virtual int bodyGetIntersectedFace(int body, double rayOriginX, double rayOriginY, double rayOriginZ, double rayDirectionX, double rayDirectionY, double rayDirectionZ, bool needFirstFace, ref double returnX, ref double returnY, ref double returnZ)
		{
			return 0;
		}

		/// <summary>A body with faces is its own one lump.</summary>
		public virtual int bodyGetLump(int body)
		{
			return Bodies.faces.ContainsKey(body) && Bodies.faces[body].Count > 0 ? body : 0;
		}

		public virtual System.Array bodyGetSilhouetteEdges(int body, ref System.Array sa_double_m, double fromPtX, double fromPtY, double fromPtZ, double toPtX, double toPtY, double toPtZ, bool needParallelProj)
		{
			return new int[0];
		}

		public virtual bool bodyHasScrap(int body)
		{
			return false;
		}

		public virtual void bodyHeal(int body, bool makeTolerant, ref System.Array healingAnalysisArray)
		{
		}

		public virtual System.Array bodyHealAnalyze(int body)
		{
			return new double[0];
		}

		public virtual bool bodyIsInterfering(int num, ref System.Array doubleArray_world2stub_1, int iSolidBody_1, ref System.Array doubleArray_world2other_1)
		{
			return false;
		}

		public virtual void bodyMakeTolerant(int body)
		{
		}

		public virtual int bodyRemoveScrap(int body, int scrapEntList)
		{
			return 0;
		}

		public virtual void bodyScale(int body, double scaleFactor)
		{
		}

		public virtual int bodySectionView(int body, double normalX, double normalY, double normalZ, double originX, double originY, double originZ, ref int bodyHistoryHandle)
		{
			return 0;
		}

		public virtual void bodyShell(int num1, int num2, double doubleValue, int num3, ref System.Array sucIn, bool shellInside)
		{
		}

		public virtual int bodyUnstitchFaces(int body)
		{
			return 0;
		}

		public virtual int coedgeGetEdge(int coedge)
		{
			return 0;
		}

		public virtual int coedgeGetLoop(int coedge)
		{
			return 0;
		}

		public virtual int coedgeGetPartner(int coedge)
		{
			return 0;
		}

		public virtual bool coedgeGetSense(int coedge)
		{
			return false;
		}

		public virtual int entityCopyEntity(int body)
		{
			List<int> faces;
			return Bodies.faces.TryGetValue(body, out faces) ? Bodies.newEntity(Bodies.faces, new List<int>(faces)) : 0;
		}

		/// <summary>The stand-in names an entity by its persistent ID (Bodies), whatever the op-code.</summary>
		public virtual string entityGetAutograph(int entity, int p1)
		{
			return Bodies.persistentID(entity).ToString();
		}

		/// <summary>The box of the points kept of the entity's edges (a body's, a face's or its own, Bodies); for another entity the out values stay as they are.</summary>
		public virtual void entityGetBound(int body, ref double minX, ref double maxX, ref double minY, ref double maxY, ref double minZ, ref double maxZ)
		{
			List<double> x = new List<double>(), y = new List<double>(), z = new List<double>();
			double[] p;
			foreach (int edge in new List<int>(Bodies.edgesOf(body)) { body })
				if (Bodies.points.TryGetValue(edge, out p))
					for (int i = 0; i < 9; i += 3) { x.Add(p[i]); y.Add(p[i + 1]); z.Add(p[i + 2]); }
			if (x.Count == 0)
				return;
			minX = x.Min(); maxX = x.Max(); minY = y.Min(); maxY = y.Max(); minZ = z.Min(); maxZ = z.Max();
		}

		public virtual int entityGetCoedges(int entity, int coedgeList)
		{
			return 0;
		}

		public virtual int entityGetEdges(int body, int entList)
		{
			return addAll(entList, Bodies.edgesOf(body));
		}

		public virtual void entityGetEdgesWithTimeStamps(int entity, ref System.Array passEdgeArray, ref System.Array stampArray)
		{
		}

		public virtual void entityGetFHLSilhouetteEdges(int hEntity, ref System.Array transfNDArray, double fromPtX, double fromPtY, double fromPtZ, double toPtX, double toPtY, double toPtZ, bool needParallelProj, ref System.Array seIndicesArray, ref System.Array feIndicesArray, ref System.Array faceIndicesArray, ref System.Array eEdgeIndicesArray, ref System.Array sEdgeIndicesArray)
		{
		}

		/// <summary>The faces of a body, or the faces of bodies that hold an edge.</summary>
		public virtual int entityGetFaces(int body, int entList)
		{
			List<int> faces;
			if (Bodies.faces.TryGetValue(body, out faces))
				return addAll(entList, faces);
			List<int> holding = new List<int>();
			foreach (List<int> bodyFaces in Bodies.faces.Values)
				foreach (int face in bodyFaces)
					if (Bodies.edgesOf(face).Contains(body) && !holding.Contains(face))
						holding.Add(face);
			return addAll(entList, holding);
		}

		private static int addAll(int entList, List<int> entities)
		{
			List<int> list;
			if (!ACISContextClass.lists.TryGetValue(entList, out list))
				ACISContextClass.lists[entList] = list = new List<int>();
			list.AddRange(entities);
			return entities.Count;
		}

		public virtual int entityGetFacesByGeometry(int entity, int faceList, int targetGeometryFlags, double axisX, double axisY, double axisZ)
		{
			return 0;
		}

		public virtual int entityGetFacesForStateID(int entity, int faceList, int size, ref int idArray)
		{
			return 0;
		}

		public virtual void entityGetFacesWithTimeStamps(int entity, ref System.Array passFaceArray, ref System.Array stampArray)
		{
		}

		public virtual string entityGetFullAutograph(int entity)
		{
			return Bodies.persistentID(entity).ToString();
		}

		public virtual int entityGetLoops(int entity, int loopList)
		{
			return 0;
		}

		public virtual int entityGetLumps(int entity, int lumpList)
		{
			return 0;
		}

		public virtual void entityGetMeshData(int body, double tol, ref System.Array facets, ref System.Array coordinates, ref System.Array normals)
		{
		}

		public virtual void entityGetMeshDataForTol(int face, double dTolerance, ref System.Array indexData, ref System.Array vertexData, ref System.Array normalData)
		{
		}

		public virtual int entityGetOwner(int entity)
		{
			return 0;
		}

		public virtual string entityGetPersistantAttributes(int entity)
		{
			string attributes;
			return persistantAttributes.TryGetValue(entity, out attributes) ? attributes : string.Empty;
		}

		public virtual int entityGetPersistentID(int face)
		{
			return Bodies.persistentID(face);
		}

		public virtual int entityGetPointRelation(int face, double pointX, double pointY, double pointZ)
		{
			return 0;
		}

		public virtual int entityGetShells(int entity, int shellList)
		{
			return 0;
		}

		public virtual short entityGetState(int entity)
		{
			return 0;
		}

		public virtual short entityGetSubState(int entity)
		{
			return 0;
		}

		public virtual int entityGetTangentEdges(int entity, int edgeList)
		{
			return 0;
		}

		public virtual int entityGetTimeStamp(int entity)
		{
			return 0;
		}

		public virtual int entityGetTopologyForStateID(int sourceEntityHandle, int p1, int size, ref int idArray, bool sectionViewData, ref System.Array objectListArray, ref System.Array geomTypeArray, ref System.Array objectTransformedListArray, ref System.Array dirArray)
		{
			return 0;
		}

		public virtual System.Array entityGetTopologySummary(int hEntityToCheck, int filter)
		{
			return new int[0];
		}

		/// <summary>An edge's start and end vertex where the stand-in keeps its points, a face's or a body's vertices (Bodies.verticesOf); none for another entity.</summary>
		public virtual int entityGetVertices(int body, int entList)
		{
			return addAll(entList, Bodies.verticesOf(body));
		}

		public virtual bool entityIsBody(int bodyHandle)
		{
			return Bodies.faces.ContainsKey(bodyHandle);
		}

		public virtual bool entityIsEdge(int entity)
		{
			return Bodies.isEdge(entity);
		}

		public virtual bool entityIsFace(int entity)
		{
			return Bodies.edges.ContainsKey(entity);
		}

		public virtual bool entityIsVertex(int entity)
		{
			return false;
		}

		public virtual string entityRememberAutograph(int entity, int rememberInBody)
		{
			return Bodies.persistentID(entity).ToString();
		}

		public virtual void entitySetPersistantAttributes(int entity, string persistantAttribute)
		{
			persistantAttributes[entity] = persistantAttribute;
		}

		public virtual void evaluateNormal(int face, double pointX, double pointY, double pointZ, ref double normalX, ref double normalY, ref double normalZ)
		{
		}

		public virtual int faceCopySurfaceEquation(int face)
		{
			return 0;
		}

		public virtual double faceGetArea(int face)
		{
			return 0;
		}

		public virtual void faceGetAxisData(int face, ref double rootX, ref double rootY, ref double rootZ, ref double directionX, ref double directionY, ref double directionZ)
		{
		}

		public virtual void faceGetBsplineSurfaceData(int face, ref System.Array polesData, ref System.Array weightsData, ref System.Array knotsUData, ref System.Array knotsVData)
		{
		}

		public virtual void faceGetBsplineSurfaceInfo(int face, ref int orderU, ref int orderV, ref int nPolesU, ref int nPolesV, ref int nKnotsU, ref int nKnotsV, ref bool isRationalU, ref bool isRationalV, ref bool isClosedU, ref bool isClosedV, ref bool isPeriodicU, ref bool isPeriodicV, ref bool isPlanar, ref double ignoredFirst, ref double ignoredSecond)
		{
		}

		public virtual void faceGetCenter(int face, ref double centerX, ref double centerY, ref double centerZ)
		{
		}

		public virtual void faceGetConeData(int face, ref double rootX, ref double rootY, ref double rootZ, ref double axisX, ref double axisY, ref double axisZ, ref double majorX, ref double majorY, ref double majorZ, ref double coneData1, ref double coneData2, ref double coneData3)
		{
		}

		public virtual void faceGetDerivativesAtParam(int face, double paramU, double paramV, ref double uX, ref double uY, ref double uZ, ref double vX, ref double vY, ref double vZ, ref double uuX, ref double uuY, ref double uuZ, ref double uvX, ref double uvY, ref double uvZ, ref double vvX, ref double vvY, ref double vvZ)
		{
		}

		public virtual bool faceGetIntersectionPoint(int face, double rayOriginX, double rayOriginY, double rayOriginZ, double rayDirectionX, double rayDirectionY, double rayDirectionZ, bool needFirstXion, ref double hitX, ref double hitY, ref double hitZ)
		{
			return false;
		}

		public virtual double faceGetMajorRadius(int face)
		{
			return 0;
		}

		public virtual double faceGetMinorRadius(int face)
		{
			return 0;
		}

		public virtual void faceGetParamAtPoint(int face, double pointX, double pointY, double pointZ, ref double uParam, ref double vParam)
		{
		}

		public virtual void faceGetParamRange(int face, bool p1, ref double uMin, ref double uMax, ref double vMin, ref double vMax)
		{
		}

		public virtual double faceGetPerimeter(int face, ref double inner)
		{
			return 0;
		}

		public virtual void faceGetPlaneData(int face, ref double rootX, ref double rootY, ref double rootZ, ref double firstX, ref double firstY, ref double firstZ, ref double secondX, ref double secondY, ref double secondZ)
		{
			double[] plane = Bodies.plane(face);
			if (plane == null)
				return;
			rootX = plane[0]; rootY = plane[1]; rootZ = plane[2];
			firstX = plane[3]; firstY = plane[4]; firstZ = plane[5];
			secondX = plane[6]; secondY = plane[7]; secondZ = plane[8];
		}

		public virtual void faceGetPlaneNormal(int face, ref double normalX, ref double normalY, ref double normalZ)
		{
			double[] plane = Bodies.plane(face);
			if (plane == null)
				return;
			normalX = plane[3]; normalY = plane[4]; normalZ = plane[5];
		}

		public virtual void faceGetPointAtParam(int face, double uParam, double vParam, ref double pointX, ref double pointY, ref double pointZ)
		{
		}

		public virtual void faceGetPointNormal(int face, double pointX, double pointY, double pointZ, ref double normalX, ref double normalY, ref double normalZ)
		{
		}

		public virtual double faceGetRadiusRatio(int face)
		{
			return 0;
		}

		public virtual bool faceGetSense(int face)
		{
			return false;
		}

		public virtual int faceGetShell(int face)
		{
			return 0;
		}

		public virtual void faceGetSphereData(int face, ref double centerX, ref double centerY, ref double centerZ, ref double radius)
		{
		}

		public virtual bool faceGetSurfaceIntersectionPoint(int face, double rayOriginX, double rayOriginY, double rayOriginZ, double rayDirectionX, double rayDirectionY, double rayDirectionZ, bool needFirstXion, ref double hitX, ref double hitY, ref double hitZ)
		{
			return false;
		}

		public virtual void faceGetToroidData(int face, ref double centerX, ref double centerY, ref double centerZ, ref double axisX, ref double axisY, ref double axisZ, ref double majorRadius, ref double minorRadius)
		{
		}

		public virtual bool faceHasAllAdjacentFaces(int face)
		{
			return false;
		}

		public virtual bool faceHasFullCircle(int face, ref double circleDiameter)
		{
			return false;
		}

		public virtual bool faceIsAxial(int face)
		{
			return false;
		}

		public virtual bool faceIsConical(int face)
		{
			return false;
		}

		public virtual bool faceIsCylindrical(int face)
		{
			return false;
		}

		public virtual bool faceIsPlanar(int face)
		{
			return Bodies.plane(face) != null;
		}

		public virtual bool faceIsSpherical(int face)
		{
			return false;
		}

		public virtual bool faceIsToroidal(int face)
		{
			return false;
		}

		public virtual string getAutographTables()
		{
			return string.Empty;
		}

		public virtual void getDesignSectionViewEdgeData(int body, ref System.Array edge1Handles, ref System.Array edge2Handles, ref System.Array isSketch)
		{
		}

		public virtual void getDesignSectionViewFaceData(int body, ref System.Array face1Handles, ref System.Array face2Handles, ref System.Array isSketch)
		{
		}

		public virtual void getIntersectionBody(int toolBody, ref int handleArray)
		{
		}

		public virtual int loopGetFace(int loop)
		{
			return 0;
		}

		public virtual bool loopGetIsOuter(int loop)
		{
			return false;
		}

		public virtual int makeSingleSidedSurfaceBody(int body, bool reverseFaceNormalsOfTool, int options)
		{
			return 0;
		}

		public virtual int shellGetLump(int shell)
		{
			return 0;
		}

		public virtual void trimBodyWithSurface(int num1, int num3, bool reverseFaceNormalsOfTool, int options)
		{
		}

		public virtual void vertexGetAdjactiveDirections(int vertex, ref double firstX, ref double firstY, ref double firstZ, ref double secondX, ref double secondY, ref double secondZ, ref double thirdX, ref double thirdY, ref double thirdZ)
		{
		}

		public virtual void vertexGetGeometryPos(int vertex, ref double x, ref double y, ref double z)
		{
			double[] at;
			if (Bodies.vertexPoints.TryGetValue(vertex, out at))
			{
				x = at[0];
				y = at[1];
				z = at[2];
			}
		}
	}
}
