/*
 * Base for UV constraints, replicated as a ReplicatableObject, that leaves the constraint
 * operations abstract and supplies shared behaviour. reApply asks the subclass for new reference
 * figures through internalReApply and, when it gets some, applies them through constrain. Cloning
 * and ToString are routed through the ObjectImpl helpers.
 */
using System;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;

using com.fenvovio.jgl;
using com.renvonix.dcm;

namespace com.renvonix.constraint.server
{
	/// <summary>
	/// Basic UV constraint
	/// </summary>
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/constraint/IConstraintUV;")]
	[Serializable()]
	public abstract class ConstraintUV : com.renvonix.net.collaboration.ReplicatableObject, IConstraintUV
	{
		public abstract void constrain(Sequence refFigures);
		public abstract ConstraintContextUV getConstraintContext();
		public abstract com.renvonix.dcm.ApplicationDimensionUV getDimension();
		public abstract void remove();
		/// <java-flags>1028</java-flags>
		public abstract Sequence internalReApply(ConstraintContextUV context);
		public abstract Sequence getReferenceFigures();
		public abstract int getStatus();
		public abstract int getType();
		public abstract bool isApplied();
		public abstract bool matches(IReferenceFigureUV p0);
		public abstract bool matches(IReferenceFigureUV p0, IReferenceFigureUV p1);
		public virtual ConstraintUV copy(ConstraintContextUV target)
		{
			com.renvonix.utils.ErrorHandling.notYetImplemented();
			return null;
		}

		/// <summary>
		/// Order matters: internalReApply first computes figures for the given context, and a null
		/// result means constrain is not called again.
		/// </summary>
		public virtual void reApply(ConstraintContextUV context)
		{
			Sequence newRefFigures = internalReApply(context);
			if (newRefFigures != null)
			{
				constrain(newRefFigures);
			}
		}

		public virtual void setValue(Object value)
		{
			// UV constraints take no value here; any argument, null included, only triggers
			// ErrorHandling.errorFound.
			com.renvonix.utils.ErrorHandling.errorFound();
		}

		/// <java-throws>
		/// <java-name>java/lang/CloneNotSupportedException</java-name>
		///	</java-throws>
		/// <java-flags>4227077</java-flags>
		public override Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		/// <java-flags>4227073</java-flags>
		public override System.String ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
