/*
 * Ties a 2D dimension to the plane it lies on and to an optional parameter. Points given in XYZ
 * are mapped into the plane's UV space before they reach the wrapped dimension. Calls that forward
 * to the wrapped dimension do nothing, or return null, when it is null. The nested holder classes
 * store an axis or a point for an owning dimension. Setting either value makes the outer dimension
 * run its abstract updatePlane. Their update methods then write the value, mapped into the outer
 * dimension's plane, to a linked UV holder.
 */
using System;

namespace com.renvonix.engineering
{
	using IParameter = com.renvonix.parametrics.IParameter;
	using AxisXYZ = com.renvonix.geometry.AxisXYZ;
	using FigureUV = com.renvonix.geometry.FigureUV;
	using ICachedData = com.renvonix.geometry.ICachedData;
	using IAxisHolderUV = com.renvonix.geometry.IAxisHolderUV;
	using IPointHolderUV = com.renvonix.geometry.IPointHolderUV;
	using OwnedAxisHolderXYZ = com.renvonix.geometry.OwnedAxisHolderXYZ;
	using OwnedPointHolderXYZ = com.renvonix.geometry.OwnedPointHolderXYZ;
	using PlaneXYZ = com.renvonix.geometry.PlaneXYZ;
	using PointUV = com.renvonix.geometry.PointUV;
	using PointXYZ = com.renvonix.geometry.PointXYZ;

	[System.Serializable]
	public abstract class DimensionXYZ : IDimensionXYZ, ICachedData
	{
		/// <summary>
		/// The nested holders call this each time their axis or point is set through setAxis or
		/// setPoint. Construction and initialize go through the base setters and do not trigger it.
		/// </summary>
		public abstract void updatePlane();
		private DimensionUV dimension;
		private PlaneXYZ plane;
		private IParameter parameter;
		public DimensionXYZ(DimensionUV dimension, PlaneXYZ plane, IParameter parameter)
		{
			this.dimension = dimension;
			this.plane = plane;
			this.parameter = parameter;
		}
		public virtual IDimensionProducer getBaseDimension()
		{
			return null;
		}
		/// <summary>
		/// The base version returns null rather than an empty sequence, so callers must check for
		/// null.
		/// </summary>
		public virtual global::com.fenvovio.jgl.Sequence getDependentDimensionSet()
		{
			global::com.fenvovio.jgl.Sequence ds = null;
			return ds;
		}
		public virtual DimensionFormatter getDimensionFormatter()
		{
			return null;
		}
		public virtual DimensionUV getDimension()
		{
			return dimension;
		}
		public virtual IParameter getParameter()
		{
			return parameter;
		}
		public virtual PlaneXYZ getPlane()
		{
			return plane;
		}
		public virtual void resetCachedData()
		{
			if (dimension != null)
				dimension.resetCachedData();
		}
		public virtual object getDriver()
		{
			return dimension != null?dimension.getDriver():null;
		}
		public virtual void setDimension(DimensionUV dimension)
		{
			this.dimension = dimension;
		}
		public virtual void setDriver(object driver, bool updateMeasurementFormat)
		{
			if (dimension != null)
				dimension.setDriver(driver, updateMeasurementFormat);
		}
		public virtual void setParameter(IParameter parameter)
		{
			this.parameter = parameter;
		}
		public virtual void setPlane(PlaneXYZ plane)
		{
			this.plane = plane;
		}
		public virtual void setTextPoint(PointXYZ textPoint)
		{
			// The plane is used before the null check on the dimension, so it must be set even
			// when the dimension is null.
			PointUV textPointUV = plane.mapXYZtoUV(textPoint);
			if (dimension != null)
				dimension.setTextPoint(textPointUV);
		}
		
