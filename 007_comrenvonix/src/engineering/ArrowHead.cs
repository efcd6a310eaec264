using System;
using system = com.ms.vjsharp.lang;
namespace com.renvonix.engineering
{
	using Renvonix = com.renvonix.utils.ApplicationContext;
	using AngleUV = com.renvonix.geometry.AngleUV;
	using CircleUV = com.renvonix.geometry.CircleUV;
	using CompositeFigureUV = com.renvonix.geometry.CompositeFigureUV;
	using CompositeFigureXYZ = com.renvonix.geometry.CompositeFigureXYZ;
	using Figure = com.renvonix.geometry.Figure;
	using FigureUV = com.renvonix.geometry.FigureUV;
	using FigureXYZ = com.renvonix.geometry.FigureXYZ;
	using LineUV = com.renvonix.geometry.LineUV;
	using LineXYZ = com.renvonix.geometry.LineXYZ;
	using PlaneXYZ = com.renvonix.geometry.PlaneXYZ;
	using PointUV = com.renvonix.geometry.PointUV;
	using PointXYZ = com.renvonix.geometry.PointXYZ;
	using PolyLineUV = com.renvonix.geometry.PolyLineUV;
	using TransformUV = com.renvonix.geometry.TransformUV;
	using VectorXYZ = com.renvonix.geometry.VectorXYZ;

	/// <summary>
	/// Arrowhead geometry is built in a unit space where u runs from the tip back along the leader.
	/// Length scales u and width scales v, both multiplied by the font height.
	/// </summary>
	[Serializable]
	public class ArrowHead : ICloneable
	{
		/// <summary>
		/// Builds a fresh instance from length, width and style, so a clone shares no state with
		/// this one.
		/// </summary>
		public new virtual System.Object MemberwiseClone()
		{
			return new ArrowHead(arrowHeadLength, width, style);
		}

		public virtual System.Object Clone()
		{
			return MemberwiseClone();
		}

		/// <summary>
		/// Symbolic constant for Arrow Style. </summary>
		public const int CLOSED_BLANK = 0;
		/// <summary>
		/// Symbolic constant for Arrow Style. </summary>
		public const int CLOSED = 1;
		/// <summary>
		/// Symbolic constant for Arrow Style. </summary>
		public const int OBLIQUE = 2;
		/// <summary>
		/// Symbolic constant for Arrow Style. </summary>
		public const int OPEN = 3;
		/// <summary>
		/// Symbolic constant for Arrow Style. </summary>
		public const int ORIGIN_INDICATOR = 4;
		/// <summary>
		/// Symbolic constant for Arrow Style. </summary>
		public const int ORIGIN_INDICATOR_2 = 5;
		/// <summary>
		/// Symbolic constant for Arrow Style. </summary>
		public const int DOT_BLANK = 6;
		/// <summary>
		/// Symbolic constant for Arrow Style. </summary>
		public const int BOX = 7;
		/// <summary>
		/// Symbolic constant for Arrow Style. </summary>
		public const int DATUM_TRIANGLE = 8;
		/// <summary>
		/// Symbolic constant for Arrow Style. </summary>
		public const int UPPER_TRIANGLE_BLANK = 9;
		/// <summary>
		/// Symbolic constant for Arrow Style. </summary>
		public const int LOWER_TRIANGLE_BLANK = 10;
		/// <summary>
		/// Symbolic constant for Arrow Style. </summary>
		public const int NONE = 12;
		/// <summary>
		/// Symbolic constant for Arrow Style. </summary>
		public const int CLOSED_FILLED = 13;
		/// <summary>
		/// Symbolic constant for Arrow Style. </summary>
		public const int DOT = 14;
		/// <summary>
		/// Symbolic constant for Arrow Style. </summary>
		public const int BOX_FILLED = 15;
		/// <summary>
		/// Symbolic constant for Arrow Style. </summary>
		public const int DATUM_TRIANGLE_FILLED = 16;
		/// <summary>
		/// Symbolic constant for Arrow Style. </summary>
		public const int UPPER_TRIANGLE_FILLED = 17;
		/// <summary>
		/// Symbolic constant for Arrow Style. </summary>
		public const int LOWER_TRIANGLE_FILLED = 18;
		/// <summary>
		/// Symbolic constant for Arrow Style. </summary>
		public const int ARC_END_TRIANGLE_FILLED = 19;

