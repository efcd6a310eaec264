/*
 * Turns a hatch's pattern and boundary figures into flat numeric arrays, wrapped in COM SafeArrays
 * for DWG export, and keeps a table from descriptive pattern labels to short pattern names.
 * createHatchDefinition writes a run of doubles for each hatch segment, scaled by the caller's
 * factor and the exporter's unit conversion. createGeometry fills two arrays together: pathInfo
 * gets a pair of ints per closed figure, and geomInfo gets a tagged record of doubles per edge,
 * written through the add* methods. Each method runs a sizing pass before its fill pass so the
 * array can be allocated before any write. The add* methods share one write index, and each
 * returns it advanced past its own record. Polylines and composite figures are broken into their
 * edges through splitPolyLine and a work queue.
 */
using System;
using com.renvonix.geometry;
using com.renvonix.engineering;
using com.fenvovio.jgl;
using com.ms.com;
namespace com.renvonix.dwg
{
    /// <summary>
    /// Holds no state besides the pattern table; the conversion methods read only their arguments
    /// and the exporter's unit factor.
    /// </summary>
    public sealed class HatchHelper
    {
        /// <summary>
        /// Keys are labels of the form name, description, and for many entries a trailing code;
        /// values are the pattern names, such as "ANSI31", that each label stands for.
        /// </summary>
        private HashMap patternMap;

