/*
 * An abstract UV constraint over three figures: constrain, check and matches each take three, and
 * there are two-figure check and matches forms as well. Only the one- and two-figure matches
 * override ConstraintUV; the three-figure matches is a new abstract method.
 */
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.renvonix.utils;
using com.fenvovio.jgl;


namespace com.renvonix.constraint.server
{
	[JavaInterfaces("1;com/renvonix/constraint/IConstraintMidPointUV;")]	
	public abstract class ConstraintMidPointUV:ConstraintUV, IConstraintMidPointUV
	{
		public abstract void  constrain(ReferenceFigureUV figureA, ReferenceFigureUV figureB, ReferenceFigureUV figureC);
		
		public abstract int  check(IReferenceFigureUV p0, IReferenceFigureUV p1, IReferenceFigureUV p2);

		public abstract int  check(IReferenceFigureUV p0, IReferenceFigureUV p1);

		public abstract object  getHelpData(IReferenceFigureUV p0);


        public abstract bool  matches(IReferenceFigureUV p0, IReferenceFigureUV p1, IReferenceFigureUV p2);

		public abstract override bool  matches(IReferenceFigureUV p0, IReferenceFigureUV p1);

		public abstract override bool  matches(IReferenceFigureUV p0);

        public ConstraintMidPointUV()
		{
		}
	}
}
