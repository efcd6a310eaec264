// Stand-in for the JGL collections (com.fenvovio.jgl), written for this project.
namespace com.fenvovio.jgl
{
	/// <summary>Applies the function to two arguments.</summary>
	public interface BinaryFunction
	{
		object execute(object first, object second);
	}
}
