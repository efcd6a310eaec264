namespace com.renvonix.utils
{
	/// <summary>
	/// Marks an object that a display mesh can be made from, by data or by handle.
	/// </summary>
	[ComExtensions.JavaInterface]
	public interface IMeshProducer
	{
	}
}
