using com.fenvovio.jgl;

namespace com.renvonix.geometry
{
	/// <remarks>
	/// The skeleton class for UV elliptical figures.  It recreates
	/// the pieces that are common to each member of this family.
	/// </remarks>
	public abstract class EllipticalFigureUV : SimpleFigureUV
	{
		/// <summary>
		/// The location of the center of the figure.
		/// </summary>
		private OwnedPointHolderUV centerHolder;

		/// <summary>
		/// The location point of the end of the major radius.
		/// </summary>
		private OwnedPointHolderUV majorRadiusHolder;

		/// <summary>
		/// The minor axis holder defines the magnitude of the minor radius
		/// by defining a point along the minor axis.  The holder itself
		/// is not visisble.
		/// </summary>
		private OwnedPointHolderUV minorRadiusHolder;

		/// <summary>
		/// Default constructor
		/// </summary>
		public EllipticalFigureUV()
		{
			this.centerHolder = new OwnedPointHolderUV(this);
			this.majorRadiusHolder = new OwnedPointHolderUV(this);
			this.minorRadiusHolder = new OwnedPointHolderUV(this);
		}
    
		
		/// <summary>
		/// Constructs a new EllipticalFigure with a specified center, major radius,
		/// minor radius, and major axis angle.  The contructor generates the points
		/// for the holders out of the given entities.
		/// </summary>
		/// <param name="center">The center of the elliptical figure.</param>
		/// <param name="majorRadius">The major radius of the elliptical figure.</param>
		/// <param name="minorRadius">The minor radius of the elliptical figure.</param>
		/// <param name="majorAxisAngle">The angle of the major axis.</param>
		public EllipticalFigureUV(PointUV center, double majorRadius, double minorRadius, AngleUV majorAxisAngle)
		{
			this.centerHolder = new OwnedPointHolderUV(this);
			this.majorRadiusHolder = new OwnedPointHolderUV(this);
			this.minorRadiusHolder = new OwnedPointHolderUV(this);
			this.modifyEllipticalFigure(center, majorRadius, minorRadius, majorAxisAngle);
		}
    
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
		public EllipticalFigureUV(PointUV center, PointUV majorAxisPoint, PointUV minorAxisPoint)
		{
			this.centerHolder = new OwnedPointHolderUV(this);
			this.majorRadiusHolder = new OwnedPointHolderUV(this);
			this.minorRadiusHolder = new OwnedPointHolderUV(this);
			this.modifyEllipticalFigure(center, majorAxisPoint, minorAxisPoint);
		}



		/// <summary>
		/// ApplyTransform
		/// </summary>
		/// <param name="transform"></param>
		public override void applyTransform(TransformUV transform)
		{
			// All three holders are transformed as points and passed through the point-based
			// modify, so the minor holder is re-projected perpendicular to the transformed major
			// axis. If the transform makes the minor radius the larger one, the two axes are
			// swapped.
			PointUV center = this.centerHolder.getPoint();
			PointUV majorRadiusPoint = this.majorRadiusHolder.getPoint();
			PointUV minorRadiusPoint = this.minorRadiusHolder.getPoint();
			this.modifyEllipticalFigure(transform.transform(center), transform.transform(majorRadiusPoint), transform.transform(minorRadiusPoint));
		}

		/// <summary>
		/// getCenter
		/// </summary>
		public virtual PointUV getCenter()
		{
			return this.centerHolder.getPoint();
		}

		/// <summary>
		/// getCenterHolder
		/// </summary>
		/// <returns></returns>
		public virtual IPointHolderUV getCenterHolder()
		{
			return this.centerHolder;
		}

