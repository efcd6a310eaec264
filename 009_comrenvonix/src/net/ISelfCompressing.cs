namespace com.renvonix.net
{
	/// <summary>
	/// Marks an object that compresses its own data when written, so the stream that carries it
	/// is not compressed again.
	/// </summary>
	[ComExtensions.JavaInterface]
	public interface ISelfCompressing
	{
	}
}
