/*
 * An abstract UV constraint relating four figures through constrain, with a figures-type code,
 * per-figure help data, and check and matches overloads for a sequence, one figure or two. The
 * one- and two-figure matches are abstract overrides, so each concrete subclass must implement
 * them.
 */
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.fenvovio.jgl;


namespace com.renvonix.constraint.server
{
	[JavaInterfaces("1;com/renvonix/constraint/IConstraintEqualDistanceUV;")]	
	public abstract class ConstraintEqualDistanceUV:ConstraintUV, IConstraintEqualDistanceUV 

	{
		public abstract void  constrain(ReferenceFigureUV geometryA, ReferenceFigureUV geometryB, ReferenceFigureUV geometryC, ReferenceFigureUV geometryD);
		
		public abstract bool  matches(Sequence figures);

		public abstract int  check(Sequence p0);

		public abstract int  check(IReferenceFigureUV p0, IReferenceFigureUV p1);

		public abstract int  getFiguresType();

		public abstract object  getHelpData(IReferenceFigureUV p0);

		public abstract override bool  matches(IReferenceFigureUV p0);

		public abstract override bool  matches(IReferenceFigureUV p0, IReferenceFigureUV p1);

        public ConstraintEqualDistanceUV()
		{
		}
	}
}
