/*
 * Remote workspace whose properties come as a Profile. It can be copied, compared for equivalence,
 * read or written whole or by key, enumerated, dumped in full or for named targets, and persisted
 * to a file path together with a mesh provider handle.
 */
using System;

namespace com.renvonix.utils
{
	[ComExtensions.JavaInterface]
	public interface IWorkspace : com.renvonix.net.IRemote
	{
		IWorkspace copy();

		bool isEquivalent(IWorkspace workspace);

		Profile getProperties();

		object getProperty(string key);

		java.util.Enumeration getPropertyKeys();

		void dumpProperties();

		void dumpProperties(com.fenvovio.jgl.Array targetNames);

		[ComExtensions.JavaThrownExceptions("1;System/Exception;")]
		void persist(string absoluteFilePath, int meshProviderHandle);

		void setProperties(Profile properties);

		void setProperty(string key, object value);
	}
}