		/// <summary>
		/// Finds and returns the two parameters at the points that bound
		/// the major and minor axes.  The return value is a double array where
		/// the first index is the parameter at the first point on the major axis,
		/// the second index is the second parameter on the major axis, the third
		/// is the parameter at the minor axis' first point, and the last is the
		/// forth parameter on the minor axis.
		/// </summary>
		public virtual double[] getBoundingPointParameters()
		{
			// pre-calculate basic trig functions
			double major = this.getMajorRadius();
			double minor = this.getMinorRadius();
			double radians = this.getMajorAxisAngle().getRadians();

			// look at the angle of the ellipse
			// if near 0, pi, or 2pi, just return 4 prime paramteers - 0, 0.5pi, pi, and 1.5pi
			double angle = AngleUV.normalizeRadians (radians);
			if ( angle < 0.0 )
				angle = angle + (2 * java.lang.Math.PI);

			// normalize to between 0 and pi
			if ( angle > java.lang.Math.PI)
				angle = angle - java.lang.Math.PI;

			// abs between 0 and pi
			double tolerance = 0.5 * java.lang.Math.PI / 180.0;		// tolerance = 0.5 degrees
			bool prime = false;
			if ( java.lang.Math.abs(angle) < tolerance)
				prime = true;
			if ( java.lang.Math.abs (java.lang.Math.PI - angle) < tolerance)
				prime = true;
			if ( java.lang.Math.abs (java.lang.Math.PI / 2.0 - angle) < tolerance)
				prime = true;

			double[] result = new double[4];
			
			if ( !prime )
			{
				// evaluate the derivative of the formulation equaling to 0 for theta
				// the polar representation describes r==0 for all theta, therefore only
				// need to find theta==0 and the derivative formula's roots on the 0.0 to 2pi
				// range

				// theta = ATAN (a*Sin (radians) / (b*Cos (radians)) and time reversed in the derivative
				double t1 = java.lang.Math.atan(-minor * java.lang.Math.tan (radians)/major);
				// 1/tan gives a division by zero when tan(radians) is zero. The prime branch
				// catches those angles before this line runs.
				double t2 = java.lang.Math.atan(minor * ((1/java.lang.Math.tan (radians)))/major);

				result[0] = t1;
				result[1] = t1 + java.lang.Math.PI;
				result[2] = t2;
				result[3] = t2 + java.lang.Math.PI;
			}
			else
			{
				// For an axis-aligned ellipse the extremes are the four quarter turns. This branch
				// returns them in the same major/major/minor/minor pair order as the non-prime
				// branch.
				result[0] = 0;
				result[1] = java.lang.Math.PI;
				result[2] =  java.lang.Math.PI/2.0;
				result[3] =  java.lang.Math.PI * 3.0/2.0;
			}

			return result;
		}

		/// <summary>
		/// Finds and returns the four axis points of the major and minor axes.
		/// The index order is: (1st pt) majorAxisStart - (2nd pt) majorAxisEnd - (3rd pt) minorAxisStart - (4th pt) minorAxisEnd
		/// </summary>
		public virtual PointUV[] getBoundingPoints()
		{
			// maj, min, and radians
			double major = this.getMajorRadius();
			double minor = this.getMinorRadius();
			double radians = this.getMajorAxisAngle().getRadians();

			// sine, cosine of the axis angle radians
			double sine = java.lang.Math.sin(radians);
			double cosine = java.lang.Math.cos(radians);

			// get the center
			double u = this.getCenter().u;
			double v = this.getCenter().v;

			// get the bounding axis points
			double[] parameters = this.getBoundingPointParameters();

			// use the parameters found above and get points
			PointUV[] result = new PointUV[4];
			for ( int pt = 0 ; pt < 4 ; pt++ )
			{
				// calculate boundary point
				double x = u + major * java.lang.Math.cos (parameters[pt]) * cosine - minor * java.lang.Math.sin (parameters[pt]) * sine;
				double y = v + minor * java.lang.Math.sin (parameters[pt]) * cosine + major * java.lang.Math.cos (parameters[pt]) * sine;
				result[pt] = new PointUV (x,y);
			}
			return result;
		}

