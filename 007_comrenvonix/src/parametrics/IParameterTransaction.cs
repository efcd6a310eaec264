/*
 * Remotely reachable parameter transaction that declares just isOpen, which reports whether the
 * transaction is still open.
 */
namespace com.renvonix.parametrics
{
    #region Using directives

    using com.renvonix.net;

    #endregion


    public interface IParameterTransaction : IRemote
    {
        /* --- Methods List --- */
        /* -- isOpen -- */
        bool isOpen();
    }
}
