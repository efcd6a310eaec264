using System;
using IAxisHolderXYZ = com.renvonix.geometry.IAxisHolderXYZ;
using AxisXYZ = com.renvonix.geometry.AxisXYZ;
using PointXYZ = com.renvonix.geometry.PointXYZ;
using ScaleFactor = com.renvonix.geometry.ScaleFactor;
using TransformXYZ = com.renvonix.geometry.TransformXYZ;
using VectorXYZ = com.renvonix.geometry.VectorXYZ;
using IReferenceAxisXYZ = com.renvonix.constraint.IReferenceAxisXYZ;

namespace com.renvonix.dcm
{
	/// <summary>
	/// Axis reference geometry in 3D; it serves both as a constraint reference axis and as an
	/// application axis, with its dependents kept in the base class.
	/// </summary>
	[com.ms.vjsharp.cor.JavaInterfaces("2;com/renvonix/constraint/IReferenceAxisXYZ;com/renvonix/dcm/IApplicationAxisXYZ;")]
	public class ApplicationAxisXYZ:ApplicationGeometryXYZ, com.renvonix.constraint.IReferenceAxisXYZ, IApplicationAxisXYZ
	{
		private AxisXYZ axis;
		
		public ApplicationAxisXYZ(DimensionSystemAdapterXYZ context, AxisXYZ axis):base(context, 1)
		{
			this.axis = axis;
		}
		
		public virtual VectorXYZ getDirection()
		{
			return axis.direction;
		}
		
		public virtual PointXYZ getOrigin()
		{
			return axis.origin;
		}
		
		public virtual AxisXYZ getAxis()
		{
			return axis;
		}
		
		public virtual com.renvonix.constraint.IReferenceAxisXYZ copyTransform(TransformXYZ transform)
		{
			// A null transform is treated as identity, so the result is then an untransformed
			// copy.
			if (transform == null)
			{
				transform = TransformXYZ.IDENTITY_TRANSFORM;
			}
			AxisXYZ axis = transform.transform(this.axis);
			// The copy shares the owner context but gets a new object, so it has no dependents of
			// its own.
			return new ApplicationAxisXYZ(getOwner(), axis);
		}
		
		/// <summary> Add an IReferenceFigureXYZ object that depends on this geometry.
		/// 
		/// The "axis" parameter must be one of: Origin, Boundary, Centerline, Reference Axis
		/// </summary>
		/// <param name="axis">of type IReferenceAxisXYZ
		/// @exception UnsupportedOperationException if the geometry does not support dependents
		///   (e.g. addDependent is NOT supported for CircularArea)
		/// 
		/// </param>
		public virtual void  addDependentAxis(IAxisHolderXYZ axis)
		{
			addDependent(axis);
		}
		
		/// <summary> Remove an IReferenceFigureXYZ object that depends on this geometry.
		/// 
		/// The "axis" parameter must be one of: Origin, Boundary, Centerline, Reference Axis
		/// </summary>
		/// <param name="axis">of type IReferenceAxisXYZ
		/// @throws UnsupportedOperationException if the geometry does not support dependents
		///   (e.g. removeDependent is NOT supported for CircularArea)
		/// 
		/// </param>
		public virtual bool removeDependentAxis(IAxisHolderXYZ axis)
		{
			return removeDependent(axis);
		}
		
		public virtual void  setAxis(AxisXYZ inputAxis)
		{
			axis = inputAxis;
			updateDependents();
			makeDirty();
		}
		
		/// <returns> PointXYZ
		/// 
		/// </returns>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override PointXYZ implementGetBasePoint()
		{
			return axis.origin;
		}
		
		/// <returns> VectorXYZ
		///  
		/// </returns>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override VectorXYZ implementGetLineDirection()
		{
			return axis.direction;
		}
		
		/// <summary> Updated the geometry with the given transform.
		/// 
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  implementTransform(TransformXYZ transform)
		{
			this.axis = transform.transform(this.axis);
			updateDependents();
			makeDirty();
		}
		
		/// <summary> Update each dependent -- sub-classes of this class (or the classes that
		/// own these instances) must implement the "update()" method to update
		/// their "underlying" geometryXYZ
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  updateDependents()
		{
			// The dependents list may hold other kinds of figure; only axis holders are given the
			// new axis and the rest are skipped.
			com.fenvovio.jgl.ForwardIterator dependents = getDependents().start();
			while (dependents.hasMoreElements())
			{
				System.Object dependent = dependents.nextElement();
				if (dependent is com.renvonix.geometry.IAxisHolderXYZ)
				{
					((IAxisHolderXYZ) dependent).setAxis(axis);
				}
			}
		}
	}
}
