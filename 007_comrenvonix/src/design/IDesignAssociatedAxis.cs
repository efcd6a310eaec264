/*
 * Associated reference axis that also gives its parameters as a Sequence.
 */
namespace com.renvonix.design
{
	public interface IDesignAssociatedAxis : IDesignAxis, IDesignAssociatedGeometry
	{
		com.fenvovio.jgl.Sequence getParameters();
	}
}