        /// <summary>
        /// Builds the whole table up front; nothing in this class adds or removes entries
        /// afterwards, though getMap hands out this same map object.
        /// </summary>
        public HatchHelper()
	    {
            patternMap = new HashMap();            
            patternMap.add("SOLID, Solid fill", "SOLID");
            patternMap.add("ANGLE (Angle Steel), Angle steel", "ANGLE");
            patternMap.add("ANSI31 (Iron BrickStone), ANSI Iron, Brick, Stone masonry", "ANSI31");
            patternMap.add("ANSI32 (Steel), ANSI Steel", "ANSI32");
            patternMap.add("ANSI33 (Bronze Brass), ANSI Bronze, Brass, Copper", "ANSI33");
            patternMap.add("ANSI34 (Plastic Rubber), ANSI Plastic, Rubber", "ANSI34");
            patternMap.add("ANSI35 (Fire Brick), ANSI Fire brick, Refractory material", "ANSI35");
            patternMap.add("ANSI36 (Marble), ANSI Marble, Slate, Glass", "ANSI36");
            patternMap.add("ANSI37 (Lead Zinc Mg), ANSI Lead, Zinc, Magnesium, Sound/Heat/Elec Insulation", "ANSI37");
            patternMap.add("ANSI38 (Aluminum), ANSI Aluminum", "ANSI38");
            patternMap.add("AEC 8x16 Block Elev, 8x16 Block elevation stretcher bond, AR-B816", "AR-B816");
            patternMap.add("AEC 8x16 Block Elev. (MJ), 8x16 Block elevation stretcher bond with mortar joints, AR-B816C", "AR-B816C");
            patternMap.add("AEC 8x8 Block Elev, 8x8 Block elevation stretcher bond, AR-B88", "AR-B88");
            patternMap.add("AEC Std Brick Elev (MJ), Standard brick elevation english bond with mortar joints, AR-BRELM", "AR-BRELM");
            patternMap.add("AEC Std Brick Elev, Standard brick elevation stretcher bond, AR-BRSTD", "AR-BRSTD");
            patternMap.add("AEC Stone, Random dot and stone pattern, AR-CONC", "AR-CONC");
            patternMap.add("AEC Herringbone, Standard brick herringbone pattern @ 45 degrees, AR-HBONE", "AR-HBONE");
            patternMap.add("AEC 2x12 Parquet Flooring, 2x12 Parquet flooring: pattern of 12x12, AR-PARQ1", "AR-PARQ1");
            patternMap.add("AEC Roof Shingle, Roof shingle texture, AR-RROOF", "AR-RROOF");
            patternMap.add("AEC Roof Wood Shake, Roof wood shake texture, AR-RSHKE", "AR-RSHKE");
            patternMap.add("AEC Sand, Random dot pattern, AR-SAND", "AR-SAND");
            patternMap.add("BOX, Box steel", "BOX");
            patternMap.add("Brass, Brass material", "BRASS");
            patternMap.add("Brick or Masonry, Brick or masonry-type surface, BRICK", "BRICK");
            patternMap.add("Brick or Stone, Brick and stone, BRSTONE", "BRSTONE");
            patternMap.add("Clay, Clay material", "CLAY");
            patternMap.add("Cork, Cork material", "CORK");
            patternMap.add("Crosses, A series of crosses, CROSS", "CROSS");
            patternMap.add("Dashed Lines, Dashed lines, DASH", "DASH");
            patternMap.add("Geological Rock, Geological rock layering, DOLMIT", "DOLMIT");
            patternMap.add("Dots, A series of dots, DOTS", "DOTS");
            patternMap.add("Earth or Ground, Earth or ground (subterranean), EARTH", "EARTH");
            patternMap.add("Escher, Escher pattern", "ESCHER");
            patternMap.add("Flexible Material, Flexible material,  FLEX", "FLEX");
            patternMap.add("Grass, Grass area", "GRASS");
            patternMap.add("GRATE, Grated area", "GRATE");
            patternMap.add("GRAVEL, Gravel pattern", "GRAVEL");
            patternMap.add("Hexagons, HEX", "HEX");
            patternMap.add("Honeycomb, Honeycomb pattern, HONEY", "HONEY");
            patternMap.add("Houndstooth, Houndstooth check, HOUND", "HOUND");
            patternMap.add("Insulation, Insulation material, INSUL", "INSUL");
            patternMap.add("ISO02W100, dashed line, ACAD_ISO02W100", "ACAD_ISO02W100");
            patternMap.add("ISO03W100, dashed space line, ACAD_ISO03W100", "ACAD_ISO03W100");
            patternMap.add("ISO04W100, long dashed dotted line, ACAD_ISO04W100", "ACAD_ISO04W100");
            patternMap.add("ISO05W100, long dashed double dotted line, ACAD_ISO05W100", "ACAD_ISO05W100");
            patternMap.add("ISO06W100, long dashed triplicate dotted line, ACAD_ISO06W100", "ACAD_ISO06W100");
            patternMap.add("ISO07W100, dotted line, ACAD_ISO07W100", "ACAD_ISO07W100");
            patternMap.add("ISO08W100, long dashed short dashed line, ACAD_ISO08W100", "ACAD_ISO08W100");
            patternMap.add("ISO09W100, long dashed double-short-dashed line, ACAD_ISO09W100", "ACAD_ISO09W100");
            patternMap.add("ISO10W100, dashed dotted line, ACAD_ISO10W100", "ACAD_ISO10W100");
            patternMap.add("ISO11W100, double-dashed dotted line, ACAD_ISO11W100", "ACAD_ISO11W100");
            patternMap.add("ISO12W100, dashed double-dotted line, ACAD_ISO12W100", "ACAD_ISO12W100");
            patternMap.add("ISO13W100, double-dashed double-dotted line, ACAD_ISO13W100", "ACAD_ISO13W100");
            patternMap.add("ISO14W100, dashed triplicate-dotted line, ACAD_ISO14W100", "ACAD_ISO14W100");
            patternMap.add("ISO15W100, double-dashed triplicate-dotted line, ACAD_ISO15W100", "ACAD_ISO15W100");
            patternMap.add("Parallel Lines, Parallel horizontal lines, LINE", "LINE");
            patternMap.add("Mud or Sand, Mud and sand, MUDST", "MUDST");
            patternMap.add("Netting, Horizontal / vertical grid, NET", "NET");
            patternMap.add("Network, Network pattern 0-60-120, NET3", "NET3");
            patternMap.add("Plastic, Plastic material, PLAST", "PLAST");
            patternMap.add("Plastic2, Plastic material, PLASTI", "PLASTI");
            patternMap.add("Concrete, Concrete, SACNCR", "SACNCR");
            patternMap.add("Squares, Small aligned squares,SQUARE", "SQUARE");
            patternMap.add("Stars, Star of David", "STARS");
            patternMap.add("Steel, Steel material", "STEEL");
            patternMap.add("Swamp, Swampy area", "SWAMP");
            patternMap.add("Heat Transfer, Heat transfer material, TRANS", "TRANS");
            patternMap.add("Triangles, Equilateral triangles, TRIANG", "TRIANG");
            patternMap.add("ZigZag, Staircase effect", "ZIGZAG");
            patternMap.add("ISO (Steel), ISO Steel", "ISO (Steel)");
            patternMap.add("ISO (Aluminiuml), ISO Aluminium", "ISO (Aluminium)");
            patternMap.add("ISO (Bronze Brass), ISO Bronze, Brass, Copper", "ISO (Bronze Brass)");
            patternMap.add("ISO (Plastic), ISO Plastic", "ISO (Plastic)");
        }


