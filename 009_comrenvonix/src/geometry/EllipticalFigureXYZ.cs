using com.fenvovio.jgl;

namespace com.renvonix.geometry
{
	/// <remarks>
	/// The skeleton class for XYZ elliptical figures.  It recreates
	/// the pieces that are common to each member of this family.
	/// </remarks>
	public abstract class EllipticalFigureXYZ : PlanarFigureXYZ
	{
		/// <summary>
		/// The location of the center of the figure.
		/// </summary>
		private OwnedPointHolderXYZ centerHolder;

		/// <summary>
		/// The location point of the end of the major radius.
		/// </summary>
		private OwnedPointHolderXYZ majorRadiusHolder;

		/// <summary>
		/// The minor axis holder defines the magnitude of the minor radius
		/// by defining a point along the minor axis.  The holder itself
		/// is not visisble.
		/// </summary>
		private OwnedPointHolderXYZ minorRadiusHolder;


		/// <summary>
		/// Constructs a new EllipticalFigure with a center point and two axis points.
		/// The majorAxisPoint indicates the end of the major axis vector,
		/// where the minorAxisPoint is simply used to positively identify the
		/// location of the minor radius.  The protected modify method grays out
		/// these incoming points to retain the relationship between the
		/// center and minor radius holders.
		/// </summary>
		/// <param name="center">The center point of the ellipse.</param>
		/// <param name="majorAxisPoint">The location point of the end of the major axis.</param>
		/// <param name="minorAxisPoint">A location point for the "minor axis".</param>
		public EllipticalFigureXYZ(PointXYZ center, PointXYZ majorAxisPoint, PointXYZ minorAxisPoint)
		{
			this.centerHolder = new OwnedPointHolderXYZ(this);
			this.majorRadiusHolder = new OwnedPointHolderXYZ(this);
			this.minorRadiusHolder = new OwnedPointHolderXYZ(this);

			VectorXYZ majorVector = majorAxisPoint.subtract(center).asVector();
			VectorXYZ minorVector = minorAxisPoint.subtract(center).asVector();
			VectorXYZ normalVector = majorVector.crossProduct(minorVector);
			this.setBasePlane(new PlaneXYZ(center, normalVector, majorVector));

			double majorRadius = majorAxisPoint.distance(center);
			double minorRadius = minorAxisPoint.distance(center);
			AngleUV majorAxisAngle = AngleUV.fromDegrees(90);
			// Holders take the given points as they are. Unlike the UV version, the XYZ
			// point-based modify does no perpendicular projection and no swap.
			this.modifyEllipticalFigure(center, majorAxisPoint, minorAxisPoint);
		}
    
		public EllipticalFigureXYZ(PlaneXYZ basePlane, PointXYZ center, double majorRadius, double minorRadius) : base(basePlane)
		{
			this.centerHolder = new OwnedPointHolderXYZ(this);
			this.majorRadiusHolder = new OwnedPointHolderXYZ(this);
			this.minorRadiusHolder = new OwnedPointHolderXYZ(this);

			// Places the major axis at 90 degrees in the plane's UV frame, that is, along v.
			AngleUV majorAxisAngle = AngleUV.fromDegrees(90);
			this.modifyEllipticalFigure(center, majorRadius, minorRadius, majorAxisAngle);
		}

		/// <summary>
		/// applyTransform
		/// </summary>
		/// <param name="transform"></param>
		public override void applyTransform(TransformXYZ transform)
		{
			// The base plane is transformed first, then the holders are transformed as points.
			base.applyTransform(transform);
			this.modifyEllipticalFigure(transform.transform(getCenter()), transform.transform(getMajorRadiusPoint()), transform.transform(getMinorRadiusPoint()));
		}

		/// <summary>
		/// getCenter
		/// </summary>
		/// <returns></returns>
		public virtual PointXYZ getCenter()
		{
			return this.centerHolder.getPoint();
		}

		/// <summary>
		/// getCenterHolder
		/// </summary>
		/// <returns></returns>
		public virtual IPointHolderXYZ getCenterHolder()
		{
			return this.centerHolder;
		}

		/// <returns>A line that is aligned with the major radius.</returns>
		public virtual LineXYZ getMajorAxis()
		{
			return new LineXYZ(this.centerHolder.getPoint(), this.majorRadiusHolder.getPoint());
		}

		public virtual double getMajorRadius()
		{
			return this.centerHolder.getPoint().distance(this.majorRadiusHolder.getPoint());
		}

		public virtual double getMinorRadius()
		{
			// This is the straight distance from the centre to the minor holder, not the
			// perpendicular distance used by the UV class.
			return this.centerHolder.getPoint().distance(this.minorRadiusHolder.getPoint());
		}
    