		/// <summary>
		/// A multiple of the font height along the leader. The arc-end style divides by it, so it
		/// must not be zero for that style.
		/// </summary>
		private double arrowHeadLength;
		/// <summary>
		/// A multiple of the font height across the leader. Isotropic styles ignore it for scaling.
		/// </summary>
		private double width;
		/// <summary>
		/// Expected to be one of the style constants. An unknown value draws a single unit line
		/// from the tip.
		/// </summary>
		private int style;

		/// <summary>
		/// Initializes a new instance of the <c>ArrowHead</c> class with the given
		/// length, width and arrow style.
		/// </summary>
		public ArrowHead(double length, double width, int style)
		{
			arrowHeadLength = length;
			this.width = width;
			this.style = style;
		}

		/// <summary>
		/// Gets the arrow style of this <c>ArrowHead</c>. An arrow style is one of the
		/// symbolic integer constants of this class.
		/// </summary>
		public virtual int getArrowStyle()
		{
			return style;
		}

		/// <summary>
		/// Gets the length of the arrowhead.
		/// </summary>
		/// <returns> the length of the arrow head </returns>
		public virtual double getLength()
		{
			return arrowHeadLength;
		}

		/// <summary>
		/// Gets whether or not this <c>ArrowHead</c> is isotropic.
		/// </summary>
		/// <returns> <c>true</c> if <c>isotropic</c>;  <c>false</c> otherwise. </returns>
		public virtual bool getIsIsotropic()
		{
			// Isotropic styles are circles and squares, which must keep their shape, so they scale
			// by length on both axes.
			switch (style)
			{
			case ORIGIN_INDICATOR:
			case DOT_BLANK:
			case DOT:
			case ORIGIN_INDICATOR_2:
			case BOX:
			case BOX_FILLED:
				return true;
			default:
				return false;
			}
		}

		/// <summary>
		/// Builds a plane through the tip so the 2D figure can be built there and mapped back into
		/// 3D. If the plane normal degenerates, it falls back to Z.
		/// </summary>
		public virtual FigureXYZ getFigure(PointXYZ toPoint, PointXYZ fromPoint, double fontHeight)
		{
			VectorXYZ toTangent = new VectorXYZ(toPoint, fromPoint);
			VectorXYZ Normal = toPoint.asVector();
			// A tip at the origin gives a zero position vector and so no normal. X is used
			// instead.
			if (Normal.Equals(new VectorXYZ(0.0, 0.0, 0.0)))
			{
				Normal = new VectorXYZ(1.0, 0.0, 0.0);
			}
			// Coincident tip and tail give no direction, so Z is used as the tangent.
			if (toTangent.Equals(new VectorXYZ(0.0, 0.0, 0.0)))
			{
				toTangent = new VectorXYZ(0.0, 0.0, 1.0);
			}
			// Parallel vectors give a zero cross product. That case is caught below.
			Normal = Normal.crossProduct(toTangent);
			if (Normal.Equals(new VectorXYZ(0.0, 0.0, 0.0)))
			{
				Normal = VectorXYZ.UNIT_NORMAL_Z;
			}
			PlaneXYZ aPlane = new PlaneXYZ(toPoint, Normal);
			FigureUV localFigure = getFigure(aPlane.mapXYZtoUV(toPoint), aPlane.mapXYZtoUV(fromPoint), fontHeight);
			float[] vertexData = localFigure.getVertexData().get();
			// A figure with no vertices yields an empty composite rather than a null.
			if ((vertexData == null) || (vertexData.Length == 0))
			{
				return new CompositeFigureXYZ();
			}
			CompositeFigureXYZ localComposite = new CompositeFigureXYZ();
			// Vertex data is read as triples, of which only the first two are used as u and v. For
			// example, 12 floats give 4 points, and the array has one spare slot.
			PointXYZ[] xyzPoints = new PointXYZ[vertexData.Length / 3 + 1];
			int pcount = 0;
			// The two i++ in the body plus the loop's own i++ advance by three per vertex,
			// skipping the third value.
			for (int i = 0; i < vertexData.Length; i++)
			{
				xyzPoints[pcount++] = aPlane.mapUVtoXYZ(new PointUV(vertexData[i++], vertexData[i++]));
				if (pcount < 2)
				{
					continue;
				}
				// Consecutive vertices are joined, so the 3D result is one connected chain of
				// lines.
				localComposite.addFigure(new LineXYZ(xyzPoints[pcount - 2], xyzPoints[pcount - 1]));
			}
			return localComposite;
		}

