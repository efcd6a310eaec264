/*
 * Represents an angular dimension in 3D space by mirroring an AngularDimensionUV. It holds two
 * axes and two points as XYZ holders, each linked to the matching UV holder of the dimension
 * through a plane that maps between UV and XYZ. updatePlane rebuilds that plane from where the two
 * axes cross and then refreshes every dependent holder. When no parameter drives the dimension, an
 * AngleCalculator is installed on the UV dimension so that its measured value comes from the
 * current 3D axes.
 */
namespace com.renvonix.engineering
{
	public class AngularDimensionXYZ:DimensionXYZ
	{
		private DimensionXYZ.DimensionPointHolderXYZ startHolderXYZ;
		private DimensionXYZ.DimensionPointHolderXYZ endHolderXYZ;
		private DimensionXYZ.DimensionAxisHolderXYZ startAxisHolderXYZ;
		private DimensionXYZ.DimensionAxisHolderXYZ endAxisHolderXYZ;
		
		/// <summary>
		/// Creates placeholder holders at the origin and along the Z axis, with no linked UV
		/// holder; initialize must be called afterwards to bind them to a real dimension and plane.
		/// </summary>
		public AngularDimensionXYZ():base(null, null, null)
		{
			startHolderXYZ = new DimensionXYZ.DimensionPointHolderXYZ(this, com.renvonix.geometry.PointXYZ.ORIGIN_XYZ, null, this);
			endHolderXYZ = new DimensionXYZ.DimensionPointHolderXYZ(this, com.renvonix.geometry.PointXYZ.ORIGIN_XYZ, null, this);
			startAxisHolderXYZ = new DimensionXYZ.DimensionAxisHolderXYZ(this, com.renvonix.geometry.AxisXYZ.AXIS_Z, null, this);
			endAxisHolderXYZ = new DimensionXYZ.DimensionAxisHolderXYZ(this, com.renvonix.geometry.AxisXYZ.AXIS_Z, null, this);
		}
		
		/// <summary>
		/// Maps each UV axis and point of the dimension through the plane into XYZ and links each
		/// new holder to its UV source; setCalculator runs last because the calculator reads the
		/// axis holders.
		/// </summary>
		public AngularDimensionXYZ(AngularDimensionUV angularDimension, com.renvonix.geometry.PlaneXYZ plane, com.renvonix.parametrics.IParameter parameter):base(angularDimension, plane, parameter)
		{
			startAxisHolderXYZ = new DimensionXYZ.DimensionAxisHolderXYZ(this, plane.mapUVtoXYZ(angularDimension.getStartAxisHolder().getAxis()), angularDimension.getStartAxisHolder(), this);
			endAxisHolderXYZ = new DimensionXYZ.DimensionAxisHolderXYZ(this, plane.mapUVtoXYZ(angularDimension.getEndAxisHolder().getAxis()), angularDimension.getEndAxisHolder(), this);
			startHolderXYZ = new DimensionXYZ.DimensionPointHolderXYZ(this, plane.mapUVtoXYZ(angularDimension.getStartPointHolder().getPoint()), angularDimension.getStartPointHolder(), this);
			endHolderXYZ = new DimensionXYZ.DimensionPointHolderXYZ(this, plane.mapUVtoXYZ(angularDimension.getEndPointHolder().getPoint()), angularDimension.getEndPointHolder(), this);
			setCalculator();
		}
		
		public virtual AngularDimensionUV getAngularDimension()
		{
			return (AngularDimensionUV) getDimension();
		}
		
		public virtual com.renvonix.geometry.IAxisHolderXYZ getEndAxisHolder()
		{
			return endAxisHolderXYZ;
		}
		
		public virtual com.renvonix.geometry.IPointHolderXYZ getEndHolder()
		{
			return endHolderXYZ;
		}
		
		public virtual com.renvonix.geometry.IAxisHolderXYZ getStartAxisHolder()
		{
			return startAxisHolderXYZ;
		}
		
		public virtual com.renvonix.geometry.IPointHolderXYZ getStartHolder()
		{
			return startHolderXYZ;
		}
		
		/// <summary>
		/// The dimension, plane and parameter are set before the holders are rebound, because
		/// setCalculator reads getParameter and getDimension.
		/// </summary>
		public virtual void  initialize(AngularDimensionUV angularDimension, com.renvonix.geometry.PlaneXYZ plane, com.renvonix.parametrics.IParameter parameter, com.renvonix.geometry.PointXYZ start, com.renvonix.geometry.PointXYZ end, com.renvonix.geometry.AxisXYZ startAxis, com.renvonix.geometry.AxisXYZ endAxis)
		{
			setDimension(angularDimension);
			setPlane(plane);
			setParameter(parameter);
			startAxisHolderXYZ.initialize(startAxis, angularDimension.getStartAxisHolder());
			endAxisHolderXYZ.initialize(endAxis, angularDimension.getEndAxisHolder());
			startHolderXYZ.initialize(start, angularDimension.getStartPointHolder());
			endHolderXYZ.initialize(end, angularDimension.getEndPointHolder());
			setCalculator();
		}
		
