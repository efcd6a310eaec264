/*
 * Brings the executive assembly to the version that setup requires and relaunches the host
 * program. execute compares Executive's EXECUTIVE_VERSION with requiredExecutiveVersion. On a
 * mismatch, updateExecutive downloads a versioned cab beside SetupCabUrl, extracts it into
 * programDir and homeDir, records the swap in the registry, starts the host executable and exits.
 * Each failure is shown through setup.displayMessage, and the reply decides whether to retry,
 * return false or throw SetupCancelledException.
 */
namespace com.renvonix.executive.setup
{
	using System;
	using System.IO;

	
	public class ExecutiveSwapper
	{
		private const System.String HOST_EXECUTABLE_VALUE = "HostExecutable";
		private const System.String SWAP_STATE_VALUE = "SwapState";
		private const System.String SWAP_EXECUTIVE_VERSION = "ExecutiveVersion";
		private const int SWAP_STATE_IS_SWAPPING = 1;

		private const System.String DBID_INSTALLED_VERSION = "InstalledVersion";
		private const System.String EXECUTIVE_VERSION_FIELD = "EXECUTIVE_VERSION";

		private const System.String DEFAULT_HOST_EXEC_FILENAME = "Renvonix Design.exe";
		
		private const System.String CAB_EXTENSION = ".cab";
		private const System.String DLL_EXTENSION = ".dll";
		private const System.String EXECUTIVE_NAME = "executive";
		private const System.String RENVONIX_EXECUTIVE_NAME = "renvonix-executive";
		private static readonly System.String RENVONIX_EXECUTIVE_FILE = RENVONIX_EXECUTIVE_NAME + DLL_EXTENSION;
		private static readonly System.String EXECUTIVE_DLL_FILE = EXECUTIVE_NAME + DLL_EXTENSION;

		private const int NORMAL_PRIORITY_CLASS = 0x20;

		public readonly int requiredExecutiveVersion;
		public readonly int currentExecutiveVersion;
		private readonly ISetupInternal setup;

		public ExecutiveSwapper(ISetupInternal setup, int requiredExecutiveVersion)
		{
			this.setup = setup;
			
			this.requiredExecutiveVersion = requiredExecutiveVersion;
			// The version is read once here, so execute compares against the version that was
			// loaded when the swapper was built.
			this.currentExecutiveVersion = getCurrentExecutiveVersion();
		}
		
		public static int getCurrentExecutiveVersion()
		{
			try
			{
				// EXECUTIVE_VERSION is read by reflection as a static int. Any failure, such as a
				// missing field, gives 0, which differs from every nonzero required version and so
				// triggers an update.
				java.lang.reflect.Field version = java.lang.Class.FromType(typeof(Executive)).getField(EXECUTIVE_VERSION_FIELD);
				return version.getInt(null);
			}
			catch (System.Exception)
			{
				return 0;
			}
		}
		
		public virtual bool execute()
		{
			return (currentExecutiveVersion != requiredExecutiveVersion)?updateExecutive():true;
		}
		
		public virtual bool isSwapping()
		{
			bool isSwapping = false;

			try
			{
				com.ms.wfc.app.RegistryKey renvonixDBKey = com.ms.wfc.app.Registry.CURRENT_USER.getSubKey("Software\\Renvonix, Inc.\\Renvonix Design", true);
				if (renvonixDBKey != null)
				{
					System.Object swapState = renvonixDBKey.getValue(SWAP_STATE_VALUE);

					// Only a java.lang.Integer equal to 1 counts. A missing key or value, another
					// type, or any registry error leaves the result false.
					isSwapping = ((swapState is java.lang.Integer) && ((java.lang.Integer) swapState).intValue() == SWAP_STATE_IS_SWAPPING);
				}
			}
			catch (System.Exception)
			{
			}
			
			return isSwapping;
		}
		
		private void  restart()
		{
			System.String hostExecName = DEFAULT_HOST_EXEC_FILENAME;
			com.ms.wfc.app.RegistryKey renvonixDBKey = Executive.RENVONIX_REGISTRY_ROOT_KEY.getSubKey("Software\\Renvonix, Inc.\\Renvonix Design", true);
			// The registry value HostExecutable replaces "Renvonix Design.exe" only when it is a
			// string.
			System.Object value_Renamed = renvonixDBKey.getValue(HOST_EXECUTABLE_VALUE);
			if (value_Renamed is System.String)
			{
				hostExecName = (System.String) value_Renamed;
			}
			
			java.io.File hostExec = new java.io.File(setup.getExecutive().programDir, hostExecName);
			
			if (!hostExec.exists())
			{
				throw new System.Exception("The file " + hostExec + " does not exist.");
			}
			com.ms.win32.STARTUPINFO startupInfo = new com.ms.win32.STARTUPINFO();
			com.ms.win32.PROCESS_INFORMATION processInfo = new com.ms.win32.PROCESS_INFORMATION();
			// The host starts with tempDir as its working directory. On success, exit(0) ends this
			// process, so restart only reaches its caller by throwing.
			bool success = com.ms.win32.Kernel32.CreateProcess(null, "\"" + hostExec.getAbsolutePath() + "\"", null, null, false, NORMAL_PRIORITY_CLASS, 0, setup.getExecutive().tempDir.getAbsolutePath(), startupInfo, processInfo);
			
			if (!success) throw new System.Exception("The file " + hostExec + " failed to execute.");
			java.lang.System.exit(0);
		}
		