        /// <summary>
        /// Returns the field itself, so a caller that adds to the map changes what every later
        /// caller of getMap sees.
        /// </summary>
        public HashMap getMap()
        {
            return patternMap;
        }

        /// <summary>
        /// Fills hdefInfo[0] with one record per hatch segment: angle in radians, start x and y, x
        /// and y offsets, the number of dash lengths, then those lengths. Positions, offsets and
        /// lengths are multiplied by the combined scale, while the angle and the count are not.
        /// Returns the number of segments. For two segments with 2 and 0 dash lengths the array
        /// holds 6+2+6+0 = 14 doubles.
        /// </summary>
        public int createHatchDefinition(HatchPattern currentPattern, SafeArray[] hdefInfo, double fScale)
        {
 			// The exporter's unit factor divides a fixed 25.4. With a factor of 12.7 and an fScale
 			// of 3, dwgConv is 2 and scale is 6.
 			double dwgConv = 25.4/DwgConverter.getDwgExporter().getUnitConversionFactor();
            double scale = fScale*dwgConv;

            // Read before any popping, so the return value does not depend on the passes below.
            int numPatternGroups = currentPattern.getHatchSegments().size();
            // Both passes consume their sequence with popFront, so each one pops from the result
            // of MemberwiseClone, not from the sequence the hatch returns.
            Sequence patternCopy = (Sequence)currentPattern.getHatchSegments().MemberwiseClone();
            int arraySize = 0;
            // Sizing pass: six fixed slots per segment plus one per dash length, the same count
            // the fill pass below writes.
            while (!patternCopy.isEmpty())
            {
                arraySize += 6;
                HatchSegment currentSegment = (HatchSegment)patternCopy.popFront();
                arraySize += currentSegment.getLinePattern().getLengthSegments().size();
            }
            hdefInfo[0] = new SafeArray(Variant.VariantDouble, arraySize);
            // A new clone is needed because the sizing loop left the previous one empty.
            patternCopy = (Sequence)currentPattern.getHatchSegments().MemberwiseClone();						
			int hdefStorageCounter = 0;
            while (!patternCopy.isEmpty())
            {
                HatchSegment currentSegment = (HatchSegment)patternCopy.popFront();
                // The write order here defines the record layout. hdefStorageCounter only moves
                // forward, so the next segment's record begins right after this one's last dash
                // length.
                hdefInfo[0].setDouble(hdefStorageCounter++, currentSegment.getAngle().getRadians());//current angle - radians
                hdefInfo[0].setDouble(hdefStorageCounter++, currentSegment.getStartPoint().asXYZ().x*scale);//start point x
                hdefInfo[0].setDouble(hdefStorageCounter++, currentSegment.getStartPoint().asXYZ().y*scale);//start point y
                double tempX = currentSegment.getDeltaX()*scale;
                double tempY = currentSegment.getDeltaY()*scale;
                // Offsets within 1e-6 of zero after scaling are written as exactly 0: 3e-7 becomes
                // 0, while -2e-6 is kept.
                if(System.Math.Abs(tempX) < 0.000001) tempX = 0;
                if(System.Math.Abs(tempY) < 0.000001) tempY = 0;
                hdefInfo[0].setDouble(hdefStorageCounter++, tempX);//x offset
                hdefInfo[0].setDouble(hdefStorageCounter++, tempY);//y offset
                Sequence abCopy = (Sequence)currentSegment.getLinePattern().getLengthSegments().MemberwiseClone();
                // The dash count is stored as a double because the whole array holds doubles. A
                // segment with no dashes writes 0 here and nothing after it.
                double tempDub = abCopy.size();
                hdefInfo[0].setDouble(hdefStorageCounter++, tempDub);
                while (!abCopy.isEmpty())
                {
                    // Each dash length gets the same scale as the positions and offsets.
                    tempDub = ((LengthSegment)abCopy.popFront()).getLength()*scale;
                    hdefInfo[0].setDouble(hdefStorageCounter++, tempDub);//length along line
                }
            }
			// The caller needs this count to walk the flat array, since each record's length
			// depends on the dash count in its sixth slot.
			return numPatternGroups;
        }

