namespace com.renvonix.constraint
{
	/// <summary>
	/// A constraint between two reference figures, with help data kept per figure.
	/// </summary>
	[com.ms.vjsharp.cor.JavaInterface]
	public interface IConstraintPairUV : IConstraintUV
	{
		int check(IReferenceFigureUV geometryA, IReferenceFigureUV geometryB);

		object getHelpData(IReferenceFigureUV figure);
	}
}
