// Stand-in for the JGL collections (com.fenvovio.jgl), written for this project.
namespace com.fenvovio.jgl
{
	/// <summary>Applies the function to one argument.</summary>
	public interface UnaryFunction
	{
		object execute(object @object);
	}
}
