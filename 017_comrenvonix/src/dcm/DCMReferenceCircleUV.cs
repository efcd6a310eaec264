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
	/// Adapter that forwards every circle query and edit to its ApplicationCircleUV, which also
	/// holds the values that depend on the radius or centre.
	/// </summary>
	[JavaInterfaces("1;com/renvonix/dcm/IApplicationGeometryHolderUV;")]
	public class DCMReferenceCircleUV : ReferenceCircleUV, IApplicationGeometryHolderUV
	{
		private ApplicationCircleUV geometry;
		
		public DCMReferenceCircleUV(DimensionSystemAdapterUV context, CircularFigureUV circular)
		{
			this.geometry = new ApplicationCircleUV(context, this, circular);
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

		public override Sequence getDependentValues()
		{
			Sequence result = this.geometry.getDependentValues();
			return result;
		}

		public override CircleUV getCircle()
		{
			CircleUV result = this.geometry.getCircle();
			return result;
		}

		public override PointUV getCenter()
		{
			PointUV result = this.geometry.getCenter();
			return result;
		}

		public override double getRadius()
		{
			double result = this.geometry.getRadius();
			return result;
		}

		public override void addDependentValue(IDoubleValueHolder dependent)
		{
			this.geometry.addDependentValue(dependent);
		}

		/// <summary>
		/// The circle is passed without copying, so the target may share the same object. The cast
		/// throws if it is not a CircularFigureUV.
		/// </summary>
		public override ReferenceFigureUV copy(ConstraintContextUV target)
		{
			ReferenceFigureUV result = target.newReferenceCircle((CircularFigureUV) this.getCircle());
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

		public override int getDOFStatus()
		{
			int result = this.geometry.getDOFStatus();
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
		/// Throws if the context is not a DimensionSystemAdapterUV.
		/// </summary>
		public override void reApply(ConstraintContextUV context)
		{
			this.geometry.reApply((DimensionSystemAdapterUV) context, this);
		}

		public override bool removeDependentValue(IDoubleValueHolder dependent)
		{
			bool result = this.geometry.removeDependentValue(dependent);
			return result;
		}

		public override void removeFromSolution()
		{
			this.geometry.removeFromSolution();
		}

		public override void setCircle(CircularFigureUV circular)
		{
			this.geometry.setCircle(circular);
		}

		/// <summary>
		/// Moves the geometry to another adapter. Unlike the other figures, the circle offers this.
		/// </summary>
		public virtual void setContext(DimensionSystemAdapterUV context)
		{
			this.geometry.setContext(context);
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