		/// <summary>
		/// Finds and returns the boundary points of the figure along with the
		/// params that arrive at them.  The marriage of these two elements
		/// is a key ingredient for performance.
		/// </summary>
		public virtual Sequence getBoundingPointsAndParameters()
		{
			// maj, min, and radians
			double major = this.getMajorRadius();
			double minor = this.getMinorRadius();
			double radians = this.getMajorAxisAngle().getRadians();

			// sine, cosine of the axis angle radians
			double sine = java.lang.Math.sin(radians);
			double cosine = java.lang.Math.cos(radians);

			// get the center
			double u = this.getCenter().u;
			double v = this.getCenter().v;

			// get the bounding axis points
			double[] parameters = this.getBoundingPointParameters();

			// use the parameters found above and get points
			Array result = new Array();
			for ( int pt = 0 ; pt < 4 ; pt++ )
			{
				// calculate boundary point
				double x = u + major * java.lang.Math.cos (parameters[pt]) * cosine - minor * java.lang.Math.sin (parameters[pt]) * sine;
				double y = v + minor * java.lang.Math.sin (parameters[pt]) * cosine + major * java.lang.Math.cos (parameters[pt]) * sine;
				result.pushBack (new Pair (new java.lang.Double(parameters[pt]), new PointUV (x,y)));
			}
			return result;
		}

		/// <summary>
		/// getLengthFromExtentOfFigureToFigureCenter
		/// </summary>
		/// <param name="figureExtents"></param>
		/// <returns></returns>
		public sealed override double getLengthFromExtentsToCenter(ExtentUV figureExtents)
		{
			return (figureExtents.getCenter().distance(this.getCenter())) / this.getMajorRadius();
		}

		/// <summary>
		/// Determines and returns the angle between the even coordinate system axis
		/// (UV axis) and the major axis of the ellipse.  In Euclidean terms the
		/// major radius is determined by the formula: (kC cos + sin) (a^2 sin^2 + b^2 cos^2).
		/// The major radius is the standard cartesian representation of the "a" variable (given above).  
		/// </summary>
		/// <returns>The angle created by the center and the major axis holder.</returns>
		public virtual AngleUV getMajorAxisAngle()
		{
			return this.centerHolder.getPoint().findAngle(this.majorRadiusHolder.getPoint());
		}


		/// <returns>A line that is aligned with the major radius.</returns>
		public virtual LineUV getMajorAxis()
		{
			return new LineUV(this.centerHolder.getPoint(), this.majorRadiusHolder.getPoint());
		}
    
		/// <summary>
		/// Determines and returns the distance between the center and the end
		/// of the major radius.
		/// </summary>
		/// <returns>The distance between center and the majer radius holder.</returns>
		public virtual double getMajorRadius()
		{
			return this.centerHolder.getPoint().distance(this.majorRadiusHolder.getPoint());
		}
    
		/// <summary>
		/// One of the new 2.0 methods designed to allow the sketch tools
		/// to more cleanly access this object.  The primary sketch tools
		/// (Line, Circle, Arc, and so on), are designed to utilize
		/// "dynamic snap".
		/// </summary>
		/// <returns>the radius point for the elliptical figure (the most distant of the two points)</returns>
		public override PointUV getMajorRadiusPoint()
		{
			return this.majorRadiusHolder.getPoint();
		}

		/// <summary>
		/// getMajorRadius
		/// </summary>
		/// <returns></returns>
		public virtual IPointHolderUV getMajorRadiusHolder()
		{
			return this.majorRadiusHolder;
		}
    
		/// <summary>
		/// Genrates and returns a line that is coincident with the minor axis.
		/// </summary>
		/// <returns>a line coincident with the minor axis</returns>
		public virtual LineUV getMinorAxis()
		{
			return new LineUV(this.centerHolder.getPoint(), this.minorRadiusHolder.getPoint());
		}
    
