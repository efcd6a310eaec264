/*
 * Reports a target class name as a string.
 */
namespace com.renvonix.net.dom
{
	[ComExtensions.JavaInterface]
	public interface IObjectReferenceImposter
	{
		string getTargetClassName();
	}
}
