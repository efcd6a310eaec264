/*
 * Remotely reachable client that asks the user a yes-or-no question, given message and caption
 * text, and returns the answer as a bool.
 */
namespace com.renvonix.repository
{
    #region Using directives

    using com.renvonix.net;

    #endregion


    public interface IPromptClient : IRemote
    {
        /* --- Methods List --- */
        bool askUserYesNo(string message, string caption);
    }
}