        /// <summary>
        /// Writes a five-double line record at geomStorageCounter: type tag 1, then start u, v and
        /// end u, v, unscaled. Returns the index just past the record, which the caller must pass
        /// to the next add* call.
        /// </summary>
        public int addLine(SafeArray[] geomInfo, int geomStorageCounter, LineUV tempLine)
        {
            geomInfo[0].setDouble(geomStorageCounter++, 1);
            PointUV start = tempLine.getStart();
            geomInfo[0].setDouble(geomStorageCounter++, start.u);
            geomInfo[0].setDouble(geomStorageCounter++, start.v);
            PointUV end = tempLine.getEnd();
            geomInfo[0].setDouble(geomStorageCounter++, end.u);
            geomInfo[0].setDouble(geomStorageCounter++, end.v);
            return geomStorageCounter;
        }

        /// <summary>
        /// Writes a seven-double record: tag 2, center u and v, radius, two angles in radians, and
        /// a trailing 1. Returns the index past it.
        /// </summary>
        public int addCircularArc(SafeArray[] geomInfo, int geomStorageCounter, CircularArcUV tempArc)
        {
            PointUV center = null;
            geomInfo[0].setDouble(geomStorageCounter++, 2);
            center = tempArc.getCenter();
            geomInfo[0].setDouble(geomStorageCounter++, center.u);
            geomInfo[0].setDouble(geomStorageCounter++, center.v);
            geomInfo[0].setDouble(geomStorageCounter++, tempArc.getRadius());
            // An arc whose isRightHandRule is false is written as its end angle and then its start
            // angle. For example, start 0 and end π/2 with the flag false is written as π/2, 0.
            if (tempArc.isRightHandRule())
            {
                geomInfo[0].setDouble(geomStorageCounter++, tempArc.getStartAngle().getRadians());
                geomInfo[0].setDouble(geomStorageCounter++, tempArc.getEndAngle().getRadians());
            }
            else
            {
                geomInfo[0].setDouble(geomStorageCounter++, tempArc.getEndAngle().getRadians());                
                geomInfo[0].setDouble(geomStorageCounter++, tempArc.getStartAngle().getRadians());
            }
            // addCircle writes the same closing 1, so both record kinds are seven doubles long and
            // createGeometry sizes them alike.
            geomInfo[0].setDouble(geomStorageCounter++, 1);
            return geomStorageCounter;
        }

