// Stand-in for the sheet-metal ACIS context server's COM interop library (SMACISCONTEXTSERVERLib), written for this project: the sheet-metal context that makes tool bodies, unbends and flattens bodies and answers bend queries.
namespace SMACISCONTEXTSERVERLib
{
	public interface ISMACISContext
	{
		void GetCoolLineEndPts(int hEdge, int nBendAlignment, double dblBendAngle, double dblBendRadius, double dblThickness, bool bUseUnFoldLength, double dblKfactor, double dblUnFoldLength, bool bIsMatchTaper, bool bIsTrimSideBends, bool bIsCoolPoint, out double startPointX, out double startPointY, out double startPointZ, out double endPointX, out double endPointY, out double endPointZ);
		bool GetSMFaceIDs(int face, ref int pThisFaceID, ref int pOtherFaceID);
		void bodyFlatten(ACISUTILSLib.ACISPart part, int body, double sheetThickness, ref int failedBendingFace);
		void bodyRebend(ACISUTILSLib.ACISPart part, ref System.Array objectArray, double sheetThickness, int body, int faceCount);
		void bodyUnbend(ACISUTILSLib.ACISPart part, double sheetThickness, int fixedFace, ref System.Array objectArray1, int faceCount);
		void computeCoolPointsAndEndPoints(int hEdgeForFlange, double dThickness, double dLegLength, int nLengthType, double dBendRadius, double dBendAngle, int bendAlignmentType, bool bReversed, bool bMatchTaper, bool bUseUnfoldLength, double dKFactor, double dUnfoldLength, int bendReliefType, double dBendReliefDepth, double dBendReliefWidth, bool bTrimSidebends, out double coolStartX, out double coolStartY, out double coolStartZ, out double coolEndX, out double coolEndY, out double coolEndZ, out double skEndStartX, out double skEndStartY, out double skEndStartZ, out double skEndEndX, out double skEndEndY, out double skEndEndZ, bool isFlangePreV91);
		int createCornerSeamToolBody(ACISUTILSLib.ACISPart part, int seamEdge, int nJointType);
		int createDimpleOrDrawnCutoutToolBody(ACISUTILSLib.ACISPart part, int baseBody, int sketchFaceHandle, int planarBody, double sheetThickness, double depth, double draftAngle, int alignOption, bool cutoutMaterial, bool includeRounding, double dieRadius, double punchRadius, bool roundProfileCorners, double profileCornerRadius, ref ACISUTILSLib.SpecialBooleanContext nBooleanConext);
		int createFlangeToolBody(ACISUTILSLib.ACISPart part, int edgeForFlange, int sketchWireBody, double thickness, double legLength, double bendRadius, double bendAngle, int bendAlignmentType, bool reversed, bool matchTaper, bool useUnfoldLength, double kFactor, double unfoldLength, int bendReliefType, double bendReliefDepth, double bendReliefWidth, bool trimSideBends, ref ACISUTILSLib.SpecialBooleanContext nBooleanConext);
		int createLoftedFlangeBody(ACISUTILSLib.ACISPart part, int profile1, int profile2, double thickness, bool bReverse, double kFactor);
		int createTabToolBody(ACISUTILSLib.ACISPart part, int planarBody, double vectorX, double vectorY, double vectorZ);
		void getAllUniqueBendFaces(int body, int tc);
		void getBendCenterLine(int face, ref double startX, ref double startY, ref double startZ, ref double endX, ref double endY, ref double endZ);
		void getCongruentBendFaces(int face, int topologyContainer);
		string entityGetPersistantAttributes(int entity);
		void entitySetPersistantAttributes(int entity, string newAttrString);
		int getThicknessEdgesFromFace(int face);
		bool isSMBendFace(int face, ref bool unbent);
		int isSMLayerFace(int face);
	}
}
