/*
 * Reference B-spline curve in UV space, backed by an ApplicationBSplineCurveUV created with the
 * adapter context and this holder. Every query, fix and solution setting except isEqual and copy
 * is forwarded to that object.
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
	public class DCMReferenceBSplineCurveUV : ReferenceBSplineCurveUV, IApplicationGeometryHolderUV
	{
		/// <summary>
		/// Created once in the constructor, with this holder passed in, and never reassigned.
		/// </summary>
		private ApplicationBSplineCurveUV geometry;
		public DCMReferenceBSplineCurveUV(DimensionSystemAdapterUV context, BSplineCurveUV curve)
		{
			this.geometry = new ApplicationBSplineCurveUV(context, this, curve);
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
			// Compares this reference to other with Equals, not by comparing curves.
			return this.Equals(other);
		}

		public override bool isFixed()
		{
			return this.geometry.isFixed();
		}

		public override BSplineCurveUV getBSpline()
		{
			return this.geometry.getBSpline();
		}

		public override ReferenceFigureUV copy(ConstraintContextUV target)
		{
			// Hands the target a copy of the current curve. Circle and ellipse references pass
			// their current figure directly.
			return target.newReferenceBSpline((BSplineCurveUV) this.getBSpline().copy());
		}

		public override void fix()
		{
			this.geometry.fix();
		}

		public override ConstraintContextUV getConstraintContext()
		{
			return this.geometry.getConstraintContext();
		}

		public override int getDOFStatus()
		{
			return this.geometry.getDOFStatus();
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
			// The context is cast to DimensionSystemAdapterUV, so any other context type throws
			// InvalidCastException.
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
