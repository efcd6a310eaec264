/*
 * Associated reference point that also gives its parameters as a Sequence.
 */
namespace com.renvonix.design
{
	public interface IDesignAssociatedPoint : IDesignPoint, IDesignAssociatedGeometry
	{
		com.fenvovio.jgl.Sequence getParameters();
	}
}
