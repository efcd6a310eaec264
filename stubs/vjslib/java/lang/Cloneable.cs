// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.lang
{
	/// <summary>java.lang.Cloneable: the marker of classes whose clone() may copy them.</summary>
	public interface Cloneable
	{
	}
}
