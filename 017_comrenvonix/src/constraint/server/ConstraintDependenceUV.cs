/*
 * An abstract UV constraint over a single figure. Subclasses implement constrain on a concrete
 * ReferenceFigureUV and check, which returns an int code for the interface type.
 */
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.fenvovio.jgl;


namespace com.renvonix.constraint.server
{
	[JavaInterfaces("1;com/renvonix/constraint/IConstraintDependenceUV;")]	
	public abstract class ConstraintDependenceUV:ConstraintUV, IConstraintDependenceUV
	{
		public abstract void  constrain(ReferenceFigureUV figure);
		
		public abstract int  check(IReferenceFigureUV p0);

        public ConstraintDependenceUV()
		{
		}
	}
}
