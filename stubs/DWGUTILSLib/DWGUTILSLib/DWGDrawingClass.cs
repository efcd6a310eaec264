// Stand-in for the DWG library's COM interop library (DWGUTILSLib), written for this project: a DWG drawing; each object added gets a new handle back and is kept (layers, line types, and the entities of each block), the units and the dimension text and arrow sizes set on it are its header and are handed back, and saveFile writes what it keeps as an ASCII DXF file (for the DWG file type too: the binary DWG format is not written here), model space as ENTITIES, other blocks as BLOCKS (a dimension or insert names its block). openDrawing reads such a file back (any other file is refused, as the library refuses a file it cannot read): its header, layers, blocks and entities, of which lines, circles, arcs, multiline texts, light polylines, dimensions and inserts give their data back; entity types are the library's codes (IDWGConstants' AD_ENT_ values).
namespace DWGUTILSLib
{
	public class DWGDrawingClass : IDWGDrawing
	{
		private readonly DWGPlaceHolderClass modelSpace = new DWGPlaceHolderClass();
		private DwgProgressReporter progressReporter;
		private bool headerSet;
		private double dimensionTextSize, dimensionArrowSize;
		/// <summary>The header's $AUNITS, $INSUNITS (0 unitless, 1 inches, 2 feet, 4 mm, 5 cm, 6 m) and $MEASUREMENT (0 English, 1 metric).</summary>
		private int angleUnits, insertionUnits, measurement;
		private readonly System.Collections.Generic.Dictionary<IDWGPlaceHolder, string> names = new System.Collections.Generic.Dictionary<IDWGPlaceHolder, string>();
		private readonly System.Collections.Generic.List<IDWGPlaceHolder> blocks = new System.Collections.Generic.List<IDWGPlaceHolder>();
		private readonly System.Collections.Generic.Dictionary<IDWGPlaceHolder, System.Collections.Generic.List<Entity>> entities = new System.Collections.Generic.Dictionary<IDWGPlaceHolder, System.Collections.Generic.List<Entity>>();
		private readonly System.Collections.Generic.List<Entity> layers = new System.Collections.Generic.List<Entity>();
		private readonly System.Collections.Generic.List<Entity> lineTypes = new System.Collections.Generic.List<Entity>();
		private int nextBlockHeader;
		private static readonly string[] entityTypeNames = { "LINE", "CIRCLE", "ELLIPSE", "SPLINE", "ARC", "INSERT", "DIMENSION", "MTEXT", "LWPOLYLINE", "HATCH" };
		private static readonly int[] entityTypes = { 1, 3, 5, 6, 8, 14, 23, 28, 10001, 10002 };

		/// <summary>A layer or an entity: its DXF type and its group codes and values, its handle too.</summary>
		private sealed class Entity : DWGPlaceHolderClass
		{
			public readonly string type;
			public readonly System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, string>> groups = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, string>>();

			public Entity(string type)
			{
				this.type = type;
			}

			public void add(int code, object value)
			{
				groups.Add(new System.Collections.Generic.KeyValuePair<int, string>(code, System.Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture)));
			}

			/// <summary>The value of the code's first group (the nth of them for the light polyline's points), null without one.</summary>
			public string text(int code, int nth = 0)
			{
				foreach (System.Collections.Generic.KeyValuePair<int, string> g in groups)
					if (g.Key == code && nth-- == 0)
						return g.Value;
				return null;
			}

			public double number(int code, int nth = 0)
			{
				string value = text(code, nth);
				return value == null ? 0 : double.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
			}
		}

		/// <summary>Keeps an entity of the block as DXF group codes and values (code, value, code, value ...).</summary>
		private Entity keep(DWGPlaceHolder block, DWGPlaceHolder layer, int color, string type, params object[] groups)
		{
			Entity entity = new Entity(type);
			string layerName;
			entity.add(8, layer != null && names.TryGetValue(layer, out layerName) ? layerName : "0");
			if (color >= 0)
				entity.add(62, color);
			for (int i = 0; i + 1 < groups.Length; i += 2)
				entity.add((int) groups[i], groups[i + 1]);
			entitiesOf((IDWGPlaceHolder) block ?? modelSpace).Add(entity);
			return entity;
		}