		public virtual FigureUV getFigure(PointUV toPoint, PointUV fromPoint, double fontHeight)
		{
			// Delegates using the angle from the tip toward the tail point, which the figure is
			// rotated to.
			return getFigure(toPoint, toPoint.findAngle(fromPoint), fontHeight);
		}

		/// <summary>
		/// Gets a list of arrowhead vertices.
		/// </summary>
		/// <param name="toPoint"> endpoint of arrow head </param>
		/// <param name="angle"> angle of arrow head </param>
		/// <param name="fontHeight"> font height </param>
		/// <returns> arrow head vertices </returns>
		public virtual FigureUV getFigure(PointUV toPoint, AngleUV angle, double fontHeight)
		{
			FigureUV localFigure;
			switch (style)
			{
			case CLOSED_BLANK:
			case CLOSED_FILLED:
				PointUV[] localPointList = new PointUV[4];
				localPointList[0] = toPoint;
				// Barbs sit one unit back and half a unit to either side. After scaling, the
				// overall width equals width times font height.
				localPointList[1] = new PointUV(toPoint.u + 1.0, toPoint.v + 0.5);
				localPointList[2] = new PointUV(toPoint.u + 1.0, toPoint.v - 0.5);
				localPointList[3] = toPoint;
				localFigure = new PolyLineUV(localPointList);
				break;
			case CLOSED:
				PointUV[] localPointList1 = new PointUV[5];
				localPointList1[0] = toPoint;
				localPointList1[1] = new PointUV(toPoint.u + 1.0, toPoint.v + 0.5);
				localPointList1[2] = new PointUV(toPoint.u + 1.0, toPoint.v - 0.5);
				localPointList1[3] = toPoint;
				// The fifth point returns from the tip to the base midpoint, which draws the shaft
				// line inside the closed triangle.
				localPointList1[4] = new PointUV(toPoint.u + 1.0, toPoint.v);
				localFigure = new PolyLineUV(localPointList1);
				break;
			case OBLIQUE:
				CompositeFigureUV localComposite = new CompositeFigureUV();
				// A diagonal slash centred on the tip, plus a short stub back along the leader.
				LineUV localLine = new LineUV(new PointUV(toPoint.u - 0.5, toPoint.v - 0.5), new PointUV(toPoint.u + 0.5, toPoint.v + 0.5));
				LineUV localLine2 = new LineUV(toPoint, new PointUV(toPoint.u + 0.5, toPoint.v));
				localComposite.addFigure(localLine);
				localComposite.addFigure(localLine2);
				localFigure = localComposite;
				break;
			case OPEN:
				CompositeFigureUV localComposite1 = new CompositeFigureUV();
				LineUV localLine3 = new LineUV(toPoint, new PointUV(toPoint.u + 1.0, toPoint.v + 0.5));
				LineUV localLine4 = new LineUV(toPoint, new PointUV(toPoint.u + 1.0, toPoint.v));
				LineUV localLine5 = new LineUV(toPoint, new PointUV(toPoint.u + 1.0, toPoint.v - 0.5));
				localComposite1.addFigure(localLine3);
				localComposite1.addFigure(localLine4);
				localComposite1.addFigure(localLine5);
				localFigure = localComposite1;
				break;
			case ORIGIN_INDICATOR:
				CompositeFigureUV localComposite2 = new CompositeFigureUV();
				CircleUV localCircle = new CircleUV(toPoint, 0.5);
				// NONE serves only as the number passed here. The circle's segment count therefore
				// stays tied to that constant's value.
				localCircle.setSegmentCount(NONE);
				LineUV localLine6 = new LineUV(toPoint, new PointUV(toPoint.u + 0.5, toPoint.v));
				localComposite2.addFigure(localCircle);
				localComposite2.addFigure(localLine6);
				localFigure = localComposite2;
				break;
			case ORIGIN_INDICATOR_2:
				CompositeFigureUV localComposite3 = new CompositeFigureUV();
				CircleUV localCircle2 = new CircleUV(toPoint, 0.5);
				localCircle2.setSegmentCount(NONE);
				CircleUV localCircle3 = new CircleUV(toPoint, 0.25);
				localCircle3.setSegmentCount(NONE);
				LineUV localLine7 = new LineUV(toPoint, new PointUV(toPoint.u + 0.5, toPoint.v));
				localComposite3.addFigure(localCircle2);
				localComposite3.addFigure(localCircle3);
				localComposite3.addFigure(localLine7);
				localFigure = localComposite3;
				break;
			case DOT_BLANK:
			case DOT:
				localFigure = new CircleUV(toPoint, 0.5);
				localFigure.setSegmentCount(NONE);
				break;
			case BOX:
			case BOX_FILLED:
				PointUV[] localPointList2 = new PointUV[5];
				localPointList2[0] = new PointUV(toPoint.u - 0.5, toPoint.v + 0.5);
				localPointList2[1] = new PointUV(toPoint.u + 0.5, toPoint.v + 0.5);
				localPointList2[2] = new PointUV(toPoint.u + 0.5, toPoint.v - 0.5);
				localPointList2[3] = new PointUV(toPoint.u - 0.5, toPoint.v - 0.5);
				localPointList2[4] = new PointUV(toPoint.u - 0.5, toPoint.v + 0.5);
				localFigure = new PolyLineUV(localPointList2);
				break;
			case DATUM_TRIANGLE:
			case DATUM_TRIANGLE_FILLED:
				PointUV[] localPointList3 = new PointUV[4];
				localPointList3[0] = new PointUV(toPoint.u, toPoint.v + 0.5);
				localPointList3[1] = new PointUV(toPoint.u + 1.0, toPoint.v);
				localPointList3[2] = new PointUV(toPoint.u, toPoint.v - 0.5);
				localPointList3[3] = new PointUV(toPoint.u, toPoint.v + 0.5);
				localFigure = new PolyLineUV(localPointList3);
				break;
			case UPPER_TRIANGLE_BLANK:
			case UPPER_TRIANGLE_FILLED:
				PointUV[] localPointList4 = new PointUV[4];
				localPointList4[0] = toPoint;
				// Right-angle half triangles. The 0.9 height is scaled by width like the other v
				// values.
				localPointList4[1] = new PointUV(toPoint.u + 1.0, toPoint.v + 0.9);
				localPointList4[2] = new PointUV(toPoint.u + 1.0, toPoint.v);
				localPointList4[3] = toPoint;
				localFigure = new PolyLineUV(localPointList4);
				break;
			case LOWER_TRIANGLE_BLANK:
			case LOWER_TRIANGLE_FILLED:
				PointUV[] localPointList5 = new PointUV[4];
				localPointList5[0] = toPoint;
				localPointList5[1] = new PointUV(toPoint.u + 1.0, toPoint.v);
				localPointList5[2] = new PointUV(toPoint.u + 1.0, toPoint.v - 0.9);
				localPointList5[3] = toPoint;
				localFigure = new PolyLineUV(localPointList5);
				break;
			case ARC_END_TRIANGLE_FILLED:
				// The notch depth is expressed in length units but should look like an arc of
				// radius width/2. Dividing by length keeps it round after the anisotropic scale.
				// For example, width 1 and length 2 give a ratio of 0.5 and a notch depth of 0.25.
				double localRatio = width / arrowHeadLength;
				PointUV[] localPointList6 = new PointUV[9];
				localPointList6[0] = toPoint;
				localPointList6[1] = new PointUV(toPoint.u + 1.0, toPoint.v + 0.5);
				// Offsets of 0.25, 0.433 and 0.5 are sin and cos of 30 and 60 degrees, so the
				// points trace a semicircle of radius 0.5.
				localPointList6[2] = new PointUV(toPoint.u + 1.0 - 0.25 * localRatio, toPoint.v + 0.42);
				localPointList6[3] = new PointUV(toPoint.u + 1.0 - 0.433 * localRatio, toPoint.v + 0.25);
				localPointList6[4] = new PointUV(toPoint.u + 1.0 - 0.5 * localRatio, toPoint.v);
				localPointList6[5] = new PointUV(toPoint.u + 1.0 - 0.433 * localRatio, toPoint.v - 0.25);
				localPointList6[6] = new PointUV(toPoint.u + 1.0 - 0.25 * localRatio, toPoint.v - 0.42);
				localPointList6[7] = new PointUV(toPoint.u + 1.0, toPoint.v - 0.5);
				localPointList6[8] = toPoint;
				localFigure = new PolyLineUV(localPointList6);
				break;
			default:
				// Styles without a case, including NONE, fall back to a plain line of unit length.
				localFigure = new LineUV(toPoint, new PointUV(toPoint.u + 1.0, toPoint.v));
				break;
			}
			TransformUV localTransform;
			if (getIsIsotropic())
			{
				localTransform = TransformUV.newScaleAboutPoint(fontHeight * arrowHeadLength, toPoint);
			}
			else
			{
				localTransform = TransformUV.newScaleAboutPoint(fontHeight * arrowHeadLength, fontHeight * width, toPoint);
			}
			// Scaling is applied before rotation, so the length always lies along the leader
			// direction whatever the angle.
			localTransform = localTransform.multiply(TransformUV.newRotationAboutPoint(angle, toPoint));
			localFigure.applyTransform(localTransform);
			return localFigure;
		}

