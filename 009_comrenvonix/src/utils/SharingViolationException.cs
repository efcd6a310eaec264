using com.renvonix.executive.locale;

namespace com.renvonix.utils
{
	/// <summary> Indicates that a file access operation (read or write) failed because the file is open in a sharing violation state.</summary>
	public class SharingViolationException : com.renvonix.executive.locale.LRuntimeException
	{
        /// <summary> The file whose operation failed.</summary>
        public readonly java.io.File file;
        /// <summary>Constructs a sharing violation exception</summary>
        /// <param name="file">the file whose operation failed.</param>
        public SharingViolationException(java.io.File file):base("CORE_THE_FILE_IS", file.getAbsolutePath())
		{
            // The absolute path is passed to the base message at construction, so later changes to
            // the file object do not alter the message.
            this.file = file;
		}
	}
}