        /// <summary>
        /// Uses the same tag-2, seven-double layout as addCircularArc, written as a full sweep from
        /// 0 to 2π.
        /// </summary>
        public int addCircle(SafeArray[] geomInfo, int geomStorageCounter, CircleUV tempArc)
        {
            PointUV center = null;
            geomInfo[0].setDouble(geomStorageCounter++, 2);
            center = tempArc.getCenter();
            geomInfo[0].setDouble(geomStorageCounter++, center.u);
            geomInfo[0].setDouble(geomStorageCounter++, center.v);
            geomInfo[0].setDouble(geomStorageCounter++, tempArc.getRadius());
            geomInfo[0].setDouble(geomStorageCounter++, 0);
            geomInfo[0].setDouble(geomStorageCounter++, 2*System.Math.PI);
            geomInfo[0].setDouble(geomStorageCounter++, 1);
            return geomStorageCounter;
        }

        /// <summary>
        /// Writes an eleven-double record: tag 3, center u and v, the major and minor axis vectors
        /// measured from the center, the two radii, then start and end parameters in radians
        /// computed from the arc's end points.
        /// </summary>
        public int addEllipticalArc(SafeArray[] geomInfo, int geomStorageCounter, EllipticalArcUV tempArc)
        {
            geomInfo[0].setDouble(geomStorageCounter++, 3);
            PointUV center = null;
            PointUV majorRadiusPoint = null;
            PointUV minorRadiusPoint = null;
            center = tempArc.getCenter();
            geomInfo[0].setDouble(geomStorageCounter++, center.u);
            geomInfo[0].setDouble(geomStorageCounter++, center.v);
            majorRadiusPoint = tempArc.getMajorRadiusPoint();
            // Axis points are stored as offsets from the center: a major point at (7,2) with
            // center (4,2) is written as 3, 0.
            geomInfo[0].setDouble(geomStorageCounter++, majorRadiusPoint.u - center.u);
            geomInfo[0].setDouble(geomStorageCounter++, majorRadiusPoint.v - center.v);
            minorRadiusPoint = tempArc.getMinorRadiusPoint();
            geomInfo[0].setDouble(geomStorageCounter++, minorRadiusPoint.u - center.u);
            geomInfo[0].setDouble(geomStorageCounter++, minorRadiusPoint.v - center.v);
            geomInfo[0].setDouble(geomStorageCounter++, tempArc.getMajorRadius());
            geomInfo[0].setDouble(geomStorageCounter++, tempArc.getMinorRadius());
            // The first parameter comes from the start point. Its angle is folded into [0, 2π),
            // and distance times the cosine of that angle is divided by the major radius.
            // Math.Acos of the result gives a value in [0, π].
            double distance = tempArc.getStart().distance(tempArc.getCenter());
            // Same swap as in addCircularArc: without the right-hand rule, the end angle supplies
            // the first parameter.
            double tempAngle = !tempArc.isRightHandRule() ? tempArc.getEndAngle().radians : tempArc.getStartAngle().radians;
            // Negative angles are shifted into [0, 2π): -π/2 becomes 3π/2.
            double rescaledAngle = tempAngle >= 0 ? tempAngle : (2.0d * System.Math.PI - System.Math.Abs(tempAngle));
            double angle = System.Math.Acos(distance * System.Math.Cos(rescaledAngle) / tempArc.getMajorRadius());
            // Math.Acos cannot tell the upper half from the lower, so angles past π are mirrored.
            // With distance equal to a major radius of 5 and an angle of 3π/2, the ratio is 0,
            // Acos gives π/2, and the result becomes 3π/2.
            angle = rescaledAngle <= System.Math.PI ? angle : (2.0d * System.Math.PI - angle);
            // The second parameter repeats the same steps for the end point, using the other
            // angle.
            distance = tempArc.getEnd().distance(tempArc.getCenter());
            tempAngle = !tempArc.isRightHandRule() ? tempArc.getStartAngle().radians : tempArc.getEndAngle().radians;
            rescaledAngle = tempAngle >= 0 ? tempAngle : (2.0d * System.Math.PI - System.Math.Abs(tempAngle));
            double angle2 = System.Math.Acos(distance * System.Math.Cos(rescaledAngle) / tempArc.getMajorRadius());
            angle2 = rescaledAngle <= System.Math.PI ? angle2 : (2.0d * System.Math.PI - angle2);
            // Both parameters are written only after both are computed, as the last two slots of
            // the record.
            geomInfo[0].setDouble(geomStorageCounter++, angle);
            geomInfo[0].setDouble(geomStorageCounter++, angle2);
            return geomStorageCounter;

        }

