namespace com.renvonix.design.SM
{
	/// <summary>
	/// A sheet metal cut punched through the part by its sketches.
	/// </summary>
	[com.ms.vjsharp.cor.JavaInterface]
	public interface IPunchOperation : com.renvonix.design.ITopologyOperation, com.renvonix.design.IDesignSketchProducer
	{
		com.fenvovio.jgl.Sequence getSketches();
	}
}
