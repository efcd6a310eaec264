/*
 * Reference ellipse in UV space, backed by an ApplicationEllipseUV created with the adapter
 * context and this holder. Every query and mutation except isEqual and copy is forwarded to that
 * object.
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
	public class DCMReferenceEllipseUV : ReferenceEllipseUV, IApplicationGeometryHolderUV
	{
		/// <summary>
		/// Created once in the constructor, with this holder passed in, and never reassigned.
		/// </summary>
		private ApplicationEllipseUV geometry;
		
		public DCMReferenceEllipseUV(DimensionSystemAdapterUV context, EllipticalFigureUV elliptical)
		{
			this.geometry = new ApplicationEllipseUV(context, this, elliptical);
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
			// Compares this reference to other with Equals, not by ellipse values.
			return this.Equals(other);
		}

		public override bool isFixed()
		{
			return this.geometry.isFixed();
		}

		public override EllipseUV getEllipse()
		{
			return this.geometry.getEllipse();
		}

		public override ReferenceFigureUV copy(ConstraintContextUV target)
		{
			// Builds the copy from the ellipse the geometry holds now, passed on without copying.
			return target.newReferenceEllipse(this.getEllipse());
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
			// The context must be a DimensionSystemAdapterUV, or the cast throws
			// InvalidCastException.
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
