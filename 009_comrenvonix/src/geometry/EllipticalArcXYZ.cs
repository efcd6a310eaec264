/*
 * Models an elliptical arc in 3D space. The inherited elliptical figure holds the center, the axis
 * points and a base plane, while two owned point holders and a handedness flag fix the arc's ends
 * and direction. Angles are found by projecting points into the base plane's UV coordinates with
 * mapXYZtoUV. Mesh generation samples in those coordinates and lifts each sample back with
 * mapUVtoXYZ. Copies and mirrors rebuild the arc from its points and then assign the base plane
 * explicitly.
 */
using System;

namespace com.renvonix.geometry
{
	using JavaFlags = com.ms.vjsharp.cor.JavaFlagsAttribute;
	using JavaInterfaces = com.ms.vjsharp.cor.JavaInterfacesAttribute;
	using Array = com.fenvovio.jgl.Array;
	using Container = com.fenvovio.jgl.Container;
	using Sequence = com.fenvovio.jgl.Sequence;
	
	
	[JavaInterfaces("1;com/renvonix/geometry/IHandedness;")]
	public class EllipticalArcXYZ:EllipticalFigureXYZ, IHandedness
	{
		private OwnedPointHolderXYZ startHolder;
		private OwnedPointHolderXYZ endHolder;
		private bool rightHandRule = true;
		
		public EllipticalArcXYZ(PointXYZ centerPt, PointXYZ majorAxisPt, PointXYZ minorAxisPt, PointXYZ startPt, PointXYZ endPt, bool useRightHandRule):base(centerPt, majorAxisPt, minorAxisPt)
		{
			startHolder = new OwnedPointHolderXYZ(this);
			endHolder = new OwnedPointHolderXYZ(this);
			
			rightHandRule = true;
			// Handedness comes from the argument here, whereas the plane-and-radii constructor
			// below leaves it true.
			rightHandRule = useRightHandRule;
			setStartPoint(startPt);
			setEndPoint(endPt);
		}
		
		public EllipticalArcXYZ(PlaneXYZ basePlane, PointXYZ centerPt, double majorRadius, double minorRadius, PointXYZ startPt, PointXYZ endPt):base(basePlane, centerPt, majorRadius, minorRadius)
		{
			startHolder = new OwnedPointHolderXYZ(this);
			endHolder = new OwnedPointHolderXYZ(this);
			
			rightHandRule = true;
			setStartPoint(startPt);
			setEndPoint(endPt);
		}
		
		public override FigureXYZ mirror(PlaneXYZ plane)
		{
			// The base plane is mirrored separately and assigned to the new arc after
			// construction, so the result carries the mirrored plane.
			PlaneXYZ basePlane = getBasePlane().mirror(plane);
			TransformXYZ transform = plane.mirrorAbout();
			
			EllipticalArcXYZ mirroredArc = new EllipticalArcXYZ(transform.transform(getCenter()), transform.transform(getMajorRadiusPoint()), transform.transform(getMinorRadiusPoint()), transform.transform(startHolder.getPoint()), transform.transform(endHolder.getPoint()), isRightHandRule());
			
			mirroredArc.setBasePlane(basePlane);
			
			return mirroredArc;
		}
		
		public override void  applyTransform(TransformXYZ transform)
		{
			EllipticalArcXYZ ellArc = this;
			
			// The plane is transformed before the points, so angle queries, which project through
			// it, use the moved plane.
			setBasePlane(transform.transform(getBasePlane()));
			ellArc.modifyEllipticalArc(transform.transform(getCenter()), transform.transform(getMajorRadiusPoint()), transform.transform(getMinorRadiusPoint()), transform.transform(startHolder.getPoint()), transform.transform(endHolder.getPoint()), isRightHandRule());
		}
		
		virtual public bool isRightHandRule()
		{
			return rightHandRule;
		}
		
		virtual public void  setRightHandRule(bool direction)
		{
			rightHandRule = direction;
		}
		
		virtual public EllipseXYZ asEllipse()
		{
			EllipseXYZ ellipse = new EllipseXYZ(getCenter(), getMajorRadiusPoint(), getMinorRadiusPoint());
			
			ellipse.setBasePlane(getBasePlane());
			
			return ellipse;
		}
		
