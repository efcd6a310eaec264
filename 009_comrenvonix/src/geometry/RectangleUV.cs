/*
 * Keeps a rotated rectangle in UV as a start corner, a rotation angle, a width and a height, each
 * in a holder owned by the rectangle. Corners are derived on demand. The second corner lies width
 * along the rotation from the start; the third and fourth lie height along the perpendicular from
 * the second corner and from the start. A cached perpendicular angle must be recomputed whenever
 * the angle changes. modifyRectangle ends in normalize, which turns a negative height into a
 * positive one and moves the start to match.
 */
using System;
using com.fenvovio.jgl;
using com.fenvovio.jgl.algorithms;
using Array = com.fenvovio.jgl.Array;

namespace com.renvonix.geometry
{
	public class RectangleUV : SimpleFigureUV
	{
		private OwnedPointHolderUV startHolder;

		private OwnedAngleHolderUV angleHolder;

		private OwnedDoubleValueHolder heightHolder;

		private OwnedDoubleValueHolder widthHolder;

		/// <summary>
		/// Always the angle plus HALF_PI; because it is NonSerialized, readObject and the methods
		/// here that set the angle recompute it.
		/// </summary>
		[NonSerialized]
		private AngleUV perpendicularAngle;

		public RectangleUV()
		{
			startHolder = new OwnedPointHolderUV(this);
			angleHolder = new OwnedAngleHolderUV(this);
			heightHolder = new OwnedDoubleValueHolder(this);
			widthHolder = new OwnedDoubleValueHolder(this);
			calculatePerpendicularAngle();
		}

		/// <summary>
		/// Axis-aligned: the lower corner of the extent becomes the start, and the rotation is
		/// zero.
		/// </summary>
		public RectangleUV(ExtentUV extents)
			: this(extents.lower, extents.getWidth(), extents.getHeight(), AngleUV.ZERO)
		{
		}

		public RectangleUV(PointUV start, double width, double height, AngleUV rotation)
		{
			startHolder = new OwnedPointHolderUV(this);
			angleHolder = new OwnedAngleHolderUV(this);
			heightHolder = new OwnedDoubleValueHolder(this);
			widthHolder = new OwnedDoubleValueHolder(this);
			modifyRectangle(start, width, height, rotation);
		}

		/// <summary>
		/// The perimeter; the 4 by 2 example gives 12.
		/// </summary>
		public override double getLength()
		{
			return 2 * (getHeight() + getWidth());
		}

		public RectangleUV(PointUV start, PointUV widthPoint, PointUV heightPoint)
		{
			startHolder = new OwnedPointHolderUV(this);
			angleHolder = new OwnedAngleHolderUV(this);
			heightHolder = new OwnedDoubleValueHolder(this);
			widthHolder = new OwnedDoubleValueHolder(this);
			modifyRectangle(start, widthPoint, heightPoint);
		}

		public override void applyTransform(TransformUV transform)
		{
			PointUV[] pointUV = asPoints();
			// Rebuilds the rectangle from three transformed corners. The height becomes the
			// transformed side's component perpendicular to the new width edge, so a shear does
			// not survive as a skew.
			modifyRectangle(transform.transform(pointUV[0]), transform.transform(pointUV[1]), transform.transform(pointUV[3]));
		}

		/// <summary>
		/// Corners in the order start, width end, opposite corner, height end. With start (0,0),
		/// width 4, height 2 and angle zero this gives (0,0), (4,0), (4,2), (0,2).
		/// </summary>
		public virtual PointUV[] asPoints()
		{
			AngleUV angle = angleHolder.getAngle();
			PointUV point = startHolder.getPoint();
			double rectWidth = widthHolder.getValue();
			double rectHeight = heightHolder.getValue();
			PointUV pointUV = new PointUV(point.u + angle.getCosine() * rectWidth, point.v + angle.getSine() * rectWidth);
			PointUV[] cornerPoints = new PointUV[4] { point, pointUV, null, null };
			double oppositeU = pointUV.u + perpendicularAngle.getCosine() * rectHeight;
			double oppositeV = pointUV.v + perpendicularAngle.getSine() * rectHeight;
			cornerPoints[2] = new PointUV(oppositeU, oppositeV);
			double u = point.u + perpendicularAngle.getCosine() * rectHeight;
			double v = point.v + perpendicularAngle.getSine() * rectHeight;
			cornerPoints[3] = new PointUV(u, v);
			return cornerPoints;
		}

