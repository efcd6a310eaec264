/*
 * Models an elliptical arc in a 2D UV plane. The inherited elliptical figure supplies the center
 * and axis points, and two owned point holders plus a handedness flag fix where the arc starts and
 * ends and which way it runs between them. Angle, length, extent and open/closed queries are
 * recomputed from those points on each call. Mesh generation steps the eccentric (parametric)
 * angle from the start across the parametric included angle, rotates each sample by the major-axis
 * angle and passes the float buffer to buildSingleFaceMesh.
 */
using System;

namespace com.renvonix.geometry
{
	using Array = com.fenvovio.jgl.Array;
	using Container = com.fenvovio.jgl.Container;
	using Pair = com.fenvovio.jgl.Pair;
	using Sequence = com.fenvovio.jgl.Sequence;
	using JavaFlags = com.ms.vjsharp.cor.JavaFlagsAttribute;
	using JavaInterfaces = com.ms.vjsharp.cor.JavaInterfacesAttribute;

	[JavaInterfaces("1;com/renvonix/geometry/IHandedness;")]
	public class EllipticalArcUV:EllipticalFigureUV, IHandedness
	{
		private OwnedPointHolderUV endHolder;
		private OwnedPointHolderUV startHolder;
		/// <summary>
		/// When true, the arc runs from the start angle up to the end angle. When false, it runs
		/// from the end angle up to the start angle, as getLength shows.
		/// </summary>
		private bool rightHandRule = true;
		
		public EllipticalArcUV()
		{
			endHolder = new OwnedPointHolderUV(this);
			startHolder = new OwnedPointHolderUV(this);
			
			rightHandRule = true;
		}
		
		public EllipticalArcUV(PointUV center, PointUV majorAxisPoint, PointUV minorAxisPoint, PointUV startPoint, PointUV endPoint, bool rightHandRule):base()
		{
			endHolder = new OwnedPointHolderUV(this);
			startHolder = new OwnedPointHolderUV(this);
			
			this.rightHandRule = true;
			modifyEllipticalArc(center, majorAxisPoint, minorAxisPoint, startPoint, endPoint, rightHandRule);
		}
		
		public override bool isRightHandRule()
		{
			return rightHandRule;
		}
		
