// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.io
{
	/// <summary>java.io.Serializable: the marker of serializable classes.</summary>
	public interface Serializable
	{
	}
}
