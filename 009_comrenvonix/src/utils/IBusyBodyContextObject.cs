namespace com.renvonix.utils
{
	/// <summary>
	/// Marks the object that a busy body's progress and cancel calls are kept under.
	/// </summary>
	[ComExtensions.JavaInterface]
	public interface IBusyBodyContextObject
	{
	}
}
