namespace com.renvonix.executive
{
	/// <summary>
	/// Marks an exception that ends an operation because the user cancelled it (or the connection
	/// could not be made), so that callers stop quietly instead of reporting an error.
	/// </summary>
	[com.ms.vjsharp.cor.JavaInterface()]
	public interface IUserCancelled
	{
	}
}