		/// <summary>
		/// Determines and returns the (theoretical) distance between the center
		/// point and the minor radius.  The minor radius represents the
		/// orthogonal distance from the major axis, the locus of the
		/// center and major radius points.
		/// </summary>
		/// <returns>The distance between the two points (major & minor).</returns>
		public virtual double getMinorRadius()
		{
			AngleUV angleBetweenMinorAndMajorAxes = this.centerHolder.getPoint().findAngle(this.minorRadiusHolder.getPoint()).subtract(this.getMajorAxisAngle());
			double radius = this.centerHolder.getPoint().distance(this.minorRadiusHolder.getPoint());

			return java.lang.Math.abs(angleBetweenMinorAndMajorAxes.getSine() * radius);
		}

		/// <summary>
		/// One of the new 2.0 methods designed to allow the sketch tools
		/// to more cleanly access this object.  The primary sketch tools
		/// (Line, Circle, Arc, and so on), are designed to utilize
		/// "dynamic snap".
		/// </summary>
		/// <returns>the minor radius point for the elliptical figure</returns>
		public override PointUV getMinorRadiusPoint()
		{
			return this.minorRadiusHolder.getPoint();
		}

		/// <summary>
		/// getMinorRadiusHolder
		/// </summary>
		/// <returns></returns>
		public virtual IPointHolderUV getMinorRadiusHolder()
		{
			return this.minorRadiusHolder;
		}

		/// <summary>
		/// Retrieves and returns the range of angles described by this elliptic arc;
		/// irrelivant if this is a closed figure, since the range is always 0 - 2 * PI.
		/// </summary>
		private double[] getRangeAngles()
		{
			double[] rangeAngles = new double[3];
			// false is passed here so the raw angle is returned. Normalizing would call back into
			// this method.
			double startAngle = this.getParameterAtPoint(this.getStart(), false);
			rangeAngles[0] = startAngle;
			double endAngle = this.getParameterAtPoint(this.getEnd(), false);
			rangeAngles[1] = endAngle;
			double rangeAngle = 0.0;
			if(this.isRightHandRule())
			{
				if(endAngle < startAngle)
					endAngle = endAngle + 2 * java.lang.Math.PI;
				rangeAngle = endAngle - startAngle;
			}
			else
			{
				if(startAngle < endAngle)
					startAngle = startAngle + 2 * java.lang.Math.PI;
				rangeAngle = startAngle - endAngle;
			}
			rangeAngles[2] = rangeAngle;
			return rangeAngles;

		}

		/// <remarks>
		/// Calculates the 'trig' param at a given point.  Since figures are
		/// parametrically continuous all params are from 0 to 1 (standard convention)
		/// and are determined from four params - hence, the code ugliness and required optmization
		/// </remarks>
		public override double getParameterAtPoint(PointUV candidatePoint)
		{
			return this.getParameterAtPoint(candidatePoint, true);
		}

		/// <summary>
		/// Fully qualified getParameterAtPoint.
		/// </summary>
		/// <param name="candidatePoint"></param>
		/// <param name="normalize"></param>
		/// <returns></returns>
		public virtual double getParameterAtPoint(PointUV candidatePoint, bool normalize)
		{
			PointUV localCenter = this.getCenter();
			AngleUV localMajorAxisAngle = this.getMajorAxisAngle();
			// The point is moved into the ellipse's own frame (centre at the origin, major axis
			// along u) before taking the angle.
			PointUV localPoint = candidatePoint.subtract(localCenter);
			TransformUV rotation = TransformUV.newRotation(localMajorAxisAngle.reverse());
			localPoint = rotation.transform(localPoint);
			double majorRadius = this.getMajorRadius();
			double minorRadius = this.getMinorRadius();

			// Dividing each coordinate by its radius gives the eccentric angle that
			// getParametricPoint uses, not the polar angle. The result is in (-pi, pi] before the
			// wrap below, and [0, 2pi) after it.
			double angle = java.lang.Math.atan2((localPoint.v/minorRadius),(localPoint.u/majorRadius));
			if(angle < 0.0)
				angle = angle + 3.141592653589793 * 2.0;

			double result = 0.0;
			if ( !normalize ) 
				result = angle;
			else
			{
				if (this.isClosed())
					result = angle/(3.141592653589793 * 2.0);
				else
				{
					// For an open arc, the angle is expressed as a fraction of the sweep from the
					// start, measured in the arc's direction. A point outside the arc gives a
					// value greater than 1.
					double[] rangeAngles = this.getRangeAngles();
					double start = rangeAngles[0];
					double end = rangeAngles[1];
					double sweep = rangeAngles[2];
					double param = 0.0;
					if(this.isRightHandRule())
					{
						if(angle < start)
							angle = angle + 3.141592653589793 * 2.0;
						param = (angle - start)/sweep;
					}
					else
					{
						if(start < angle)
							start = start + 3.141592653589793 * 2.0;
						param = (start - angle)/sweep;
					}
					result = param;
				}
			}

			return result;
		}
    
