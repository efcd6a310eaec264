namespace com.renvonix.design
{
	/// <summary>
	/// An extrusion or hole that ends at a given depth from its root point.
	/// </summary>
	[com.ms.vjsharp.cor.JavaInterface]
	public interface IBlindEndCondition : IBoundaryCondition
	{
	}
}
