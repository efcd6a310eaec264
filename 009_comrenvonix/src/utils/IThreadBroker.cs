/*
 * Runs a binary function on a target with two arguments, through either execute or executeAsync.
 */
namespace com.renvonix.utils
{
	[ComExtensions.JavaInterface]
	public interface IThreadBroker
	{
		void execute(object target, com.fenvovio.jgl.BinaryFunction function, object argument1, object argument2);

		void executeAsync(object target, com.fenvovio.jgl.BinaryFunction function, object argument1, object argument2);
	}
}
