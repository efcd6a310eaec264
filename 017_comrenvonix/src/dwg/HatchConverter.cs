/*
 * Converts hatches between DWG and the drawing model. Import reads the hatch arrays and builds a
 * boundary from edge loops (lines, circular arcs, elliptical arcs) or polyline loops. It then
 * picks a known pattern by name, or builds one from the pattern-line data, and returns a Hatch.
 * Malformed arrays make it return null. Export maps the pattern name, lets HatchHelper build the
 * boundary and pattern arrays, fills the control and spacing arrays, and writes the hatch to the
 * block.
 */
using System;
using DWGUTILSLib;
using com.ms.com;
using com.ms.vjsharp.util;
using com.renvonix.geometry;
using com.renvonix.engineering;
using com.renvonix.drawing;

namespace com.renvonix.dwg
{
	public class HatchConverter : EntityConverter
	{
		private static double littlePositive = 1e-5;
		/// <summary>
		/// Registers type code 10002 with Hatch as its sponsor class.
		/// </summary>
		public HatchConverter(IRunTimeEntityTypes typeGetter) : base(10002, java.lang.Class.FromType(typeof(Hatch))) {
		}

		/// <summary>
		/// True when count entries starting at index fit inside data. Writing the test as count
		/// &lt;= length - index avoids overflow. With length 10 and index 7, a count of 3 passes
		/// and 4 fails.
		/// </summary>
		private static bool hasEntries(double[] data, int index, int count) {
			return count >= 0 && index >= 0 && index <= data.Length && count <= data.Length - index;
		}

