namespace com.renvonix.design
{
	/// <summary>
	/// Tells where a sweep along its path ends.
	/// </summary>
	[com.ms.vjsharp.cor.JavaInterface]
	public interface ISweepTerminationCondition : com.renvonix.net.IRemote
	{
	}
}
