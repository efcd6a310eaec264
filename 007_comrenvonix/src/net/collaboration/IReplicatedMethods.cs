namespace com.renvonix.net.collaboration
{
	/// <summary>
	/// Marks the session interfaces whose calls are replayed to every member of a collaboration.
	/// </summary>
	[com.ms.vjsharp.cor.JavaInterface]
	public interface IReplicatedMethods
	{
	}
}