		public sealed override Object importEntity(DwgEntity entity) {
			string[] szPatternName = new string[1];
			// Empty arrays are placeholders that getHatchInfo replaces through ref.
			Array iHatchFlags = new int[0];
			Array dHatchAngle = new double[0];
			Array iNumLoops = new int[0];
			Array iNumPolyLoops = new int[0];
			Array dBoundaryPlaneOriginX = new double[0];
			Array dHatchScale = new double[0];
			Array dHatchDataAndExtensions = new double[0];
			DwgAdapter.getDatabase().getHatchInfo(
				(DWGPlaceHolder)entity.entityID,
				ref szPatternName[0],
				ref iHatchFlags,
				ref dHatchAngle,
				ref iNumLoops,
				ref dHatchScale,
				ref iNumPolyLoops,
				ref dBoundaryPlaneOriginX,
				ref dHatchDataAndExtensions
			);
			// Expects at least six flags; index 5 is the pattern-line count used later.
			int[] hatchFlags = (int[])iHatchFlags;
			int iHatchFlagSolid = hatchFlags[0];
			int iHatchFlagAssociative = hatchFlags[1];
			int iHatchFlagDefinedByBoundaryObjs = hatchFlags[2];
			int iHatchFlagDderived = hatchFlags[3];
			int iHatchFlagForXYPlane = hatchFlags[4];
			int numPatternLines = hatchFlags[5];
			// dHatchAngle carries the hatch angle at 0 and the scale at 1.
			double[] hatchValues = (double[])dHatchAngle;
			double hatchAngle = hatchValues[0];
			double hatchScale = hatchValues[1];
			double hatchValue2 = hatchValues[2];
			double hatchValue3 = hatchValues[3];
			CompositeFigureUV boundary = new CompositeFigureUV();
			int totalNumPolyPoints = 0;
			int totalNumDataEntries = 0;
			int totalDataIndex = 0;
			// iNumLoops holds a (flag, count) pair per loop. dHatchScale holds all loops' data
			// back to back, read by one running cursor, totalNumDataEntries.
			int[]loopDataCount = (int[])iNumLoops;
			double[] loopData = (double[])dHatchScale;
			int totalNumLoops = 0;
			// The loop count is half the pair array; a trailing odd entry is ignored.
			for (; totalNumLoops < loopDataCount.Length/2; totalNumLoops++) {
				// Each loop data item in the array is preceeded by a flag value and number of entries.
				if ((loopDataCount[2*totalNumLoops] & 2) == 0) { // bit 2 clear: the loop is made of edges
				// For edge loops, the second value of the pair is the number of edges, not loops.
				int numLoops = loopDataCount[2*totalNumLoops + 1];
					for (totalDataIndex=0; totalDataIndex<numLoops; totalDataIndex++) {
						// Each edge starts with a numeric type code: 1 line, 2 circular arc, 3
						// elliptical arc.
						if (!hasEntries(loopData, totalNumDataEntries, 1)) {
							return null;
						}
						int iEntityType = Utilities.doubleToInt(loopData[totalNumDataEntries++]);
						switch( iEntityType )
						{
						case 1: // Line
							// line data v0, V0, v1, V1
							if (!hasEntries(loopData, totalNumDataEntries, 4)) {
								return null;
							}
							double v0  = loopData[totalNumDataEntries++];
							double V0  = loopData[totalNumDataEntries++];
							double v1  = loopData[totalNumDataEntries++];
							double V1  = loopData[totalNumDataEntries++];
							// Add a line
							boundary.addFigure(
								new LineUV(new PointUV(v0, V0), new PointUV(v1, V1))
							);
							break;
						case 2: // Circular arc
							// three points followed by a direction flag
							if (!hasEntries(loopData, totalNumDataEntries, 7)) {
								return null;
							}
							double ccu0 = loopData[totalNumDataEntries++];
							double ccv0 = loopData[totalNumDataEntries++];
							double ccu1 = loopData[totalNumDataEntries++];
							double ccv1 = loopData[totalNumDataEntries++];
							double ccu2 = loopData[totalNumDataEntries++];
							double ccv2 = loopData[totalNumDataEntries++];
							bool ccDirection = loopData[totalNumDataEntries++] != 0.0;
							boundary.addFigure(
								new CircularArcUV(
									new PointUV(ccu0, ccv0), new PointUV(ccu1, ccv1), new PointUV(ccu2, ccv2),
									ccDirection
								)
							);
							break;
						case 3: // Elliptical arc
							// five points followed by a direction flag
							if (!hasEntries(loopData, totalNumDataEntries, 11)) {
								return null;
							}
							double ev0  = loopData[totalNumDataEntries++];
							double eV0  = loopData[totalNumDataEntries++];
							double ev1  = loopData[totalNumDataEntries++];
							double eV1  = loopData[totalNumDataEntries++];
							double ms  = loopData[totalNumDataEntries++];
							double MS  = loopData[totalNumDataEntries++];
							double su  = loopData[totalNumDataEntries++];
							double sv  = loopData[totalNumDataEntries++];
							double eu  = loopData[totalNumDataEntries++];
							double evv = loopData[totalNumDataEntries++];
							double swap;
							bool clockWise = loopData[totalNumDataEntries++] != 0.0;
							// A counter-clockwise arc swaps its start and end points, but the
							// false flag is still passed on.
							if (!clockWise) { // reverse ellipse;
								swap = su;
								su = eu;
								eu = swap;
								swap = sv;
								sv = evv;
								evv = swap;
							}
							EllipticalArcUV ellipseArc = new EllipticalArcUV(
								new PointUV(ev0, eV0), new PointUV(ev1, eV1),
								new PointUV(ms, MS), new PointUV(su, sv), new PointUV(eu, evv),
								clockWise
							);
							boundary.addFigure(ellipseArc);
							break;
						// Any other edge type abandons the whole import.
						default:
							return null;
						}
					}
				} else { // bit 2 set: polyline loop
					// Polyline loops store three values per vertex. The count is rejected if it
					// exceeds the remaining data divided by three; for example, 10 remaining
					// values allow 3 points.
					int numPolyPoints = loopDataCount[2*totalNumLoops+1];
					if (numPolyPoints < 0 || numPolyPoints > (loopData.Length - totalNumDataEntries) / 3) {
						return null;
					}
					// Each vertex fills a six-slot record: the first two values go to slots 0 and
					// 1, the third to slot 3, and the rest stay zero.
					double[] pointCoordinateArray = new double[6*numPolyPoints];
					for ( totalNumPolyPoints = 0; totalNumPolyPoints < numPolyPoints; totalNumPolyPoints++) {
						pointCoordinateArray[6*totalNumPolyPoints + 0] = loopData[totalNumDataEntries++];
						pointCoordinateArray[6*totalNumPolyPoints + 1] = loopData[totalNumDataEntries++];
						pointCoordinateArray[6*totalNumPolyPoints + 2] = 0.0;
						pointCoordinateArray[6*totalNumPolyPoints + 3] = loopData[totalNumDataEntries++];
						pointCoordinateArray[6*totalNumPolyPoints + 4] = 0.0;
						pointCoordinateArray[6*totalNumPolyPoints + 5] = 0.0;
					}
					DwgSpace space = entity.getParentSpace();
					DwgEntityHeader header = entity.getEntityHeader();
					// Hatch polyline loops are always built as closed.
					bool closed = true;
					LightWeightPolylineHelper helper = new LightWeightPolylineHelper(
						pointCoordinateArray, closed, space.getViewportTransform(),
						space.getViewportProjectionPlane(), space.getViewportScale(),
						header.getOCSPlane()
					);
					CompositeFigureUV arbitraryBoundary = helper.getFigure();
					boundary.addFigures(arbitraryBoundary.getFigures());
				}
			}
			DwgColorConverter colorConverter = entity.getEntityHeader().getDwgColorConverter();
			int dwgColor = entity.getEntityHeader().getEntityHeaderColor();
			// Only the low 24 bits of the colour are used, taken as an absolute value.
			int hatchingColor = colorConverter.getRenvonixColorInt(System.Math.Abs(dwgColor & 0x00ffffff));
			HatchPatternManager manager = new HatchPatternManager();
			szPatternName[0] = szPatternName[0].ToUpper();
			HatchPattern hpTemp = null;
			// Each known pattern name is split on commas. The first token that contains the DWG
			// name as a substring wins; for example, "ANSI3" matches "ANSI31".
			java.util.Enumeration names = manager.getHatchPatterns().elements();
			while(names.hasMoreElements() && hpTemp == null) {
				HatchPattern test = (HatchPattern)names.nextElement();
				string testPattern= test.getName().ToUpper();
				java.util.StringTokenizer patternNames = new java.util.StringTokenizer(testPattern, ",");
				while(patternNames.hasMoreTokens() && hpTemp == null){
					string patternName = patternNames.nextToken();
					if(patternName.IndexOf(szPatternName[0].ToUpper(), StringComparison.Ordinal) != -1)
					hpTemp = test;	
				}
			}
			// unitConversionFactor is millimetres per unit, so dividing by 25.4 gives inches.
			double acadToInches = entity.getParentSpace().getUnitConversionFactor()/25.4;
			HatchPattern definedHatchPattern = new HatchPattern();
			double segmentAngle = 0.0;
			int iDataIndex = 0;
			double[] vec = new double[2];
			double[] segmentOrigin = new double[2];
			double[] segmentOffset = new double[2];
			double[] tmp = (double[])dBoundaryPlaneOriginX;
			// totalNumLoops is reused as the pattern-line counter. Each line holds an angle,
			// origin x and y, offset x and y, a dash count, and then the dashes, so six values are
			// checked first.
			for ( totalNumLoops = 0; totalNumLoops < numPatternLines; totalNumLoops++) {
				if (!hasEntries(tmp, iDataIndex, 6)) {
					return null;
				}
				segmentAngle	= tmp[iDataIndex++];
				segmentOrigin[0]  = tmp[iDataIndex++] * acadToInches;
				segmentOrigin[1]  = tmp[iDataIndex++] * acadToInches;
				vec[0]  = tmp[iDataIndex++];
				vec[1]  = tmp[iDataIndex++];


			// AutoCAD defines an exterior axis and every strand is defined
			// relative to it. For simplicity and efficiency, we rotate all
			// the vectors.
			double cosi = System.Math.Cos(segmentAngle);
			double sine = System.Math.Sin(segmentAngle);
			// Recall we are using a local definition (w,W)-multi-basis here.
			segmentOffset[0] = (vec[0]*cosi + vec[1]*sine) * acadToInches;
			segmentOffset[1] = (vec[1]*cosi - vec[0]*sine) * acadToInches;
				// This is the number of dash lengths in the line pattern.
				int iNumEdges = Utilities.doubleToInt(tmp[iDataIndex++]);
				if (!hasEntries(tmp, iDataIndex, iNumEdges)) {
					return null;
				}
				LinePattern segmentPattern = new LinePattern();
				for(int segmentIndex = 0; segmentIndex < iNumEdges; segmentIndex++) {
					// Dash lengths are converted to inches like the origin and offset.
					double lineLength	  = tmp[iDataIndex++] * acadToInches;
					segmentPattern.addLengthSegment(
						new LengthSegment(lineLength)
					);
				}
				PointUV segmentDisplacement = new PointUV(
					segmentOrigin[0],
					segmentOrigin[1]
				);
				AngleUV angle = AngleUV.fromRadians(segmentAngle);
				HatchSegment segment = new HatchSegment(
					angle,
					segmentDisplacement,
					segmentOffset[0],segmentOffset[1],
					segmentPattern
				);
				definedHatchPattern.addHatchSegment(segment);
				// The name is set once per pattern line; with no pattern lines the defined pattern
				// keeps its default name.
				definedHatchPattern.setName(szPatternName[0]); 
			}
			double realAngle = 0.0;
			double scale = 1.0;
			// A matched pattern takes the entity angle. SOLID uses the DWG scale directly. Other
			// patterns scale by the ratio of spacings, so defined 0.25 over known 0.125 gives 2. A
			// spacing that is not positive (or NaN) gives 1.
			if (hpTemp != null) {	
					realAngle = hatchAngle;	
					if (szPatternName[0].ToUpper().Equals("SOLID")) {
						scale = hatchScale;
					} else {
						double pSpacing = hpTemp.getSpacing();
						if (!(pSpacing > 0.0)) {
							scale = 1.0;
						} else {
						scale = definedHatchPattern.getSpacing()/pSpacing;
						}
					}
			} else {
				// With no match, the pattern built from the DWG data is used with angle 0 and
				// scale 1, since its segments already carry their angles.
				hpTemp = definedHatchPattern;
			}
			// The viewport transform is applied once, after every loop has been added.
			boundary.applyTransform(entity.getParentSpace().getViewportTransform());
			// The angle is converted from radians to degrees for the Hatch.
			Hatch hatch = new Hatch(
				boundary,hpTemp,scale,realAngle*180.0/Math.PI,hatchingColor,
				1,0.0
			);
			return hatch;
		}

