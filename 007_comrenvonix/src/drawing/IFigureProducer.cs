namespace com.renvonix.drawing
{
	/// <summary>
	/// An annotation whose figure defines a dependent view (a partial or detail view).
	/// </summary>
	[com.ms.vjsharp.cor.JavaInterface]
	public interface IFigureProducer
	{
	}
}
