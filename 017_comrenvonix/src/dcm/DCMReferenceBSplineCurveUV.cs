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
	/// Adapter that forwards every spline query and edit to its ApplicationBSplineCurveUV.
	/// </summary>
	[JavaInterfaces("1;com/renvonix/dcm/IApplicationGeometryHolderUV;")]
	public class DCMReferenceBSplineCurveUV : ReferenceBSplineCurveUV, IApplicationGeometryHolderUV
	{
		private ApplicationBSplineCurveUV geometry;
		public DCMReferenceBSplineCurveUV(DimensionSystemAdapterUV context, BSplineCurveUV curve)
		{
			this.geometry = new ApplicationBSplineCurveUV(context, this, curve);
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

		public override BSplineCurveUV getBSpline()
		{
			BSplineCurveUV result = this.geometry.getBSpline();
			return result;
		}

		/// <summary>
		/// The spline is copied before it is handed to the target, so the two contexts never share
		/// one curve object.
		/// </summary>
		public override ReferenceFigureUV copy(ConstraintContextUV target)
		{
			ReferenceFigureUV result = target.newReferenceBSpline((BSplineCurveUV) this.getBSpline().copy());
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

		public override void removeFromSolution()
		{
			this.geometry.removeFromSolution();
		}

		public override void setBSpline(BSplineCurveUV curve)
		{
			this.geometry.setBSpline(curve);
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
