/*
 * Connects a circular dimension measured in 2D plane coordinates to 3D space. CircularDimensionXYZ
 * keeps a plane holder and a center holder, and takes its radius holder from the 2D dimension. The
 * full constructor or initialize wires these up and then installs a CircularArcVisitor on the 2D
 * dimension, so the 2D side can ask this object for its arc. The visitor projects the 2D
 * dimension's arc producer onto the current plane and returns the result only when it is a
 * circular arc.
 */
namespace com.renvonix.engineering
{
	
	/// <summary> Title:        CircularDimensionXYZ
	/// 
	/// </summary>
	public class CircularDimensionXYZ : DimensionXYZ
	{
		private DimensionXYZ.DimensionPointHolderXYZ centerHolder;
		private com.renvonix.geometry.IDoubleValueHolder radiusHolderXYZ;
		
		private com.renvonix.geometry.IPlaneHolderXYZ planeHolder;
		
		/// <summary>
		/// Passes nulls to the base and defaults the plane holder to the XY plane and the center to
		/// the origin with no 2D center holder; the radius holder stays null and no arc visitor is
		/// set until initialize runs.
		/// </summary>
		public CircularDimensionXYZ():base(null, null, null)
		{
			// The holder does not store the plane passed here; it reads and writes the plane
			// through this dimension.
			planeHolder = new DimensionPlaneHolderXYZ(this, com.renvonix.geometry.PlaneXYZ.PLANE_XY, this);
			centerHolder = new DimensionPointHolderXYZ(this, com.renvonix.geometry.PointXYZ.ORIGIN_XYZ, null, this);
		}
		
		/// <summary>
		/// The base plane of the reference circle's circle becomes both the base plane and the
		/// plane the holder reports, so refCircle must have a circle.
		/// </summary>
		public CircularDimensionXYZ(CircularDimensionUV dimension, com.renvonix.constraint.IReferenceCircleXYZ refCircle, com.renvonix.constraint.IReferencePointXYZ refCenter, com.renvonix.parametrics.IParameter parameter):base(dimension, refCircle.getCircle().getBasePlane(), parameter)
		{
			CircularDimensionUV dim = dimension;
			com.renvonix.geometry.PlaneXYZ plane = refCircle.getCircle().getBasePlane();
			planeHolder = new DimensionPlaneHolderXYZ(this, plane, this);
			
			// Links the 3D reference point to the 2D dimension's center holder, so the two centers
			// are tied through one holder.
			centerHolder = new DimensionPointHolderXYZ(this, refCenter.getPoint(), dim.getCenterHolder(), this);
			radiusHolderXYZ = dim.getRadiusHolder();
			// Runs last, after the holders exist, because the visitor reads the plane and the arc
			// producer through this dimension.
			setArcVisitor();
		}
		
		public virtual CircularDimensionUV getCircularDimension()
		{
			return (CircularDimensionUV) getDimension();
		}
		
		public virtual com.renvonix.geometry.IDoubleValueHolder getRadiusHolder()
		{
			return radiusHolderXYZ;
		}
		public virtual com.renvonix.geometry.IPointHolderXYZ getCenterHolder()
		{
			return centerHolder;
		}
		public virtual com.renvonix.geometry.IPlaneHolderXYZ getPlaneHolder()
		{
			return planeHolder;
		}
		/// <summary>
		/// The start holder is the center holder object itself, so moving one moves the other.
		/// </summary>
		public virtual com.renvonix.geometry.IPointHolderXYZ getStartHolder()
		{
			return centerHolder;
		}
		/// <summary>
		/// Base state is set first so that the plane holder and arc visitor below work against the
		/// new dimension.
		/// </summary>
		public virtual void  initialize(CircularDimensionUV dimension, com.renvonix.geometry.PlaneXYZ plane, com.renvonix.parametrics.IParameter parameter, com.renvonix.geometry.PointXYZ center)
		{
			setDimension(dimension);
			setPlane(plane);
			setParameter(parameter);
			
			// Repeats setPlane on this dimension through the holder and also resets the cached
			// data of the dimension just assigned.
			planeHolder.setPlane(plane);
			centerHolder.initialize(center, dimension.getCenterHolder());
			radiusHolderXYZ = dimension.getRadiusHolder();
			setArcVisitor();
		}
		/// <summary>
		/// Left empty, so the plane changes only through setPlane or the plane holder.
		/// </summary>
		public override void  updatePlane()
		{
		}
		
		private void  setArcVisitor()
		{
			getCircularDimension().setArcVisitor(new CircularArcVisitor(this));
		}
		/// <summary> PlaneHolder implementation for circle dimension</summary>
		[System.Serializable]
		[com.ms.vjsharp.cor.InnerAttribute]
		public class DimensionPlaneHolderXYZ : com.renvonix.geometry.OwnedValue, com.renvonix.geometry.IPlaneHolderXYZ
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			
			private CircularDimensionXYZ enclosingDimension;
			
			public DimensionPlaneHolderXYZ(CircularDimensionXYZ enclosingInstance, com.renvonix.geometry.PlaneXYZ plane, CircularDimensionXYZ owner):base(owner)
			{
				enclosingDimension = enclosingInstance;
				if (enclosingInstance == null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(enclosingInstance);
				
			}
			public virtual com.renvonix.geometry.PlaneXYZ getPlane()
			{
				return enclosingDimension.getPlane();
			}
			public virtual void  setPlane(com.renvonix.geometry.PlaneXYZ plane)
			{
				// Cached data on the 2D dimension is reset after the plane changes so it is
				// recomputed; the reset is skipped when no dimension is attached.
				enclosingDimension.setPlane(plane);
				if (enclosingDimension.getDimension() != null)
				{
					enclosingDimension.getDimension().resetCachedData();
				}
			}
			/* bridge */
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public new virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		[com.ms.vjsharp.cor.InnerAttribute()]
		public class CircularArcVisitor : CircularDimensionUV.ArcVisitor
		{
			
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private CircularDimensionXYZ enclosingDimension;
			/// <summary>
			/// Returns null when there is no arc producer or no plane, or when the producer's
			/// figure on this plane is not a CircularArcUV, for example when it projects to some
			/// other figure type.
			/// </summary>
			public override com.renvonix.geometry.CircularArcUV getArc()
			{
				com.renvonix.geometry.PlaneXYZ plane = enclosingDimension.getPlane();
				IPlanarFigureProducer origin = enclosingDimension.getCircularDimension().getArcProducer();
				com.renvonix.geometry.CircularArcUV arc;
				if (origin == null || plane == null)
				{
					arc = null;
				}
				else
				{
					com.renvonix.geometry.FigureUV fig = origin.getPlanarFigure(plane);
					
					if (fig is com.renvonix.geometry.CircularArcUV)
						arc = (com.renvonix.geometry.CircularArcUV) fig;
					else
						arc = null;
				}
				return arc;
			}
			public CircularArcVisitor(CircularDimensionXYZ enclosingInstance):base()
			{
				enclosingDimension = enclosingInstance;
				if (enclosingInstance == null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(enclosingInstance);
				
			}
		}
	}
}