		public virtual FigureUV getFillFigure(PointUV toPoint, PointUV fromPoint, double fontHeight)
		{
			return getFillFigure(toPoint, toPoint.findAngle(fromPoint), fontHeight);
		}

		/// <summary>
		/// Gets a <c>FigureUV</c> object containing the vertices describing the
		/// fill lines of this <c>ArrowHead</c> if this arrowhead <c>isFilled</c>.
		/// </summary>
		/// <param name="toPoint"> the geometric point at which the arrowhead ends </param>
		/// <param name="angle"> angle of the arrowhead </param>
		/// <param name="fontHeight"> font height </param>
		/// <returns> the fill lines, scaled and rotated into position; empty if the
		/// arrowhead is not filled </returns>
		/// <seealso cref="com.renvonix.geometry.FigureUV"/>
		public virtual FigureUV getFillFigure(PointUV toPoint, AngleUV angle, double fontHeight)
		{
			CompositeFigureUV localComposite = new CompositeFigureUV();
			// Unfilled styles return an empty composite, never null, so callers can always draw
			// the result.
			if (!isFilled())
			{
				return localComposite;
			}
			switch (style)
			{
			case CLOSED_FILLED:
				// Fill is drawn as a fan of lines from the tip spread across the head's half-width
				// of 0.5, rather than as a solid polygon.
				localComposite.addFigure(new LineUV(toPoint, new PointUV(toPoint.u + 1.0, toPoint.v - 0.333)));
				localComposite.addFigure(new LineUV(toPoint, new PointUV(toPoint.u + 1.0, toPoint.v - 0.167)));
				localComposite.addFigure(new LineUV(toPoint, new PointUV(toPoint.u + 1.0, toPoint.v)));
				localComposite.addFigure(new LineUV(toPoint, new PointUV(toPoint.u + 1.0, toPoint.v + 0.167)));
				localComposite.addFigure(new LineUV(toPoint, new PointUV(toPoint.u + 1.0, toPoint.v + 0.333)));
				break;
			case DOT:
				// Concentric rings inside the radius-0.5 outline approximate a solid dot.
				localComposite.addFigure(new CircleUV(toPoint, 0.375));
				localComposite.addFigure(new CircleUV(toPoint, 0.25));
				localComposite.addFigure(new CircleUV(toPoint, 0.125));
				break;
			case BOX_FILLED:
				// Both aliases point to the same composite, so all BOX_FILLED figures land in one
				// result.
				CompositeFigureUV localComposite2 = localComposite;
				PointUV[] localPointList = new PointUV[5];
				localPointList[0] = new PointUV(toPoint.u - 0.4, toPoint.v + 0.4);
				localPointList[1] = new PointUV(toPoint.u + 0.4, toPoint.v + 0.4);
				localPointList[2] = new PointUV(toPoint.u + 0.4, toPoint.v - 0.4);
				localPointList[3] = new PointUV(toPoint.u - 0.4, toPoint.v - 0.4);
				localPointList[4] = new PointUV(toPoint.u - 0.4, toPoint.v + 0.4);
				localComposite2.addFigure(new PolyLineUV(localPointList));
				CompositeFigureUV localComposite3 = localComposite;
				PointUV[] localPointList1 = new PointUV[5];
				localPointList1[0] = new PointUV(toPoint.u - 0.2, toPoint.v + 0.2);
				localPointList1[1] = new PointUV(toPoint.u + 0.2, toPoint.v + 0.2);
				localPointList1[2] = new PointUV(toPoint.u + 0.2, toPoint.v - 0.2);
				localPointList1[3] = new PointUV(toPoint.u - 0.2, toPoint.v - 0.2);
				localPointList1[4] = new PointUV(toPoint.u - 0.2, toPoint.v + 0.2);
				localComposite3.addFigure(new PolyLineUV(localPointList1));
				localComposite.addFigure(new LineUV(new PointUV(toPoint.u + 0.4, toPoint.v + 0.4), new PointUV(toPoint.u - 0.4, toPoint.v - 0.4)));
				localComposite.addFigure(new LineUV(new PointUV(toPoint.u - 0.4, toPoint.v + 0.4), new PointUV(toPoint.u + 0.4, toPoint.v - 0.4)));
				break;
			case DATUM_TRIANGLE_FILLED:
				// For the datum triangle the fan starts at the apex at u=1, because its base lies
				// on the tip.
				localComposite.addFigure(new LineUV(new PointUV(toPoint.u + 1.0, toPoint.v), new PointUV(toPoint.u, toPoint.v - 0.333)));
				localComposite.addFigure(new LineUV(new PointUV(toPoint.u + 1.0, toPoint.v), new PointUV(toPoint.u, toPoint.v - 0.167)));
				localComposite.addFigure(new LineUV(new PointUV(toPoint.u + 1.0, toPoint.v), new PointUV(toPoint.u, toPoint.v)));
				localComposite.addFigure(new LineUV(new PointUV(toPoint.u + 1.0, toPoint.v), new PointUV(toPoint.u, toPoint.v + 0.167)));
				localComposite.addFigure(new LineUV(new PointUV(toPoint.u + 1.0, toPoint.v), new PointUV(toPoint.u, toPoint.v + 0.333)));
				break;
			case UPPER_TRIANGLE_FILLED:
				localComposite.addFigure(new LineUV(toPoint, new PointUV(toPoint.u + 1.0, toPoint.v + 0.833)));
				localComposite.addFigure(new LineUV(toPoint, new PointUV(toPoint.u + 1.0, toPoint.v + 0.667)));
				localComposite.addFigure(new LineUV(toPoint, new PointUV(toPoint.u + 1.0, toPoint.v + 0.5)));
				localComposite.addFigure(new LineUV(toPoint, new PointUV(toPoint.u + 1.0, toPoint.v + 0.333)));
				localComposite.addFigure(new LineUV(toPoint, new PointUV(toPoint.u + 1.0, toPoint.v + 0.167)));
				break;
			case LOWER_TRIANGLE_FILLED:
				localComposite.addFigure(new LineUV(toPoint, new PointUV(toPoint.u + 1.0, toPoint.v - 0.833)));
				localComposite.addFigure(new LineUV(toPoint, new PointUV(toPoint.u + 1.0, toPoint.v - 0.667)));
				localComposite.addFigure(new LineUV(toPoint, new PointUV(toPoint.u + 1.0, toPoint.v - 0.5)));
				localComposite.addFigure(new LineUV(toPoint, new PointUV(toPoint.u + 1.0, toPoint.v - 0.333)));
				localComposite.addFigure(new LineUV(toPoint, new PointUV(toPoint.u + 1.0, toPoint.v - 0.167)));
				break;
			case ARC_END_TRIANGLE_FILLED:
				double localRatio = width / arrowHeadLength;
				// This uses 0.433, where the outline uses 0.42. The fan ends therefore land near
				// the arc notch rather than exactly on its vertices.
				localComposite.addFigure(new LineUV(toPoint, new PointUV(toPoint.u + 1.0 - 0.25 * localRatio, toPoint.v + 0.433)));
				localComposite.addFigure(new LineUV(toPoint, new PointUV(toPoint.u + 1.0 - 0.433 * localRatio, toPoint.v + 0.25)));
				localComposite.addFigure(new LineUV(toPoint, new PointUV(toPoint.u + 1.0 - 0.5 * localRatio, toPoint.v)));
				localComposite.addFigure(new LineUV(toPoint, new PointUV(toPoint.u + 1.0 - 0.433 * localRatio, toPoint.v - 0.25)));
				localComposite.addFigure(new LineUV(toPoint, new PointUV(toPoint.u + 1.0 - 0.25 * localRatio, toPoint.v - 0.433)));
				break;
			}
			TransformUV localTransform;
			// The fill must use the same scale and rotation as the outline so the two stay
			// aligned.
			if (getIsIsotropic())
			{
				localTransform = TransformUV.newScaleAboutPoint(fontHeight * arrowHeadLength, toPoint);
			}
			else
			{
				localTransform = TransformUV.newScaleAboutPoint(fontHeight * arrowHeadLength, fontHeight * width, toPoint);
			}
			localTransform = localTransform.multiply(TransformUV.newRotationAboutPoint(angle, toPoint));
			localComposite.applyTransform(localTransform);
			return localComposite;
		}

