namespace com.renvonix.constraint
{
	/// <summary>
	/// Keeps a point at the intersection of two figures.
	/// </summary>
	[com.ms.vjsharp.cor.JavaInterface]
	public interface IConstraintIntersectionUV : IConstraintPairUV
	{
		int check(IReferenceFigureUV geometryA, IReferenceFigureUV geometryB, IReferencePointUV point);
	}
}