		public virtual LineXYZ getMinorAxis()
		{
			return new LineXYZ(this.centerHolder.getPoint(), this.minorRadiusHolder.getPoint());
		}
    
		/// <summary>
		/// One of the new 2.0 methods designed to allow the sketch tools
		/// to more cleanly access this object.  The primary sketch tools
		/// (Line, Circle, Arc, and so on), are designed to utilize
		/// "dynamic snap".
		/// </summary>
		/// <returns>the major radius point for the elliptical figure</returns>
		public override PointXYZ getMajorRadiusPoint()
		{
			return this.majorRadiusHolder.getPoint();
		}

		/// <summary>
		/// getMajorRadiusHolder
		/// </summary>
		/// <returns></returns>
		public virtual IPointHolderXYZ getMajorRadiusHolder()
		{
			return this.majorRadiusHolder;
		}

		public override PointXYZ getMinorRadiusPoint()
		{
			return this.minorRadiusHolder.getPoint();
		}

		/// <summary>
		/// getMinorRadiusHolder
		/// </summary>
		/// <returns></returns>
		public virtual IPointHolderXYZ getMinorRadiusHolder()
		{
			return this.minorRadiusHolder;
		}

		/// <summary>
		/// Determines and returns the angle between the even coordinate system axis
		/// (this.UV axis) and the major axis of the ellipse.  In Euclidean terms the
		/// major radius is determined by the formula: (kC cos + sin) (a^2 sin^2 + b^2 cos^2).
		/// The major radius is the standard cartesian representation of the "a" variable (given above).  
		/// </summary>
		/// <returns>The angle created by the center and the major axis holder.</returns>
		public virtual AngleUV getMajorAxisAngle()
		{
			// Both points are mapped into the base plane's UV frame, so the angle is measured
			// against the plane's u direction.
			PlaneXYZ basePlane = this.getBasePlane();
			PointUV mappedCenter = basePlane.mapXYZtoUV(this.centerHolder.getPoint());
			PointUV mappedMajorRadius = basePlane.mapXYZtoUV(this.majorRadiusHolder.getPoint());
			return mappedCenter.findAngle(mappedMajorRadius);
		}

		/// <summary>
		/// getParametricRange
		/// </summary>
		/// <returns></returns>
		public virtual double[] getParametricRange()
		{
			double[] result = new double[2];
			result[0] = 0.0;
			result[1] = 1.0;
			return result;
		}

		/// <summary>
		/// getParametricPoint
		/// </summary>
		/// <param name="param"></param>
		/// <returns></returns>
		public override PointXYZ getParametricPoint(double param)
		{
			if(param < 0.0 || param > 1.0)
				return null;
			double angle = 0.0;
			if(this.isClosed())
			{
				// compute the angle from the center -- if this is a closed figure,
				// the start angle will be the same as the major radius point angle
				PointUV mappedMajorRadius = this.getBasePlane().mapXYZtoUV(this.getMajorAxis().getEnd());
				PointUV mappedCenter = this.getBasePlane().mapXYZtoUV(this.getCenter());
				double majorRadiusAngle = mappedCenter.findAngle(mappedMajorRadius).getRadians();

				// the angle needs to be the major radius angle +2PI * param
				angle = majorRadiusAngle + (AngleUV.TWO_PI.getRadians() * param);
			}
			else
			{
				// get the angles at the start, the end, and the center
				PointUV mappedStart = this.getBasePlane().mapXYZtoUV(this.getStart());
				PointUV mappedEnd = this.getBasePlane().mapXYZtoUV(this.getEnd());
				PointUV mappedCenter = this.getBasePlane().mapXYZtoUV(this.getCenter());
				AngleUV startAngle = mappedCenter.findAngle(mappedStart);
				AngleUV endAngle = mappedCenter.findAngle(mappedEnd);
				// compute the difference
				double difference = endAngle.getRadians() - startAngle.getRadians();
				// A right-handed arc sweeps counter-clockwise from start to end, a left-handed one
				// clockwise, whichever angle is numerically larger.
				bool rightHanded = !(this is EllipticalArcXYZ) || ((EllipticalArcXYZ)this).isRightHandRule();
				if(rightHanded && difference < 0.0)
					difference += AngleUV.TWO_PI.getRadians();
				else if(!rightHanded && difference > 0.0)
					difference -= AngleUV.TWO_PI.getRadians();
				// compute the final angle
				angle = startAngle.getRadians() + (difference * param);
			}
			PointUV finalCenter = this.getBasePlane().mapXYZtoUV(this.getCenter());
			// The point is built from the radii along the major and minor axes and then mapped
			// back to 3D. Parameters outside [0, 1] return null above.
			double axisAngle = this.getMajorAxisAngle().getRadians();
			double t = angle - axisAngle;
			PointUV finalPoint = new PointUV(finalCenter.u + this.getMajorRadius() * java.lang.Math.cos(t) * java.lang.Math.cos(axisAngle) - this.getMinorRadius() * java.lang.Math.sin(t) * java.lang.Math.sin(axisAngle), finalCenter.v + this.getMajorRadius() * java.lang.Math.cos(t) * java.lang.Math.sin(axisAngle) + this.getMinorRadius() * java.lang.Math.sin(t) * java.lang.Math.cos(axisAngle));
			return this.getBasePlane().mapUVtoXYZ(finalPoint);
		}
    
