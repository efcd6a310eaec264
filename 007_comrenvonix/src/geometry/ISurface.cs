namespace com.renvonix.geometry
{
	/// <summary>
	/// The underlying surface of a topological face.
	/// </summary>
	[com.ms.vjsharp.cor.JavaInterface]
	public interface ISurface
	{
	}
}
