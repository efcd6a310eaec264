/*
 * Remote file-backed workspace that exposes its properties, storage file and keyed property
 * values, and accepts a remote file callback.
 */
namespace com.renvonix.utils
{
	[ComExtensions.JavaInterface]
	public interface ISerializedWorkspace : com.renvonix.net.IRemote
	{
		Profile getProperties();

		java.io.File getStorageFile();

		object getProperty(string key);

		void setCallback(com.renvonix.net.IRemoteFileCallback callback);
	}
}
