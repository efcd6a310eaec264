// Stand-in for the ACIS geometry kernel's COM interop library (ACISUTILSLib), written for this project: the kernel context; entity lists really keep what is put in, parts are new ACISPartClass objects; a planar body and a body swept along a vector keep their faces and edges, an edge's length is its line's or arc's through its points, an edge the points it was made through (Bodies), the other modelling calls make nothing (no entity: handle 0, empty arrays, zero). A SAT file that listSaveToFile writes (and the bytes of listSaveToMemory) holds the units code and the saved entities (a body with its faces and their edges, another entity as its handle), and listRestoreFromFile*/listRestoreFromMemory rebuild those bodies as new ones in a list.
using System.Collections.Generic;

namespace ACISUTILSLib
{
	public class ACISContextClass : IACISContext
	{
		internal static readonly Dictionary<int, List<int>> lists = new Dictionary<int, List<int>>();
		private readonly Dictionary<int, int> cursors = new Dictionary<int, int>();

		private List<int> listOf(int list)
		{
			List<int> entities;
			if (!lists.TryGetValue(list, out entities))
			{
				entities = new List<int>();
				lists[list] = entities;
			}
			return entities;
		}

		public virtual int advancedLoft(ACISPart part, int targetProfiles, ref System.Array takeOffVectorsRef, ref System.Array takeOffFactorsRef, ref System.Array takeOffAnglesRef, int lngSkinOptions, int intGuideCurveType, int countContents, int targetGuides)
		{
			return 0;
		}

		public virtual bool autographTablesLoaded(int workspaceID)
		{
			return false;
		}

		public virtual void blendEdges(ACISPart part, int entities, double radius)
		{
		}

		public virtual void blendEdgesVariableRadius(ACISPart part, int entities, ref System.Array tmp, ref System.Array tmp1)
		{
		}

		public virtual void chamferEdges(ACISPart part, int entities, double leftSetback, double rightSetback, bool isAngle)
		{
		}

		public virtual void chamferVertex(ACISPart mypart, int vertex, double setback1, double setback2, double setback3, int version)
		{
		}

		public virtual void circularPatternFaces(ACISPart objectArray, int num1, bool checkResults, double spacingRadians, double originX, double originY, double originZ, double directionX, double directionY, double directionZ, int count)
		{
		}

		public virtual void cleanAutographTables(int workspaceID)
		{
		}

		public virtual int copysurface(int handle, ref System.Array transform)
		{
			return 0;
		}

		public virtual void deleteEntity(int edge)
		{
		}

		public virtual void deleteEntityWithNoHistory(int topology, int p1)
		{
		}

		public virtual void deleteEntityWithoutLogging(int body)
		{
		}

		public virtual void deletesurface(int handle)
		{
		}

		/// <summary>The length of an edge through its three kept points: the line's, or the arc's through them; 0 for another entity.</summary>
		public virtual double edgeGetPerimeter(int edge)
		{
			double[] p;
			if (!Bodies.points.TryGetValue(edge, out p))
				return 0;
			double a = distance(p, 0, 3), b = distance(p, 3, 6), c = distance(p, 0, 6);
			double area2 = System.Math.Sqrt(System.Math.Max(0, (a + b + c) * (-a + b + c) * (a - b + c) * (a + b - c))) / 2;
			if (c < 1E-12 * (a + b))
				return System.Math.PI * a;
			if (area2 < 1E-12 * (a + b) * (a + b))
				return c;
			double radius = a * b * c / (2 * area2), angle = 2 * System.Math.Asin(System.Math.Min(1, a / (2 * radius))) + 2 * System.Math.Asin(System.Math.Min(1, b / (2 * radius)));
			return radius * angle;
		}

		private static double distance(double[] p, int i, int j)
		{
			return System.Math.Sqrt((p[i] - p[j]) * (p[i] - p[j]) + (p[i + 1] - p[j + 1]) * (p[i + 1] - p[j + 1]) + (p[i + 2] - p[j + 2]) * (p[i + 2] - p[j + 2]));
		}

		public virtual void entityCheck(int entityToCheck, int checkLevel, ref int errorListArray, ref System.Array nextEntityArray)
		{
		}

