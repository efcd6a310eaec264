namespace com.renvonix.design
{
	/// <summary>
	/// A design component that the user may delete.
	/// </summary>
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/utils/IDeletable;"), com.ms.vjsharp.cor.JavaInterface]
	public interface IDesignDeletable : com.renvonix.utils.IDeletable
	{
	}
}
