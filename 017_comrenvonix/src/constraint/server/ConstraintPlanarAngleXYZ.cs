/*
 * Abstract XYZ pair constraint whose only member redeclares the two-figure constrain call as
 * abstract, leaving its body to subclasses.
 */
using com.renvonix.geometry;

namespace com.renvonix.constraint.server
{
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/constraint/IConstraintPlanarAngleXYZ;")]
	public abstract class ConstraintPlanarAngleXYZ : ConstraintPairXYZ, IConstraintPlanarAngleXYZ
	{
		public abstract override void constrain(IReferenceFigureXYZ figureA, IReferenceFigureXYZ figureB);
	}
}
