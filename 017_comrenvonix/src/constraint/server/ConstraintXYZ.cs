/*
 * Base for XYZ constraints, replicated as a ReplicatableObject, with the constraint operations
 * abstract. reApply rebuilds the reference figures through internalReApply and hands any non-null
 * result to constrain. setValue turns a boxed number or an angle into a double and passes it to
 * the dimension from getDimension. Cloning and ToString go through ObjectImpl.
 */
using System;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;

using com.fenvovio.jgl;
using com.renvonix.dcm;
using com.renvonix.geometry;

namespace com.renvonix.constraint.server
{
	/// <summary>
	/// Basic XYZ constraint
	/// </summary>
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/constraint/IConstraintXYZ;")]
	[Serializable()]
	public abstract class ConstraintXYZ : com.renvonix.net.collaboration.ReplicatableObject, IConstraintXYZ
	{
		public abstract void constrain(Sequence refFigures);
		public abstract ConstraintContextXYZ getContext();
		public abstract com.renvonix.dcm.ApplicationDimensionXYZ getDimension();
		public abstract Sequence getReferenceFigures();
		public abstract bool matches(IReferenceFigureXYZ geometryA, IReferenceFigureXYZ geometryB);
		public abstract void remove();
		/// <java-flags>1028</java-flags>
		public abstract Sequence internalReApply(ConstraintContextXYZ context);
		public abstract int getStatus();
		public abstract int getType();
		public abstract bool isApplied();
		public abstract bool matches(IReferenceFigureXYZ p0);
		public virtual void reApply(ConstraintContextXYZ context)
		{
			Sequence newRefFigures = internalReApply(context);
			if (newRefFigures != null)
			{
				constrain(newRefFigures);
			}
		}

		/// <summary>
		/// Each type test is separate, so a value that matches none, or null, changes nothing.
		/// getDimension must return a dimension whenever a test passes.
		/// </summary>
		public virtual void setValue(Object value)
		{
			if (value is java.lang.Double)
			{
				getDimension().setValue(((java.lang.Double)value).doubleValue());
			}
			if (value is java.lang.Integer)
			{
				// An Integer such as 5 is widened to 5.0 before it reaches the dimension.
				getDimension().setValue(((java.lang.Integer)value).doubleValue());
			}
			if (value is AngleUV)
			{
				// An AngleUV reaches the dimension as its getRadians value.
				getDimension().setValue((double)((AngleUV)value).getRadians());
			}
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
