/*
 * Reads and replaces the current Selection.
 */
namespace com.renvonix.utils
{
	[ComExtensions.JavaInterface]
	public interface ISelectionContext
	{
		Selection getCurrentSelection();

		void setCurrentSelection(Selection currentSelection);
	}
}
