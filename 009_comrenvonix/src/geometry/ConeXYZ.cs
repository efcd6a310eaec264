using Math = java.lang.Math;

namespace com.renvonix.geometry
{
	public class ConeXYZ : FigureXYZ {
		private AxisXYZ axis;
		private VectorXYZ majorAxisVector;
		private double radiusRatio;
		private double cosine;
		private double sine;

		public ConeXYZ(PointXYZ origin, VectorXYZ directionVector, VectorXYZ majorAxisVector, double radiusRatio, double cosine, double sine)
			: this(new AxisXYZ(origin, directionVector), majorAxisVector, radiusRatio, cosine, sine) {
		}

		public ConeXYZ(AxisXYZ axis, VectorXYZ majorAxisVector, double radiusRatio, double cosine, double sine) {
			this.axis = axis;
			this.majorAxisVector = majorAxisVector;
			this.radiusRatio = radiusRatio;
			this.cosine = cosine;
			this.sine = sine;
		}

		public override void applyTransform(TransformXYZ transform) {
			// The identity transform is skipped to avoid needless work on the axis and vector.
			if(transform.isIdentity())
				return;

			this.axis = transform.transform(axis);
			this.majorAxisVector = transform.transform(majorAxisVector);
		}

		public override FigureXYZ copy() {
			return new ConeXYZ(getAxis(), getMajorAxisVector(), getRadiusRatio(), getCosine(), getSine());
		}

		/// <summary>
		/// Writes each field to the Java standard output stream; it changes no state.
		/// </summary>
		public virtual void dump() {
			java.lang.System.@out.println("Origin " + axis.origin);
			java.lang.System.@out.println("Direction " + axis.direction);
			java.lang.System.@out.println("Radius Ratio " + java.lang.Double.toString(radiusRatio));
			java.lang.System.@out.println("Cosine " + java.lang.Double.toString(cosine));
			java.lang.System.@out.println("Sine " + java.lang.Double.toString(sine));
		}

		public override bool Equals(object other) {
			if(!(other is ConeXYZ))
				return false;

			ConeXYZ c = (ConeXYZ)other;
			// The doubles are compared exactly, so values that differ only by rounding are not
			// equal.
			return (axis.Equals(c.getAxis()) &&
				majorAxisVector.Equals(c.getMajorAxisVector()) &&
				radiusRatio == c.getRadiusRatio() &&
				cosine == c.getCosine() &&
				sine == c.getSine());
		}

		public override void generateMeshData () {
		}

		public virtual AxisXYZ getAxis() {
			return axis;
		}

		public override PointXYZ getCentroid() {
			return axis.origin;
		}

		public virtual double getCosine() {
			return cosine;
		}

		public override PointXYZ getEnd() {
			return axis.origin;
		}

		public virtual VectorXYZ getMajorAxisVector() {
			return majorAxisVector;
		}

		public virtual double getRadiusRatio() {
			return radiusRatio;
		}

