namespace com.renvonix.executive.locale.resources
{
	/// <summary>
	/// Marks the classes that take their texts from the string resources (through LString).
	/// </summary>
	public interface IStrings
	{
	}
}