		/// <summary>
		/// get offset length provided to avoid obscureing the arrow head figure.
		/// </summary>
		/// <returns> endpoint distance adjustment </returns>
		public virtual double getEndpointOffsetLengthRatio()
		{
			// The ratio is measured from the tip in units of arrow length. Centred symbols end the
			// leader at their middle (0.5), and pointed heads at their base (1.0).
			switch (style)
			{
			case OBLIQUE:
			case DOT:
			case ORIGIN_INDICATOR:
			case DOT_BLANK:
			case BOX:
			case ORIGIN_INDICATOR_2:
			case BOX_FILLED:
				return 0.5;
			case ARC_END_TRIANGLE_FILLED:
				// This is the base minus the notch depth. For example, a width/length of 0.5 gives
				// 1 - 0.25 = 0.75.
				return 1.0 - 0.5 * (width / arrowHeadLength);
			default:
				return 1.0;
			}
		}

		/// <summary>
		/// gets the offset to the end point produced by changing the scale of this
		/// arrowhead.
		/// </summary>
		/// <param name="scale"> the scaling value for the end point position </param>
		/// <returns> the end point offset required to insure proper place of a <c>
		/// ArrowHead</c> with this scale </returns>
		public virtual double getEndpointOffsetLength(double scale)
		{
			// For example, a ratio of 1.0, a length of 2 and a scale of 3 give 6.
			return getEndpointOffsetLengthRatio() * arrowHeadLength * scale;
		}

