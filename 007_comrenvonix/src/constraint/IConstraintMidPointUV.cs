namespace com.renvonix.constraint
{
	/// <summary>
	/// Keeps a point at the middle of a line or between two points.
	/// </summary>
	[com.ms.vjsharp.cor.JavaInterface]
	public interface IConstraintMidPointUV : IConstraintPairUV
	{
		int check(IReferenceFigureUV geometryA, IReferenceFigureUV geometryB, IReferenceFigureUV geometryC);

		bool matches(IReferenceFigureUV geometryA, IReferenceFigureUV geometryB, IReferenceFigureUV geometryC);
	}
}
