using System;
using System.IO;
using System.Reflection;
using System.Security.Principal;
using System.Timers;
using System.Windows.Forms;

using Microsoft.Win32;

namespace WelleTia {
	static class Program {
		public static String RENVONIX_EXECUTIVE_DLL_PATH = "renvonix-executive.dll";
		public static String RENVONIX_REGISTRY_KEY_PATH = "Software\\Renvonix, Inc.\\Renvonix Design";
		public static String RENVONIX_EXECUTIVE_NAME = "renvonix-executive";
		public static String DLL_EXTENSION = ".Dll";
		public static Assembly renvonixDllAsm = null;
		
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main(string[] args) {

			// Registered before any registry, file or reflection work, so a failure loading or
			// running the engine reaches the forced-exit handler.
			AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);

			String renvonixHomeDirectory = "";
			String currentRenvonixExecRevision = "";
			
			Boolean swapRevisions = false;
			try {
				RegistryKey renvonixLocalMachineKey = Registry.LocalMachine.OpenSubKey(RENVONIX_REGISTRY_KEY_PATH , false);
				if (renvonixLocalMachineKey != null) {
					renvonixHomeDirectory = (String)renvonixLocalMachineKey.GetValue("HomeDirectory") + "\\Program\\";
				}
				RegistryKey renvonixRegistryKey = Registry.CurrentUser.OpenSubKey(RENVONIX_REGISTRY_KEY_PATH, false);
				if (renvonixRegistryKey != null) {

					// Unboxing cast: SwapState must be a DWORD. If it is missing, the cast throws,
					// the empty catch swallows it, and no swap happens.
					int SwapState = (int)renvonixRegistryKey.GetValue("SwapState");
					if (SwapState == 1) {
						swapRevisions = true;
						currentRenvonixExecRevision = renvonixRegistryKey.GetValue("ExecutiveVersion").ToString();
					}
				}
			} catch (Exception) {
			}
			
			#region Activation Block of Code
			if (swapRevisions) {
				try {
					string fileName = RENVONIX_EXECUTIVE_NAME + DLL_EXTENSION;

					FileInfo currentFile = new FileInfo(renvonixHomeDirectory + "\\" + fileName);
					// The staged copy carries the revision in its name, e.g. ExecutiveVersion "2"
					// gives renvonix-executive2.Dll.
					FileInfo file = new FileInfo(renvonixHomeDirectory + "\\" + RENVONIX_EXECUTIVE_NAME + currentRenvonixExecRevision + DLL_EXTENSION);
					MessageBox.Show(fileName);
					MessageBox.Show(renvonixHomeDirectory + "\\" + RENVONIX_EXECUTIVE_NAME + currentRenvonixExecRevision + DLL_EXTENSION);
					// The flag is cleared only after the delete and move succeed. Any failure
					// leaves SwapState at 1, so the swap is tried again on the next launch.
					if (File.Exists(renvonixHomeDirectory + "\\" + RENVONIX_EXECUTIVE_NAME + currentRenvonixExecRevision + DLL_EXTENSION)) {
						// File.Move throws if the destination exists, so the current library is
						// removed first.
						currentFile.Delete();
						File.Move(file.FullName, renvonixHomeDirectory + "\\" + fileName);

						RegistryKey renvonixRegistryKey = Registry.CurrentUser.OpenSubKey(RENVONIX_REGISTRY_KEY_PATH, true);
						if (swapRevisions) {
							renvonixRegistryKey.SetValue("SwapState", 0);
						}
					}
				} catch (Exception ex) {
					MessageBox.Show(ex.Message);
				}
			}
			#endregion

			renvonixDllAsm = Assembly.LoadFrom(renvonixHomeDirectory + "\\" + RENVONIX_EXECUTIVE_DLL_PATH);
			Type entryPointClass = renvonixDllAsm.GetType("com.renvonix.executive.Executive");
			MethodInfo entryPointMethod = entryPointClass.GetMethod("main");
			// With no command-line arguments, the engine is started with "-y".
			if (args.Length == 0) {
				entryPointMethod.Invoke(null, new Object[] { new String[] { "-y" } });
			} else {
				entryPointMethod.Invoke(null, new Object[] { args });
			}
		}

		private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e) {
			try {
				//Dispose of whatever we can, currently we only know about the ApplicationTerminateHandlerRegistrar singleton
				com.renvonix.executive.ApplicationTerminateHandlerRegistrar.getSingleton().Dispose();
			} catch (Exception) {
				//It's possible that the ApplicationTerminateHandlerRegistrar singleton has never been created, 
				//so we just burn this exception and ignore it since we are about to force quit anyway....
			} finally {
				//Now we force quit the app because if you had a resident thread running, this code can hang....even after the unhandled exception is being logged.
				Application.Exit();
				System.Environment.Exit(0);
			}
		}

	}
}
