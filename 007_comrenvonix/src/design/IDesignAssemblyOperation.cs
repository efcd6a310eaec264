/*
 * Assembly-level design operation that exposes an IMating.
 */
namespace com.renvonix.design
{
	public interface IDesignAssemblyOperation : IDesignOperation
	{
		IMating getMating();
	}
}
