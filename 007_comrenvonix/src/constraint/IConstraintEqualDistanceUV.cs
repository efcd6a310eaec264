namespace com.renvonix.constraint
{
	/// <summary>
	/// Keeps two distances, each between a pair of figures, equal.
	/// </summary>
	[com.ms.vjsharp.cor.JavaInterface]
	public interface IConstraintEqualDistanceUV : IConstraintUV
	{
		bool matches(com.fenvovio.jgl.Sequence figures);

		int check(com.fenvovio.jgl.Sequence figures);

		int check(IReferenceFigureUV geometryA, IReferenceFigureUV geometryB);

		int getFiguresType();

		object getHelpData(IReferenceFigureUV figure);
	}
}