		public virtual string entityGetMemberGuidString(int body)
		{
			return string.Empty;
		}

		public virtual int getBasicEntity(int nextEntity)
		{
			return 0;
		}

		public virtual int getBodyFromMemoryWithNOP(ref System.Array wrappedDataArray)
		{
			return 0;
		}

		public virtual int getBytesAsSurface(ref System.Array acisBytes)
		{
			return 0;
		}

		/// <summary>The distance between two vertices that the stand-in keeps (Bodies.vertexPoints), each placed by its transform, and the two points; 0 for other entities.</summary>
		public virtual double getDistance(int entity1, ref System.Array t1Array, int entity2, ref System.Array t2Array, ref double p1X, ref double p1Y, ref double p1Z, ref double p2X, ref double p2Y, ref double p2Z)
		{
			double[] at1, at2;
			if (!Bodies.vertexPoints.TryGetValue(entity1, out at1) || !Bodies.vertexPoints.TryGetValue(entity2, out at2))
				return 0;
			at1 = Bodies.transformed(at1, (double[])t1Array);
			at2 = Bodies.transformed(at2, (double[])t2Array);
			p1X = at1[0];
			p1Y = at1[1];
			p1Z = at1[2];
			p2X = at2[0];
			p2Y = at2[1];
			p2Z = at2[2];
			return Bodies.length(Bodies.minus(at1, at2));
		}

		public virtual void getEntityEvaluationPoint(int hEntity, ref System.Array u_IN, ref double u, ref double v, ref double w)
		{
		}

		public virtual double getEntityPointDistance(int edge, ref System.Array matrix, double pointU, double pointV, double p4, ref double param1U, ref double pointX1, ref double pointY1, ref System.Array param1Z)
		{
			return 0;
		}

		public virtual string getErrorIdent(int errorCode)
		{
			return "ACIS_" + errorCode;
		}

		public virtual string getErrorMessage(int errorCode)
		{
			return "error " + errorCode + " (no ACIS kernel here)";
		}

		public virtual int getNormalsAtVertices(int handle, int options, ref System.Array points, ref System.Array normalists)
		{
			return 0;
		}

		public virtual System.Array getSurfaceAsBytes(int handle, int p1)
		{
			return new sbyte[0];
		}

		public virtual bool getSurfaceIntersectionPoint(int handle, double rayOriginX, double rayOriginY, double rayOriginZ, double rayDirectionX, double rayDirectionY, double rayDirectionZ, bool needFirstXion, ref double hitX, ref double hitY, ref double hitZ)
		{
			return false;
		}

		public virtual bool getSweepV2Style(ACISPart part, int planarBody, double vectorX, double vectorY, double vectorZ, int options)
		{
			return false;
		}

		public virtual double getTolerance()
		{
			return 0;
		}

		public virtual void initialize(string homeDirectoryPath, string roamingProfileProductDataPath, int majorVersion, int minorVersion, int schemaVersion, int buildNumber)
		{
		}

		public virtual void linearPatternFaces(ACISPart objectArray, int num1, bool checkResults, double direction_1X, double direction_1Y, double direction_1Z, double direction_2X, double direction_2Y, double direction_2Z, int count_1, int count_2)
		{
		}

		public virtual int listAdd(int list, int entity)
		{
			List<int> entities = listOf(list);
			int index = entities.IndexOf(entity);
			if (index >= 0)
				return index;
			entities.Add(entity);
			return entities.Count - 1;
		}

		public virtual void listApplyImportOptions(int entities, bool healOnImport, bool makeTolerantOnImport, bool stitchSurfacesOnImport, bool unstitchSolidsOnImport, bool discardNonSolidFaces)
		{
		}

		public virtual void listClear(int list)
		{
			listOf(list).Clear();
			cursors.Remove(list);
		}

		public virtual void listCombine(int entities, bool isOneBody)
		{
		}

		public virtual int listCount(int list)
		{
			return listOf(list).Count;
		}

		public virtual void listExportToIGES(int entities, string filename, int modelUnitCode, int exportUnitCode)
		{
		}

