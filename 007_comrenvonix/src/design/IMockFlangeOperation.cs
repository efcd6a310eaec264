namespace com.renvonix.design
{
	/// <summary>
	/// A stand-in flange on an edge, with length, bend radius and bend angle.
	/// </summary>
	[com.ms.vjsharp.cor.JavaInterface]
	public interface IMockFlangeOperation : ITopologyOperation
	{
	}
}
