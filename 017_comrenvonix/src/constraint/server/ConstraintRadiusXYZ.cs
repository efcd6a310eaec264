/*
 * Abstract XYZ constraint on one reference figure, with a radius set and read through setRadius
 * and getRadius and an integer check.
 */
namespace com.renvonix.constraint.server
{
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/constraint/IConstraintRadiusXYZ;")]
	public abstract class ConstraintRadiusXYZ : ConstraintXYZ, IConstraintRadiusXYZ
	{
		public abstract void constrain(IReferenceFigureXYZ figure);
		public abstract void setRadius(double radius);
		public abstract int check(IReferenceFigureXYZ p0);
		public abstract double getRadius();
	}
}
