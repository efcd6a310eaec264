using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using Microsoft.VJSharp;


namespace com.renvonix.constraint.server
{
	/// <summary>
	/// Places point on the intersection of geometryA and geometryB.
	/// </summary>
	[JavaInterfaces("1;com/renvonix/constraint/IConstraintIntersectionUV;")]	
	public abstract class ConstraintIntersectionUV:ConstraintUV, IConstraintIntersectionUV 

	{
		/// <summary>
		/// The point goes last and must be a reference point.
		/// </summary>
		public abstract void  constrain(ReferenceFigureUV geometryA, ReferenceFigureUV geometryB, ReferencePointUV point);
		
		public abstract override int  check(IReferenceFigureUV p0, IReferenceFigureUV p1, IReferencePointUV p2);

		public abstract override int  check(IReferenceFigureUV p0, IReferenceFigureUV p1);

		public abstract override object  getHelpData(IReferenceFigureUV p0);

		public abstract override bool  matches(IReferenceFigureUV p0, IReferenceFigureUV p1);

		public abstract override bool  matches(IReferenceFigureUV p0);

        public ConstraintIntersectionUV()
		{
		}
	}
}
