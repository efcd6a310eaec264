/*
 * Reference axis in UV space, backed by an ApplicationAxisUV built from the adapter context and
 * this holder. Every query and mutation except isEqual and copy is forwarded to that object, so
 * the holder keeps no axis state of its own.
 */
namespace com.renvonix.dcm
{
	using System;
	
	using com.ms.vjsharp.cor;
	using java.lang;
	
	using com.renvonix.constraint;
	using com.renvonix.constraint.server;
	using com.renvonix.geometry;
	using com.fenvovio.jgl;
	
	[JavaInterfaces("1;com/renvonix/dcm/IApplicationGeometryHolderUV;")]
	public class DCMReferenceAxisUV : ReferenceAxisUV, IApplicationGeometryHolderUV
	{
		/// <summary>
		/// Created once in the constructor and never replaced. The holder passes itself in, tying
		/// the geometry to this reference.
		/// </summary>
		private ApplicationAxisUV geometry;
		
		public DCMReferenceAxisUV(DimensionSystemAdapterUV context, AxisUV axis)
		{
			this.geometry = new ApplicationAxisUV(context, this, axis);
		}

		public virtual ApplicationGeometryUV getGeometry()
		{
			return this.geometry;
		}

		public override int getStatus()
		{
			return this.geometry.getStatus();
		}

		public override bool isConstrained()
		{
			return this.geometry.isConstrained();
		}

		public override bool isEqual(IReferenceFigureUV other)
		{
			// Compares this reference to other with Equals instead of comparing axis values.
			return this.Equals(other);
		}

		public override bool isFixed()
		{
			return this.geometry.isFixed();
		}

		public override AxisUV getAxis()
		{
			return this.geometry.getAxis();
		}

		public override Sequence getDependentAxes()
		{
			return this.geometry.getDependentAxes();
		}

		public override VectorUV getDirection()
		{
			return this.geometry.getDirection();
		}

		public override int getDOFStatus()
		{
			return this.geometry.getDOFStatus();
		}

		public override PointUV getOrigin()
		{
			return this.geometry.getOrigin();
		}

		public override void addDependentAxis(IAxisHolderUV dependent)
		{
			// The list of dependent axes is kept by the geometry object, not by this holder.
			this.geometry.addDependentAxis(dependent);
		}

		public override ReferenceFigureUV copy(ConstraintContextUV target)
		{
			// Builds the copy from the axis the geometry holds now, not the one given to the
			// constructor.
			return target.newReferenceAxis(getAxis());
		}

		public override void fix()
		{
			this.geometry.fix();
		}

		public override ConstraintContextUV getConstraintContext()
		{
			return this.geometry.getConstraintContext();
		}

		public override void includeInSolution()
		{
			this.geometry.includeInSolution();
		}

		public override bool isForcedInSolution()
		{
			return this.geometry.isForcedInSolution();
		}

		public override void reApply(ConstraintContextUV context)
		{
			// The context must be a DimensionSystemAdapterUV, or the cast throws
			// InvalidCastException. Passing this keeps the re-applied geometry bound to this
			// holder.
			this.geometry.reApply((DimensionSystemAdapterUV) context, this);
		}

		public override bool removeDependentAxis(IAxisHolderUV dependent)
		{
			return this.geometry.removeDependentAxis(dependent);
		}

		public override void removeFromSolution()
		{
			this.geometry.removeFromSolution();
		}

		public override void setAxis(AxisUV axis)
		{
			this.geometry.setAxis(axis);
		}

		public override void setDOFStatus(int dofStatus)
		{
			this.geometry.setDOFStatus(dofStatus);
		}

		public override void unfix()
		{
			this.geometry.unfix();
		}
	}
}
