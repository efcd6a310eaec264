// Stand-in for the DWG library's COM interop library (DWGUTILSLib), written for this project: a DWG drawing; each object added gets a new handle back, the dimension text and arrow sizes set on it are handed back, and no file is read or written, so reading finds no block or entity.
namespace DWGUTILSLib
{
	public class DWGDrawingClass : IDWGDrawing
	{
		private readonly DWGPlaceHolderClass modelSpace = new DWGPlaceHolderClass();
		private DwgProgressReporter progressReporter;
		private bool dimensionSizesSet;
		private double dimensionTextSize, dimensionArrowSize;

		public virtual IDWGPlaceHolder addAngularDimensionToBlock(DWGPlaceHolder pBlockHandle, DWGPlaceHolder dimensionLayerHandle, DWGPlaceHolder dimOverrideLineTypeHandle, int dimOverrideColor, double dimLnTypeScaleToApply, string dimText, int p6, double endPtOfStartAxisScaledU, double endPtOfStartAxisScaledV, double startPtScaledU, double startPtScaledV, double endPtOfEndAxisScaledU, double endPtOfEndAxisScaledV, double endPtScaledU, double endPtScaledV, double midPtScaledU, double midPtScaledV)
		{
			return new DWGPlaceHolderClass();
		}

		public virtual void addBSplineEntityToBlock(DWGPlaceHolder blockHandle, DWGPlaceHolder layerHandle, DWGPlaceHolder overrideLineTypeHandle, int overrideColorIndex, double lineTypeScale, int flag, int degree, System.Array knotVector, System.Array controlPoints, System.Array weights)
		{
		}

		public virtual void addCircleEntityToBlock(DWGPlaceHolder blockHandle, DWGPlaceHolder layerHandle, DWGPlaceHolder overrideLineTypeHandle, int overrideColorIndex, double lineTypeScale, double x, double y, double radius)
		{
		}

		public virtual void addCircularArcEntityToBlock(DWGPlaceHolder blockHandle, DWGPlaceHolder layerHandle, DWGPlaceHolder overrideLineTypeHandle, int overrideColorIndex, double lineTypeScale, double circularArcCenterX, double circularArcCenterY, double circularArcRadius, double @as, double ae)
		{
		}

		public virtual IDWGPlaceHolder addDiameterDimensionToBlock(DWGPlaceHolder pBlockHandle, DWGPlaceHolder layerHandle, DWGPlaceHolder overrideLineTypeHandle, int overrideColorIndex, double lineTypeScale, string fields, double p6, double dimensionPointWithScaleU, double dimensionPointWithScaleV, double addedOffsetPointU, double addedOffsetPointV, double midPointU, double midPointV, double p13)
		{
			return new DWGPlaceHolderClass();
		}

		public virtual void addEllipseEntityToBlock(DWGPlaceHolder blockHandle, DWGPlaceHolder layerHandle, DWGPlaceHolder overrideLineTypeHandle, int overrideColorIndex, double lineTypeScale, double x, double y, double xRadius, double yRadius, double minorOverMajor, double startAngle, double endAngle)
		{
		}

		public virtual void addHatchEntityToBlock(DWGPlaceHolder blockHandle, string szPatternName, int hatchingColor, int[] patternControllingData, double[] hatchSpacing, int[] hatchBoundaryPolyPointCount, double[] hatchPatternInformation, double[] loopDataByLoop)
		{
		}

		public virtual IDWGPlaceHolder addInsertEntityToBlock(DWGPlaceHolder blockHandle, DWGPlaceHolder layerHandle, DWGPlaceHolder overrideLineTypeHandle, int overrideColorIndex, double lineTypeScale, double offsetU, double offsetV, double xScale, double yScale, double rotationAngle)
		{
			return new DWGPlaceHolderClass();
		}

		public virtual IDWGPlaceHolder addLayer(string name, int colorIndex, bool isVisible, bool isDeletable, int weight, DWGPlaceHolder linePattern)
		{
			return new DWGPlaceHolderClass();
		}

		public virtual void addLineEntityToBlock(DWGPlaceHolder blockHandle, DWGPlaceHolder layerHandle, DWGPlaceHolder overrideLineTypeHandle, int overrideColorIndex, double lineTypeScale, double endPointU, double endPointV, double centerApproximationU, double centerApproximationV)
		{
		}

