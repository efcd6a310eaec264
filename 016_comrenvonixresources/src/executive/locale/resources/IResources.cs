namespace com.renvonix.executive.locale.resources
{
	/// <summary>
	/// Marks the classes that work on the resource files themselves (the string table of the
	/// resource editor).
	/// </summary>
	public interface IResources
	{
	}
}
