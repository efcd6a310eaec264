namespace com.renvonix.design
{
	/// <summary>
	/// A design component that the user may delete.
	/// </summary>
	[com.ms.vjsharp.cor.JavaInterface]
	public interface IDesignDeletable
	{
	}
}
