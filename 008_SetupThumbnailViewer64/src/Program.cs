/*
 * Registers or unregisters a COM thumbnail viewer DLL by writing or deleting its entries under
 * HKLM\Software\Classes. Main first calls processArgs to set the static silent and uninstall
 * flags, then opens the CLSID, TypeLib and Interface parent keys and branches on uninstall.
 * Install creates three linked trees: the CLSID entry and the Interface entry both point at the
 * type library GUID, and both the CLSID and type library entries point at the DLL beside the
 * executable. Every opened key is held in a local so the finally block can close it, whichever
 * branch ran or wherever an exception stopped it.
 */
using Microsoft.Win32;
using System;
using System.IO;
using System.Security;
using System.Windows.Forms;

namespace SetupThumbnailViewer64
{
  class Program
  {
    /// <summary>
    /// The three GUIDs share a prefix and differ only in the last digit; the install writes
    /// typelibGuid as the TypeLib value under both the CLSID and the Interface entries.
    /// </summary>
    const string clsidGuid = "{AA2121EE-0300-11D4-8D3B-544553540000}";
    const string typelibGuid = "{AA2121EE-0300-11D4-8D3B-544553540001}";
    const string interfaceGuid = "{AA2121EE-0300-11D4-8D3B-544553540002}";

    /// <summary>
    /// Both flags start false and only ever become true in processArgs, so with no arguments the
    /// program installs and shows its message boxes.
    /// </summary>
    static bool silent;
    static bool uninstall;

