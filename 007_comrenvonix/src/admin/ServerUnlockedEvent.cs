/*
 * Serializable event object with no fields; its type is its only content.
 */
namespace com.renvonix.admin
{
    [System.Serializable]
    public class ServerUnlockedEvent
    {
        public ServerUnlockedEvent()
        {
        }
    }
}