		/// <summary>
		/// Gets the width of the arrowhead.
		/// </summary>
		/// <returns> the width of the arrow head </returns>
		public virtual double getWidth()
		{
			return width;
		}

		/// <summary>
		/// Compares this <c>ArrowHead</c> with the specified target <c>ArrowHead</c>
		/// </summary>
		/// <returns> <c>true</c> if this <c>ArrowHead</c> and the <c>
		/// target</c> are equal;  <c>false</c> otherwise. </returns>
		public virtual bool isEqualTo(ArrowHead target)
		{
			// This uses exact double comparison, so values that differ only by rounding are not
			// equal.
			if (arrowHeadLength != target.arrowHeadLength || width != target.width || style != target.style)
			{
				return false;
			}
			else
			{
				return true;
			}
		}

		/// <summary>
		/// Gets whether or not this <c>ArrowHead</c> <c>isFilled</c>.
		/// </summary>
		/// <returns> <c>true</c> if the arrow style is one of CLOSED_FILLED, DOT,
		/// DATUM_TRIANGLE_FILLED, UPPER_TRIANGLE_FILLED, LOWER_TRIANGLE_FILLED,
		/// BOX_FILLED, ARC_END_TRIANGLE_FILLED; 
		/// <c>false</c> otherwise. </returns>
		public virtual bool isFilled()
		{
			return style == CLOSED_FILLED || style == DOT || style == DATUM_TRIANGLE_FILLED || style == UPPER_TRIANGLE_FILLED || style == LOWER_TRIANGLE_FILLED || style == BOX_FILLED || style == ARC_END_TRIANGLE_FILLED;
		}

