/*
 * Exposes a single parameterless void call, selfDestruct.
 */
namespace com.renvonix.utils
{
	[ComExtensions.JavaInterface]
	public interface IAutoSingleton
	{
		void selfDestruct();
	}
}