		public virtual IDWGPlaceHolder addLineType(string linePatternName, string name, double len, int cnt, double[] lengths)
		{
			return new DWGPlaceHolderClass();
		}

		public virtual IDWGPlaceHolder addLinearDimensionToBlock(DWGPlaceHolder pBlockHandle, DWGPlaceHolder layerHandle, DWGPlaceHolder overrideLineTypeHandle, int overrideColorIndex, double lineTypeScale, string fields, double p6, double dimensionPointWithScaleU, double dimensionPointWithScaleV, double addedOffsetPointU, double addedOffsetPointV, double midPointU, double midPointV)
		{
			return new DWGPlaceHolderClass();
		}

		public virtual void addMTextEntityToBlock(DWGPlaceHolder blockHandle, DWGPlaceHolder layerHandleToUse, DWGPlaceHolder overrideLineTypeHandle, int overrideColorIndex, double lineTypeScale, double xvalue, double yvalue, string mTextValue, double nominalTextHeight, double rotationAngleInRadians, int attach, int justify, double cos, double sin)
		{
		}

		public virtual IDWGPlaceHolder addOrdinateDimensionToBlock(DWGPlaceHolder pBlockHandle, DWGPlaceHolder layerHandle, DWGPlaceHolder overrideLineTypeHandle, int overrideColorIndex, double lineTypeScale, string fields, double textRotation, double endU, double endV, double textLocationU, double textLocationV, double startU, double startV)
		{
			return new DWGPlaceHolderClass();
		}

		public virtual void addPolyLineEntityToBlock(DWGPlaceHolder blockHandle, DWGPlaceHolder layerHandle, DWGPlaceHolder overrideLineTypeHandle, int overrideColorIndex, double lineTypeScale, double[] pointCoordinates)
		{
		}

		public virtual IDWGPlaceHolder addRadiusDimensionToBlock(DWGPlaceHolder pBlockHandle, DWGPlaceHolder layerHandle, DWGPlaceHolder overrideLineTypeHandle, int overrideColorIndex, double lineTypeScale, string fields, double p6, double centerWithOffsetPointU, double centerWithOffsetPointV, double dimensionPointWithScaleU, double dimensionPointWithScaleV, double midPointU, double midPointV, double p13)
		{
			return new DWGPlaceHolderClass();
		}

		public virtual void addSplineEntityToBlock(DWGPlaceHolder blockHandle, DWGPlaceHolder layerHandle, DWGPlaceHolder overrideLineTypeHandle, int overrideColorIndex, double lineTypeScale, System.Array sa)
		{
		}

		public virtual void closeDrawing()
		{
		}

		public virtual void getActiveVPortData(ref double viewportAngle, ref double viewX, ref double viewY, ref double viewZ)
		{
		}

		public virtual void getArcData(DWGPlaceHolder entityID, ref double c_x, ref double c_y, ref double c_z, ref double s_x, ref double s_y, ref double s_z, ref double e_x, ref double e_y, ref double e_z, ref double radius)
		{
		}

		public virtual void getAttributeData(DWGPlaceHolder entityID, ref double locX, ref double locY, ref bool isInvisible, ref bool isConstant, ref bool verify, ref bool isPreset, ref string tag, ref string value, ref double height, ref double addAlignLocX, ref double addAlignLocY, ref double extrusionX, ref bool hasAlignLoc, ref bool hasExtrusion, ref int horizJust, ref int vertJust, ref double rotAngle, ref double oblqueAngle)
		{
		}

		public virtual void getAttributeDefinitionData(DWGPlaceHolder entityID, ref double locX, ref double locY, ref bool isInvisible, ref bool isConstant, ref bool verify, ref bool isPreset, ref string tag, ref string prompt, ref string defaultValue, ref double height, ref double rotAngle, ref double oblqueAngle, ref double widthAdjust, ref bool textIsBackwards, ref bool textIsUpsideDown, ref int horizJust, ref int vertJust, ref double addAlignLocX, ref double addAlignLocY)
		{
		}

