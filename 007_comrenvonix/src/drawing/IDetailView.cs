namespace com.renvonix.drawing
{
	/// <summary>
	/// A drawing view that enlarges the part of its reference view inside a detail view annotation.
	/// </summary>
	[com.ms.vjsharp.cor.JavaInterface]
	public interface IDetailView : IDrawingView
	{
	}
}