		/// <summary>
		/// getParametricPoint
		/// </summary>
		/// <param name="param"></param>
		/// <returns></returns>
		public override PointUV getParametricPoint(double param)
		{
			// Parameters outside [0, 1] return null rather than extrapolating.
			if(param < 0.0 || param > 1.0)
				return null;
        
			double theta = 0.0;
			if(this.isClosed())
				theta = (3.141592653589793 * 2.0) * param;
			else
			{
				double[] rangeAngles = this.getRangeAngles();
				double start = rangeAngles[0];
				double end = rangeAngles[1];
				double angle = rangeAngles[2];
				double actualAngle = param * angle;
				if(this.isRightHandRule())
					theta = start + actualAngle;
				else
					theta = start - actualAngle;
			}
        
			// This is the inverse of getParameterAtPoint: the point is scaled by the radii,
			// rotated by the major axis angle, and then translated to the centre, in that order.
			PointUV result = new PointUV(this.getMajorRadius() * java.lang.Math.cos(theta), this.getMinorRadius() * java.lang.Math.sin(theta));
			TransformUV rotation = TransformUV.newRotation(this.getMajorAxisAngle());
			result = rotation.transform(result);
			result = result.add(this.getCenter());
			return result;
		}

		/// <summary>
		/// getParametricRange
		/// </summary>
		/// <returns></returns>
		public override double[] getParametricRange()
		{
			double[] result = new double[2];
			result[0] = 0.0;
			result[1] = 1.0;
			return result;
		}

		/// <summary>
		/// Returns a collection holding all visible and non-visible
		/// holders attached to the figure.
		/// </summary>
		public override Sequence getPointHolders()
		{
			Sequence result = new Array();
			result.add(this.centerHolder);
			result.add(this.majorRadiusHolder);
			result.add(this.minorRadiusHolder);
			return result;
		}

		/// <summary>
		/// getReferencePoint
		/// </summary>
		public override PointUV getReferencePoint()
		{
			return this.getCenter();
		}

		/// <summary>
		/// getSelfIntersections (not currently implemented)
		/// </summary>
		public override Sequence getSelfIntersections()
		{
			return new Array();
		}

		/// <summary>
		/// Determines if the figure is degenerate - the standard definition.
		/// </summary>
		/// <returns></returns>
		public override bool isDegenerate()
		{
			// The figure is degenerate only when both radii are under 1e-6. A flat ellipse with
			// one zero radius is not treated as degenerate.
			bool radiiZero = this.getMajorRadius() < 1e-06 && this.getMinorRadius() < 1e-06;
			return radiiZero;
		}

