/*
 * Presents a reference point to the UV constraint interface while keeping all of its state in one
 * ApplicationPointUV built at construction. Most overridden members forward straight to that
 * object, so status, fixing, DOF status, solution membership, dependents and coordinates live
 * there, not here. isEqual instead uses this holder's own Equals, copy asks the target context for
 * a fresh point, and reApply hands the geometry this holder again.
 */
using System;
namespace com.renvonix.dcm
{
	using com.renvonix.constraint;
	using com.renvonix.constraint.server;
	using com.renvonix.geometry;
	using com.fenvovio.jgl;
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/dcm/IApplicationGeometryHolderUV;")]
	public class DCMReferencePointUV : ReferencePointUV, IApplicationGeometryHolderUV
	{
		/// <summary>
		/// Assigned only in the constructor, so every forwarded call reaches the same backing point
		/// for the holder's whole life.
		/// </summary>
		private ApplicationPointUV geometry;
		public DCMReferencePointUV(DimensionSystemAdapterUV context, PointUV point)
		{
			// Passing this lets the backing point refer to the holder that owns it.
			this.geometry = new ApplicationPointUV(context, this, point);
		}

		/// <summary>
		/// Returns the backing point as its base type, which is how the
		/// IApplicationGeometryHolderUV contract exposes it.
		/// </summary>
		public virtual ApplicationGeometryUV getGeometry()
		{
			ApplicationGeometryUV retValue_1;
			retValue_1 = this.geometry;
			return retValue_1;
		}

		public override int getStatus()
		{
			int retValue_1;
			retValue_1 = this.geometry.getStatus();
			return retValue_1;
		}

		public override bool isConstrained()
		{
			bool retValue_1;
			retValue_1 = this.geometry.isConstrained();
			return retValue_1;
		}

		public override bool isEqual(IReferenceFigureUV other)
		{
			bool retValue_1;
			// Equality comes from this object's Equals, not from comparing coordinates, so two
			// holders at the same point need not be equal.
			retValue_1 = this.Equals(other);
			return retValue_1;
		}

		public override bool isFixed()
		{
			bool retValue_1;
			retValue_1 = this.geometry.isFixed();
			return retValue_1;
		}

		public override double distance(IReferencePointUV point)
		{
			double retValue_1;
			retValue_1 = this.geometry.distance(point);
			return retValue_1;
		}

		public override double distance(PointUV point)
		{
			double retValue_1;
			retValue_1 = this.geometry.distance(point);
			return retValue_1;
		}

		public override Sequence getDependentPoints()
		{
			Sequence retValue_1;
			retValue_1 = this.geometry.getDependentPoints();
			return retValue_1;
		}

		public override PointUV getPoint()
		{
			PointUV retValue_1;
			retValue_1 = this.geometry.getPoint();
			return retValue_1;
		}

		public override void addDependentPoint(IPointHolderUV dependent)
		{
			this.geometry.addDependentPoint(dependent);
		}

		public override ReferenceFigureUV copy(ConstraintContextUV target)
		{
			ReferenceFigureUV retValue_1;
			// The target context receives only the current coordinates, so fixed state, DOF status
			// and dependents are not passed along.
			retValue_1 = target.newReferencePoint(getPoint());
			return retValue_1;
		}

		public override void fix()
		{
			this.geometry.fix();
		}

		public override ConstraintContextUV getConstraintContext()
		{
			ConstraintContextUV retValue_1;
			retValue_1 = this.geometry.getConstraintContext();
			return retValue_1;
		}

		public override int getDOFStatus()
		{
			int retValue_1;
			retValue_1 = this.geometry.getDOFStatus();
			return retValue_1;
		}

		public override void includeInSolution()
		{
			this.geometry.includeInSolution();
		}

		public override bool isForcedInSolution()
		{
			bool retValue_1;
			retValue_1 = this.geometry.isForcedInSolution();
			return retValue_1;
		}

		public override void reApply(ConstraintContextUV context)
		{
			// The cast throws InvalidCastException when context is any ConstraintContextUV other
			// than a DimensionSystemAdapterUV, and this holder is passed so the geometry is
			// reapplied with its owner.
			this.geometry.reApply((DimensionSystemAdapterUV)context, this);
		}

		public override bool removeDependentPoint(IPointHolderUV dependent)
		{
			bool retValue_1;
			retValue_1 = this.geometry.removeDependentPoint(dependent);
			return retValue_1;
		}

		public override void removeFromSolution()
		{
			this.geometry.removeFromSolution();
		}

		public override void setDOFStatus(int dofStatus)
		{
			this.geometry.setDOFStatus(dofStatus);
		}

		public override void setPoint(PointUV point)
		{
			this.geometry.setPoint(point);
		}

		public override void unfix()
		{
			this.geometry.unfix();
		}
	}
}