		public virtual void listExportToSTL(int entities, ref System.Array vertices_out, ref System.Array normals_out, int p3, string filename, double maxCellSize, double normalDeviation, double surfaceDeviation, double scaleFactor)
		{
		}

		public virtual void listFindPatternBump(ACISPart part, int entities)
		{
		}

		public virtual int listGetNext(int list)
		{
			List<int> entities = listOf(list);
			int cursor;
			cursors.TryGetValue(list, out cursor);
			if (cursor >= entities.Count)
				return 0;
			cursors[list] = cursor + 1;
			return entities[cursor];
		}

		public virtual int listImportFrom3DM(int entities, string filename, bool returnConversionLog, bool overrideChosen, ref System.Array tmp_arr, ACISPart part)
		{
			return 0;
		}

		public virtual int listImportFromIGES(int entities, string filename, bool stitchSurfacesOnImport, bool unstitchSolidsOnImport, bool healOnImport, bool makeTolerantOnImport, bool discardNonSolidFaces, bool returnConversionLog, bool overrideChosen, ref System.Array tmp1_arr, ref System.Array tmp_arr)
		{
			return 0;
		}

		public virtual int listImportSurface(ACISPart part, int entities, string filename, int nFileType, bool isText, bool restoreAttributes, bool stitchSurfacesOnImport, bool unstitchSolidsOnImport, bool healOnImport, bool makeTolerantOnImport, bool returnConversionLog, ref System.Array tmp1_arr, ref System.Array tmp_arr)
		{
			return 0;
		}

		public virtual int listImportSurfaceToSABData(ACISPart p0, string fileName, string uniqueACISFilenameWithPath, int fileType, int options, int stitchSurfacesOnImport, double conversionFactor, int overrideUnits, ref System.Array dummySByte, ref System.Array dummy, ref System.Array insertedSizes)
		{
			return 0;
		}

		public virtual void listInit(int list)
		{
			cursors[list] = 0;
		}

		public virtual void listRemove(int list, int entity)
		{
			listOf(list).Remove(entity);
		}

		public virtual int listRestoreFromFile(int entities, string filename, bool isText, bool restoreAttributes, ACISPart part)
		{
			return restore(entities, System.IO.File.ReadAllLines(filename));
		}

		/// <summary>Puts the saved entities in the list (bodies rebuilt as new bodies, as a restore makes them); answers the saved units code.</summary>
		private int restore(int entities, string[] lines)
		{
			for (int i = 1; i < lines.Length; i++)
			{
				listOf(entities).Add(Bodies.rebuild(lines[i]));
			}
			return int.Parse(lines[0]);
		}

		/// <summary>What listSaveToFile writes: the units code, then one entity a line (Bodies.describe).</summary>
		private List<string> saved(int entities, int unitsCode)
		{
			List<string> lines = new List<string>();
			lines.Add(unitsCode.ToString());
			lines.AddRange(listOf(entities).ConvertAll(Bodies.describe));
			return lines;
		}

		public virtual int listRestoreFromFileAndCheckUnits(int entities, string filename, bool isText, bool restoreAttributes, bool overrideUnitsChosen, ACISPart part)
		{
			return listRestoreFromFile(entities, filename, isText, restoreAttributes, part);
		}

		public virtual void listRestoreFromMemory(int entities, ref System.Array tmp_arr, bool restoreAllAttributes, ACISPart part, bool p4)
		{
			byte[] data = new byte[tmp_arr.Length];
			System.Buffer.BlockCopy(tmp_arr, 0, data, 0, data.Length);
			restore(entities, System.Text.Encoding.ASCII.GetString(data).Split(new[] { '\n' }, System.StringSplitOptions.RemoveEmptyEntries));
		}

		public virtual void listRestoreFromMemoryAndApplyTransf(ACISPart part, int entities, ref System.Array tmp_arr, ref System.Array tmp1_arr, bool restoreAllAttributes, int options, bool removeRefinement)
		{
		}

		public virtual void listRestoreFromSABFileAndApplyTransf(ACISPart part, int entities, string fileName, ref System.Array tmp_arr, bool restoreAllAttributes, int options)
		{
		}

