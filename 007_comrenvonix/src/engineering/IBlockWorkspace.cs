/*
 * Declares an engineering workspace that returns the block definition it owns and can be
 * terminated.
 */
namespace com.renvonix.engineering{
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/engineering/IEngineeringWorkspace;")]
    [com.ms.vjsharp.cor.JavaInterface]
    public interface IBlockWorkspace:IEngineeringWorkspace
    {
        IBlockDefinition getOwnedBlock();
        void terminate();
    }
}
