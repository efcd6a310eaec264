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
	/// Adapter that forwards every ellipse query and edit to its ApplicationEllipseUV.
	/// </summary>
	[JavaInterfaces("1;com/renvonix/dcm/IApplicationGeometryHolderUV;")]
	public class DCMReferenceEllipseUV : ReferenceEllipseUV, IApplicationGeometryHolderUV
	{
		private ApplicationEllipseUV geometry;
		
		public DCMReferenceEllipseUV(DimensionSystemAdapterUV context, EllipticalFigureUV elliptical)
		{
			this.geometry = new ApplicationEllipseUV(context, this, elliptical);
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

		public override EllipseUV getEllipse()
		{
			EllipseUV result = this.geometry.getEllipse();
			return result;
		}

		/// <summary>
		/// The ellipse is passed without copying, and the cast throws if it is not an
		/// EllipticalFigureUV.
		/// </summary>
		public override ReferenceFigureUV copy(ConstraintContextUV target)
		{
			ReferenceFigureUV result = target.newReferenceEllipse((EllipticalFigureUV) this.getEllipse());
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

		public override void setDOFStatus(int dofStatus)
		{
			this.geometry.setDOFStatus(dofStatus);
		}

		public override void setEllipse(EllipticalFigureUV elliptical)
		{
			this.geometry.setEllipse(elliptical);
		}

		public override void unfix()
		{
			this.geometry.unfix();
		}
	}
}