		public override PointXYZ getEnd()
		{
			return endHolder.getPoint();
		}
		
		public override IPointHolderXYZ getEndHolder()
		{
			return endHolder;
		}
		
		public override PointXYZ getStart()
		{
			return startHolder.getPoint();
		}
		
		public override IPointHolderXYZ getStartHolder()
		{
			return startHolder;
		}
		
		virtual public void  setEndHolder(OwnedPointHolderXYZ endHolder)
		{
			this.endHolder = endHolder;
			// Takes ownership of the supplied holder and clears cached data; setStartHolder does
			// the same for the start.
			endHolder.setOwner(this);
			
			resetCachedData();
		}
		
		virtual public void  setStartHolder(OwnedPointHolderXYZ startHolder)
		{
			this.startHolder = startHolder;
			startHolder.setOwner(this);
			
			resetCachedData();
		}
		
		public void  setStartPoint(PointXYZ startPoint)
		{
			startHolder.setPoint(startPoint);
			resetCachedData();
		}
		
		public void  setEndPoint(PointXYZ endPoint)
		{
			endHolder.setPoint(endPoint);
			resetCachedData();
		}
		
		public override void  reverse()
		{
			OwnedPointHolderXYZ startPointHolder = startHolder;
			
			startHolder = endHolder;
			endHolder = startPointHolder;
			
			rightHandRule = !rightHandRule;
		}
		
		public override FigureXYZ copy()
		{
			EllipticalArcXYZ eArc = new EllipticalArcXYZ(getCenter(), getMajorRadiusPoint(), getMinorRadiusPoint(), startHolder.getPoint(), endHolder.getPoint(), rightHandRule);
			
			// The point-based constructor takes no plane, so this arc's base plane is assigned to
			// the copy afterwards.
			eArc.setBasePlane(getBasePlane());
			
			return eArc;
		}
		
		/// <summary>
		/// Unlike the UV arc, this is the raw direction from center to point within the plane, not
		/// relative to the major axis. The parametric helpers subtract that offset themselves.
		/// </summary>
		virtual public AngleUV getStartAngle()
		{
			PlaneXYZ basePlane = getBasePlane();
			PointUV centerUV = basePlane.mapXYZtoUV(getCenter());
			PointUV startUV = basePlane.mapXYZtoUV(getStart());
			
			AngleUV amt = centerUV.findAngle(startUV);
			
			return amt;
		}
		
		virtual public AngleUV getEndAngle()
		{
			PlaneXYZ basePlane = getBasePlane();
			PointUV centerUV = basePlane.mapXYZtoUV(getCenter());
			PointUV endUV = basePlane.mapXYZtoUV(getEnd());
			
			AngleUV amt = centerUV.findAngle(endUV);
			
			return amt;
		}
		
		virtual public AngleUV getIncludedAngle()
		{
			PlaneXYZ basePlane = getBasePlane();
			PointUV startUV = basePlane.mapXYZtoUV(getStart());
			PointUV endUV = basePlane.mapXYZtoUV(getEnd());
			PointUV centerUV = basePlane.mapXYZtoUV(getCenter());
			
			AngleUV endAngle = centerUV.findAngle(endUV);
			AngleUV startAngle = centerUV.findAngle(startUV);
			
			// Raw angles are enough here, because any common offset cancels in end minus start. A
			// full turn is added for right-hand travel and subtracted otherwise.
			AngleUV amt = !rightHandRule?endAngle.subtract(startAngle).subtract(AngleUV.TWO_PI):endAngle.subtract(startAngle).add(AngleUV.TWO_PI);
			
			return amt;
		}
		