		/// <summary>
		/// Test to see if incoming instance is the same type and has the same identical
		/// point holders.
		/// </summary>
		/// <param name="figure">An argument figure.</param>
		public override bool isEquivalent(FigureUV figure)
		{
			if (! (figure is EllipticalFigureUV))
				return false;
    	
			EllipticalFigureUV candidate = (EllipticalFigureUV)figure;

			PointUV mine = this.getCenter();
			PointUV myMajorRad = this.getMajorRadiusPoint();
			PointUV myMinorRad = this.getMinorRadiusPoint();

			PointUV candidateMine = candidate.getCenter();
			PointUV candidateMajorRad = candidate.getMajorRadiusPoint();
			PointUV candidateMinorRad = candidate.getMinorRadiusPoint();

			// Points are compared with Equals, with no tolerance. Figures of different concrete
			// subclasses can still match, because only EllipticalFigureUV is checked.
			bool result = (mine.Equals(candidateMine) && myMajorRad.Equals(candidateMajorRad) && myMinorRad.Equals (candidateMinorRad));

			return result;
		}

		/// <summary>
		/// Convenient method to set the ownership chain.
		/// </summary>
		public virtual void setCenterHolder(OwnedPointHolderUV centerHolder)
		{
			this.centerHolder = centerHolder;
			centerHolder.setOwner(this);
			// Clears the cached data, because the new holder's point may differ from the old one.
			this.resetCachedData();
		}

		public virtual void setEllipticalFigureMajorRadius(double radius)
		{
			this.modifyEllipticalFigure(this.getCenter(), radius, this.getMinorRadius(), this.getMajorAxisAngle());
			this.resetCachedData();
		}

		public virtual void setEllipticalFigureMinorRadius(double radius)
		{
			this.modifyEllipticalFigure(this.getCenter(), this.getMajorRadius(), radius, this.getMajorAxisAngle());
			this.resetCachedData();
		}

		public virtual void setMajorRadiusHolder(OwnedPointHolderUV majorRadiusHolder)
		{
			this.majorRadiusHolder = majorRadiusHolder;
			majorRadiusHolder.setOwner(this);
			this.resetCachedData();
		}

		public virtual void setMinorRadiusHolder(OwnedPointHolderUV minorRadiusHolder)
		{
			this.minorRadiusHolder = minorRadiusHolder;
			minorRadiusHolder.setOwner(this);
			this.resetCachedData();
		}

		/// <summary>
		/// This method is used by all three concrete elliptical figures to
		/// modify the large radius, small radius, and size of
		/// the axis.  The cetnter, major radius and a angle of the major axis
		/// are passed in.  The method determines the minor radius and sets holders.
		/// </summary>
		public virtual void modifyEllipticalFigure(PointUV center, double majorRadius, double minorRadius, AngleUV majorAxisAngle)
		{
			if(majorRadius < minorRadius)
			{
				double doubleHolder = majorRadius;
				majorRadius = minorRadius;
				minorRadius = doubleHolder;
				majorAxisAngle = majorAxisAngle.add(AngleUV.HALF_PI);
			}
			AngleUV perpendicularAngle = majorAxisAngle.add (AngleUV.HALF_PI);
			this.centerHolder.setPoint(center);
			this.majorRadiusHolder.setPoint(new PointUV(center.u + majorAxisAngle.getCosine() * java.lang.Math.abs(majorRadius), center.v + majorAxisAngle.getSine() * java.lang.Math.abs(majorRadius)));
			this.minorRadiusHolder.setPoint(new PointUV(center.u + perpendicularAngle.getCosine() * java.lang.Math.abs(minorRadius), center.v + perpendicularAngle.getSine() * java.lang.Math.abs(minorRadius)));
		}