        /// <summary>
        /// Same tag-3, eleven-double layout as addEllipticalArc, with a full sweep from 0 to 2π in
        /// place of computed parameters.
        /// </summary>
        public int addEllipse(SafeArray[] geomInfo, int geomStorageCounter, EllipseUV tempArc)
        {
            geomInfo[0].setDouble(geomStorageCounter++, 3);
            PointUV center = null;
            PointUV majorRadiusPoint = null;
            PointUV minorRadiusPoint = null;
            center = tempArc.getCenter();
            geomInfo[0].setDouble(geomStorageCounter++, center.u);
            geomInfo[0].setDouble(geomStorageCounter++, center.v);
            majorRadiusPoint = tempArc.getMajorRadiusPoint();
            geomInfo[0].setDouble(geomStorageCounter++, majorRadiusPoint.u - center.u);
            geomInfo[0].setDouble(geomStorageCounter++, majorRadiusPoint.v - center.v);
            minorRadiusPoint = tempArc.getMinorRadiusPoint();
            geomInfo[0].setDouble(geomStorageCounter++, minorRadiusPoint.u - center.u);
            geomInfo[0].setDouble(geomStorageCounter++, minorRadiusPoint.v - center.v);
            geomInfo[0].setDouble(geomStorageCounter++, tempArc.getMajorRadius());
            geomInfo[0].setDouble(geomStorageCounter++, tempArc.getMinorRadius());
            geomInfo[0].setDouble(geomStorageCounter++, 0);
            geomInfo[0].setDouble(geomStorageCounter++, 2.0d * System.Math.PI);
            return geomStorageCounter;
        }