		/// <summary>
		/// Same corners as asPoints, with the start repeated at the end to give five points forming
		/// a closed outline.
		/// </summary>
		public virtual PointUV[] asPointsClosed()
		{
			AngleUV angle = angleHolder.getAngle();
			PointUV point = startHolder.getPoint();
			double rectWidth = widthHolder.getValue();
			double rectHeight = heightHolder.getValue();
			PointUV pointUV = new PointUV(point.u + angle.getCosine() * rectWidth, point.v + angle.getSine() * rectWidth);
			PointUV[] cornerPoints = new PointUV[5] { point, pointUV, null, null, null };
			double oppositeU = pointUV.u + perpendicularAngle.getCosine() * rectHeight;
			double oppositeV = pointUV.v + perpendicularAngle.getSine() * rectHeight;
			cornerPoints[2] = new PointUV(oppositeU, oppositeV);
			double u = point.u + perpendicularAngle.getCosine() * rectHeight;
			double v = point.v + perpendicularAngle.getSine() * rectHeight;
			cornerPoints[3] = new PointUV(u, v);
			cornerPoints[4] = point;
			return cornerPoints;
		}

		public override FigureUV copy()
		{
			// The copy gets fresh holders holding the current values, so later changes to either
			// rectangle do not reach the other.
			return new RectangleUV(startHolder.getPoint(), widthHolder.getValue(), heightHolder.getValue(), angleHolder.getAngle());
		}

		public override void dump()
		{
			Console.WriteLine("RectangleUV.dump()");
			Console.WriteLine("===============");
			Console.WriteLine(new java.lang.StringBuffer().append("      startHolder.getPoint() = ").append(startHolder.getPoint()).ToString());
			Console.WriteLine(new java.lang.StringBuffer().append("      anlgeHolder.getAngle().getDegrees() = ").append(angleHolder.getAngle().getDegrees()).ToString());
			Console.WriteLine(new java.lang.StringBuffer().append("      heightHolder.getValue() = ").append(heightHolder.getValue()).ToString());
			Console.WriteLine(new java.lang.StringBuffer().append("      widthHolder.getValue()  = ").append(widthHolder.getValue()).ToString());
		}

		public virtual AngleUV getAngle()
		{
			return angleHolder.getAngle();
		}

		public virtual IAngleHolderUV getAngleHolder()
		{
			return angleHolder;
		}

		public override PointUV getCentroid()
		{
			PointUV[] cornerPoints = asPoints();
			// Midpoint of the diagonal from corner 0 to corner 2; the 4 by 2 example gives (2,1).
			double u = cornerPoints[0].u + (cornerPoints[2].u - cornerPoints[0].u) / 2.0;
			double v = cornerPoints[0].v + (cornerPoints[2].v - cornerPoints[0].v) / 2.0;
			return new PointUV(u, v);
		}

		public override Sequence getClosedFigures()
		{
			return new Array(1, this);
		}

		public override IPointHolderUV getStartHolder()
		{
			return startHolder;
		}

		public virtual double getHeight()
		{
			return heightHolder.getValue();
		}

		public virtual IDoubleValueHolder getHeightHolder()
		{
			return heightHolder;
		}

