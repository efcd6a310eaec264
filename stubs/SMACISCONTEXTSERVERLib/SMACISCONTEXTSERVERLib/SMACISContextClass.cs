// Stand-in for the sheet-metal ACIS context server's COM interop library (SMACISCONTEXTSERVERLib), written for this project: the sheet-metal context; sheet-metal attributes are kept per entity, the geometry calls make no tool body (handle 0) and find no bend.
using System.Collections.Generic;

namespace SMACISCONTEXTSERVERLib
{
	public class SMACISContextClass : ISMACISContext
	{
		private readonly Dictionary<int, string> persistantAttributes = new Dictionary<int, string>();

		public virtual void GetCoolLineEndPts(int hEdge, int nBendAlignment, double dblBendAngle, double dblBendRadius, double dblThickness, bool bUseUnFoldLength, double dblKfactor, double dblUnFoldLength, bool bIsMatchTaper, bool bIsTrimSideBends, bool bIsCoolPoint, out double startPointX, out double startPointY, out double startPointZ, out double endPointX, out double endPointY, out double endPointZ)
		{
			startPointX = default(double);
			startPointY = default(double);
			startPointZ = default(double);
			endPointX = default(double);
			endPointY = default(double);
			endPointZ = default(double);
		}

		public virtual bool GetSMFaceIDs(int face, ref int pThisFaceID, ref int pOtherFaceID)
		{
			return false;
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
			coolStartX = default(double);
			coolStartY = default(double);
			coolStartZ = default(double);
			coolEndX = default(double);
			coolEndY = default(double);
			coolEndZ = default(double);
			skEndStartX = default(double);
			skEndStartY = default(double);
			skEndStartZ = default(double);
			skEndEndX = default(double);
			skEndEndY = default(double);
			skEndEndZ = default(double);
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
			return 0;
		}

		public virtual int createLoftedFlangeBody(ACISUTILSLib.ACISPart part, int profile1, int profile2, double thickness, bool bReverse, double kFactor)
		{
			return 0;
		}

		public virtual int createTabToolBody(ACISUTILSLib.ACISPart part, int planarBody, double vectorX, double vectorY, double vectorZ)
		{
			return 0;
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
			return 0;
		}
	}
}
