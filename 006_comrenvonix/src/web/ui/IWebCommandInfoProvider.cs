/*
 * Gives callers a WebCommand looked up by its ID, and a StandardBrowser.
 */
using System;

namespace com.renvonix.web.ui
{

    // interface
    [com.ms.vjsharp.cor.JavaInterface]
    public interface IWebCommandInfoProvider
    {
        WebCommand getCommand(System.String commandID);

        com.renvonix.ui.StandardBrowser getBrowser();
    }
}