        /// <summary>
        /// Fills pathInfo[0] with two ints per path, a 1 and the number of edges in it, and
        /// geomInfo[0] with edge records from the add* methods. Returns the number of paths. The
        /// first pass counts and sizes, the second writes, and both walk the closed figures in the
        /// same order so the pairs in pathInfo line up with the runs of records in geomInfo.
        /// </summary>
        public int createGeometry(Hatch currentHatch, SafeArray[] pathInfo, SafeArray[] geomInfo)
        {
            HatchHelper hh = this;
            // Popped from a MemberwiseClone result so the second pass can start again from
            // getClosedFigures.
            Sequence tempBoundary = (Sequence)currentHatch.getFigure().getClosedFigures().MemberwiseClone();
            // Room for one pair per closed figure. A skipped figure leaves its pair to the next
            // figure, so trailing slots can stay unset.
            pathInfo[0] = new SafeArray(Variant.VariantInt, 2 * tempBoundary.size());
            int arraySizeA = 0;
            int pathCount = 0;
            while (!tempBoundary.isEmpty())
            {
                FigureUV tempFig2 = (FigureUV)tempBoundary.popFront();
                // A circle or circular arc is a one-edge path of seven doubles, matching addCircle
                // and addCircularArc.
                if(tempFig2 is CircularArcUV || tempFig2 is CircleUV)
                {
                    arraySizeA+=7;
                    pathInfo[0].setInt(2*pathCount, 1);
                    pathInfo[0].setInt((2*pathCount)+1, 1);                    
                }
                else if(tempFig2 is EllipticalArcUV || tempFig2 is EllipseUV)
                {
                    pathInfo[0].setInt(2*pathCount, 1);
                    pathInfo[0].setInt((2*pathCount)+1, 1);
                    arraySizeA+=11;
                }
                else if(tempFig2 is SplineUV || tempFig2 is BSplineCurveUV)
                {
                    // Splines produce no record. The decrement cancels the increment at the end of
                    // the loop, so the next figure reuses this pair of slots.
                    pathCount--;
                }
                else if(tempFig2 is PolyLineUV)
                {
                    // A polyline with n vertices is counted as n-1 line records of five doubles
                    // each. This is the number of lines splitPolyLine makes when getVertexCount
                    // equals the number of point holders: 4 vertices give 3 edges and 15 doubles.
                    int vertexCount = ((PolyLineUV)tempFig2).getVertexCount() - 1;
                    arraySizeA += 5*vertexCount;
                    pathInfo[0].setInt(2*pathCount, 1);
                    pathInfo[0].setInt((2*pathCount)+1, vertexCount);
                }
                else if(tempFig2 is CompositeFigureUV)
                {
                    // Counts the leaf edges of the composite, while arraySizeA grows by each
                    // leaf's record size.
                    int innerArraySizeA = 0;
                    Sequence tempBoundaryInner = ((CompositeFigureUV)tempFig2).getFigures();
                    // Works as a queue: polylines and nested composites are replaced by their
                    // pieces, appended at the back, and those pieces are counted when they are
                    // reached.
                    while (!tempBoundaryInner.isEmpty())
                    {
                        FigureUV tempFigInner = (FigureUV)tempBoundaryInner.popFront();
                        if(tempFigInner is CircleUV)
                        {
                            arraySizeA += 7;
                        }
                        else if(tempFigInner is CircularArcUV)
                        {
                            arraySizeA += 7;
                        }
                        else if(tempFigInner is EllipseUV)
                        {
                            arraySizeA+=11;
                        }
                        else if(tempFigInner is EllipticalArcUV)
                        {
                            arraySizeA += 11;
                        }
                        else if(tempFigInner is LineUV)
                        {
                            arraySizeA+=5;
                        }
                        else if(tempFigInner is SplineUV || tempFigInner is BSplineCurveUV)
                        {
                            // Splines, like the expanded polylines and composites below, decrement
                            // first so the shared increment at the end of the loop leaves the
                            // count unchanged.
                            innerArraySizeA--;
                        }
                        else if(tempFigInner is PolyLineUV)
                        {
                            // No size is added here; each split line adds its five doubles when it
                            // comes off the queue.
                            Sequence pseudoFigs = hh.splitPolyLine((PolyLineUV)tempFigInner);
                            while (!pseudoFigs.isEmpty())
                            {
                                tempBoundaryInner.pushBack(pseudoFigs.popFront());
                            }
                            innerArraySizeA--;
                        }
                        else if(tempFigInner is CompositeFigureUV)
                        {
                            Sequence pseudoFigs = ((CompositeFigureUV)tempFigInner).getFigures();
                            while (!pseudoFigs.isEmpty())
                            {
                                tempBoundaryInner.pushBack(pseudoFigs.popFront());
                            }
                            innerArraySizeA--;
                        }
                        // Example: a composite of a line, a three-point polyline and a circular
                        // arc counts 1, 0 and 1, then 1 and 1 for the two split lines. That gives
                        // 4 edges and 5+7+5+5 = 22 doubles.
                        innerArraySizeA++;
                    }
                    // Written only after the inner queue is drained, when the edge count is final.
                    pathInfo[0].setInt(2*pathCount, 1);
                    pathInfo[0].setInt((2*pathCount)+1, innerArraySizeA);
                }
                pathCount++;
            }
            // Allocated only after every figure has been counted; the writes below fill it from
            // index 0.
            geomInfo[0] = new SafeArray(Variant.VariantDouble, arraySizeA);
            int geomStorageCounter = 0;
            // The second pass runs over a new clone of the closed figures, since the first pass
            // emptied its own.
            tempBoundary = (Sequence)currentHatch.getFigure().getClosedFigures().MemberwiseClone();
            while (!tempBoundary.isEmpty())
            {
                FigureUV tempFig2 = (FigureUV)tempBoundary.popFront();
                // Each add* call returns the next free index, and that value goes straight into
                // the following call, so records sit back to back with no gaps.
                if(tempFig2 is LineUV)
                {
                    geomStorageCounter = addLine(geomInfo, geomStorageCounter, (LineUV)tempFig2);
                }
                else if(tempFig2 is CircularArcUV)
                {
                    geomStorageCounter = addCircularArc(geomInfo, geomStorageCounter, (CircularArcUV)tempFig2);
                }
                else if(tempFig2 is CircleUV)
                {
                    geomStorageCounter = addCircle(geomInfo, geomStorageCounter, (CircleUV)tempFig2);
                }
                else if(tempFig2 is EllipticalArcUV)
                {
                    geomStorageCounter = addEllipticalArc(geomInfo, geomStorageCounter, (EllipticalArcUV)tempFig2);
                }
                else if(tempFig2 is EllipseUV)
                {
                    geomStorageCounter = addEllipse(geomInfo, geomStorageCounter, (EllipseUV)tempFig2);
                }
                else if(tempFig2 is SplineUV)
                {
                    // Splines are dropped here as well, matching the sizing pass, which gave them
                    // no space.
                    continue;
                }
                else if(tempFig2 is PolyLineUV)
                {
                    // The lines split from a polyline are queued at the front, so they are written
                    // before the figures that are still waiting in the queue.
                    Sequence pseudoFigs = hh.splitPolyLine((PolyLineUV)tempFig2);
                    while (!pseudoFigs.isEmpty())
                    {
                        tempBoundary.pushFront(pseudoFigs.popBack());
                    }
                }
                else if(tempFig2 is CompositeFigureUV)
                {
                    // A composite's children take its place at the front of the queue; popBack
                    // with pushFront keeps their original order. Nested composites and polylines
                    // among them are unpacked again when they are reached.
                    Sequence pseudoFigs = ((CompositeFigureUV)tempFig2).getFigures();
                    while (!pseudoFigs.isEmpty())
                    {
                        tempBoundary.pushFront(pseudoFigs.popBack());
                    }
                }
            }
			// Splines were never counted, so this equals the number of pairs written into
			// pathInfo.
			return pathCount;
        }

