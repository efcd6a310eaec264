/*
 * Abstract XYZ pair constraint joining two figures, each given with a help point and an end point;
 * check takes tangent and coincident figure pairs separately.
 */
using com.renvonix.geometry;

namespace com.renvonix.constraint.server
{
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/constraint/IConstraintTangentContinuousXYZ;")]
	public abstract class ConstraintTangentContinuousXYZ : ConstraintPairXYZ, IConstraintTangentContinuousXYZ
	{
		public abstract void constrain(IReferenceFigureXYZ figureA, PointXYZ helpPointA, IReferencePointXYZ endPointA, IReferenceFigureXYZ figureB, PointXYZ helpPointB, IReferencePointXYZ endPointB);
		public abstract int check(IReferenceFigureXYZ tangentFigureA, IReferenceFigureXYZ tangentFigureB, IReferenceFigureXYZ coincidentFigureA, IReferenceFigureXYZ coincidentFigureB);
	}
}
