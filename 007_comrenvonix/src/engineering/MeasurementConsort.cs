namespace com.renvonix.engineering
{
	using System;
	using java.lang;
	/// <summary>
	/// Measurement utility. Returns "smart" Measurement objects given pairs of
	/// objects or points in space. Depending on the object types passed in, returns
	/// different types of measurements (i.e. cube to cube returns a distance
	/// whereas axis to axis returns an angle)
	/// </summary>
	public sealed class MeasurementConsort
	{
		private MeasurementConsort.MeasurementTarget primaryTarget;

		private MeasurementConsort.MeasurementTarget secondaryTarget;

		private com.renvonix.engineering.MeasurementFormat angleFormat;

		private com.renvonix.engineering.MeasurementFormat distanceFormat;

		private com.renvonix.engineering.Measurement measurement;

		private bool hasMeasurement = false;

		/// <summary>
		/// Construct a measurement tool with given formats for units of distance
		/// and angle. Simple Measurements are unit-inflexible. But this tool allows
		/// automatic Measurement creation with a Format appropriate to the application
		/// </summary>
		public MeasurementConsort(com.renvonix.engineering.MeasurementFormat angleFormat, com.renvonix.engineering.MeasurementFormat distanceFormat)
		{
			// The placeholder holds no object, so the first setTarget sees a change for any
			// non-null target and the primary stays equal to the secondary.
			this.primaryTarget = new MeasurementConsort.MeasurementTarget(null, null);
			// Both slots share one instance; setTarget treats reference identity of the two as a
			// single-object measurement.
			this.secondaryTarget = primaryTarget;
			this.angleFormat = angleFormat;
			this.distanceFormat = distanceFormat;
			// Kept non-null so setMeasurement always has an object to work with, but
			// getMeasurement still reports null until hasMeasurement is set.
			this.measurement = new Measurement(0.0, distanceFormat);
		}

		/// <summary>
		/// Gets this tool's resultant Measurement object. This value may change whenever
		/// the setTarget() method is invoked. If no valid combination of objects have
		/// yet been submitted, then this method returns null.
		/// </summary>
		public Measurement getMeasurement()
		{
			return hasMeasurement ? measurement : null;
		}

		/// <summary>
		/// Calculate the resultant Measurement between the given target and the
		/// tool's primary target. Sets the obtained measurement to the tool's current
		/// value, which may be accessed through getMeasurement(). Returns true if
		/// the measurement was found to be valid. Note that if the target object
		/// already equals the tool's reference, then no recalculation is performed
		/// and false is returned (thereby sparing some computations if the value is
		/// frequently reupdated).
		/// </summary>
		public bool setTarget(object target, com.renvonix.geometry.TransformXYZ transform, bool reset)
		{
			bool setValue = true;
			// XOR with true negates the test, so changed is true only when the secondary slot does
			// not already target this object.
			bool changed = secondaryTarget.targets(target) ^ setValue;
			if (changed)
			{
				secondaryTarget = new MeasurementConsort.MeasurementTarget(target, transform);
			}

			// Reset promotes the secondary to primary; after this the two share one instance and
			// the single-object branch runs.
			if (reset && (primaryTarget != secondaryTarget))
			{
				changed = true;
				primaryTarget = secondaryTarget;
			}

			if (changed)
			{
				// single measure?
				if (primaryTarget == secondaryTarget)
				{
					setSingleMeasurement();
				}
				 // SOMETHING with PLANE
				else if (primaryTarget.plane != null)
				{
					// PLANE
					if (secondaryTarget.plane != null)
					{
						setPlanePlaneMeasurement(primaryTarget.plane, secondaryTarget.plane);
					}
					 // AXIS
					else if (secondaryTarget.axis != null)
					{
						setPlaneAxisMeasurement(primaryTarget.plane, secondaryTarget.axis);
					}
					 // POINT
					else if (secondaryTarget.point != null)
					{
						setPlanePointMeasurement(primaryTarget.plane, secondaryTarget.point);
					}
					else
					{
						// NO MEASUREMENT
						setNoMeasurement();
					}
				}
				 // SOMETHING with AXIS
				else if (primaryTarget.axis != null)
				{
					// PLANE
					if (secondaryTarget.plane != null)
					{
						// Arguments are swapped so the plane always comes first, making the result
						// independent of pick order.
						setPlaneAxisMeasurement(secondaryTarget.plane, primaryTarget.axis);
					}
					 // AXIS
					else if (secondaryTarget.axis != null)
					{
						setAxisAxisMeasurement(primaryTarget.axis, secondaryTarget.axis);
					}
					 // POINT
					else if (secondaryTarget.point != null)
					{
						setAxisPointMeasurement(primaryTarget.axis, secondaryTarget.point);
					}
					else
					{
						// NO MEASUREMENT
						setNoMeasurement();
					}
				}
				 // SOMETHING with POINT
				else if (primaryTarget.point != null)
				{
					// PLANE
					if (secondaryTarget.plane != null)
					{
						setPlanePointMeasurement(secondaryTarget.plane, primaryTarget.point);
					}
					 // AXIS
					else if (secondaryTarget.axis != null)
					{
						setAxisPointMeasurement(secondaryTarget.axis, primaryTarget.point);
					}
					 // POINT
					else if (secondaryTarget.point != null)
					{
						setPointPointMeasurement(primaryTarget.point, secondaryTarget.point);
					}
					else
					{
						// NO MEASUREMENT
						setNoMeasurement();
					}
				}
				else
				{
					// NO MEASUREMENT
					setNoMeasurement();
				}
			}
			// False when the object was already targeted and no reset was asked for, so the caller
			// can skip redrawing.
			return changed;
		}

		private void setAngleMeasurement(com.renvonix.geometry.AngleUV angle)
		{
			// if angle is less than zero then flip its orientation
			if (angle.isLessThan(com.renvonix.geometry.AngleUV.ZERO))
			{
				angle = com.renvonix.geometry.AngleUV.ZERO.subtract(angle);
			}
			// if angle is greater than pi then adjust measure to be within zero to pi
			if (angle.isGreaterThan(com.renvonix.geometry.AngleUV.PI))
			{
				angle = angle.subtract(com.renvonix.geometry.AngleUV.PI);
			}
			setMeasurement(angle.getDegrees(), angleFormat);
		}

		private void setAxisAxisMeasurement(com.renvonix.geometry.AxisXYZ src, com.renvonix.geometry.AxisXYZ dst)
		{
			// Parallel axes have no angle between them, so the distance from the first axis to a
			// point on the second is used.
			if (src.direction.isParallel(dst.direction))
			{
				setAxisPointMeasurement(src, dst.origin);
			}
			else
			{
				setAngleMeasurement(src.direction.findAngle(dst.direction));
			}
		}

		private void setAxisPointMeasurement(com.renvonix.geometry.AxisXYZ src, com.renvonix.geometry.PointXYZ dst)
		{
			// Mapping onto a plane normal to the axis drops the along-axis part, so the UV
			// distance from the origin is the perpendicular distance.
			com.renvonix.geometry.PlaneXYZ plane = new com.renvonix.geometry.PlaneXYZ(src.origin, src.direction);
			com.renvonix.geometry.PointUV point = plane.mapXYZtoUV(dst);
			setMeasurement(com.renvonix.geometry.PointUV.ORIGIN_UV.distance(point), distanceFormat);
		}

		/// <summary>
		/// Any call marks a measurement as present, whichever branch then runs.
		/// </summary>
		private void setMeasurement(double value, com.renvonix.engineering.MeasurementFormat format)
		{
			hasMeasurement = true;
			if (this.measurement != null)
			{
				this.measurement = new Measurement(value, format);
			}
			else
			{
				if (this.measurement.getFormat() != format)
				{
					this.measurement.setFormat(format);
				}
				if (this.measurement.getValue() != value)
				{
					this.measurement.setValue(value);
				}
			}
		}

		private void setNoMeasurement()
		{
			hasMeasurement = false;
		}

		private void setPlaneAxisMeasurement(com.renvonix.geometry.PlaneXYZ src, com.renvonix.geometry.AxisXYZ dst)
		{
			// if dst axis is perpendicular to the src plane's normal, then return the distance
			// from the plane to the axis since they are parallel in this case
			if (global::System.Math.Abs(src.normal.dotProduct(dst.direction)) <= 1e-6)
			{
				setPlanePointMeasurement(src, dst.origin);
			}
			else
			{
				// Subtracts a quarter turn from the normal-to-direction angle; setAngleMeasurement then
				// folds the difference back into zero to pi.
				setAngleMeasurement(src.normal.findAngle(dst.direction).subtract(com.renvonix.geometry.AngleUV.HALF_PI));
			}
		}

		private void setPlanePlaneMeasurement(com.renvonix.geometry.PlaneXYZ src, com.renvonix.geometry.PlaneXYZ dst)
		{
			if (src.normal.isParallel(dst.normal))
			{
				setPlanePointMeasurement(src, dst.origin);
			}
			else
			{
				setAngleMeasurement(src.normal.findAngle(dst.normal));
			}
		}

		private void setPlanePointMeasurement(com.renvonix.geometry.PlaneXYZ src, com.renvonix.geometry.PointXYZ dst)
		{
			// Projects the point onto the plane through a UV round trip; the distance to that foot
			// is the point-to-plane distance.
			com.renvonix.geometry.PointXYZ point = src.mapUVtoXYZ(src.mapXYZtoUV(dst));
			setMeasurement(point.distance(dst), distanceFormat);
		}

		private void setPointPointMeasurement(com.renvonix.geometry.PointXYZ src, com.renvonix.geometry.PointXYZ dst)
		{
			setMeasurement(src.distance(dst), distanceFormat);
		}

		private void setSingleMeasurement()
		{
			// could be an edge or a cylinder
			if (primaryTarget.value != 0.0)
			{
				setMeasurement(primaryTarget.value, distanceFormat);
			}
			else
			{
				setNoMeasurement();
			}
		}


		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}

		private class MeasurementTarget
		{
			public readonly object original;

			public readonly com.renvonix.geometry.TransformXYZ transform;

			public readonly com.renvonix.geometry.PlaneXYZ plane;

			public readonly com.renvonix.geometry.AxisXYZ axis;

			public readonly com.renvonix.geometry.PointXYZ point;

			public readonly double value;

			/// <summary>
			/// Construct an encapsulation of the util's target object. Maintain a reference
			/// to the original, and for rapid reference to targeting, store forms which
			/// incorporate the local axis definition. Also pull out a few simplistic
			/// values for quick reference
			/// </summary>
			public MeasurementTarget(object original, com.renvonix.geometry.TransformXYZ transform)
			{
				com.renvonix.geometry.PlaneXYZ plane = null;
				com.renvonix.geometry.AxisXYZ axis = null;
				com.renvonix.geometry.PointXYZ point = null;
				double value = 0.0;
				// Tests run in order; a plane, axis or point is taken as such before the topology
				// interfaces are checked.
				if (original is com.renvonix.geometry.PlaneXYZ)
				{
					plane = transform.transform((com.renvonix.geometry.PlaneXYZ)original);
				}
				else if (original is com.renvonix.geometry.AxisXYZ)
				{
					axis = transform.transform((com.renvonix.geometry.AxisXYZ)original);
				}
				else if (original is com.renvonix.geometry.PointXYZ)
				{
					point = transform.transform((com.renvonix.geometry.PointXYZ)original);
				}
				else if (original is com.renvonix.topology.IVertex)
				{
					point = transform.transform(((com.renvonix.topology.IVertex)original).getPoint());
				}
				else if (original is com.renvonix.topology.IGeometrySource)
				{
					// candidates for multiple characteristic classification...
					com.renvonix.topology.IGeometrySource g = (com.renvonix.topology.IGeometrySource)original;
					// A geometry source may fill plane, axis and value at once; setTarget then
					// prefers plane, then axis, then point.
					if (g.hasNormalPlane())
					{
						plane = transform.transform(g.getNormalPlane());
					}
					if (g.hasSymmetryAxis())
					{
						axis = transform.transform(g.getSymmetryAxis());
					}
					if (g.isCircular())
					{
						// The length of a transformed unit vector gives the transform's scale, so
						// the radius is reported in transformed size; for example a scale of 2
						// turns radius 5 into 10.
						com.renvonix.geometry.VectorXYZ n = transform.transform(com.renvonix.geometry.VectorXYZ.UNIT_NORMAL_X);
						value = g.getMajorRadius() * n.getLength();
					}
				}
				this.original = original;
				this.transform = transform;
				this.plane = plane;
				this.axis = axis;
				this.point = point;
				this.value = value;
			}

			public override bool Equals(object @object)
			{
				bool value;
				if (!(@object is MeasurementConsort.MeasurementTarget))
				{
					value = false;
				}
				else
				{
					MeasurementConsort.MeasurementTarget target = (MeasurementConsort.MeasurementTarget)@object;
					// Equality needs both the same original and the same transform, so one object
					// under two transforms differs.
					value = original.Equals(target.original) && transform.Equals(target.transform);
				}
				return value;
			}

			public virtual bool targets(object @object)
			{
				// The reference test lets a null original match a null argument without calling
				// Equals on null.
				return original == @object || (original != null && original.Equals(@object));
			}

			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			public virtual object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
	}
}