		public override Sequence getClosedFigures()
		{
			Sequence figures = new Array();
			
			if (getIncludedAngle().Equals(AngleUV.TWO_PI))
			{
				figures.add(this);
			}
			
			return figures;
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
		
		public override void  generateMeshData()
		{
			EllipticalArcXYZ eArc = this;
			
			int pointCount = getSegmentCount() + 1;
			
			float[] arcData = new float[pointCount * 3];
			
			double majRad = getMajorRadius();
			double minRad = getMinorRadius();
			
			PlaneXYZ plane = getBasePlane();
			
			// Sampling happens in the plane's UV coordinates, so the center is projected first.
			PointUV center = plane.mapXYZtoUV(getCenter());
			
			AngleUV arcAngle = getParametricStartAngle();
			AngleUV arcInc = AngleUV.fromRadians(eArc.getParametricIncludedAngle().radians / getSegmentCount());
			
			int i, v;
			for (i = 0, v = 0; i < pointCount; i++)
			{
				// Each sample is taken on the unrotated ellipse and turned into a radius and an
				// angle about the center so it can be rotated by the major-axis angle. Unlike the
				// UV arc, the values stay doubles until they are stored.
				double u1 = center.u + arcAngle.getCosine() * majRad;
				double v1 = center.v + arcAngle.getSine() * minRad;
				
				double x = u1 - center.u;
				double y = v1 - center.v;
				
				double xy = Math.Sqrt(x * x + y * y);
				AngleUV quadrant;
				
				if (x != 0.0)
				{
					quadrant = AngleUV.fromTangent(y / x);
				}
				else if (y >= 0.0)
				{
					quadrant = AngleUV.QUADRANT_II;
				}
				else
				{
					quadrant = AngleUV.QUADRANT_IV;
				}
				
				// A half turn for negative x, and a full turn for points below the axis with
				// positive x, place the tangent-derived angle in the correct quadrant.
				if (x < 0.0)
				{
					quadrant = quadrant.add(AngleUV.PI);
				}
				else if (y < 0.0)
				{
					quadrant = quadrant.add(AngleUV.TWO_PI);
				}
				
				quadrant = quadrant.add(getMajorAxisAngle());
				
				u1 = center.u + quadrant.getCosine() * xy;
				v1 = center.v + quadrant.getSine() * xy;
				
				PointUV uvPoint = new PointUV(u1, v1);
				// Each rotated UV sample is lifted onto the base plane and stored as x, y and z
				// floats.
				PointXYZ xyzPoint = plane.mapUVtoXYZ(uvPoint);
				arcData[v++] = (float) xyzPoint.x;
				arcData[v++] = (float) xyzPoint.y;
				arcData[v++] = (float) xyzPoint.z;
				
				arcAngle = arcAngle.add(arcInc);
			}
			
			buildSingleFaceMesh(arcData);
		}
		
		/// <summary>
		/// Performs the same conversion as the UV arc, from a polar angle relative to the major
		/// axis to the eccentric parameter via tan t = (a/b) tan phi. For example, a = 2, b = 1 and
		/// phi = 45 degrees give about 1.107 radians. Ratios within 1e-6 of 1 snap to zero before
		/// Math.Acos, and a quadrant outside 1 to 4 yields zero.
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
			EllipticalArcXYZ eArc = this;
			
			// The major-axis angle is subtracted here because getEndAngle returns a raw plane
			// angle.
			return eArc.calculateParametricAngle(getEndAngle().subtract(getMajorAxisAngle()));
		}
		
		private AngleUV getParametricIncludedAngle()
		{
			EllipticalArcXYZ eArc = this;
			
			AngleUV includedAngle;
			
			if (!rightHandRule)
			{
				// Mirrors getIncludedAngle on parametric angles, so the step in generateMeshData
				// runs in the arc's direction.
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
			EllipticalArcXYZ eArc = this;
			
			return eArc.calculateParametricAngle(getStartAngle().subtract(getMajorAxisAngle()));
		}
		
		private void  modifyEllipticalArc(PointXYZ centerPt, PointXYZ majorAxisPt, PointXYZ minorAxisPt, PointXYZ startPt, PointXYZ endPt, bool useRightHandRule)
		{
			// Points are written straight through the holders, center and axes before start and
			// end, and the flag is replaced last.
			getCenterHolder().setPoint(centerPt);
			getMajorRadiusHolder().setPoint(majorAxisPt);
			getMinorRadiusHolder().setPoint(minorAxisPt);
			getStartHolder().setPoint(startPt);
			getEndHolder().setPoint(endPt);
			
			rightHandRule = useRightHandRule;
		}
	}
}
