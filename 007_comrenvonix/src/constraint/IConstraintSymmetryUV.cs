namespace com.renvonix.constraint
{
	/// <summary>
	/// Keeps two figures symmetric about a line.
	/// </summary>
	[com.ms.vjsharp.cor.JavaInterface]
	public interface IConstraintSymmetryUV : IConstraintPairUV
	{
		int check(IReferenceFigureUV geometryA, IReferenceFigureUV geometryB, IReferenceFigureUV geometryC);

		bool matches(IReferenceFigureUV geometryA, IReferenceFigureUV geometryB, IReferenceFigureUV geometryC);
	}
}