		private bool updateExecutive()
		{
			System.String setupCabUrl = setup.getExecutive().getProperty("SetupCabUrl");
			// Example: SetupCabUrl "site/setup/setup.cab" with requiredExecutiveVersion 7 gives
			// "site/setup/renvonix-executive7.cab", programDir\renvonix-executive7.dll and
			// homeDir\executive.dll. A missing URL, or one without '/', returns false before any
			// download.
			int lastIndOfSlash = setupCabUrl != null?setupCabUrl.LastIndexOf('/'):- 1;
			
			if (setupCabUrl == null || lastIndOfSlash == - 1)
			{
				return false;
			}
			
			System.String execBaseName = RENVONIX_EXECUTIVE_NAME + requiredExecutiveVersion;
			System.String execCabName = execBaseName + CAB_EXTENSION;
			System.String execCabUrl = setupCabUrl.Substring(0, lastIndOfSlash + 1) + execCabName;
			
			System.String execName = execBaseName + DLL_EXTENSION;
			java.io.File programExec = new java.io.File(setup.getExecutive().programDir, execName);
			java.io.File homeExecDest = new java.io.File(setup.getExecutive().homeDir, EXECUTIVE_DLL_FILE);

			java.io.File execCab = null;

			// The download repeats until it succeeds or the reply ends it. Reply 64 throws
			// SetupCancelledException and 4 returns false. Reply 1, or any other reply, only
			// breaks out of the switch, so the loop tries again. The message text depends on
			// whether setup has administrative privileges.
			while (true)
			{
				try
				{
					execCab = setup.getExecutive().downloader.downloadFile(execCabUrl, - 1L, 0L, setup.getExecutive().getUserInterface());
					break;
				}
				catch (System.Exception thrown)
				{
					java.lang.Throwable thrown1 = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(thrown);

					System.String go = SetupStrings.getLocalizedString((!setup.haveAdministrativePrivileges())?"SETUP_ERROR_DOWNLOAD_NOT_ADMIN":"SETUP_ERROR_DOWNLOAD_IS_ADMIN", thrown1.getMessage());

					int result = setup.displayMessage(go, 69, 1, 4, 64);
					switch (result)
					{
						case 1: 
							break;
						
						case 64: 
							throw new SetupCancelledException();
						
						default: 
							if (result == 4) 
								return false;
							break;
						
					}
				}

			}

			try
			{
				if (programExec.exists())
				{
					// Clearing the attributes first keeps a read-only flag from blocking the
					// delete. A file that still can't be deleted throws into the extraction
					// handler below.
					com.ms.wfc.io.File.setAttributes(programExec.getAbsolutePath(), 0);
					
					if (!programExec.delete())
					{
						throw new System.Exception("Could not delete file " + programExec);
					}
				}
				
				CabExtractor.extractFile(execCab.getAbsolutePath(), setup.getExecutive().programDir.getPath() + "\\", RENVONIX_EXECUTIVE_FILE, programExec.getName(), setup.getExecutive().getUserInterface());
				try
				{
					// A failure to unload the license library is ignored, so the copy in homeDir
					// is still replaced.
					com.renvonix.executive.license.LicenseDll.getSingleton().doUnload();
				}
				catch (System.Exception)
				{
				}
				
				if (homeExecDest.exists())
				{
					com.ms.wfc.io.File.setAttributes(homeExecDest.getAbsolutePath(), 0);
					
					if (!homeExecDest.delete())
					{
						throw new System.Exception("Could not delete file " + homeExecDest);
					}
				}
				
				CabExtractor.extractFile(execCab.getAbsolutePath(), setup.getExecutive().homeDir.getPath() + "\\", EXECUTIVE_DLL_FILE, homeExecDest.getName(), setup.getExecutive().getUserInterface());
			}
			catch (System.Exception thrown)
			{
				java.lang.Throwable thrown4 = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(thrown);
				System.String extractMessage = SetupStrings.getLocalizedString((!setup.haveAdministrativePrivileges())?"SETUP_ERROR_EXTRACT_NOT_ADMIN":"SETUP_ERROR_EXTRACT_IS_ADMIN", thrown4.getMessage());

				// Reply 64 cancels and 4 returns false. Any other reply leaves the switch, and the
				// swap goes ahead with whatever extraction finished.
				switch (setup.displayMessage(extractMessage, 68, 4, 0, 64))
				{
					case 64:
						throw new SetupCancelledException();
						
					case 4: 
						return false;
				}
			}

			// From here isSwapping reports true until updateSwapState(false) deletes SwapState;
			// the required version is stored with it.
			updateSwapState(true);
			
			try
			{
				restart();
				return false;
			}
			catch (System.Exception thrown)
			{
				java.lang.Throwable thrown6 = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(thrown);
				System.String restartMessage = SetupStrings.getLocalizedString("SETUP_ERROR_RESTART", thrown6.getMessage());

				// Every reply except 64 returns false, so a failed restart leaves the new files
				// and SwapState in place.
				switch (setup.displayMessage(restartMessage, 68, 4, 4, 64))
				{
					case 64:
						throw new SetupCancelledException();
					default:
						return false;
				}
			}
		}
		
		private void  updateSwapState(bool isSwapping)
		{
			try
			{
				com.ms.wfc.app.RegistryKey renvonixDBKey = com.ms.wfc.app.Registry.CURRENT_USER.getSubKey("Software\\Renvonix, Inc.\\Renvonix Design", false);

				if (isSwapping)
				{
					// Registry errors are swallowed, including the NullReferenceException from a
					// missing key, so the swap state can go unrecorded without any message.
					renvonixDBKey.setValue(SWAP_STATE_VALUE, new java.lang.Integer(SWAP_STATE_IS_SWAPPING));
					renvonixDBKey.setValue(SWAP_EXECUTIVE_VERSION, new java.lang.Integer(requiredExecutiveVersion));
				}
				else
				{
					renvonixDBKey.deleteValue(SWAP_STATE_VALUE);
				}

			}
			catch (System.Exception)
			{
			}
		}
	}
}
