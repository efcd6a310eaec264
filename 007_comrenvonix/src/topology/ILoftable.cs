namespace com.renvonix.topology
{
	/// <summary>
	/// A profile (a face or a sketch) that a lofted transition can join to another.
	/// </summary>
	[com.ms.vjsharp.cor.JavaInterface]
	public interface ILoftable
	{
	}
}