		public virtual void listSaveToFile(int entities, int color, string filename, int version, bool isText, bool saveAttributes, bool saveAutographs, int unitsCode, ACISPart part)
		{
			System.IO.File.WriteAllLines(filename, saved(entities, unitsCode));
		}

		public virtual System.Array listSaveToMemory(int entities, int unitsCode, bool saveAllAttributes, bool saveAutographs, ACISPart part)
		{
			byte[] data = System.Text.Encoding.ASCII.GetBytes(string.Join("\n", saved(entities, unitsCode)));
			sbyte[] result = new sbyte[data.Length];
			System.Buffer.BlockCopy(data, 0, result, 0, data.Length);
			return result;
		}

		public virtual int makeBodyCopiesAndCombine(ACISPart part, int hToolEntityList, ref System.Array bodyTransformMappingRef, ref System.Array pTransformBuf, ref System.Array guidArrayRef, int numTransforms, int options)
		{
			return 0;
		}

		public virtual int makeCuboid(double upperCornerX, double upperCornerY, double upperCornerZ, double lowerCornerX, double lowerCornerY, double lowerCornerZ)
		{
			return 0;
		}

		public virtual int makeEdgesWire(int edgeList, bool hasTransaction)
		{
			return 0;
		}

		/// <summary>A new edge handle; the stand-in keeps its three points, no curve.</summary>
		public virtual int makeEdgeThroughPoints(double startX, double startY, double startZ, double midX, double midY, double midZ, double endX, double endY, double endZ, bool hasTransaction)
		{
			int edge = Handles.newHandle();
			Bodies.points[edge] = new double[] { startX, startY, startZ, midX, midY, midZ, endX, endY, endZ };
			return edge;
		}

		public virtual int makeHelicalBody(ACISPart part, double axisPointX, double axisPointY, double axisPointZ, double axisVectorX, double axisVectorY, double axisVectorZ, bool handedness, bool reversed, int inputType, double height, double revolutions, int pitchType, double startPitch, double endPitch, double pitchRatio, double taperAngle, int startConditionType, double startTransitionAngle, double startFlatAngle, int endConditionType, double endTransitionAngle, double endFlatAngle, int planarBody, bool parallelOrientation, ref System.Array loopIdArray, ref System.Array curveIdArray)
		{
			return 0;
		}

		public virtual System.Array makeHelicalEdgeData(double axisPointX, double axisPointY, double axisPointZ, double axisVectorX, double axisVectorY, double axisVectorZ, double startPointX, double startPointY, double startPointZ, bool handedness, bool reversed, int inputType, double height, double revolutions, int pitchType, double startPitch, double endPitch, double pitchRatio, double taperAngle, int startConditionType, double startTransitionAngle, double startFlatAngle, int endConditionType, double endTransitionAngle, double endFlatAngle)
		{
			return new double[0];
		}

		public virtual object makeLumpsToIndividualSolids(int body)
		{
			return new int[0];
		}

		public virtual int makePlanarBody(ACISPart acisPart, ref System.Array asmSeqPointersRef, int y, bool unRegister, bool createTimeStamps)
		{
			List<int> faces = new List<int>();
			for (int i = 0; i < y; i++)
				faces.Add(Bodies.newEntity(Bodies.edges, new List<int>(listOf((int)asmSeqPointersRef.GetValue(i)))));
			return Bodies.newEntity(Bodies.faces, faces);
		}

		public virtual int makePlanarCompositeFace(int edgeList)
		{
			return 0;
		}

		public virtual int makePointWire(double x, double y, double z, bool hasTransaction)
		{
			return 0;
		}

		public virtual int makeThinWallPlanarBody(ACISPart part, int wire, double outsideOffset, double insideOffset, double normalX, double normalY, double normalZ, int gapType)
		{
			return 0;
		}

		public virtual object meshGetFaceData(int mesh)
		{
			return new int[0];
		}

		public virtual object meshGetNormalData(int mesh)
		{
			return new float[0];
		}

		public virtual object meshGetVertexData(int mesh)
		{
			return new float[0];
		}

		public virtual void moveFaces(ACISPart acisPart, System.Array objectArray, int faceCount, System.Array objectArray_1)
		{
		}

		public virtual int newEntityList()
		{
			int list = Handles.newHandle();
			lists[list] = new List<int>();
			return list;
		}

