namespace com.renvonix.security
{
	/// <summary>
	/// Marks the messages of the authentication exchange, which a secure connection handles before any other.
	/// </summary>
	[com.ms.vjsharp.cor.JavaInterface]
	public interface ISecurityMessage
	{
	}
}