		public override FigureUV getOffsetFigure(double distance, bool isOutside)
		{
			AngleUV angle = angleHolder.getAngle();
			PointUV point = startHolder.getPoint();
			double value = widthHolder.getValue();
			double value2 = heightHolder.getValue();
			AngleUV angleUV = angle.add(AngleUV.QUARTER_PI);
			// For an outside offset with distance d >= 0, the start moves back by d times the
			// square root of 2 along the angle plus QUARTER_PI, and each side grows by 2d. With d
			// = 1 on the 4 by 2 example at the origin, that gives start (-1,-1), width 6, height
			// 4; inside, both signs flip, giving start (1,1), width 2, height 0.
			double cornerShift = -java.lang.Math.sqrt(2.0 * (distance * distance));
			if (!isOutside)
			{
				distance = 0.0 - distance;
				cornerShift = 0.0 - cornerShift;
			}

			double shiftU = cornerShift * angleUV.getCosine();
			double shiftV = cornerShift * angleUV.getSine();
			PointUV start = new PointUV(point.u + shiftU, point.v + shiftV);
			return new RectangleUV(start, value + 2.0 * distance, value2 + 2.0 * distance, angle);
		}

		public override Sequence getPointHolders()
		{
			// Only the start holder is exposed here; width, height and angle have their own holder
			// getters.
			return new Array(1, startHolder);
		}

		public override Sequence getSelfIntersections()
		{
			return new Array();
		}

		public override PointUV getStart()
		{
			return startHolder.getPoint();
		}

		public virtual double getWidth()
		{
			return widthHolder.getValue();
		}

		public virtual IDoubleValueHolder getWidthHolder()
		{
			return widthHolder;
		}

		public override bool isDegenerate()
		{
			// True only when both sides are under 1e-06, so a zero-width rectangle that has some
			// height is not degenerate; negative sizes also count as small.
			return getWidth() < 1e-06 && getHeight() < 1e-06;
		}

		public override FigureXYZ mapToFigureXYZ(PlaneXYZ figurePlane)
		{
			return null;
		}

		public virtual void modifyRectangle(PointUV start, PointUV widthPoint, PointUV heightPoint)
		{
			// Width is the distance from start to widthPoint, and height is heightPoint's signed
			// offset across that edge. With start (0,0), widthPoint (4,0) and heightPoint (0,2),
			// the angle difference is a negative quarter turn, its sine is -1, and the height is
			// 2. heightPoint (0,-2) gives -2, which normalize then flips.
			AngleUV angleUV = start.findAngle(widthPoint);
			AngleUV angleUV2 = angleUV.subtract(start.findAngle(heightPoint));
			double heightPointDistance = start.distance(heightPoint);
			double height = 0.0 - angleUV2.getSine() * heightPointDistance;
			double width = start.distance(widthPoint);
			modifyRectangle(start, width, height, angleUV);
		}

		public virtual void modifyRectangle(PointUV start, double width, double height, AngleUV rotation)
		{
			RectangleUV rectangleUV = this;
			startHolder.setPoint(start);
			widthHolder.setValue(width);
			heightHolder.setValue(height);
			angleHolder.setAngle(rotation);
			rectangleUV.calculatePerpendicularAngle();
			// Runs last, so even the three-point form, which can produce a negative height, ends
			// with a positive height.
			normalize();
		}

		public override void normalize()
		{
			RectangleUV rectangleUV = this;
			// Only the height's sign is checked. A negative height puts corners 2 and 3 on the
			// other side of the width edge, so the rectangle restarts at corner 1, points its
			// angle back at corner 0, and takes both sides as distances. Start (0,0), width 4,
			// height -2 at angle zero becomes start (4,0), width 4, height 2, covering the same
			// area.
			if (heightHolder.getValue() < 0.0)
			{
				PointUV[] cornerPoints = asPoints();
				angleHolder.setAngle(cornerPoints[1].findAngle(cornerPoints[0]));
				rectangleUV.calculatePerpendicularAngle();
				startHolder.setPoint(cornerPoints[1]);
				widthHolder.setValue(cornerPoints[0].distance(cornerPoints[1]));
				heightHolder.setValue(cornerPoints[0].distance(cornerPoints[3]));
			}
		}

