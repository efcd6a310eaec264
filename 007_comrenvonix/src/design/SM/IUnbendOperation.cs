namespace com.renvonix.design.SM
{
	using com.renvonix.topology;
	
	/// <summary>
	/// Unbends the given bend faces while the fixed face stays in place.
	/// </summary>
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/design/ITopologyOperation;"), com.ms.vjsharp.cor.JavaInterface]
	public interface IUnbendOperation : ITopologyOperation
	{
	    com.fenvovio.jgl.Sequence getBendFaces();
		
		com.renvonix.topology.IFace getFixedFace();
	}
}
