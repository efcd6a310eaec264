/*
 * Runs on its own thread to create a browser window, configure it, pass it to the shell and then
 * run its message loop. The volatile fields let another thread wait for setup to finish and then
 * read any failure.
 */
namespace com.renvonix.ui {
    [com.ms.vjsharp.cor.JavaInterfaces("1;java/lang/Runnable;")]
    public class StandardBrowserRunner : java.lang.Runnable {
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public com.renvonix.app.ClientShell shell;
        private StandardBrowser thisBrowser;
        private java.lang.Class browserType;
        [com.ms.vjsharp.cor.JavaFlags(64)]
        public volatile bool isInitializationComplete;
        [com.ms.vjsharp.cor.JavaFlags(64)]
        public volatile java.lang.RuntimeException runtimeException;
        [com.ms.vjsharp.cor.JavaFlags(64)]
        public volatile java.lang.Error error;

        public StandardBrowserRunner(com.renvonix.app.ClientShell shell)
            : this(shell, null) {
        }

        public StandardBrowserRunner(com.renvonix.app.ClientShell shell, java.lang.Class[] browserType) {
            thisBrowser = null;
            isInitializationComplete = false;
            this.shell = shell;
            if (browserType != null) {
                // Only the first element of the array is kept. A null array leaves browserType
                // null.
                this.browserType = browserType[0];
            }
        }

        /// <summary>
        /// Makes the browser on this thread, hands it to the shell and runs its messages here until
        /// it closes. A failure while making it is kept in runtimeException or error.
        /// </summary>
        public virtual void run() {
            try {
                thisBrowser = createBrowser();
                postCreateBrowser(thisBrowser);
                shell.postCreateNewThreadedBrowser(thisBrowser);
                // This must be set before Application.run, because that call blocks until the
                // browser closes.
                isInitializationComplete = true;
                com.ms.wfc.app.Application.run(thisBrowser);
            }
            catch (java.lang.RuntimeException e) {
                runtimeException = e;
            }
            catch (java.lang.Error e) {
                error = e;
            }
            finally {
                isInitializationComplete = true;
            }
        }

        public virtual StandardBrowser createBrowser() {
            return null;
        }

        public virtual void postCreateBrowser(StandardBrowser browser) {
            // This reads the thisBrowser field rather than the parameter, so it relies on run
            // having assigned the field first.
            thisBrowser.setCommandShell(shell);
            thisBrowser.setVisible(true);
            thisBrowser.bringToFront();
        }
    }
}
