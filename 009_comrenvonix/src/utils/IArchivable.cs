/*
 * Loads state from a DataInput and stores it to a DataOutput; both calls declare IOException.
 */
namespace com.renvonix.utils
{
	[ComExtensions.JavaInterface]
	public interface IArchivable
	{
		[ComExtensions.JavaThrownExceptions("1;java/io/IOException;")]
		void load(java.io.DataInput stream);

		[ComExtensions.JavaThrownExceptions("1;java/io/IOException;")]
		void store(java.io.DataOutput stream);
	}
}