		[global::com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[global::com.ms.vjsharp.cor.JavaFlags(4227077)]
		public virtual object MemberwiseClone()
		{
			global::com.ms.vjsharp.lang.ObjectImpl.clone(this);
			// Returns the shallow copy from System.Object, so the clone shares the dimension,
			// plane and parameter objects with the original.
			return base.MemberwiseClone();
		}
		
		[global::com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override string ToString()
		{
			return global::com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
		
		[global::com.ms.vjsharp.cor.InnerAttribute]
		[global::com.ms.vjsharp.cor.JavaFlags(33)]
		public class DimensionAxisHolderXYZ : OwnedAxisHolderXYZ
		{
			
			[global::com.ms.vjsharp.cor.JavaFlags(0)]
			public IAxisHolderUV dependentAxis;
			
			[global::com.ms.vjsharp.cor.JavaFlags(0)]
			public bool reverse;
			private DimensionXYZ outerDimension;
			
			/// <summary>
			/// Passes reverse as false to the five-argument constructor.
			/// </summary>
			public DimensionAxisHolderXYZ(DimensionXYZ outer, AxisXYZ axis, IAxisHolderUV dependentAxis, DimensionXYZ owner) : this(outer, axis, dependentAxis, owner, false)
			{
				this.outerDimension = outer;
				if (outer == null)
					global::com.ms.vjsharp.lang.ObjectImpl.getClass(outer);
			}
			
			public DimensionAxisHolderXYZ(DimensionXYZ outer, AxisXYZ axis, IAxisHolderUV dependentAxis, DimensionXYZ owner, bool reverse) : base(owner)
			{
				this.outerDimension = outer;
				if (outer == null)
					global::com.ms.vjsharp.lang.ObjectImpl.getClass(outer);
				// The direction is flipped before storing. base.setAxis is called directly, so the
				// override's updatePlane call does not run during construction.
				if (reverse)
					axis = new AxisXYZ(axis.origin, axis.direction.reverse());
				base.setAxis(axis);
				this.dependentAxis = dependentAxis;
				this.reverse = reverse;
			}
			public virtual void  initialize(AxisXYZ axis, IAxisHolderUV dependentAxis)
			{
				initialize(axis, dependentAxis, false);
			}
			
			public virtual void  initialize(AxisXYZ axis, IAxisHolderUV dependentAxis, bool reverse)
			{
				// Stores the axis without flipping it and without calling updatePlane, even when
				// reverse is true.
				base.setAxis(axis);
				this.dependentAxis = dependentAxis;
				this.reverse = reverse;
			}
			
			public override void  setAxis(AxisXYZ axis)
			{
				// Flips first, so the stored axis already carries the reversal. The outer plane is
				// updated only after the new axis is in place.
				if (reverse)
					axis = new AxisXYZ(axis.origin, axis.direction.reverse());
				base.setAxis(axis);
				outerDimension.updatePlane();
			}
			public virtual void  updateDependentAxis()
			{
				if (this.dependentAxis != null)
					dependentAxis.setAxis(outerDimension.plane.mapXYZtoUV(getAxis()));
			}
			public virtual IAxisHolderUV getDependentAxis()
			{
				return this.dependentAxis;
			}
			
			[global::com.ms.vjsharp.cor.JavaFlags(4227077)]
			[global::com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public new virtual object MemberwiseClone()
			{
				global::com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[global::com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override string ToString()
			{
				return global::com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		} // end of class: DimensionAxisHolderXYZ
		
		[global::com.ms.vjsharp.cor.JavaFlags(33)]
		[global::com.ms.vjsharp.cor.InnerAttribute]
		public class DimensionPointHolderXYZ : OwnedPointHolderXYZ
		{
			
			[global::com.ms.vjsharp.cor.JavaFlags(0)]
			public IPointHolderUV dependentPoint;
			private DimensionXYZ outerDimension;
			
			public DimensionPointHolderXYZ(DimensionXYZ outer, PointXYZ point, IPointHolderUV dependentPoint, DimensionXYZ owner) : base(owner)
			{
				this.outerDimension = outer;
				if (outer == null)
					global::com.ms.vjsharp.lang.ObjectImpl.getClass(outer);
				// base.setPoint is used so that construction does not call the outer updatePlane.
				base.setPoint(point);
				this.dependentPoint = dependentPoint;
			}
			public virtual void  initialize(PointXYZ point, IPointHolderUV dependentPoint)
			{
				// Stores the point and links the holder without calling updatePlane.
				base.setPoint(point);
				this.dependentPoint = dependentPoint;
			}
			
			public override void  setPoint(PointXYZ point)
			{
				base.setPoint(point);
				// The point is stored before updatePlane runs.
				outerDimension.updatePlane();
			}
			public virtual void  updateDependentPoint()
			{
				if (this.dependentPoint != null)
					dependentPoint.setPoint(outerDimension.getPlane().mapXYZtoUV(getPoint()));
			}
			
			[global::com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[global::com.ms.vjsharp.cor.JavaFlags(4227077)]
			public new virtual object MemberwiseClone()
			{
				global::com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[global::com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override string ToString()
			{
				return global::com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		} // end of class: DimensionPointHolderXYZ
	}
}