		public virtual void getBlockEntity(DWGPlaceHolder entityID, ref double insertX, ref double insertY, ref string blkName, ref string blkExternalRfIndex)
		{
		}

		public virtual IDWGPlaceHolder getBlockInstanceData(DWGPlaceHolder p0, ref bool hasAttributesFollow, ref double insertionPointX, ref double insertionPointY, ref double insertionPointZ, ref double scaleX, ref double scaleY, ref double scaleZ, ref double extrusionX, ref double extrusionY, ref double extrusionZ, ref double basePointX, ref double basePointY, ref double basePointZ, ref double rotation)
		{
			return null;
		}

		public virtual void getCircleData(DWGPlaceHolder entityID, ref double cenX, ref double cenY, ref double viewportRadius)
		{
		}

		public virtual void getDatabaseData(ref int db_version, ref int db_insunits, ref int db_measurement, ref double db_dimtxt, ref double db_dimasz, ref int db_codepage)
		{
			if (!dimensionSizesSet)
				return;
			db_dimtxt = dimensionTextSize;
			db_dimasz = dimensionArrowSize;
		}

		public virtual IDWGPlaceHolder getDimensionData(DWGPlaceHolder entityID, ref int dimType, ref double x, ref double y)
		{
			return null;
		}

		public virtual void getEllipseData(DWGPlaceHolder entityID, ref double pointX, ref double pointY, ref double pointZ, ref double centerX, ref double centerY, ref double centerZ, ref double semiMajorRadiusX, ref double semiMajorRadiusY, ref double semiMajorRadiusZ, ref double extrusionDirectionX, ref double extrusionDirectionY, ref double extrusionDirectionZ, ref double axisRatio, ref double beginningParam, ref double endingParam)
		{
		}

		public virtual IDWGPlaceHolder getEmptyDimensionBlock(DWGPlaceHolder dimensionEntityId)
		{
			return new DWGPlaceHolderClass();
		}

		public virtual IDWGPlaceHolder getEntityHeaderData(DWGPlaceHolder entityIDHolder, ref int dwgEntityType, ref double dwgEntityLineTypeHandle, ref int dwgEntityColor, ref int dwgEntityLineTypeScale, ref double dwgEntityThickness, ref double dwgEntityReactors, ref double dwgEntityXDICTHandle, ref double dwgEntityLineTypeScaleDbl, ref int dwgEntityLayerLinePatternHandle, ref int dwgEntityFlag, ref string dwgEntityLineType, ref int dwgEntityLayerColor, ref int dwgEntityLayerLockFlag, ref int dwgEntityLayerONOFFFlag, ref int dwgEntityLayerFreezeFlag, ref string dwgEntityLayer, ref string dwgEntityLayerLineType, ref int dwgEntityLayerPlotFlag)
		{
			return null;
		}

		public virtual object getEntityLineTypeData(DWGPlaceHolder entityIDHolder, string lineTypeToBeUsed)
		{
			return new double[0];
		}

		public virtual void getHatchInfo(DWGPlaceHolder entityID, ref string szPatternName, ref System.Array iHatchFlags, ref System.Array dHatchAngle, ref System.Array iNumLoops, ref System.Array dHatchScale, ref System.Array iNumPolyLoops, ref System.Array dBoundaryPlaneOriginX, ref System.Array dHatchDataAndExtensions)
		{
		}

		public virtual System.Array getLeaderData(DWGPlaceHolder p0, ref int pathType, ref double pointList)
		{
			return new double[0];
		}

		public virtual System.Array getLightWeightPolyLineVertexPoints(DWGPlaceHolder p0, ref bool isClosed)
		{
			return new double[0];
		}

		public virtual void getLineData(DWGPlaceHolder entityID, ref double startX, ref double startY, ref double startZ, ref double endX, ref double endY, ref double endZ)
		{
		}

		public virtual string getMTextData(DWGPlaceHolder entityID, ref double longitude, ref double latitude, ref double elevation, ref double height, ref int attachment, ref double width, ref double textAngle, ref bool hasFormatting, ref double directionX, ref double directionY, ref double directionZ)
		{
			return string.Empty;
		}

		public virtual IDWGPlaceHolder getModelSpaceObjHandle()
		{
			return modelSpace;
		}