		private System.Collections.Generic.List<Entity> entitiesOf(IDWGPlaceHolder block)
		{
			System.Collections.Generic.List<Entity> list;
			if (!entities.TryGetValue(block, out list))
				entities[block] = list = new System.Collections.Generic.List<Entity>();
			return list;
		}

		/// <summary>A new block, named as DXF names an anonymous one.</summary>
		private IDWGPlaceHolder newBlock(string name)
		{
			IDWGPlaceHolder block = new DWGPlaceHolderClass();
			names[block] = name ?? "*U" + (blocks.Count + 1);
			blocks.Add(block);
			return block;
		}

		private IDWGPlaceHolder blockNamed(string name)
		{
			return blocks.Find(block => names[block] == name);
		}

		private static void write(System.Text.StringBuilder text, Entity entity)
		{
			group(text, 0, entity.type);
			foreach (System.Collections.Generic.KeyValuePair<int, string> g in entity.groups)
				group(text, g.Key, g.Value);
		}

		private static void group(System.Text.StringBuilder text, int code, object value)
		{
			text.Append(code).Append('\n').Append(System.Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture)).Append('\n');
		}

		private static double degrees(double radians)
		{
			return radians * 180 / System.Math.PI;
		}

		public virtual IDWGPlaceHolder addAngularDimensionToBlock(DWGPlaceHolder pBlockHandle, DWGPlaceHolder dimensionLayerHandle, DWGPlaceHolder dimOverrideLineTypeHandle, int dimOverrideColor, double dimLnTypeScaleToApply, string dimText, int p6, double endPtOfStartAxisScaledU, double endPtOfStartAxisScaledV, double startPtScaledU, double startPtScaledV, double endPtOfEndAxisScaledU, double endPtOfEndAxisScaledV, double endPtScaledU, double endPtScaledV, double midPtScaledU, double midPtScaledV)
		{
			return keep(pBlockHandle, dimensionLayerHandle, dimOverrideColor, "DIMENSION", 70, 2, 1, dimText, 13, endPtOfStartAxisScaledU, 23, endPtOfStartAxisScaledV, 14, startPtScaledU, 24, startPtScaledV, 15, endPtOfEndAxisScaledU, 25, endPtOfEndAxisScaledV, 16, endPtScaledU, 26, endPtScaledV, 11, midPtScaledU, 21, midPtScaledV);
		}

		public virtual void addBSplineEntityToBlock(DWGPlaceHolder blockHandle, DWGPlaceHolder layerHandle, DWGPlaceHolder overrideLineTypeHandle, int overrideColorIndex, double lineTypeScale, int flag, int degree, System.Array knotVector, System.Array controlPoints, System.Array weights)
		{
			keep(blockHandle, layerHandle, overrideColorIndex, "SPLINE", 70, flag, 71, degree, 72, knotVector.Length, 73, controlPoints.Length / 2);
		}

		public virtual void addCircleEntityToBlock(DWGPlaceHolder blockHandle, DWGPlaceHolder layerHandle, DWGPlaceHolder overrideLineTypeHandle, int overrideColorIndex, double lineTypeScale, double x, double y, double radius)
		{
			keep(blockHandle, layerHandle, overrideColorIndex, "CIRCLE", 10, x, 20, y, 40, radius);
		}

		public virtual void addCircularArcEntityToBlock(DWGPlaceHolder blockHandle, DWGPlaceHolder layerHandle, DWGPlaceHolder overrideLineTypeHandle, int overrideColorIndex, double lineTypeScale, double circularArcCenterX, double circularArcCenterY, double circularArcRadius, double @as, double ae)
		{
			keep(blockHandle, layerHandle, overrideColorIndex, "ARC", 10, circularArcCenterX, 20, circularArcCenterY, 40, circularArcRadius, 50, degrees(@as), 51, degrees(ae));
		}

		public virtual IDWGPlaceHolder addDiameterDimensionToBlock(DWGPlaceHolder pBlockHandle, DWGPlaceHolder layerHandle, DWGPlaceHolder overrideLineTypeHandle, int overrideColorIndex, double lineTypeScale, string fields, double p6, double dimensionPointWithScaleU, double dimensionPointWithScaleV, double addedOffsetPointU, double addedOffsetPointV, double midPointU, double midPointV, double p13)
		{
			return keep(pBlockHandle, layerHandle, overrideColorIndex, "DIMENSION", 70, 3, 1, fields, 10, dimensionPointWithScaleU, 20, dimensionPointWithScaleV, 15, addedOffsetPointU, 25, addedOffsetPointV, 11, midPointU, 21, midPointV);
		}

		public virtual void addEllipseEntityToBlock(DWGPlaceHolder blockHandle, DWGPlaceHolder layerHandle, DWGPlaceHolder overrideLineTypeHandle, int overrideColorIndex, double lineTypeScale, double x, double y, double xRadius, double yRadius, double minorOverMajor, double startAngle, double endAngle)
		{
			keep(blockHandle, layerHandle, overrideColorIndex, "ELLIPSE", 10, x, 20, y, 11, xRadius, 21, 0.0, 40, minorOverMajor, 41, startAngle, 42, endAngle);
		}

		public virtual void addHatchEntityToBlock(DWGPlaceHolder blockHandle, string szPatternName, int hatchingColor, int[] patternControllingData, double[] hatchSpacing, int[] hatchBoundaryPolyPointCount, double[] hatchPatternInformation, double[] loopDataByLoop)
		{
			keep(blockHandle, null, hatchingColor, "HATCH", 2, szPatternName, 91, hatchBoundaryPolyPointCount.Length);
		}

		public virtual IDWGPlaceHolder addInsertEntityToBlock(DWGPlaceHolder blockHandle, DWGPlaceHolder layerHandle, DWGPlaceHolder overrideLineTypeHandle, int overrideColorIndex, double lineTypeScale, double offsetU, double offsetV, double xScale, double yScale, double rotationAngle)
		{
			IDWGPlaceHolder block = newBlock(null);
			keep(blockHandle, layerHandle, overrideColorIndex, "INSERT", 2, names[block], 10, offsetU, 20, offsetV, 41, xScale, 42, yScale, 50, degrees(rotationAngle));
			return block;
		}

		public virtual IDWGPlaceHolder addLayer(string name, int colorIndex, bool isVisible, bool isDeletable, int weight, DWGPlaceHolder linePattern)
		{
			Entity layer = new Entity("LAYER");
			names[layer] = name;
			layer.add(2, name);
			layer.add(70, 0);
			layer.add(62, isVisible ? colorIndex : -colorIndex);
			layer.add(6, linePattern != null && names.ContainsKey(linePattern) ? names[linePattern] : "CONTINUOUS");
			layers.Add(layer);
			return layer;
		}

		public virtual void addLineEntityToBlock(DWGPlaceHolder blockHandle, DWGPlaceHolder layerHandle, DWGPlaceHolder overrideLineTypeHandle, int overrideColorIndex, double lineTypeScale, double endPointU, double endPointV, double centerApproximationU, double centerApproximationV)
		{
			keep(blockHandle, layerHandle, overrideColorIndex, "LINE", 10, endPointU, 20, endPointV, 11, centerApproximationU, 21, centerApproximationV);
		}

		/// <summary>A line type as DXF's LTYPE: its name, description, total length and its dash lengths.</summary>
		public virtual IDWGPlaceHolder addLineType(string linePatternName, string name, double len, int cnt, double[] lengths)
		{
			Entity lineType = new Entity("LTYPE");
			names[lineType] = linePatternName;
			lineType.add(2, linePatternName);
			lineType.add(70, 0);
			lineType.add(3, name);
			lineType.add(72, 65);
			lineType.add(73, cnt);
			lineType.add(40, len);
			for (int i = 0; i < cnt; i++)
				lineType.add(49, lengths[i]);
			lineTypes.Add(lineType);
			return lineType;
		}

		public virtual IDWGPlaceHolder addLinearDimensionToBlock(DWGPlaceHolder pBlockHandle, DWGPlaceHolder layerHandle, DWGPlaceHolder overrideLineTypeHandle, int overrideColorIndex, double lineTypeScale, string fields, double p6, double dimensionPointWithScaleU, double dimensionPointWithScaleV, double addedOffsetPointU, double addedOffsetPointV, double midPointU, double midPointV)
		{
			return keep(pBlockHandle, layerHandle, overrideColorIndex, "DIMENSION", 70, 0, 1, fields, 13, dimensionPointWithScaleU, 23, dimensionPointWithScaleV, 14, addedOffsetPointU, 24, addedOffsetPointV, 11, midPointU, 21, midPointV);
		}

		public virtual void addMTextEntityToBlock(DWGPlaceHolder blockHandle, DWGPlaceHolder layerHandleToUse, DWGPlaceHolder overrideLineTypeHandle, int overrideColorIndex, double lineTypeScale, double xvalue, double yvalue, string mTextValue, double nominalTextHeight, double rotationAngleInRadians, int attach, int justify, double cos, double sin)
		{
			keep(blockHandle, layerHandleToUse, overrideColorIndex, "MTEXT", 10, xvalue, 20, yvalue, 40, nominalTextHeight, 71, attach, 72, justify, 1, mTextValue, 50, degrees(rotationAngleInRadians));
		}

		public virtual IDWGPlaceHolder addOrdinateDimensionToBlock(DWGPlaceHolder pBlockHandle, DWGPlaceHolder layerHandle, DWGPlaceHolder overrideLineTypeHandle, int overrideColorIndex, double lineTypeScale, string fields, double textRotation, double endU, double endV, double textLocationU, double textLocationV, double startU, double startV)
		{
			return keep(pBlockHandle, layerHandle, overrideColorIndex, "DIMENSION", 70, 6, 1, fields, 13, startU, 23, startV, 14, endU, 24, endV, 11, textLocationU, 21, textLocationV);
		}

		public virtual void addPolyLineEntityToBlock(DWGPlaceHolder blockHandle, DWGPlaceHolder layerHandle, DWGPlaceHolder overrideLineTypeHandle, int overrideColorIndex, double lineTypeScale, double[] pointCoordinates)
		{
			object[] groups = new object[2 + 2 * pointCoordinates.Length];
			groups[0] = 90;
			groups[1] = pointCoordinates.Length / 2;
			for (int i = 0; i < pointCoordinates.Length; i++)
			{
				groups[2 + 2 * i] = i % 2 == 0 ? 10 : 20;
				groups[3 + 2 * i] = pointCoordinates[i];
			}
			keep(blockHandle, layerHandle, overrideColorIndex, "LWPOLYLINE", groups);
		}

		public virtual IDWGPlaceHolder addRadiusDimensionToBlock(DWGPlaceHolder pBlockHandle, DWGPlaceHolder layerHandle, DWGPlaceHolder overrideLineTypeHandle, int overrideColorIndex, double lineTypeScale, string fields, double p6, double centerWithOffsetPointU, double centerWithOffsetPointV, double dimensionPointWithScaleU, double dimensionPointWithScaleV, double midPointU, double midPointV, double p13)
		{
			return keep(pBlockHandle, layerHandle, overrideColorIndex, "DIMENSION", 70, 4, 1, fields, 10, centerWithOffsetPointU, 20, centerWithOffsetPointV, 15, dimensionPointWithScaleU, 25, dimensionPointWithScaleV, 11, midPointU, 21, midPointV);
		}

		public virtual void addSplineEntityToBlock(DWGPlaceHolder blockHandle, DWGPlaceHolder layerHandle, DWGPlaceHolder overrideLineTypeHandle, int overrideColorIndex, double lineTypeScale, System.Array sa)
		{
			keep(blockHandle, layerHandle, overrideColorIndex, "SPLINE", 73, sa.Length / 2);
		}

		public virtual void closeDrawing()
		{
		}

		public virtual void getActiveVPortData(ref double viewportAngle, ref double viewX, ref double viewY, ref double viewZ)
		{
		}

		public virtual void getArcData(DWGPlaceHolder entityID, ref double c_x, ref double c_y, ref double c_z, ref double s_x, ref double s_y, ref double s_z, ref double e_x, ref double e_y, ref double e_z, ref double radius)
		{
			Entity arc = (Entity) entityID;
			c_x = arc.number(10);
			c_y = arc.number(20);
			radius = arc.number(40);
			double start = arc.number(50) * System.Math.PI / 180, end = arc.number(51) * System.Math.PI / 180;
			s_x = c_x + radius * System.Math.Cos(start);
			s_y = c_y + radius * System.Math.Sin(start);
			e_x = c_x + radius * System.Math.Cos(end);
			e_y = c_y + radius * System.Math.Sin(end);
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
			Entity insert = (Entity) p0;
			insertionPointX = insert.number(10);
			insertionPointY = insert.number(20);
			scaleX = insert.number(41);
			scaleY = insert.number(42);
			scaleZ = 1;
			extrusionZ = 1;
			rotation = insert.number(50) * System.Math.PI / 180;
			return blockNamed(insert.text(2));
		}

		public virtual void getCircleData(DWGPlaceHolder entityID, ref double cenX, ref double cenY, ref double viewportRadius)
		{
			Entity circle = (Entity) entityID;
			cenX = circle.number(10);
			cenY = circle.number(20);
			viewportRadius = circle.number(40);
		}

		public virtual void getDatabaseData(ref int db_version, ref int db_insunits, ref int db_measurement, ref double db_dimtxt, ref double db_dimasz, ref int db_codepage)
		{
			if (!headerSet)
				return;
			db_insunits = insertionUnits;
			db_measurement = measurement;
			db_dimtxt = dimensionTextSize;
			db_dimasz = dimensionArrowSize;
		}

		/// <summary>The dimension's type and its block, whose insertion point (DXF 12/22) is the origin: the block holds the dimension where it stands.</summary>
		public virtual IDWGPlaceHolder getDimensionData(DWGPlaceHolder entityID, ref int dimType, ref double x, ref double y)
		{
			Entity dimension = (Entity) entityID;
			dimType = (int) dimension.number(70);
			return blockNamed(dimension.text(2));
		}

		public virtual void getEllipseData(DWGPlaceHolder entityID, ref double pointX, ref double pointY, ref double pointZ, ref double centerX, ref double centerY, ref double centerZ, ref double semiMajorRadiusX, ref double semiMajorRadiusY, ref double semiMajorRadiusZ, ref double extrusionDirectionX, ref double extrusionDirectionY, ref double extrusionDirectionZ, ref double axisRatio, ref double beginningParam, ref double endingParam)
		{
		}

		public virtual IDWGPlaceHolder getEmptyDimensionBlock(DWGPlaceHolder dimensionEntityId)
		{
			IDWGPlaceHolder block = newBlock(null);
			((Entity) dimensionEntityId).add(2, names[block]);
			return block;
		}

		/// <summary>
		/// The entity's type, colour (256, by layer, where it has none) and layer, with the layer's colour, on/off
		/// flag and line type; line type and weight are by layer, the layer's weight standard (-3), no extrusion.
		/// </summary>
		public virtual IDWGPlaceHolder getEntityHeaderData(DWGPlaceHolder entityIDHolder, ref int dwgEntityType, ref double dwgEntityLineTypeHandle, ref int dwgEntityColor, ref int dwgEntityLineTypeScale, ref double dwgEntityThickness, ref double dwgEntityReactors, ref double dwgEntityXDICTHandle, ref double dwgEntityLineTypeScaleDbl, ref int dwgEntityLayerLinePatternHandle, ref int dwgEntityFlag, ref string dwgEntityLineType, ref int dwgEntityLayerColor, ref int dwgEntityLayerLockFlag, ref int dwgEntityLayerONOFFFlag, ref int dwgEntityLayerFreezeFlag, ref string dwgEntityLayer, ref string dwgEntityLayerLineType, ref int dwgEntityLayerPlotFlag)
		{
			Entity entity = (Entity) entityIDHolder;
			int type = System.Array.IndexOf(entityTypeNames, entity.type);
			dwgEntityType = type < 0 ? -1 : entityTypes[type];
			dwgEntityColor = entity.text(62) == null ? 256 : (int) entity.number(62);
			dwgEntityLineTypeScaleDbl = 1;
			dwgEntityFlag = -1;
			dwgEntityLineType = "BYLAYER";
			string layerName = dwgEntityLayer = entity.text(8);
			Entity layer = layers.Find(l => l.text(2) == layerName);
			int layerColor = layer == null ? 7 : (int) layer.number(62);
			dwgEntityLayerColor = System.Math.Abs(layerColor);
			dwgEntityLayerONOFFFlag = layerColor < 0 ? 0 : 1;
			dwgEntityLayerLineType = layer == null ? "CONTINUOUS" : layer.text(6);
			dwgEntityLayerPlotFlag = -3;
			return entity;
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

		/// <summary>Six numbers a vertex: x, y, z, bulge, start and end width (straight, no width here).</summary>
		public virtual System.Array getLightWeightPolyLineVertexPoints(DWGPlaceHolder p0, ref bool isClosed)
		{
			Entity polyline = (Entity) p0;
			double[] vertices = new double[6 * (int) polyline.number(90)];
			for (int i = 0; i < vertices.Length; i += 6)
			{
				vertices[i] = polyline.number(10, i / 6);
				vertices[i + 1] = polyline.number(20, i / 6);
			}
			return vertices;
		}

		public virtual void getLineData(DWGPlaceHolder entityID, ref double startX, ref double startY, ref double startZ, ref double endX, ref double endY, ref double endZ)
		{
			Entity line = (Entity) entityID;
			startX = line.number(10);
			startY = line.number(20);
			endX = line.number(11);
			endY = line.number(21);
		}

		public virtual string getMTextData(DWGPlaceHolder entityID, ref double longitude, ref double latitude, ref double elevation, ref double height, ref int attachment, ref double width, ref double textAngle, ref bool hasFormatting, ref double directionX, ref double directionY, ref double directionZ)
		{
			Entity text = (Entity) entityID;
			longitude = text.number(10);
			latitude = text.number(20);
			height = text.number(40);
			attachment = (int) text.number(71);
			textAngle = text.number(50) * System.Math.PI / 180;
			directionX = System.Math.Cos(textAngle);
			directionY = System.Math.Sin(textAngle);
			hasFormatting = text.text(1).IndexOf('\\') >= 0;
			return text.text(1);
		}

		public virtual IDWGPlaceHolder getModelSpaceObjHandle()
		{
			return modelSpace;
		}

		/// <summary>The blocks in their order; none is a paper space (no layout is written here).</summary>
		public virtual IDWGPlaceHolder getNextBlockHeader(ref string paperSpaceName, ref bool isPaperSpace, ref bool hasMoreBlocks)
		{
			IDWGPlaceHolder block = nextBlockHeader < blocks.Count ? blocks[nextBlockHeader++] : null;
			paperSpaceName = block == null ? null : names[block];
			isPaperSpace = false;
			hasMoreBlocks = nextBlockHeader < blocks.Count;
			return block;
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
			measurement = isMetric ? 1 : 0;
		}

		/// <summary>The number that follows the header variable's name (group 9), 0 without one.</summary>
		private static double headerValue(Entity header, string variable)
		{
			int at = header.groups.FindIndex(g => g.Key == 9 && g.Value == variable);
			return at < 0 || at + 1 == header.groups.Count ? 0 : double.Parse(header.groups[at + 1].Value, System.Globalization.CultureInfo.InvariantCulture);
		}

		/// <summary>Reads a file as saveFile writes it: pairs of lines (group code, value) from the first section to EOF.</summary>
		public virtual void openDrawing(string fileName)
		{
			string[] lines = System.IO.File.ReadAllLines(fileName);
			System.Collections.Generic.List<Entity> records = new System.Collections.Generic.List<Entity>();
			int i = 0, code;
			for (; i + 1 < lines.Length && int.TryParse(lines[i], out code) && (code == 0 || records.Count > 0); i += 2)
			{
				if (code == 0)
					records.Add(new Entity(lines[i + 1]));
				else
					records[records.Count - 1].add(code, lines[i + 1]);
			}
			if (i < lines.Length || records.Count == 0 || records[0].type != "SECTION" || records[records.Count - 1].type != "EOF")
				throw new System.Runtime.InteropServices.COMException("Cannot read the drawing file " + fileName);
			Entity header = records.Find(record => record.type == "SECTION" && record.text(2) == "HEADER");
			if (header != null)
			{
				headerSet = true;
				insertionUnits = (int) headerValue(header, "$INSUNITS");
				measurement = (int) headerValue(header, "$MEASUREMENT");
				dimensionTextSize = headerValue(header, "$DIMTXT");
				dimensionArrowSize = headerValue(header, "$DIMASZ");
			}
			string section = null;
			IDWGPlaceHolder block = null;
			foreach (Entity record in records)
			{
				if (record.type == "SECTION")
					section = record.text(2);
				else if (record.type == "ENDSEC")
					section = null;
				else if (record.type == "BLOCK")
					block = newBlock(record.text(2));
				else if (record.type == "ENDBLK")
					block = null;
				else if (section == "TABLES" && record.type == "LAYER")
				{
					names[record] = record.text(2);
					layers.Add(record);
				}
				else if (section == "BLOCKS" && block != null || section == "ENTITIES")
					entitiesOf(block ?? modelSpace).Add(record);
			}
		}

		public virtual void saveFile(string fileName, int fileType, int version)
		{
			System.Text.StringBuilder text = new System.Text.StringBuilder();
			group(text, 0, "SECTION");
			group(text, 2, "HEADER");
			group(text, 9, "$AUNITS");
			group(text, 70, angleUnits);
			group(text, 9, "$INSUNITS");
			group(text, 70, insertionUnits);
			group(text, 9, "$MEASUREMENT");
			group(text, 70, measurement);
			group(text, 9, "$DIMTXT");
			group(text, 40, dimensionTextSize);
			group(text, 9, "$DIMASZ");
			group(text, 40, dimensionArrowSize);
			group(text, 0, "ENDSEC");
			group(text, 0, "SECTION");
			group(text, 2, "TABLES");
			group(text, 0, "TABLE");
			group(text, 2, "LTYPE");
			foreach (Entity lineType in lineTypes)
				write(text, lineType);
			group(text, 0, "ENDTAB");
			group(text, 0, "TABLE");
			group(text, 2, "LAYER");
			foreach (Entity layer in layers)
				write(text, layer);
			group(text, 0, "ENDTAB");
			group(text, 0, "ENDSEC");
			group(text, 0, "SECTION");
			group(text, 2, "BLOCKS");
			foreach (IDWGPlaceHolder block in blocks)
			{
				group(text, 0, "BLOCK");
				group(text, 2, names[block]);
				foreach (Entity entity in entitiesOf(block))
					write(text, entity);
				group(text, 0, "ENDBLK");
			}
			group(text, 0, "ENDSEC");
			group(text, 0, "SECTION");
			group(text, 2, "ENTITIES");
			foreach (Entity entity in entitiesOf(modelSpace))
				write(text, entity);
			group(text, 0, "ENDSEC");
			group(text, 0, "EOF");
			System.IO.File.WriteAllText(fileName, text.ToString());
		}

		public virtual void setDatabaseData(int angleUnit, int linearUnit, int dwUnit, double dimTxtSize, double dimArrowSize)
		{
			headerSet = true;
			angleUnits = angleUnit;
			insertionUnits = linearUnit;
			measurement = dwUnit;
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
			nextBlockHeader = 0;
		}

		public virtual IDwgEntityIterator startEntityGet(DWGPlaceHolder spaceBlockID)
		{
			return new DwgEntityIteratorClass(entitiesOf(spaceBlockID).ToArray());
		}

		public virtual IDwgEntityIterator startPolylineVertexGet(DWGPlaceHolder entityID)
		{
			return new DwgEntityIteratorClass();
		}
	}
}
