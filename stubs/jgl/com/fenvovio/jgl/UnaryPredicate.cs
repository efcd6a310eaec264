// Stand-in for the JGL collections (com.fenvovio.jgl), written for this project.
namespace com.fenvovio.jgl
{
	/// <summary>Tests one argument.</summary>
	public interface UnaryPredicate
	{
		bool execute(object @object);
	}
}
