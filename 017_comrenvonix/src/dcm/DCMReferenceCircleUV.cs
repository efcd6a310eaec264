/*
 * Reference circle in UV space, backed by an ApplicationCircleUV created with the adapter context
 * and this holder. Every query and mutation except isEqual and copy is forwarded to it, including
 * the dependent-value list. Unlike the other holders here, it lets the adapter context be replaced
 * through setContext.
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
	public class DCMReferenceCircleUV : ReferenceCircleUV, IApplicationGeometryHolderUV
	{
		/// <summary>
		/// Created once in the constructor with this holder, and never replaced; setContext changes
		/// its context, not the object.
		/// </summary>
		private ApplicationCircleUV geometry;
		
		public DCMReferenceCircleUV(DimensionSystemAdapterUV context, CircularFigureUV circular)
		{
			this.geometry = new ApplicationCircleUV(context, this, circular);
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
			// Compares this reference to other with Equals, not by centre or radius.
			return this.Equals(other);
		}

		public override bool isFixed()
		{
			return this.geometry.isFixed();
		}

		public override Sequence getDependentValues()
		{
			return this.geometry.getDependentValues();
		}

		public override CircleUV getCircle()
		{
			return this.geometry.getCircle();
		}

		public override PointUV getCenter()
		{
			return this.geometry.getCenter();
		}

		public override double getRadius()
		{
			return this.geometry.getRadius();
		}

		public override void addDependentValue(IDoubleValueHolder dependent)
		{
			// Dependent values are registered and removed on the geometry object, which owns the
			// list.
			this.geometry.addDependentValue(dependent);
		}

		public override ReferenceFigureUV copy(ConstraintContextUV target)
		{
			// Passes the circle returned by getCircle straight to the target, without copying it
			// first.
			return target.newReferenceCircle(this.getCircle());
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

		public override bool removeDependentValue(IDoubleValueHolder dependent)
		{
			return this.geometry.removeDependentValue(dependent);
		}

		public override void removeFromSolution()
		{
			this.geometry.removeFromSolution();
		}

		public override void setCircle(CircularFigureUV circular)
		{
			this.geometry.setCircle(circular);
		}

		public virtual void setContext(DimensionSystemAdapterUV context)
		{
			// Changes only the geometry's adapter context; this holder keeps no context of its
			// own.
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
