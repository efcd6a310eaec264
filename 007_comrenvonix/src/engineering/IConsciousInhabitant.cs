/*
 * Declares a remote object that reports its configuration and a flag telling whether it is
 * available.
 */
namespace com.renvonix.engineering{
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/net/IRemote;")]
    [com.ms.vjsharp.cor.JavaInterface]
    public interface IConsciousInhabitant:com.renvonix.net.IRemote
    {
        IConfiguration getConfiguration();

        bool isAvailable();
    }
}