		public virtual void modifyEllipticalFigure(PointUV center, PointUV majorAxisPoint, PointUV minorAxisPoint)
		{
			// The major holder must be set before getMinorRadius runs, because the minor radius is
			// measured against the current major axis.
			this.centerHolder.setPoint(center);
			this.majorRadiusHolder.setPoint(majorAxisPoint);
			this.minorRadiusHolder.setPoint(minorAxisPoint);
			AngleUV majorAxisAngle = this.getMajorAxisAngle();
			AngleUV localAxisAngle = majorAxisAngle.add(AngleUV.HALF_PI);
			// This is the perpendicular distance. The minor holder is then moved onto the exact
			// perpendicular of the major axis, +90 degrees from it.
			double correctMinorRadius = this.getMinorRadius();
			this.minorRadiusHolder.setPoint(new PointUV(center.u + (correctMinorRadius) * localAxisAngle.getCosine(), center.v + (correctMinorRadius) * localAxisAngle.getSine()));
			// Swap so the major holder stays the larger radius. The old major point already lies
			// on the new minor axis, so it can be used directly.
			if(correctMinorRadius > this.getMajorRadius())
			{
				this.majorRadiusHolder.setPoint(this.minorRadiusHolder.getPoint());
				this.minorRadiusHolder.setPoint(majorAxisPoint);
			}
		}

		/// <summary>
		/// normalize
		/// </summary>
		public override void normalize()
		{
			// This compares straight distances to the holders, not the perpendicular minor radius.
			// Only the holders' points are exchanged.
			if (this.centerHolder.getPoint().distance(this.majorRadiusHolder.getPoint()) < this.centerHolder.getPoint().distance(this.minorRadiusHolder.getPoint()))
			{
				PointUV temp = this.majorRadiusHolder.getPoint();
				this.majorRadiusHolder.setPoint(this.minorRadiusHolder.getPoint());
				this.minorRadiusHolder.setPoint(temp);
			}
		}

		/// <summary>
		/// ellipticArcLength
		/// </summary>
		/// <param name="start"></param>
		/// <param name="end"></param>
		/// <param name="ratio"></param>
		/// <returns></returns>
		private double ellipticArcLength(double start, double end, double ratio)
		{
			double alpha = 0.7745966692414800;
			double param = ( start + end ) / 2.0;
			double delta = alpha * ( end - start ) / 2.0;
			
			double a = java.lang.Math.sin( param - delta );
			double b = ratio * java.lang.Math.cos( param - delta );
			double dist_A = java.lang.Math.sqrt( a * a + b * b );
			
			a = java.lang.Math.sin( param );
			b = ratio * java.lang.Math.cos( param );
			double dist_B = java.lang.Math.sqrt( a * a + b * b );
			
			a = java.lang.Math.sin( param + delta );
			b = ratio * java.lang.Math.cos( param + delta );
			double dist_C = java.lang.Math.sqrt( a * a + b * b );
			
			double r_len = ( 5 * dist_A + 8 * dist_B + 5 * dist_C ) / 9.0;
			r_len = r_len * ( end - start ) / 2.0;
			
			return r_len;
		}
	      
		/// <summary>
		/// evalQuadr
		/// </summary>
		/// <param name="f1"></param>
		/// <param name="f2"></param>
		/// <param name="tval"></param>
		/// <returns></returns>
		private double evalQuadr(double f1, double f2, double tval)
		{
			double result = 0.0;
			if(java.lang.Math.abs(tval) < 0.001)
				result = 0.0;
			else if(java.lang.Math.abs(tval - 1.0) < 0.001)
				result = f2;
			else
			{
				double a = 2.0 * f2 - 4.0 * f1;
				double b = f2 - a;
				result = (a * tval + b) * tval;
			}
			return result;
		}

