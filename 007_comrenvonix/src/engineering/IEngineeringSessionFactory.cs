/*
 * Declares a service adapter that returns the sequence of active engineering sessions.
 */
namespace com.renvonix.engineering{
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/net/IServiceAdapter;")]
    [com.ms.vjsharp.cor.JavaInterface]
    public interface IEngineeringSessionFactory:com.renvonix.net.IServiceAdapter
    {
        com.fenvovio.jgl.Sequence getActiveSessions();
    }
}
