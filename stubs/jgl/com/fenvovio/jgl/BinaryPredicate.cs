// Stand-in for the JGL collections (com.fenvovio.jgl), written for this project.
namespace com.fenvovio.jgl
{
	/// <summary>Tests two arguments; the ordered containers and the sorts take it as their less-than.</summary>
	public interface BinaryPredicate
	{
		bool execute(object first, object second);
	}
}