		public sealed override void exportEntity(
			IDWGPlaceHolder blockHandle,
			IDWGPlaceHolder layerHandle,
			IDWGPlaceHolder overrideLineTypeHandle,
			int overrideColorIndex,
			double lineTypeScale,
			Object exportObject
		) {
			string szPatternName	= String.Empty;
			// The control block has 8 ints and the spacing block 6 doubles. The one-element arrays
			// below are output slots filled by HatchHelper.
			SafeArray patternData = new SafeArray(Variant.VariantInt, 8);
			SafeArray hatchingData = new SafeArray(Variant.VariantDouble, 6);
			SafeArray[] boundaryData =  new SafeArray[1];
			SafeArray[] boundaryPointsAndBulges = new SafeArray[1];
			SafeArray[] hatchingPatternData =  new SafeArray[1];
			// This object is required to convert the incoming hatching to something
			// we can later export.
			HatchHelper helper = new HatchHelper();
			int totLoops = 0;
			// A mapping between Renvonix scaled names and
			// Dwg scaled names.
			com.fenvovio.jgl.HashMap dwgNameMap = helper.getMap();
			Hatch hatching = (Hatch)exportObject;
			HatchPattern hatchPattern = hatching.getHatchPattern();
			double angleInRadians = hatching.getHatchingAngle()*System.Math.PI/180.0;
			double scale = hatching.getHatchingScale();
			string dwgName = String.Empty;
			string renvonixName = hatchPattern.getName();
			// A null lookup means the pattern has no DWG mapping, and its own name is exported.
			Object temp = dwgNameMap.@get(renvonixName);
			dwgName = (string)temp;
			if (dwgName != null) {
				szPatternName = dwgName;
			} else {
				szPatternName = hatchPattern.getName();
			}
			DwgExporter dwgExporter = DwgConverter.getDwgExporter();
			int hatchingColor = dwgExporter.getDwgColorConverter().getAutocadColorIndex(
                hatching.getHatchingColor()
            );
			int pad = 0;
			// createGeometry fills the boundary count and point arrays and returns the loop count.
			// createHatchDefinition fills the pattern data and returns the value stored in slot 6.
			totLoops = helper.createGeometry(
				hatching, boundaryData, boundaryPointsAndBulges
			);
			pad = helper.createHatchDefinition(
				hatchPattern, hatchingPatternData, scale
			);
			// Control slots: 1 is the solid flag, 2 the loop count, 4 whether the name was mapped,
			// and 6 the pad. Slots 0, 3 and 5 are zero, and slot 7 is never set.
			patternData.setInt(0, 0);
			if (szPatternName.Equals("SOLID")) {
				patternData.setInt(1, 1);
			} else {
				patternData.setInt(1, 0);
			}
			patternData.setInt(2, totLoops);
			patternData.setInt(3, 0);
			if (dwgName == null) {
				patternData.setInt(4, 0);
			} else {
				patternData.setInt(4, 1);
			}
			patternData.setInt(5, 0);
			patternData.setInt(6, pad);
			PointUV offset = hatching.getFigureOffset();
			// Slots 0 to 2 hold the figure offset, including its z from asXYZ, and slot 3 holds
			// the angle in radians.
			hatchingData.setDouble(0, offset.u);
			hatchingData.setDouble(1, offset.v);
			hatchingData.setDouble(2, offset.asXYZ().z);
			hatchingData.setDouble(3, angleInRadians);
			// Solid or mapped patterns pass the scale unchanged. Others get 100 × scale × spacing
			// × 25.4 / unit factor; scale 1, spacing 0.1 and factor 25.4 give 10.
			if (szPatternName.Equals("SOLID") || dwgName != null) {
				hatchingData.setDouble(4, scale);
			} else {
				double aliToDwg = 25.4/dwgExporter.getUnitConversionFactor();
				hatchingData.setDouble(4, 100.0*scale*hatchPattern.getSpacing()*aliToDwg);
			}
			// Slot 5 is always 5.0.
			hatchingData.setDouble(5, 5.0);
			// The SafeArrays are converted to plain arrays because the database call takes managed
			// arrays.
			int[] patternControllingData = patternData.toIntArray();
			double[] hatchSpacing = hatchingData.toDoubleArray();
			int[] hatchBoundaryPolyPointCount = boundaryData[0].toIntArray();
			double[] loopDataByLoop = boundaryPointsAndBulges[0].toDoubleArray();
			double[] hatchPatternInformation = hatchingPatternData[0].toDoubleArray();

			DwgAdapter.getDatabase().addHatchEntityToBlock(
				(DWGPlaceHolder)blockHandle, szPatternName, hatchingColor,
				patternControllingData,
				hatchSpacing,
				hatchBoundaryPolyPointCount,
				hatchPatternInformation,
				loopDataByLoop
			);
		}

	}
}