		public virtual IDWGPlaceHolder getNextBlockHeader(ref string paperSpaceName, ref bool isPaperSpace, ref bool hasMoreBlocks)
		{
			hasMoreBlocks = false;
			return null;
		}

		public virtual void getPointData(DWGPlaceHolder entityID, ref double xCoord, ref double yCoord, ref double zCoord, ref double extent)
		{
		}

		public virtual void getPolyLineData(DWGPlaceHolder entityID, ref bool polyClosed)
		{
		}

		public virtual void getPolylineVertex(DWGPlaceHolder placeHolder, ref double vertX, ref double vertY, ref double vertZ, ref bool isPolyPoint, ref bool has3DPt)
		{
		}

		public virtual IDWGPlaceHolder getShapeData(DWGPlaceHolder entityID, ref double longitude, ref double latitude, ref double elevation, ref double scale, ref double angle, ref double obliqueAngle, ref int shapeNumber)
		{
			return null;
		}

		public virtual void getSolidData(DWGPlaceHolder entityID, ref double x0, ref double y0, ref double z0, ref double x1, ref double y1, ref double z1, ref double x2, ref double y2, ref double z2, ref double x3, ref double y3, ref double z3)
		{
		}

		public virtual void getSplineData(DWGPlaceHolder entityID, ref int degree, ref int flags, ref System.Array ctlPointArray, ref System.Array knotArray, ref System.Array weightArray, ref double knotTolerance, ref double controlPointTolerance, ref System.Array fitPointArray, ref double fitTolerance, ref double startTangentX, ref double startTangentY, ref double startTangentZ, ref double endTangentX, ref double endTangentY, ref double endTangentZ)
		{
		}

		public virtual string getTextData(DWGPlaceHolder entityID, ref double x, ref double y, ref double z, ref double height, ref double width, ref double rotAngle)
		{
			return string.Empty;
		}

		public virtual void getToleranceData(DWGPlaceHolder entityID, ref double locX, ref double locY, ref double locZ, ref double normX, ref double normY, ref double normZ, ref string tolString, ref double height)
		{
		}

		public virtual void getViewPortData(DWGPlaceHolder entityID, ref int id, ref double height, ref double viewHeight, ref double xCenter, ref double yCenter, ref double viewCenterX, ref double viewCenterY, ref double viewTwist, ref double vDirX, ref double vDirY, ref double vDirZ, ref double viewPosX, ref double viewPosY, ref double viewPosZ, ref bool isOn, ref System.Array frozenLayerList)
		{
		}

		public virtual void newFile(bool isMetric)
		{
		}

		public virtual void openDrawing(string fileName)
		{
		}

		public virtual void saveFile(string fileName, int fileType, int version)
		{
		}

		public virtual void setDatabaseData(int angleUnit, int linearUnit, int dwUnit, double dimTxtSize, double dimArrowSize)
		{
			dimensionSizesSet = true;
			dimensionTextSize = dimTxtSize;
			dimensionArrowSize = dimArrowSize;
		}

		public virtual void setDimensionStyle(DWGPlaceHolder pDimensionId, bool plusMinusTol, bool limitTol, double lowerTol, double upperTol, int precision, int unused, bool firstDimLineSuppressed, bool secondDimLineSuppressed, bool firstExtLineSuppressed, bool secondExtLineSuppressed, bool separateArrows, bool resetTextToHome, double extLineOffset, string fontName, double fontSize)
		{
		}

		public virtual void setProgressReporter(DwgProgressReporter dWGProgressReporter)
		{
			progressReporter = dWGProgressReporter;
		}

		public virtual IDwgEntityIterator startAttributeGet(DWGPlaceHolder entityID)
		{
			return new DwgEntityIteratorClass();
		}

		public virtual void startBlockHeaderGet()
		{
		}

		public virtual IDwgEntityIterator startEntityGet(DWGPlaceHolder spaceBlockID)
		{
			return new DwgEntityIteratorClass();
		}

		public virtual IDwgEntityIterator startPolylineVertexGet(DWGPlaceHolder entityID)
		{
			return new DwgEntityIteratorClass();
		}
	}
}