		public virtual void setAngle(AngleUV rotation)
		{
			RectangleUV rectangleUV = this;
			angleHolder.setAngle(rotation);
			rectangleUV.calculatePerpendicularAngle();
			resetCachedData();
		}

		public virtual void setAngleHolder(OwnedAngleHolderUV angleHolder)
		{
			RectangleUV rectangleUV = this;
			this.angleHolder = angleHolder;
			angleHolder.setOwner(this);
			rectangleUV.calculatePerpendicularAngle();
			resetCachedData();
		}

		public virtual void setHeight(double height)
		{
			// No normalize here, so a negative height set this way stays until normalize runs.
			heightHolder.setValue(height);
			resetCachedData();
		}

		public virtual void setHeightHolder(OwnedDoubleValueHolder heightHolder)
		{
			this.heightHolder = heightHolder;
			resetCachedData();
		}

		public virtual void setWidth(double width)
		{
			widthHolder.setValue(width);
			resetCachedData();
		}

		public virtual void setWidthHolder(OwnedDoubleValueHolder widthHolder)
		{
			this.widthHolder = widthHolder;
			resetCachedData();
		}

		public virtual void setStartPoint(PointUV start)
		{
			startHolder.setPoint(start);
			resetCachedData();
		}

		public virtual void setStartHolder(OwnedPointHolderUV startHolder)
		{
			this.startHolder = startHolder;
			startHolder.setOwner(this);
			resetCachedData();
		}

		public override void generateMeshData()
		{
			AngleUV angle = angleHolder.getAngle();
			PointUV point = startHolder.getPoint();
			double rectWidth = widthHolder.getValue();
			double rectHeight = heightHolder.getValue();
			// Five vertices of three floats each (u, v, 0), tracing the same closed outline as
			// asPointsClosed. The arithmetic is done in float, and corner 2 is built from the
			// already rounded corner 1.
			float[] meshVertices = new float[15];
			meshVertices[0] = (float)point.u;
			meshVertices[1] = (float)point.v;
			meshVertices[2] = 0f;
			float corner1U = (float)point.u + (float)(angle.getCosine() * rectWidth);
			float corner1V = (float)point.v + (float)(angle.getSine() * rectWidth);
			meshVertices[3] = corner1U;
			meshVertices[4] = corner1V;
			meshVertices[5] = 0f;
			float corner2U = meshVertices[3] + (float)(perpendicularAngle.getCosine() * rectHeight);
			float corner2V = meshVertices[4] + (float)(perpendicularAngle.getSine() * rectHeight);
			meshVertices[6] = corner2U;
			meshVertices[7] = corner2V;
			meshVertices[8] = 0f;
			float corner3U = (float)point.u + (float)(perpendicularAngle.getCosine() * rectHeight);
			float corner3V = (float)point.v + (float)(perpendicularAngle.getSine() * rectHeight);
			meshVertices[9] = corner3U;
			meshVertices[10] = corner3V;
			meshVertices[11] = 0f;
			meshVertices[12] = (float)point.u;
			meshVertices[13] = (float)point.v;
			meshVertices[14] = 0f;
			buildSingleFaceMesh(meshVertices);
		}

		private void calculatePerpendicularAngle()
		{
			perpendicularAngle = angleHolder.getAngle().add(AngleUV.HALF_PI);
		}

		/// <summary>
		/// After defaultReadObject restores the fields, the transient perpendicular angle is
		/// rebuilt from the restored angle holder.
		/// </summary>
		private void readObject(java.io.ObjectInputStream stream)
		{
			RectangleUV rectangleUV = this;
			stream.defaultReadObject();
			rectangleUV.calculatePerpendicularAngle();
		}
	}
}