        /// <summary>
        /// Returns one LineUV per consecutive pair of the polyline's points, in point order: points
        /// A, B, C give lines A-B and B-C, and a single point gives an empty list. No line is added
        /// from the last point back to the first.
        /// </summary>
        private Sequence splitPolyLine(PolyLineUV inputPoly)
        {
            Sequence lineList = new com.fenvovio.jgl.Array();
            Sequence pointList = inputPoly.getPointHolders();
            ForwardIterator polyPointWalker = pointList.start();
            PointUV[] polyVerts = null;
            PointUV tempPoint = null;
            int pointCount = pointList.size();
            polyVerts = new PointUV[pointCount];
            int ptsProcessed = 0;
            // Copies each holder's point into polyVerts, which is sized from the point list's
            // size().
            while (polyPointWalker.hasMoreElements())
            {
                polyVerts[ptsProcessed++] = ((OwnedPointHolderUV)polyPointWalker.nextElement()).getPoint();
            }
            tempPoint = polyVerts[0];
            // The last index makes no line because it has no following point.
            for (int i = 0; i < ptsProcessed; i++)
            {
                tempPoint = polyVerts[i];
                if (i < ptsProcessed - 1)
                {
                    PointUV nextPoint = polyVerts[i + 1];
                    LineUV tempLine = new LineUV(tempPoint, nextPoint);
                    lineList.add(tempLine);
                }
            }
            return lineList;
        }

       
	}
	
	
}
