/*
 * Edit handler that lists the classes it can cut, copy or delete and the formats it can paste. It
 * cuts or copies a container into a format-specific object, pastes an object, and checks whether
 * each object may be deleted; one deleteObjects overload also takes a busy-body context.
 */
namespace com.renvonix.utils
{
	[ComExtensions.JavaInterface]
	public interface IStandardEditHandler
	{
		object copyObjects(string format, com.fenvovio.jgl.Container collection);

		object cutObjects(string format, com.fenvovio.jgl.Container collection);

		java.lang.Class[] getCutCopyTypes();

		java.lang.Class[] getDeleteTypes();

		string[] getPasteFormats();

		void deleteObjects(com.fenvovio.jgl.Container collection);

		void deleteObjects(com.fenvovio.jgl.Container collection, IBusyBodyContextObject busyBodyContextObj);

		void pasteObject(object @object);

		bool isDeletionValid(object @object);
	}
}