		public virtual IACISPart newPart(int workspaceID)
		{
			return new ACISPartClass();
		}

		public virtual int newSweepOptions()
		{
			return Handles.newHandle();
		}

		public virtual void offsetFaces(ACISPart acisPart, System.Array objectArray, int faceCount, double offset)
		{
		}

		public virtual void offsetFacesWithSheetBody(ACISPart part, System.Array handleToOffsetFace, int p2, double offset, ref int resultBodyHandle)
		{
		}

		public virtual System.Array offsetFigure(int entityList, double offset, int gapType, ref int gutsHandle)
		{
			return new double[0];
		}

		public virtual void optionsSetBoolType(int options, int p1)
		{
		}

		public virtual void optionsSetDraftAngle(int options, double radians)
		{
		}

		public virtual void optionsSetRigid(int options, bool isRigid)
		{
		}

		public virtual void optionsSetSweepToBody(int options, int toNextBody)
		{
		}

		public virtual void optionsSetToFace(int options, int toGeometryObject, double toGeometryOffset, ref System.Array doubleArray)
		{
		}

		public virtual void optionsSetToPlane(int options, double originX, double originY, double originZ, double normalX, double normalY, double normalZ, double toGeometryOffset, ref System.Array doubleArray)
		{
		}

		public virtual void optionsSetToSurfaceEquation(int options, int handle, double p2, ref System.Array s)
		{
		}

		public virtual void removeEntityList(int list, bool deleteEntities)
		{
			lists.Remove(list);
			cursors.Remove(list);
		}

		public virtual void removeFaces(ACISPart acisPart, System.Array objectArray, int faceCount)
		{
		}

		public virtual void removeSweepOptions(int options)
		{
		}

		public virtual void resetAutographTablesFromFile(string fileName, int workspaceID)
		{
		}

		public virtual void restoreAutographTablesFromFile(string fileName, int workspaceID)
		{
		}

		public virtual void setIgesReadOptions(bool readProcessFreeCurves, bool readProcessFreePoint, bool readProcessFreeSurface, bool readCopiousToMany, bool readScaleToMM, int readSplitDicontinousEdge, int readTrimCurvePreferences, int readPointsPerSpan, double readDicontinousToleranceAngle, bool readCopiousToStr, double readUserScale, bool readSplitSplineEdge, int readSpecifyResolution, double userResolution)
		{
		}

		public virtual void setIgesWriteOptions(bool writeMSBO, bool writeTrimSurfaceAsNurbs, bool writeForSolidWorks, bool writeBounded143Surface, bool writeForAutocad, bool writeForJAMA, int writeTrimCurvePreferences, int writeEndLineCharacter, bool writeWireAsCopious)
		{
		}

		public virtual int sheetThicken(ACISPart part, int surfaceBody, double dThickness, bool bBothSides, bool bReverse)
		{
			return 0;
		}

		public virtual int sweepAlongPath(ACISPart part, int planarBody, int path, int options, ref System.Array nloopIdArray, ref System.Array ncurveIdArray)
		{
			return 0;
		}

		public virtual int sweepAlongVector(ACISPart part, int planarBody, double vectorX, double vectorY, double vectorZ, int options, ref System.Array idArrayRef1, ref System.Array idArrayRef2)
		{
			return Bodies.sweep(planarBody, vectorX, vectorY, vectorZ);
		}

		public virtual int sweepAroundAxis(ACISPart part, int planarBody, double rootX, double rootY, double rootZ, double axisX, double axisY, double axisZ, double radians, ref System.Array nloopIdArray, ref System.Array ncurveIdArray)
		{
			return 0;
		}

		public virtual void taperEdgeFaces(ACISPart objectArray, int num1, int num2, double vectorX, double vectorY, double vectorZ, double radians)
		{
		}

		public virtual void taperFaces(ACISPart objectArray, int num1, double pointX, double pointY, double pointZ, double vectorX, double vectorY, double vectorZ, double radians)
		{
		}

		public virtual void terminate()
		{
		}

		public virtual int uniteBodies(int bodyContainer, ref System.Array transformVectorsRef)
		{
			return 0;
		}
	}
}
