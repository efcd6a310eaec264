/*
 * Abstract UV constraint over up to three reference figures, where check and matches also come in
 * forms taking fewer figures.
 */
namespace com.renvonix.constraint.server
{
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/constraint/IConstraintSymmetryUV;")]
	public abstract class ConstraintSymmetryUV : ConstraintUV, IConstraintSymmetryUV
	{
		public abstract void constrain(ReferenceFigureUV geometryA, ReferenceFigureUV geometryB, ReferenceFigureUV geometryC);
		public abstract int check(IReferenceFigureUV p0, IReferenceFigureUV p1, IReferenceFigureUV p2);
		public abstract int check(IReferenceFigureUV p0, IReferenceFigureUV p1);
		public abstract object getHelpData(IReferenceFigureUV p0);
		public abstract bool matches(IReferenceFigureUV p0, IReferenceFigureUV p1, IReferenceFigureUV p2);
		/// <summary>
		/// The one- and two-figure matches overloads from ConstraintUV are redeclared abstract, so
		/// subclasses must supply all three.
		/// </summary>
		public abstract override bool matches(IReferenceFigureUV p0, IReferenceFigureUV p1);
		public abstract override bool matches(IReferenceFigureUV p0);
	}
}