		public virtual void  modifyDimension(com.renvonix.geometry.PlaneXYZ dimensionPlane, com.renvonix.geometry.AxisXYZ startAxis, com.renvonix.geometry.AxisXYZ endAxis, com.renvonix.geometry.PointXYZ startPoint, com.renvonix.geometry.PointXYZ endPoint, com.renvonix.geometry.PointXYZ textPoint)
		{
			startAxisHolderXYZ.setAxis(startAxis);
			endAxisHolderXYZ.setAxis(endAxis);
			startHolderXYZ.setPoint(startPoint);
			endHolderXYZ.setPoint(endPoint);
			// The text point is mapped into UV with the new plane before setPlane, so it is stored
			// relative to dimensionPlane even if the old plane differs.
			com.renvonix.geometry.PointUV textPointUV = dimensionPlane.mapXYZtoUV(textPoint);
			getDimension().setTextPoint(textPointUV);
			setPlane(dimensionPlane);
		}
		
		public override void  updatePlane()
		{
			// Skips all work until both axis holders have been assigned by a constructor.
			if (startAxisHolderXYZ != null && endAxisHolderXYZ != null)
			{
				com.renvonix.geometry.AxisXYZ startAxis = startAxisHolderXYZ.getAxis();
				com.renvonix.geometry.AxisXYZ endAxis = endAxisHolderXYZ.getAxis();
				com.renvonix.geometry.PointXYZ axisIntersection = startAxis.getIntersection(endAxis);
				// Parallel or non-meeting axes give no intersection, and in that case the plane is
				// left unchanged.
				if (axisIntersection != null)
				{
					// The cross product is normal to both axes and serves as the plane's second
					// vector, with the start direction as the first vector and the intersection as
					// the origin.
					com.renvonix.geometry.VectorXYZ planeAxisB = startAxis.direction.crossProduct(endAxis.direction);
					com.renvonix.geometry.PlaneXYZ newPlane = new com.renvonix.geometry.PlaneXYZ(axisIntersection, planeAxisB, startAxis.direction);
					setPlane(newPlane);
					// Once the plane has changed, every axis and point holder is recomputed so
					// that the XYZ values stay consistent with their UV sources.
					startAxisHolderXYZ.updateDependentAxis();
					endAxisHolderXYZ.updateDependentAxis();
					startHolderXYZ.updateDependentPoint();
					endHolderXYZ.updateDependentPoint();
				}
			}
		}
		
		private void  setCalculator()
		{
			// A parameter, when present, supplies the value, so the geometric calculator is only
			// installed when there is none.
			if (getParameter() == null)
			{
				AngularDimensionUV angularDimension = (AngularDimensionUV) getDimension();
				angularDimension.setCalculator(new AngleCalculator(this, angularDimension));
			}
		}
		
		private class AngleCalculator:DimensionUV.MeasurementCalculator
		{
			private AngularDimensionXYZ enclosingInstance;
			private readonly AngularDimensionUV angularDimension;
			
			internal AngleCalculator(AngularDimensionXYZ enclosingInstance, AngularDimensionUV angularDimension)
			{
				this.enclosingInstance = enclosingInstance;
				this.angularDimension = angularDimension;
			}
			
			/// <summary>
			/// Yields the angle in radians between the two current axes. Axes that do not intersect
			/// give π. Otherwise the angle comes from the dot product of the unit directions, and
			/// it is replaced by its supplement outside the first and third quadrants. For example,
			/// directions (1,0,0) and (1,1,0) give a cosine of about 0.7071, so π/4, or 3π/4 when
			/// the supplement is taken.
			/// </summary>
			public override double calculate()
			{
				com.renvonix.geometry.AngleUV angle = com.renvonix.geometry.AngleUV.ZERO;
				com.renvonix.geometry.AxisXYZ startAxis = enclosingInstance.startAxisHolderXYZ.getAxis();
				com.renvonix.geometry.AxisXYZ endAxis = enclosingInstance.endAxisHolderXYZ.getAxis();
				com.renvonix.geometry.PointXYZ axisIntersection = startAxis.getIntersection(endAxis);
				if (axisIntersection == null)
				{
					angle = com.renvonix.geometry.AngleUV.PI;
				}
				else
				{
					angle = com.renvonix.geometry.AngleUV.fromCosine(startAxis.direction.normalize().dotProduct(endAxis.direction.normalize()));
					if (!angularDimension.inFirstOrThirdQuadrant())
					{
						angle = com.renvonix.geometry.AngleUV.PI.subtract(angle);
					}
				}
				return angle.getRadians();
			}
		}
	}
}
