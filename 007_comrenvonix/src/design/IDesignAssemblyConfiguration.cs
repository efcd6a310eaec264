/*
 * Assembly configuration whose lock mask 3326 is the inherited 3224 plus the bits 2, 4, 32 and 64.
 */
namespace com.renvonix.design
{
	public interface IDesignAssemblyConfiguration : IDesignConfiguration
	{
		const int ALL_ASSEMBLY_CUSTOM_LOCKS = 3326;
	}
}
