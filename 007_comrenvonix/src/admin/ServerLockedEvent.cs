/*
 * Serializable event object carrying one message string, set at construction.
 */
namespace com.renvonix.admin
{
    [System.Serializable]
    public class ServerLockedEvent
    {
        public readonly string message;

        public ServerLockedEvent(string message)
        {
            this.message = message;
        }
    }
}
