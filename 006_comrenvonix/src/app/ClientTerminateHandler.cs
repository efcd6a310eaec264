/*
 * Blocks until the client context reports termination, then terminates the application context,
 * and records that cleanup ran so later calls return at once.
 */
using System.Runtime.CompilerServices;
using System.Threading;
using com.renvonix.client;
using com.renvonix.utils;

namespace com.renvonix.app
{
    public sealed class ClientTerminateHandler : com.renvonix.executive.IUnexpectedApplicationTerminateHandler
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void cleanUp()
        {
            if (cleanedUp)
                return;
            try
            {
                // Polls every 100 ms while holding the instance lock, so isCleanedUp callers wait
                // until cleanup ends.
                while (!ClientContext.getSingleton().isTerminated())
                    Thread.Sleep(100);
                ApplicationContext.terminate();
            }
            catch (System.Exception)
            {
            }
            finally
            {
                // Set in finally, so cleanup counts as done even if waiting or terminating threw;
                // it never reruns.
                cleanedUp = true;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool isCleanedUp()
        {
            return cleanedUp;
        }

        public ClientTerminateHandler()
        {
            cleanedUp = false;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public static ClientTerminateHandler getSingleton()
        {
            // Lazy creation under the type lock yields one shared instance.
            if (singleton == null)
                singleton = new ClientTerminateHandler();
            return singleton;
        }

        private bool cleanedUp;
        private static ClientTerminateHandler singleton;
    }
}
