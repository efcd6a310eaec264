/*
 * Associated reference plane that also gives its parameters as a Sequence.
 */
namespace com.renvonix.design
{
	public interface IDesignAssociatedPlane : IDesignPlane, IDesignAssociatedGeometry
	{
		com.fenvovio.jgl.Sequence getParameters();
	}
}