		/// <summary>
		/// Sets the arrow style of this <c>ArrowHead</c>. An arrow style is one of the
		/// symbolic integer constants of this class.
		/// </summary>
		public virtual void setArrowStyle(int style)
		{
			this.style = style;
		}

		/// <summary>
		/// Sets the length of the arrowhead.
		/// </summary>
		/// <param name="length"> the new arrowhead length. </param>
		public virtual void setLength(double length)
		{
			arrowHeadLength = length;
		}

		/// <summary>
		/// Sets the width of the arrowhead.
		/// </summary>
		/// <param name="width"> the new width of the arrowhead </param>
		public virtual void setWidth(double width)
		{
			this.width = width;
		}

		/// <summary>
		/// Debug dumps for complicated objects.
		/// </summary>
		/// <param name="prefix"> information presentation string </param>
		public virtual void debugDump(string prefix)
		{
			if (prefix == null)
			{
				prefix = "   ";
			}
			java.lang.System.@out.println(prefix + Renvonix.getShortClassNameAndHash(this));
			prefix = prefix + "   ";
			// NONE is used only as the numeric argument to formatNumber.
			java.lang.System.@out.println(prefix + "arrowHeadLength = " + Renvonix.formatNumber(arrowHeadLength, 6, NONE));
			java.lang.System.@out.println(prefix + "width           = " + Renvonix.formatNumber(width, 6, NONE));
			java.lang.System.@out.println(prefix + "style           = " + style);
		}

		/// <summary>
		/// Returns a <c>String</c> object representing this <c>ArrowHead</c>.
		/// </summary>
		/// <returns> a string representation of the receiver
		///  </returns>
		public override string ToString()
		{
			return global::com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}


	} // End of Class ArrowHead

}
