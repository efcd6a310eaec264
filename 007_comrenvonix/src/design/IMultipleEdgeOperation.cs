namespace com.renvonix.design
{
	/// <summary>
	/// An operation on a set of edges (fillet, chamfer, corner round, cosmetic thread).
	/// </summary>
	[com.ms.vjsharp.cor.JavaInterface]
	public interface IMultipleEdgeOperation : ITopologyOperation
	{
	}
}