		/// <summary>
		/// Only the center and the two end points are compared, in either order, so an arc matches
		/// its own reversed copy. Axis points and handedness play no part.
		/// </summary>
		public override bool isEquivalent(FigureUV figure)
		{
			if (!(figure is EllipticalArcUV))
			{
				return false;
			}
			
			EllipticalArcUV eArc = (EllipticalArcUV) figure;
			PointUV arcCenter = getCenter();
			PointUV arcStart = getStart();
			PointUV arcEnd = getEnd();
			
			PointUV newCenter = eArc.getCenter();
			PointUV newStart = eArc.getStart();
			PointUV newEnd = eArc.getEnd();
			
			if ((arcCenter.Equals(newCenter) && arcStart.Equals(newStart) && arcEnd.Equals(newEnd)) || (arcCenter.Equals(newCenter) && arcStart.Equals(newEnd) && arcEnd.Equals(newStart)))
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		
		virtual public void  setRightHandRule(bool direction)
		{
			rightHandRule = direction;
			resetCachedData();
		}
		
		virtual public EllipseUV asEllipse()
		{
			EllipseUV c = new EllipseUV(getCenter(), getMajorRadiusPoint(), getMinorRadiusPoint());
			
			return c;
		}
		
		public override FigureUV copy()
		{
			FigureUV eArc = new EllipticalArcUV(getCenter(), getMajorRadiusPoint(), getMinorRadiusPoint(), startHolder.getPoint(), endHolder.getPoint(), rightHandRule);
			
			return eArc;
		}
		
		public override PointUV getCentroid()
		{
			return getCenter();
		}
		
		public sealed override double getLength()
		{
			// The interval is always taken in increasing angle, and a full turn is added when it
			// wraps past zero. For example, start 5.5 and end 0.5 radians give the interval 5.5 to
			// 6.783.
			double start = rightHandRule ? getStartAngle().radians : getEndAngle().radians;
			double end = rightHandRule ? getEndAngle().radians : getStartAngle().radians;
			
			if (start > end)
			{
				end += AngleUV.TWO_PI.radians;
			}
			
			return getLength(start, end);
		}
		
		public override Sequence getClosedFigures()
		{
			Sequence figures = new Array();
			
			// An arc counts as closed only when its included angle equals exactly one full turn.
			// getOpenFigures uses the negated test, so each arc lands in exactly one of the two
			// lists.
			if (getIncludedAngle().Equals(AngleUV.TWO_PI))
			{
				figures.add(this);
			}
			
			return figures;
		}
		
		public override PointUV getEnd()
		{
			return endHolder.getPoint();
		}
		
		public override IPointHolderUV getEndHolder()
		{
			return endHolder;
		}
		
		public override IPointHolderUV getStartHolder()
		{
			return startHolder;
		}
		
		virtual public AngleUV getEndAngle()
		{
			return getCenter().findAngle(getEnd()).subtract(getMajorAxisAngle());
		}
		
		public override Sequence getEndPoints()
		{
			Sequence endPoints = new Array();
			
			endPoints.add(getStart());
			endPoints.add(getEnd());
			
			return endPoints;
		}
		
		public override AngleUV getIncludedAngle()
		{
			AngleUV endAngle = getCenter().findAngle(endHolder.getPoint());
			AngleUV startAngle = getCenter().findAngle(startHolder.getPoint());
			AngleUV amt = rightHandRule?endAngle.subtract(startAngle).add(AngleUV.TWO_PI):endAngle.subtract(startAngle).subtract(AngleUV.TWO_PI);
			
			return amt;
		}
		
		public override Sequence getReferencePoints()
		{
			Array referencePoints = new Array();
			
			referencePoints.add(getStart());
			referencePoints.add(getEnd());
			referencePoints.add(getCenter());
			
			return referencePoints;
		}
		
		public override Sequence getOpenFigures()
		{
			Sequence figures = new Array();
			
			if (!(getIncludedAngle().Equals(AngleUV.TWO_PI)))
			{
				figures.add(this);
			}
			
			return figures;
		}
		
		public override Sequence getPointHolders()
		{
			Sequence pointHolders = base.getPointHolders();
			
			pointHolders.add(startHolder);
			pointHolders.add(endHolder);
			
			return pointHolders;
		}
		
		public override PointUV getStart()
		{
			return startHolder.getPoint();
		}
		
		public override AngleUV getStartAngle()
		{
			return getCenter().findAngle(getStart()).subtract(getMajorAxisAngle());
		}
		
		public override ExtentUV getExtentsFromAnalyticalData()
		{
			// Each element is read as a Pair holding a parameter value and its point, and the
			// values are copied into two parallel four-slot arrays.
			Sequence boundaryPoints = getBoundingPointsAndParameters();
			
			PointUV[] pointArray = new PointUV[4];
			double[] paramArray = new double[4];
			java.util.Enumeration iter = boundaryPoints.elements();
			int count = 0;
			
			while (iter.hasMoreElements())
			{
				Pair pair = (Pair) iter.nextElement();
				paramArray[count] = ((java.lang.Double) pair.first).doubleValue();
				pointArray[count] = (PointUV) pair.second;
				count++;
			}
			
			// calculate parametric start and end angles
			double pStart = getParameterAtPoint(rightHandRule ? getStart() : getEnd(), false);
			double pEnd = getParameterAtPoint(rightHandRule ? getEnd() : getStart(), false);
			
			// in counter-clockwise travel, start angle will be first
			// and end angle second in the list.  The angles must be adjusted
			// to ensure the positive end angle is used and that the
			// true included angle (0 <= a <= 360) is used.
			while (pEnd < pStart)
			{
				pEnd += AngleUV.TWO_PI.radians;
			}
			// After both loops, pEnd lies between pStart and pStart plus one full turn. For
			// example, pStart 5.0 and pEnd 1.0 become 5.0 and 7.283.
			for (; pEnd - pStart > AngleUV.TWO_PI.radians; pEnd -= AngleUV.TWO_PI.radians);
			
			// see if the bounding point is really on the arc
			Sequence ptsToCheck = new Array();
			
			ptsToCheck.pushBack(getStart());
			ptsToCheck.pushBack(getEnd());
			
			for (count = 0; count < 4; count++)
			{
				// Each candidate is shifted by full turns into the window that starts at pStart,
				// and it is kept only if it falls before pEnd. With pStart 5.0 and pEnd 7.283, a
				// candidate at 0 becomes 6.283 and is kept, while one at 1.571 becomes 7.854 and
				// is dropped.
				double pTest = paramArray[count];
				
				while (pTest < pStart)
				{
					pTest += AngleUV.TWO_PI.radians;
				}
				for (; pTest - pStart > AngleUV.TWO_PI.radians; pTest -= AngleUV.TWO_PI.radians);
				
				if (pTest < pEnd)
				{
					// it is on the arc, so add to boundary calc...
					ptsToCheck.pushBack(pointArray[count]);
				}
			}
			
			PointUV[] ptArray = new PointUV[ptsToCheck.size()];
			
			// rebuild array
			iter = ptsToCheck.elements();
			count = 0;
			
			while (iter.hasMoreElements())
			{
				ptArray[count] = (PointUV) iter.nextElement();
				count++;
			}
			
			ExtentUV extent = new ExtentUV(ptArray);
			
			return extent;
		}
		
		public override void  modifyFigure(PointUV referencePoint)
		{
			// Offsets from the old center are captured before anything moves. The whole arc is
			// then translated onto referencePoint, keeping its shape, orientation and handedness.
			VectorUV centerToMajor = new VectorUV(getCenter(), getMajorRadiusPoint());
			VectorUV centerToMinor = new VectorUV(getCenter(), getMinorRadiusPoint());
			VectorUV centerToStart = new VectorUV(getCenter(), getStart());
			VectorUV centerToEnd = new VectorUV(getCenter(), getEnd());
			
			this.modifyEllipticalArc(referencePoint, referencePoint.offset(centerToMajor), referencePoint.offset(centerToMinor), referencePoint.offset(centerToStart), referencePoint.offset(centerToEnd), rightHandRule);
		}
		
		virtual public void  modifyEllipticalArc(PointUV center, PointUV majorAxisPoint, PointUV minorAxisPoint, PointUV startPoint, PointUV endPoint, bool rightHandRule)
		{
			modifyEllipticalFigure(center, majorAxisPoint, minorAxisPoint);
			startHolder.setPoint(startPoint);
			endHolder.setPoint(endPoint);
			this.rightHandRule = rightHandRule;
		}
		
		public override void  reverse()
		{
			// Swapping the holders and flipping handedness together keeps the same set of points
			// but traverses them the opposite way.
			OwnedPointHolderUV startPointHolder = startHolder;
			
			startHolder = endHolder;
			endHolder = startPointHolder;
			
			rightHandRule = !rightHandRule;
		}
		
		public override void  generateMeshData()
		{
			EllipticalArcUV eArc = this;
			
			int pointCount = getSegmentCount() + 1;
			
			float[] arcData = new float[pointCount * 3];
			double majRad = getMajorRadius();
			double minRad = getMinorRadius();
			PointUV center = getCenter();
			
			AngleUV arcAngle = getParametricStartAngle();
			AngleUV arcInc = AngleUV.fromRadians(eArc.getParametricIncludedAngle().radians / getSegmentCount());
			
			for (int i = 0, v = 0; i < pointCount; i++)
			{
				// Each sample lies on the unrotated ellipse: the major radius times cos t along u
				// and the minor radius times sin t along v, both measured from the center.
				arcData[v++] = (float) (center.u + arcAngle.getCosine() * majRad);
				arcData[v++] = (float) (center.v + arcAngle.getSine() * minRad);
				arcData[v++] = 0.0f; // Z coordinate
				
				// The sample is turned back into a radius and an angle about the center, using the
				// float-rounded values just written, so that it can be rotated by the major-axis
				// angle.
				double x = arcData[v - 3] - center.u;
				double y = arcData[v - 2] - center.v;
				
				double amt = Math.Sqrt(x * x + y * y);
				AngleUV angle1;
				
				if (x != 0.0)
				{
					angle1 = AngleUV.fromTangent(y / x);
				}
				else if (y >= 0.0)
				{
					angle1 = AngleUV.QUADRANT_II;
				}
				else 
				{
					angle1 = AngleUV.QUADRANT_IV;
				}
				
				// The tangent alone cannot tell opposite quadrants apart. A half turn is added for
				// negative x, and a full turn for points below the u axis with positive x.
				if (x < 0.0)
				{
					angle1 = angle1.add(AngleUV.PI);
				}
				else if (y < 0.0)
				{
					angle1 = angle1.add(AngleUV.TWO_PI);
				}
				
				angle1 = angle1.add(getMajorAxisAngle());
				
				arcData[v - 3] = (float) (center.u + angle1.getCosine() * amt);
				arcData[v - 2] = (float) (center.v + angle1.getSine() * amt);
				
				arcAngle = arcAngle.add(arcInc);
			}
			
			buildSingleFaceMesh(arcData);
		}
		
		public override void  applyTransform(TransformUV transform)
		{
			base.applyTransform(transform);
			
			// If the transform mirrors the element, change handedness
			if (((transform.m00 < 0.0) && (transform.m11 < 0.0)) || ((transform.m00 > 0.0) && (transform.m11 > 0.0)))
			{
				// Same effect for both, so do nothing
			}
			else
			{
				// Diagonal entries of opposite sign flip the travel direction, so the flag flips.
				// For example, m00 = -1 and m11 = 1 mirror the arc across the v axis.
				rightHandRule = !rightHandRule;
			}
			
			endHolder.setPoint(transform.transform(endHolder.getPoint()));
			startHolder.setPoint(transform.transform(startHolder.getPoint()));
		}
		
		/// <summary>
		/// Converts a polar angle, measured from the major axis, into the eccentric parameter t of
		/// the same ellipse point using tan t = (a/b) tan phi. The absolute tangent gives a
		/// first-quadrant result, which the switch reflects into the input's quadrant. For a = 2, b
		/// = 1 and phi = 45 degrees, ratio is 1/sqrt(5), about 0.447, so t is about 1.107 radians.
		/// </summary>
		private AngleUV calculateParametricAngle(AngleUV inputAngle)
		{
			double majorRadius = getMajorRadius();
			double minorRadius = getMinorRadius();
			double tangent = System.Math.Abs(inputAngle.getTangent());
			int quadrant = inputAngle.getQuadrant();
			
			double tempVal = Math.Sqrt(minorRadius * minorRadius + tangent * tangent * majorRadius * majorRadius);
			double cosTheta = (majorRadius * minorRadius) / tempVal;
			
			// adjust precision
			double tanTheta = 0.0;
			double ratio = cosTheta / majorRadius;
			double acosTheta;
			
			// A ratio within 1e-6 of 1 is snapped to zero. This keeps rounding just above 1 away
			// from Math.Acos, which returns NaN outside -1 to 1.
			if (Math.Abs(ratio - 1.0) < 0.000001)
			{
				acosTheta = 0.0;
			}
			else
			{
				acosTheta = Math.Acos(ratio);
			}
			
			switch (quadrant)
			{
				case 1:
					tanTheta = acosTheta;
					break;
				
				case 2:
					tanTheta = Math.PI - acosTheta;
					break;
				
				case 3:
					tanTheta = Math.PI + acosTheta;
					break;
				
				case 4:
					tanTheta = Math.PI * 2 - acosTheta;
					break;
				}
			
			return AngleUV.fromRadians(tanTheta);
		}
		
		private AngleUV getParametricEndAngle()
		{
			EllipticalArcUV eArc = this;
			
			return eArc.calculateParametricAngle(getEndAngle());
		}
		
		private AngleUV getParametricIncludedAngle()
		{
			EllipticalArcUV eArc = this;
			
			AngleUV includedAngle;
			
			if (!rightHandRule)
			{
				// Applies the same full-turn adjustment as getIncludedAngle to parametric angles,
				// so the mesh samples run in the arc's direction.
				includedAngle = eArc.getParametricEndAngle().subtract(eArc.getParametricStartAngle()).subtract(AngleUV.TWO_PI);
			}
			else
			{
				includedAngle = eArc.getParametricEndAngle().subtract(eArc.getParametricStartAngle()).add(AngleUV.TWO_PI);
			}
			
			return includedAngle;
		}
		
		private AngleUV getParametricStartAngle()
		{
			EllipticalArcUV eArc = this;
			
			return eArc.calculateParametricAngle(getStartAngle());
		}
		
		public override FigureXYZ mapToFigureXYZ(PlaneXYZ figurePlane)
		{
			PointXYZ startXYZ = figurePlane.mapUVtoXYZ(startHolder.getPoint());
			PointXYZ endXYZ = figurePlane.mapUVtoXYZ(endHolder.getPoint());
			PointXYZ centerXYZ = figurePlane.mapUVtoXYZ(getCenter());
			PointXYZ majorAxisXYZ = figurePlane.mapUVtoXYZ(getMajorRadiusHolder().getPoint());
			PointXYZ minorAxisXYZ = figurePlane.mapUVtoXYZ(getMinorRadiusHolder().getPoint());
			
			FigureXYZ figure = new EllipticalArcXYZ(centerXYZ, majorAxisXYZ, minorAxisXYZ, startXYZ, endXYZ, rightHandRule);
			
			return figure;
		}
		
		virtual public void  setEndHolder(OwnedPointHolderUV endHolder)
		{
			this.endHolder = endHolder;
			// The arc takes ownership of the supplied holder and clears cached data, because the
			// point it holds may differ.
			endHolder.setOwner(this);
			
			resetCachedData();
		}
		
		virtual public void  setStartHolder(OwnedPointHolderUV startHolder)
		{
			this.startHolder = startHolder;
			startHolder.setOwner(this);
			
			resetCachedData();
		}
	}
}