		/// <summary>
		/// Returns a collection holding all visible and non-visible
		/// holders attached to the figure.
		/// </summary>
		/// <returns>A collection holding all visible and non-visible holders attached to the figure.</returns>
		public virtual Sequence getPointHolders()
		{
			Sequence result = new Array();
			result.add(this.centerHolder);
			result.add(this.majorRadiusHolder);
			result.add(this.minorRadiusHolder);
			return result;
		}
    
		/// <summary>
		/// Convenient method to set the ownership chain.
		/// </summary>
		public virtual void setCenterHolder(OwnedPointHolderXYZ centerHolder)
		{
			this.centerHolder = centerHolder;
			centerHolder.setOwner(this);
			this.resetCachedData();
		}

		public virtual void setMajorRadiusHolder(OwnedPointHolderXYZ majorRadiusHolder)
		{
			this.majorRadiusHolder = majorRadiusHolder;
			majorRadiusHolder.setOwner(this);
			this.resetCachedData();
		}

		public virtual void setMinorRadiusHolder(OwnedPointHolderXYZ minorRadiusHolder)
		{
			this.minorRadiusHolder = minorRadiusHolder;
			minorRadiusHolder.setOwner(this);
			this.resetCachedData();
		}

		/// <summary>
		/// This method is used by all three concrete elliptical figures to
		/// modify the large radius, small radius, and size of
		/// the axis.  The center, major radius and a angle of the major axis
		/// are passed in.  The method determines the minor radius and sets holders.
		/// </summary>
		/// <param name="center"></param>
		/// <param name="majorRadius"></param>
		/// <param name="minorRadius"></param>
		/// <param name="majorAxisAngle"></param>
		public virtual void modifyEllipticalFigure(PointXYZ center, double majorRadius, double minorRadius, AngleUV majorAxisAngle)
		{
			PlaneXYZ basePlane = this.getBasePlane();

			// The direction is built in plane UV, scaled to the radius, and mapped to a 3D vector,
			// so both axes lie in the base plane. The minor axis is +90 degrees from the major
			// axis. No swap is done here if minor > major.
			VectorXYZ majorAxisVector = basePlane.mapUVtoXYZ(majorAxisAngle.asVector().normalize().scale(majorRadius));
			PointXYZ majorAxisPoint = center.asVector().add(majorAxisVector).asPoint();

			AngleUV minorAxisAngle = majorAxisAngle.add(AngleUV.HALF_PI);

			VectorXYZ minorAxisVector = basePlane.mapUVtoXYZ(minorAxisAngle.asVector().normalize().scale(minorRadius));
			PointXYZ minorAxisPoint = center.asVector().add(minorAxisVector).asPoint();


			this.centerHolder.setPoint(center);
			this.majorRadiusHolder.setPoint(majorAxisPoint);
			this.minorRadiusHolder.setPoint(minorAxisPoint);
		}

		/// <summary>
		/// modifyEllipticalFigure
		/// </summary>
		/// <param name="center"></param>
		/// <param name="majorAxisPoint"></param>
		/// <param name="minorAxisPoint"></param>
		public virtual void modifyEllipticalFigure(PointXYZ center, PointXYZ majorAxisPoint, PointXYZ minorAxisPoint)
		{
			this.centerHolder.setPoint(center);
			this.majorRadiusHolder.setPoint(majorAxisPoint);
			this.minorRadiusHolder.setPoint(minorAxisPoint);
		}

		/// <summary>
		/// generateMeshData
		/// </summary>
		public override void generateMeshData()
		{
			// no solid body on this
			float[] vertices = new float[0];
			float[] normals = new float[0];
			int[] configuration = new int[1];
			configuration[0] = 0;
			this.setMeshData(vertices, normals, configuration);
		}
	}
}
