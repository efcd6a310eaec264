namespace com.renvonix.constraint
{
	/// <summary>
	/// A constraint between reference figures of a sketch.
	/// </summary>
	[com.ms.vjsharp.cor.JavaInterface]
	public interface IConstraint : com.renvonix.net.IRemote
	{
		int getType();

		int getStatus();

		bool isApplied();

		com.fenvovio.jgl.Sequence getReferenceFigures();
	}
}