		/// <summary>
		/// Returns the length of the arc starting at the startAngle
		/// measured in radians going counterclockwise to endAngle.
		/// </summary>
		/// <param name="startAngle"></param>
		/// <param name="endAngle"></param>
		/// <returns></returns>
		public virtual double getLength(double startAngle, double endAngle)
		{
			int NPTS = 150;
            
			// get values of a and b
			double the_a = this.getMajorRadius();
			double the_b = this.getMinorRadius();
			
			// A zero major radius would make the ratio divide by zero, so the length is returned
			// as 0.
			if(the_a == 0)
				return 0;
			
			double ratio = the_b/the_a;
			// This exact-equality shortcut uses the circle formula, angle times radius. The
			// integration below handles near-circles.
			if(ratio == 1)
				return (endAngle-startAngle)*the_a;
			
			// Both angles are folded into (-pi/2, pi/2] by steps of pi. The count records the
			// half-turns removed, start minus end, so the remaining span can be measured within a
			// single half-ellipse.
			int numFullCircles = 0;
			while (startAngle < java.lang.Math.PI / 2.0)
			{
				startAngle += java.lang.Math.PI;
				numFullCircles++;
			}
			while (startAngle > java.lang.Math.PI / 2.0)
			{
				startAngle -= java.lang.Math.PI;
				numFullCircles--;
			}
			while (endAngle < java.lang.Math.PI / 2.0)
			{
				endAngle += java.lang.Math.PI;
				numFullCircles--;
			}
			while (endAngle > java.lang.Math.PI / 2.0)
			{
				endAngle -= java.lang.Math.PI;
				numFullCircles++;
			}
            
			// eliminate negative angles
			bool isNegativeFirst = (startAngle < 0.0? true : false);
			if(isNegativeFirst)
				startAngle=-startAngle;
			bool isNegativeLast = (endAngle < 0.0? true : false);
			if(isNegativeLast)
				endAngle=-endAngle;
			
			double cumLen = 0;
			double beginAngle = 0;
			// The table runs 150 steps of pi/150 across [0, pi]. When the loop completes, cumLen
			// is the length of that half-turn divided by the major radius.
			double fixedDelta = (2.0 * (java.lang.Math.PI / 2.0)) / NPTS;       
			bool set1 = false;
			bool set2 = false;
			double result2 = 0;
			double thisAngle=0;
			double prevAngle=0;
			double len;
			double mid;
			double early;
			double dist_early;
			double interpolateFinal;
			double fraction;
			for ( int i = 1 ; i <= NPTS ; i++ )
			{
				thisAngle = i * fixedDelta;
				prevAngle = thisAngle - fixedDelta;
				
				len = this.ellipticArcLength(prevAngle, thisAngle, ratio);
				cumLen = cumLen + len;
				
				// The partial step up to the start angle is interpolated from the half-step length
				// and the full-step length.
				if(!set1 && startAngle < thisAngle)
				{
					mid = (prevAngle + thisAngle)* 0.5;
					early = this.ellipticArcLength(prevAngle, mid, ratio);
					dist_early = startAngle - prevAngle;
					fraction = dist_early/fixedDelta;
					interpolateFinal = this.evalQuadr(early, len, fraction);

					beginAngle = cumLen - len + interpolateFinal;
					set1 = true;
					// Stop early only when no half-turns are counted. Otherwise cumLen must reach
					// the end of the table, because it is reused as the length per counted half-turn.
					if( numFullCircles == 0 )
						if( set2 )
							break;
				}
				
				if(!set2 && endAngle < thisAngle)
				{
					mid = (prevAngle + thisAngle)* 0.5;
					early = this.ellipticArcLength(prevAngle, mid, ratio);
					dist_early = endAngle - prevAngle;
					fraction = dist_early/fixedDelta;
					interpolateFinal = this.evalQuadr(early, len, fraction);

					result2 = cumLen - len + interpolateFinal;
					set2 = true;
					if( numFullCircles == 0 )
						if( set1 )
							break;
				}
			}
			
			if(!set1)
				beginAngle = cumLen;
			if(!set2)
				result2 = cumLen;
			
			if(isNegativeFirst)
				beginAngle=-beginAngle;
			if(isNegativeLast)
				result2=-result2;
			
			double result = result2-beginAngle;
			// Each counted half-turn adds cumLen to the length.
			if( numFullCircles != 0 )
				result = result + (numFullCircles * cumLen);
			
            // The integrand was divided by the major radius, so the result is scaled back up here.
            result = the_a * result;

			return result;
		}
	}
}
