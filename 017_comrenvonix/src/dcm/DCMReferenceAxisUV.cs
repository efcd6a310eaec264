namespace com.renvonix.dcm
{
	using System;
	
	using com.ms.vjsharp.cor;
	using java.lang;
	
	using com.renvonix.constraint;
	using com.renvonix.constraint.server;
	using com.renvonix.geometry;
	using com.fenvovio.jgl;
	
	/// <summary>
	/// Adapter that forwards every query and edit of the reference axis to its ApplicationAxisUV,
	/// which links the axis to the solver.
	/// </summary>
	[JavaInterfaces("1;com/renvonix/dcm/IApplicationGeometryHolderUV;")]
	public class DCMReferenceAxisUV : ReferenceAxisUV, IApplicationGeometryHolderUV
	{
		private ApplicationAxisUV geometry;
		
		/// <summary>
		/// The geometry is given this holder, so the solver side can reach back to the reference
		/// figure.
		/// </summary>
		public DCMReferenceAxisUV(DimensionSystemAdapterUV context, AxisUV axis)
		{
			this.geometry = new ApplicationAxisUV(context, this, axis);
		}

		public virtual ApplicationGeometryUV getGeometry()
		{
			ApplicationGeometryUV result = this.geometry;
			return result;
		}

		public override int getStatus()
		{
			int result = this.geometry.getStatus();
			return result;
		}

		public override bool isConstrained()
		{
			bool result = this.geometry.isConstrained();
			return result;
		}

		/// <summary>
		/// Reference equality through Equals, not a comparison of the axis geometry.
		/// </summary>
		public override bool isEqual(IReferenceFigureUV other)
		{
			bool result = this.Equals(other);
			return result;
		}

		public override bool isFixed()
		{
			bool result = this.geometry.isFixed();
			return result;
		}

		public override AxisUV getAxis()
		{
			AxisUV result = this.geometry.getAxis();
			return result;
		}

		public override Sequence getDependentAxes()
		{
			Sequence result = this.geometry.getDependentAxes();
			return result;
		}

		public override VectorUV getDirection()
		{
			VectorUV result = this.geometry.getDirection();
			return result;
		}

		public override int getDOFStatus()
		{
			int result = this.geometry.getDOFStatus();
			return result;
		}

		public override PointUV getOrigin()
		{
			PointUV result = this.geometry.getOrigin();
			return result;
		}

		public override void addDependentAxis(IAxisHolderUV dependent)
		{
			this.geometry.addDependentAxis(dependent);
		}

		/// <summary>
		/// The new reference is built in the target from the current axis value. Dependents and
		/// fixed state are not carried over.
		/// </summary>
		public override ReferenceFigureUV copy(ConstraintContextUV target)
		{
			ReferenceFigureUV result = target.newReferenceAxis(getAxis());
			return result;
		}

		public override void fix()
		{
			this.geometry.fix();
		}

		public override ConstraintContextUV getConstraintContext()
		{
			ConstraintContextUV result = this.geometry.getConstraintContext();
			return result;
		}

		public override void includeInSolution()
		{
			this.geometry.includeInSolution();
		}

		public override bool isForcedInSolution()
		{
			bool result = this.geometry.isForcedInSolution();
			return result;
		}

		/// <summary>
		/// The context must be a DimensionSystemAdapterUV, or the cast throws.
		/// </summary>
		public override void reApply(ConstraintContextUV context)
		{
			this.geometry.reApply((DimensionSystemAdapterUV) context, this);
		}

		public override bool removeDependentAxis(IAxisHolderUV dependent)
		{
			bool result = this.geometry.removeDependentAxis(dependent);
			return result;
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