    /// <summary>
    /// The registry keys are declared outside the try and start null so the finally block can close
    /// only the ones actually opened.
    /// </summary>
    static void Main(string[] args)
    {
      RegistryKey rkLocalMachine = null;
      RegistryKey rkShellEx = null;
      RegistryKey rkCLSID = null;
      RegistryKey rkClsidGuid = null;
      RegistryKey rkInprocServer32 = null;
      RegistryKey rkProgID = null;
      RegistryKey rkProgrammable = null;
      RegistryKey rkClsidTypeLib = null;
      RegistryKey rkVII = null;
      RegistryKey rkTypeLib = null;
      RegistryKey rkTypeLibGuid = null;
      RegistryKey rkTypeLibVer = null;
      RegistryKey rkFirstSubkey = null;
      RegistryKey rkWin32 = null;
      RegistryKey rkFlags = null;
      RegistryKey rkHelpDir = null;
      RegistryKey rkInterface = null;
      RegistryKey rkInterfaceGuid = null;
      RegistryKey rkProxyStubClsid = null;
      RegistryKey rkProxyStubClsid32 = null;
      RegistryKey rkIfTypeLib = null;

      try
      {
        // Argument parsing has to come first because the branch below and the error messages read
        // the uninstall flag it sets.
        processArgs(args);
        // OpenSubKey returns null for a missing key, so a missing parent here surfaces as an
        // exception on the next call and lands in the generic catch.
        rkLocalMachine = Registry.LocalMachine.OpenSubKey("Software", true);
        rkShellEx = rkLocalMachine.OpenSubKey("Classes", true);
        rkCLSID = rkShellEx.OpenSubKey("CLSID", true);
        rkTypeLib = rkShellEx.OpenSubKey("TypeLib", true);
        rkInterface = rkShellEx.OpenSubKey("Interface", true);

        if (uninstall)
        {
          // Each tree is opened read-only just to test that it exists, because DeleteSubKeyTree
          // throws when the subkey is absent; the handle is closed and nulled before deletion so
          // the finally block skips it. Uninstalling twice therefore succeeds quietly.
          rkClsidGuid = rkCLSID.OpenSubKey(clsidGuid);
          if (rkClsidGuid != null)
          {
            rkClsidGuid.Close();
            rkClsidGuid = null;
            rkCLSID.DeleteSubKeyTree(clsidGuid);
          }
          rkTypeLibGuid = rkTypeLib.OpenSubKey(typelibGuid);
          if (rkTypeLibGuid != null)
          {
            rkTypeLibGuid.Close();
            rkTypeLibGuid = null;
            rkTypeLib.DeleteSubKeyTree(typelibGuid);
          }
          rkInterfaceGuid = rkInterface.OpenSubKey(interfaceGuid);
          if (rkInterfaceGuid != null)
          {
            rkInterfaceGuid.Close();
            rkInterfaceGuid = null;
            rkInterface.DeleteSubKeyTree(interfaceGuid);
          }
          // The -S flag suppresses only this success message, not error reports.
          if (!silent)
            MessageBox.Show("64-bit Renvonix Thumbnail Viewer unregistered.");
        }
        else
        {
          // The DLL must sit in the executable's own directory; the message below is shown even in
          // silent mode.
          string directory = Application.StartupPath;
          string fileName = "ad_thumbnail_viewer64.dll";
          if (!File.Exists(directory + @"\" + fileName))
          {
            MessageBox.Show("Thumbnail viewer DLL \"" + fileName + "\" not found.");
            return;
          }

          //installing CLSID
          rkClsidGuid = rkCLSID.CreateSubKey(clsidGuid,
            RegistryKeyPermissionCheck.ReadWriteSubTree);
          rkClsidGuid.SetValue(null, "Renvonix Design Thumbnail Viewer",
            RegistryValueKind.String);
          rkInprocServer32 = rkClsidGuid.CreateSubKey("InprocServer32",
            RegistryKeyPermissionCheck.ReadWriteSubTree);
          // The full DLL path is the unnamed default value; CreateSubKey opens an existing key, so
          // reinstalling overwrites these values instead of failing.
          rkInprocServer32.SetValue(null, directory + @"\" + fileName, RegistryValueKind.String);
          // Apartment threading tells COM to load the DLL into a single-threaded apartment.
          rkInprocServer32.SetValue("ThreadingModel", "Apartment", RegistryValueKind.String);
          rkProgID = rkClsidGuid.CreateSubKey("ProgID",
            RegistryKeyPermissionCheck.ReadWriteSubTree);
          rkProgID.SetValue(null, "SimpleExt.SimpleShlExt.1", RegistryValueKind.String);
          rkProgrammable = rkClsidGuid.CreateSubKey("Programmable",
            RegistryKeyPermissionCheck.ReadWriteSubTree);
          rkClsidTypeLib = rkClsidGuid.CreateSubKey("TypeLib",
            RegistryKeyPermissionCheck.ReadWriteSubTree);
          // This links the class to the type library registered below under the same GUID.
          rkClsidTypeLib.SetValue(null, typelibGuid, RegistryValueKind.String);
          rkVII = rkClsidGuid.CreateSubKey("VersionIndependentProgID",
            RegistryKeyPermissionCheck.ReadWriteSubTree);
          rkVII.SetValue(null, "SimpleExt.SimpleShlExt", RegistryValueKind.String);
          //end of CLSID installation

          //installing TypeLib
          rkTypeLibGuid = rkTypeLib.CreateSubKey(typelibGuid,
            RegistryKeyPermissionCheck.ReadWriteSubTree);
          rkTypeLibVer = rkTypeLibGuid.CreateSubKey("1.0",
            RegistryKeyPermissionCheck.ReadWriteSubTree);
          rkTypeLibVer.SetValue(null, "SimpleExt 1.0 Type Library", RegistryValueKind.String);
          // The version key gets the standard COM layout: a locale subkey "0" holding the win32
          // DLL path, plus FLAGS and HELPDIR.
          rkFirstSubkey = rkTypeLibVer.CreateSubKey("0",
            RegistryKeyPermissionCheck.ReadWriteSubTree);
          rkWin32 = rkFirstSubkey.CreateSubKey("win32",
            RegistryKeyPermissionCheck.ReadWriteSubTree);
          rkWin32.SetValue(null, directory + @"\" + fileName, RegistryValueKind.String);
          rkFlags = rkTypeLibVer.CreateSubKey("FLAGS",
            RegistryKeyPermissionCheck.ReadWriteSubTree);
          rkFlags.SetValue(null, "0", RegistryValueKind.String);
          rkHelpDir = rkTypeLibVer.CreateSubKey("HELPDIR",
            RegistryKeyPermissionCheck.ReadWriteSubTree);
          rkHelpDir.SetValue(null, directory, RegistryValueKind.String);
          //end of TypeLib installation

          //installing Interface
          rkInterfaceGuid = rkInterface.CreateSubKey(interfaceGuid,
            RegistryKeyPermissionCheck.ReadWriteSubTree);
          rkInterfaceGuid.SetValue(null, "ISimpleShlExt", RegistryValueKind.String);
          rkProxyStubClsid = rkInterfaceGuid.CreateSubKey("ProxyStubClsid",
            RegistryKeyPermissionCheck.ReadWriteSubTree);
          // ProxyStubClsid and ProxyStubClsid32 receive the same class ID for marshaling this
          // interface.
          rkProxyStubClsid.SetValue(null,
            "{00020424-0000-0000-C000-000000000046}", RegistryValueKind.String);
          rkProxyStubClsid32 = rkInterfaceGuid.CreateSubKey("ProxyStubClsid32",
            RegistryKeyPermissionCheck.ReadWriteSubTree);
          rkProxyStubClsid32.SetValue(null,
            "{00020424-0000-0000-C000-000000000046}", RegistryValueKind.String);
          rkIfTypeLib = rkInterfaceGuid.CreateSubKey("TypeLib",
            RegistryKeyPermissionCheck.ReadWriteSubTree);
          rkIfTypeLib.SetValue(null, typelibGuid, RegistryValueKind.String);
          rkIfTypeLib.SetValue("Version", "1.0", RegistryValueKind.String);
          //end of Interface installation

          if (!silent)
            MessageBox.Show("64-bit Renvonix Thumbnail Viewer registered.");
        }
      }
      catch (SecurityException se)
      {
        // A SecurityException is reported as needing administrator rights; the exception text is
        // appended in full.
        MessageBox.Show("Security Error -- This program must be run as an administrator: "
          + se);
      }
      catch (Exception e)
      {
        // The same uninstall flag chooses the wording, so the message matches the branch that
        // failed.
        if (uninstall)
          MessageBox.Show("Error unregistering thumbnail viewer: " + e);
        else
          MessageBox.Show("Error registering thumbnail viewer: " + e);
      }
      finally
      {
        // Keys close child before parent within each tree, and any failure while closing is
        // swallowed so it cannot hide an earlier error message.
        try
        {
          if (rkIfTypeLib != null)
            rkIfTypeLib.Close();
          if (rkProxyStubClsid32 != null)
            rkProxyStubClsid32.Close();
          if (rkProxyStubClsid != null)
            rkProxyStubClsid.Close();
          if (rkInterfaceGuid != null)
            rkInterfaceGuid.Close();
          if (rkInterface != null)
            rkInterface.Close();
          if (rkHelpDir != null)
            rkHelpDir.Close();
          if (rkFlags != null)
            rkFlags.Close();
          if (rkWin32 != null)
            rkWin32.Close();
          if (rkFirstSubkey != null)
            rkFirstSubkey.Close();
          if (rkTypeLibVer != null)
            rkTypeLibVer.Close();
          if (rkTypeLibGuid != null)
            rkTypeLibGuid.Close();
          if (rkTypeLib != null)
            rkTypeLib.Close();
          if (rkVII != null)
            rkVII.Close();
          if (rkClsidTypeLib != null)
            rkClsidTypeLib.Close();
          if (rkProgrammable != null)
            rkProgrammable.Close();
          if (rkProgID != null)
            rkProgID.Close();
          if (rkInprocServer32 != null)
            rkInprocServer32.Close();
          if (rkClsidGuid != null)
            rkClsidGuid.Close();
          if (rkCLSID != null)
            rkCLSID.Close();
          if (rkShellEx != null)
            rkShellEx.Close();
          if (rkLocalMachine != null)
            rkLocalMachine.Close();
        }
        catch (Exception)
        {
          //ignore failures when trying to close the registry keys
        }
      }
    }

    static void processArgs(string[] args)
    {
      // A null or empty array leaves both flags at their defaults.
      if (args == null || args.Length < 1)
        return;
      foreach (string arg in args)
      {
        // Matching is case-insensitive and unknown arguments are ignored, so "-u -S" gives a
        // silent uninstall and repeating a flag changes nothing.
        switch (arg.ToUpper())
        {
          case "-S":
            silent = true;
            break;
          case "-U":
            uninstall = true;
            break;
        }
      }
    }
  }
}
