/*
 * Undo and redo calls with availability checks, plus a reset of the tracked changes.
 */
namespace com.renvonix.utils
{
	[ComExtensions.JavaInterface]
	public interface IStandardChangeHandler
	{
		bool canRedo();

		bool canUndo();

		void redoChange();

		void resetChanges();

		void undoChange();
	}
}
