using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using com.renvonix.executive;
using com.renvonix.executive.locale;

using com.ms.wfc.html;

using java.util;
using java.io;
using java.text;
using java.lang.reflect;


using com.renvonix.repository;
using com.renvonix.server;

using com.ms.wfc.ui;

public class Main
{
    private const string RENVONIX_REGISTRY_KEY_PATH = "Software\\Renvonix, Inc.\\Renvonix Design";

    /// <summary>
    /// Win32 MessageBox style 0x30: exclamation icon with a single OK button.
    /// </summary>
    private const int OK_EXCLAMATION_STYLE = 48;

    [System.STAThread]
    public static void main(String[] args)
    {
        //Enable visual styles applied to windows
        try
        {
            //applies visual styles applied to windows forms
            System.Windows.Forms.Application.EnableVisualStyles();
        }
        catch(System.Exception e)
        {}
        try
        {
            // Throws COMException when the application has no running instance registered, which
            // the empty catch below takes as not running.
            object automationHook = Marshal.GetActiveObject("ValreVo.AutomationHook");
            if (automationHook != null)
            {
                com.ms.wfc.ui.MessageBox.show(
                    LString.getLocalizedString("MIGRATION_TOOL_RENVONIX_RUNNING"),
                    LString.getLocalizedString("MIGRATION_TITLE"),
                    OK_EXCLAMATION_STYLE);

                // J# runtime cleanup must run on every way out of main, including both early
                // returns.
                com.ms.vjsharp.util.Utilities.cleanupAfterMainReturns();
                return;
            }
        }
        catch(COMException ce)
        {}
        // Mono has no running object table (GetActiveObject is not implemented there, and the
        // design program's RegisterActiveObject fails the same way), so no instance can be
        // registered: taken as not running, as above.
        catch(NotImplementedException)
        {}
        
        try
        {
            //verify if Renvonix registry key exists on the machine
            com.ms.wfc.app.RegistryKey launchKey =
            com.ms.wfc.app.Registry.CURRENT_USER.getSubKey(RENVONIX_REGISTRY_KEY_PATH, true);
            
            // A missing key under the current user is taken to mean the design application is not
            // installed.
            if (launchKey == null)
            {
                com.ms.wfc.ui.MessageBox.show(
                    LString.getLocalizedString("MIGRATION_TOOL_REGISTRY_NOTFOUND"),
                    LString.getLocalizedString("MIGRATION_TITLE"),
                    OK_EXCLAMATION_STYLE);

                com.ms.vjsharp.util.Utilities.cleanupAfterMainReturns();
                return;
            }
            Wizard.execute();
        }
        catch(System.Exception caught)
        {
            java.lang.Throwable ex = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(caught);
            // Failures raised through reflection arrive wrapped, and the target exception carries
            // the message worth showing.
            if (ex is InvocationTargetException)
            {
                ex = ((InvocationTargetException) ex).getTargetException();
            }
            ex.printStackTrace();
            com.ms.wfc.ui.MessageBox.show(
                ex.getMessage(),
                LString.getLocalizedString("MIGRATION_TITLE"),
                OK_EXCLAMATION_STYLE);
        }

        com.ms.vjsharp.util.Utilities.cleanupAfterMainReturns();
    }
}