		public virtual double getRadius() {
			return majorAxisVector.getLength();
		}
		/// <summary>
		/// Intersects the ray with the infinite cone. The result is written as a quadratic a·t² +
		/// 2b·t + c = 0 in distance t along the normalized ray, where a is squared, b is variable
		/// and c is constant. The return value is the number of points written: 0, 1 or 2.
		/// isPositive tells whether a point lies ahead of the ray start.
		/// </summary>
		public virtual int getRayIntersectXYZ(RayXYZ ray, PointHolderXYZ point1, bool[] isPositive1, PointHolderXYZ point2, bool[] isPositive2) {
			//Gets the origin and normalized vector from the santa ray.
	   PointXYZ santaOrigin = ray.start;
	   VectorXYZ santaVector = ray.getVector().normalize();

	   // Half angle of the cone in radians, from the arcsine of the sine.
	   double angle = Math.asin(sine);
	   double majorAxisLength = majorAxisVector.getLength();

	   // Vector2 holds the normalized axis direction of the Cone object provided by our class.
	   // The Santa objects ray will be used to show it's distance from this module axis.
	   VectorXYZ normalizedAxis = axis.direction.normalize();

	   // The Vertex of the cone is found by using the zAxis of the module first normalizing
	   // then scaling it by the radius and the height of the cone.
	    PointXYZ vertex = axis.origin.asVector().subtract(normalizedAxis.scale(majorAxisLength / Math.tan(angle))).asPoint();

	   // Vector5 holds the distance from santa origin to cone's module axis vertex
	   // in order to adjust equation if needed.
	   VectorXYZ santaOffsetVector = santaOrigin.asVector().subtract(vertex.asVector());

	   // These variables store the constant calculation to be used when filling
	   // out the quadratic equation.
	   double xEquationConstant = Math.pow(normalizedAxis.x, 2) - Math.pow(Math.cos(angle), 2);
	   double yEquationConstant = Math.pow(normalizedAxis.y, 2) - Math.pow(Math.cos(angle), 2);
	   double zEquationConstant = Math.pow(normalizedAxis.z, 2) - Math.pow(Math.cos(angle), 2);

	   double santaXVector = santaVector.x;
	   double santaYVector = santaVector.y;
	   double santaZVector = santaVector.z;

	   double santaXOffsetVector = santaOffsetVector.x;
	   double santaYOffsetVector = santaOffsetVector.y;
	   double santaZOffsetVector = santaOffsetVector.z;

	   double axisX = normalizedAxis.x;
	   double axisY = normalizedAxis.y;
	   double axisZ = normalizedAxis.z;


	   // Constant Calculation for the Equation.

	   double constant =
	    (Math.pow(santaXOffsetVector, 2) * xEquationConstant) +
	    (Math.pow(santaYOffsetVector, 2) * yEquationConstant) +
	    (Math.pow(santaZOffsetVector, 2) * zEquationConstant) +
	    (2 * (santaXOffsetVector * santaYOffsetVector) * (axisX * axisY)) +
	    (2 * (santaXOffsetVector * santaZOffsetVector) * (axisX * axisZ)) +
	    (2 * (santaYOffsetVector * santaZOffsetVector) * (axisY * axisZ));

	   // Variable Calculation for the Equation.
	   double variable =
	    (santaXVector * santaXOffsetVector * xEquationConstant) +
	    (santaYVector * santaYOffsetVector * yEquationConstant) +
	    (santaZVector * santaZOffsetVector * zEquationConstant) +
	    (santaYVector * santaXOffsetVector * (axisY * axisX)) +
	    (santaZVector * santaXOffsetVector * (axisZ * axisX)) +
	    (santaXVector * santaYOffsetVector * (axisX * axisY)) +
	    (santaZVector * santaYOffsetVector * (axisZ * axisY)) +
	    (santaXVector * santaZOffsetVector * (axisX * axisZ)) +
	    (santaYVector * santaZOffsetVector * (axisY * axisZ));

	   // Squared Calculation for the Equation.
	   double squared =
	    (Math.pow(santaXVector, 2) * xEquationConstant) +
	    (Math.pow(santaYVector, 2) * yEquationConstant) +
	    (Math.pow(santaZVector, 2) * zEquationConstant) +
	    (2 * (santaXVector * santaYVector) * (axisX * axisY)) +
	    (2 * (santaXVector * santaZVector) * (axisX * axisZ)) +
	    (2 * (santaYVector * santaZVector) * (axisY * axisZ));

	   // if the squared is not 0 then we use the quadratic formula.
	   if (Math.abs(squared) > .000001) {
	   	//if the shared(variable) in the quadratic formula is 0 then we have one of two results.
	    if (Math.abs(variable) < .000001) {
	   		//If the constant is 0 then we will not be getting an intersection point.
	      if (Math.abs(constant) < .000001) { return 0; }

	      // When b is close to 0 the roots are treated as ±sqrt(-c/a), so the two points lie at
	      // equal distances before and after the ray start.
	      double calc = -constant / squared;
	      if (calc <= 0) {
	      	//we will not have any intersection points because we are calcing a square root.
	        return 0;
	      } else {
	        double x = Math.sqrt(calc);
	        //First intersection calculation.
	        PointXYZ point1Pos = santaOrigin.asVector().add(santaVector.normalize().scale(x)).asPoint();
	        point1.setPoint(point1Pos);
	        isPositive1[0] = true;
	        //Second intersection calculation.
	        PointXYZ point2Neg = santaOrigin.asVector().add(santaVector.normalize().scale(-x)).asPoint();
	        point2.setPoint(point2Neg);
	        isPositive2[0] = false;

	        return 2;
	      }
	    }

	    //We calculate the inner part of the quadratic formula.

	    double @in = Math.pow(variable, 2) - constant * squared;

	    if (@in < 0) {
	    	//This will check to see if the square root will have any intersection points.
	      return 0;
	    }

	    if (Math.abs(@in) < .000001) {
	    	//This will check for a root of 0 equation which means that our two points are the same point.
	      double x = -(variable / squared);
	      PointXYZ pointOnLine = santaOrigin.asVector().add(santaVector.normalize().scale(x)).asPoint();
	      point1.setPoint(pointOnLine);
	      isPositive1[0] = true;
	      return 1;
	    }

	    if (@in > 0) {
	      // A positive and negative intersection.
	      double x = (-variable + Math.sqrt(@in)) / squared;
	      double y = (-variable - Math.sqrt(@in)) / squared;

	      PointXYZ solution1 = santaOrigin.asVector().add(santaVector.normalize().scale(x)).asPoint();
	      PointXYZ solution2 = santaOrigin.asVector().add(santaVector.normalize().scale(y)).asPoint();
	      //Calculate the absolute of the distance between i.e.(Xmax number is greater than the smaller value is in [x]).
	      double distanceX = Math.abs(santaOrigin.distance(solution1));
	      double distanceY = Math.abs(santaOrigin.distance(solution2));
	      //Depending who is greater or lesser this will decide which PointXYZ is the closest thus being first in the
	      //array alloting the user to choose between two points
	      if (distanceX < distanceY) {
	        point1.setPoint(solution1);
	        isPositive1[0] = (x > 0);
	        point2.setPoint(solution2);
	        isPositive2[0] = (y > 0);
	      } else {
	        point1.setPoint(solution2);
	        isPositive1[0] = (y > 0);
	        point2.setPoint(solution1);
	        isPositive2[0] = (x > 0);
	      }
	      return 2;
	    }
	   }
	   else {
	   	//The squared term is 0, so the equation is linear.
	    if (Math.abs(variable) < .000001) {
	    	//This should not happen if it does we should return 0 to be safe.
	      return 0;
	    }

	   //We are calcualting single point intersect.
	    double x = -constant / (2 * variable);
	    PointXYZ point = santaOrigin.asVector().add(santaVector.normalize().scale(x)).asPoint();
	    point1.setPoint(point);
	    isPositive1[0] = true;
	    return 1;
	   }

	   //This should not happen and it the safeguard.
	    return 0;
		}
		public virtual double getSine() {
			return sine;
		}

		public override PointXYZ getStart() {
			return axis.origin;
		}

		public virtual bool isCylinder() {
			// This compares |radiusRatio| − 1 with the tolerance without taking its absolute
			// value.
			return Math.abs(radiusRatio) - 1 < .000001;
		}


	}
}
