/*
 * Presents a reference set, a group of included figures, to the UV constraint interface while all
 * of its state lives in one ApplicationSetUV built at construction. Membership changes, fixing,
 * DOF status and solution flags are forwarded to that object. isEqual uses this holder's own
 * Equals instead, copy asks the target for a new set, and reApply passes the holder back to the
 * geometry.
 */
using System;
namespace com.renvonix.dcm
{
	using com.renvonix.constraint;
	using com.renvonix.constraint.server;
	using com.fenvovio.jgl;
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/dcm/IApplicationGeometryHolderUV;")]
	public class DCMReferenceSetUV : ReferenceSetUV, IApplicationGeometryHolderUV
	{
		/// <summary>
		/// Assigned only in the constructor, so every call on the holder works against the same
		/// backing set.
		/// </summary>
		private ApplicationSetUV geometry;
		public DCMReferenceSetUV(DimensionSystemAdapterUV context)
		{
			this.geometry = new ApplicationSetUV(context, this);
		}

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
			// Compared by this object's Equals, so two sets with the same figures need not be
			// equal.
			retValue_1 = this.Equals(other);
			return retValue_1;
		}

		public override bool isFixed()
		{
			bool retValue_1;
			retValue_1 = this.geometry.isFixed();
			return retValue_1;
		}

		public override Sequence getIncludedFigures()
		{
			Sequence retValue_1;
			retValue_1 = this.geometry.getIncludedFigures();
			return retValue_1;
		}

		public override ReferenceFigureUV copy(ConstraintContextUV target)
		{
			ReferenceFigureUV retValue_1;
			// Only an empty set is requested from the target; the included figures are not passed
			// to it.
			retValue_1 = target.newReferenceSet();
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

		public override void includeFigure(ReferenceFigureUV figure)
		{
			this.geometry.includeFigure(figure);
		}

		public override void includeFigures(Sequence refFigures)
		{
			// Forwards to the geometry's one-argument overload, leaving any reference counting to
			// that overload.
			this.geometry.includeFigures(refFigures);
		}

		/// <summary>
		/// Added here rather than overriding the base class; the flag is passed through to choose
		/// whether included figures have their reference count raised.
		/// </summary>
		public virtual void includeFigures(Sequence refFigures, bool incrementReferenceCount)
		{
			this.geometry.includeFigures(refFigures, incrementReferenceCount);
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
			// The cast throws InvalidCastException when context is not a DimensionSystemAdapterUV,
			// and the holder is passed so the geometry is reapplied with its owner.
			this.geometry.reApply((DimensionSystemAdapterUV)context, this);
		}

		public override void removeAllIncludedFigures()
		{
			this.geometry.removeAllIncludedFigures();
		}

		public override void removeIncludedFigure(ReferenceFigureUV refFigure)
		{
			this.geometry.removeIncludedFigure(refFigure);
		}

		public override void removeFromSolution()
		{
			this.geometry.removeFromSolution();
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
