/*
 * Reads and sets one boolean flag that selects whether the right-hand rule applies.
 */
namespace com.renvonix.geometry
{
	[ComExtensions.JavaInterface]
	public interface IHandedness
	{
		bool isRightHandRule();

		void setRightHandRule(bool direction);
	}
}
