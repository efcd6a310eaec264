namespace com.renvonix.net
{
	/// <summary>
	/// Marks an object that the Orb may hand across processes: other processes reach it through a
	/// proxy and an object reference.
	/// </summary>
	[ComExtensions.JavaInterface]
	public interface IRemote
	{
	}
}
