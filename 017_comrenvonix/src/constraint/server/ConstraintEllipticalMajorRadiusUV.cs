/*
 * An abstract UV constraint on one figure with a settable radius. Subclasses implement constrain
 * on a ReferenceFigureUV, check on the interface type, and separate getRadius and getValue
 * accessors.
 */
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.renvonix.geometry;
using com.renvonix.utils;


namespace com.renvonix.constraint.server
{
	[JavaInterfaces("1;com/renvonix/constraint/IConstraintEllipticalMajorRadiusUV;")]	
	public abstract class ConstraintEllipticalMajorRadiusUV:ConstraintUV, IConstraintEllipticalMajorRadiusUV 

	{
		public abstract void  constrain(ReferenceFigureUV figure);
		
		public abstract void setRadius(double radius);

		public abstract int  check(IReferenceFigureUV p0);

		public abstract double  getRadius();

		public abstract double  getValue();

        public ConstraintEllipticalMajorRadiusUV()
		{
		}
	}
}
