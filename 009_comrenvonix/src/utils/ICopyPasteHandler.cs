/*
 * Reports whether cut, copy, paste and the default copy or paste are available, supplies copy data
 * as a Pair, and pastes a clipboard object by format.
 */
namespace com.renvonix.utils
{
	[ComExtensions.JavaInterface]
	public interface ICopyPasteHandler
	{
		bool canCut();

		bool canCopy();

		bool canPaste();

		bool canUseDefaultCopy();

		bool canUseDefaultPaste();

		com.fenvovio.jgl.Pair getCopyData(bool cutExisting);

		string getPasteFormat();

		void pasteObjects(string format, object clipboardObject);
	}
}
