/*
 * An abstract UV constraint tying two figures and a point through constrain. check comes in two-
 * and three-argument forms, where the third argument is the point's interface. The one- and
 * two-figure matches are abstract overrides that concrete subclasses must implement.
 */
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;


namespace com.renvonix.constraint.server
{
	[JavaInterfaces("1;com/renvonix/constraint/IConstraintIntersectionUV;")]	
	public abstract class ConstraintIntersectionUV:ConstraintUV, IConstraintIntersectionUV 

	{
		public abstract void  constrain(ReferenceFigureUV geometryA, ReferenceFigureUV geometryB, ReferencePointUV point);
		
		public abstract int  check(IReferenceFigureUV p0, IReferenceFigureUV p1, IReferencePointUV p2);

		public abstract int  check(IReferenceFigureUV p0, IReferenceFigureUV p1);

		public abstract object  getHelpData(IReferenceFigureUV p0);

		public abstract override bool  matches(IReferenceFigureUV p0, IReferenceFigureUV p1);

		public abstract override bool  matches(IReferenceFigureUV p0);

        public ConstraintIntersectionUV()
		{
		}
	}
}
