/*
 * Implements the Windows operations of the OS adapter by calling KERNEL32 and ole32 functions
 * through P/Invoke, plus a few framework calls for the user name, host name and garbage
 * collection. Several overrides turn a failing native result into OSAdapterException, and the two
 * that allocate unmanaged memory free it in a finally block. Native functions that take
 * StringBuffer or Win32 struct arguments are reached through public static wrappers. Each wrapper
 * converts those arguments into a StringBuilder or a helper struct, calls a private extern, and
 * copies struct results back. getTempFileName falls back to getTempPath when no directory is
 * given.
 */
namespace com.renvonix.os.win32
{
	using System;
	
	public abstract class Adapter:com.renvonix.os.OSAdapter
	{
		//========================================================================
		// Flags for dwFlags in FormatMessage
		//========================================================================
		
		private const int FORMAT_MESSAGE_ALLOCATE_BUFFER = 0x00000100;
		private const int FORMAT_MESSAGE_IGNORE_INSERTS = 0x00000200;
		private const int FORMAT_MESSAGE_FROM_STRING = 0x00000400;
		private const int FORMAT_MESSAGE_FROM_HMODULE = 0x00000800;
		private const int FORMAT_MESSAGE_FROM_SYSTEM = 0x00001000;
		private const int FORMAT_MESSAGE_ARGUMENT_ARRAY = 0x00002000;
		private const int FORMAT_MESSAGE_MAX_WIDTH_MASK = 0x000000FF;
		//========================================================================
		// Constants
		//========================================================================
		
		public const int MAX_COMPUTERNAME_LENGTH = 15;
		/// <summary>
		/// Byte size of a Win32 GUID, used both for the unmanaged buffer and for the managed copy
		/// of it.
		/// </summary>
		private const int GUID_SIZE = 16;
		/// <summary>
		/// Initial capacity of the string buffers passed to the native path functions.
		/// </summary>
		private const int MAX_PATH = 260;
		/// <summary>
		/// 0x40000000, requesting write access from CreateFile.
		/// </summary>
		private const int GENERIC_WRITE = 1073741824;
		/// <summary>
		/// Makes CreateFile fail rather than open an existing file, which lets getTempFileName
		/// claim a name atomically.
		/// </summary>
		private const int CREATE_NEW = 1;
		/// <summary>
		/// CreateFile's failure result, compared against the returned handle.
		/// </summary>
		private const int INVALID_HANDLE_VALUE = - 1;
		
		/// <summary>
		/// Exit code that GetExitCodeThread reports while a thread is still running.
		/// </summary>
		public const int STILL_ACTIVE = 259;
		
		public const int DUPLICATE_SAME_ACCESS = 0x00000002;
		
		//========================================================================
		// Methods
		//========================================================================
		
		[System.Runtime.InteropServices.DllImport("KERNEL32", EntryPoint = "CloseHandle", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
		public static extern bool CloseHandle(System.Int32 hObject);
		[System.Runtime.InteropServices.DllImport("ole32", EntryPoint = "CoCreateGuid", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
		public static extern int CoCreateGuid(System.Int32 pguid);
		/// <summary>
		/// Gets 16 bytes from CoCreateGuid in unmanaged memory, copies them into an sbyte array and
		/// wraps that array in a Guid.
		/// </summary>
		public override com.renvonix.utils.Guid createNewGuid()
		{
			int ptr_guid = 0;
			try
			{
				ptr_guid = com.ms.dll.DllLib.allocHGlobal(GUID_SIZE);
				int hr = CoCreateGuid(ptr_guid);
				// CoCreateGuid returns an HRESULT, and only zero (S_OK) is accepted; any other
				// value raises.
				if (hr != 0)
				{
					throw new com.renvonix.os.OSAdapter.OSAdapterException("Could not get new GUID");
				}
				
				sbyte[] guid_bytes = new sbyte[GUID_SIZE];
				com.ms.dll.DllLib.copy(ptr_guid, guid_bytes, 0, GUID_SIZE);
				return new com.renvonix.utils.Guid(guid_bytes);
			}
			finally
			{
				// Runs on both the return and the throw path; the bytes were already copied out,
				// so the returned Guid does not depend on this buffer.
				com.ms.dll.DllLib.freeHGlobal(ptr_guid);
			}
		}
		[System.Runtime.InteropServices.DllImport("KERNEL32", EntryPoint = "DuplicateHandle", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
		public static extern bool DuplicateHandle(System.Int32 hSourceProcessHandle, System.Int32 hSourceHandle, System.Int32 hTargetProcessHandle, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Out] int[] lpTargetHandle, System.Int32 dwDesiredAccess, System.Boolean bInheritHandle, System.Int32 dwOptions);
		[System.Runtime.InteropServices.DllImport("KERNEL32", EntryPoint = "GetCurrentProcess", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
		public static extern int GetCurrentProcess();
		[System.Runtime.InteropServices.DllImport("KERNEL32", EntryPoint = "GetCurrentThread", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
		public static extern int GetCurrentThread();
		[System.Runtime.InteropServices.DllImport("KERNEL32", EntryPoint = "GetCurrentThreadId", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
		public static extern int GetCurrentThreadId();
		
		/// <summary>
		/// GetCurrentThread yields a pseudo-handle that means "the calling thread" wherever it is
		/// used. Duplicating it into this process produces a real handle that names this specific
		/// thread from any thread. That handle belongs to the caller, who releases it with
		/// CloseHandle.
		/// </summary>
		public override int getCurrentThreadHandle()
		{
			int hProcess = GetCurrentProcess();
			int hThread = GetCurrentThread();
			int[] hResult = new int[1];
			// With DUPLICATE_SAME_ACCESS the desired-access argument of 0 is ignored, and the copy
			// gets the pseudo-handle's full access.
			DuplicateHandle(hProcess, hThread, hProcess, hResult, 0, false, DUPLICATE_SAME_ACCESS);
			return hResult[0];
		}
		
		public override int getCurrentThreadID()
		{
			return GetCurrentThreadId();
		}
		[System.Runtime.InteropServices.DllImport("Kernel32", EntryPoint = "FormatMessage", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
		private static extern int FormatMessage(System.Int32 flags, System.Int32 pSource, System.Int32 messageID, System.Int32 languageID, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Out] int[] pBufferOut, System.Int32 maxBufferSize, System.Int32 pInserts);
		[System.Runtime.InteropServices.DllImport("kernel32", EntryPoint = "GetLastError", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
		private static extern int GetLastError();
		/// <summary>
		/// With ALLOCATE_BUFFER, FormatMessage allocates the text itself and writes its address
		/// into addr[0], so maxBufferSize 0 only sets a minimum. IGNORE_INSERTS leaves %1-style
		/// placeholders in the text as they are.
		/// </summary>
		public override System.String getErrorMessage(int forErrorCode)
		{
			System.String msg = "Unknown";
			int[] addr = new int[1];
			try
			{
				//FormatMessage
				int res = FormatMessage(FORMAT_MESSAGE_FROM_SYSTEM | FORMAT_MESSAGE_IGNORE_INSERTS | FORMAT_MESSAGE_ALLOCATE_BUFFER, 0, forErrorCode, 0, addr, 0, 0);
				// FormatMessage returns the count of characters written; 0 means it failed and
				// produced no buffer.
				if (res == 0)
				{
					throw new com.renvonix.os.OSAdapter.OSAdapterException("FormatMessage failed, error code = " + GetLastError());
				}
				
				msg = com.ms.dll.DllLib.ptrToString(addr[0]);
			}
			finally
			{
				// addr[0] is still 0 when nothing was allocated, so only a real buffer is freed.
				if (addr[0] != 0)
				{
					com.ms.dll.DllLib.freeHGlobal(addr[0]);
				}
			}
			return msg;
		}
		/// <summary>
		/// A name that is null, empty or only whitespace is rejected.
		/// </summary>
		public override com.renvonix.utils.User getLocalUser()
		{
			System.String user = Environment.UserName;
			if (user == null || user.Trim().Length == 0)
			{
				throw new com.renvonix.os.OSAdapter.OSAdapterException("Could not get current user");
			}
			return new com.renvonix.utils.User(null, user);
		}
		public override System.String getHostname()
		{
			return com.ms.wfc.app.SystemInformation.getComputerName();
		}
		[System.Runtime.InteropServices.DllImport("KERNEL32", EntryPoint = "GetExitCodeThread", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
		public static extern bool GetExitCodeThread(System.Int32 hThread, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Out] int[] lpExitCode);
		
		/// <summary>
		/// Fills a MAX_PATH buffer with the Windows directory; a result of 0 means the call failed.
		/// </summary>
		public override System.String getOSRootDirectoryPath()
		{
			java.lang.StringBuffer buff = new java.lang.StringBuffer(MAX_PATH);
			int windowsResult = GetWindowsDirectory(buff, buff.capacity());
			if (windowsResult == 0)
			{
				throw new com.renvonix.os.OSAdapter.OSAdapterException("Adapter.getOSRootDirectoryPath: GetWindowsDirectory failed");
			}
			return buff.ToString();
		}
		/// <summary>
		/// With no extension, GetTempFileName builds the name, and with uUnique 0 it also creates
		/// the empty file. With an extension, names are tried in turn, and each one is claimed by
		/// creating the file with CREATE_NEW.
		/// </summary>
		public override System.String getTempFileName(System.String directory, System.String namePrefix, System.String extension)
		{
			if (directory == null)
			{
				// The temp path ends in a backslash, so appending the prefix below yields a path
				// inside that directory.
				directory = getTempPath();
			}
			System.String newPath = null;
			//add extension to win32 api CreateFile, passing null if the extension is null
			if (extension == null)
			{
				java.lang.StringBuffer buff = new java.lang.StringBuffer(MAX_PATH);
				GetTempFileName(directory, namePrefix, 0, buff);
				newPath = buff.ToString();
			}
			else
			{
				int iCounter = 0;
				while (true)
				{
					// No separator is inserted, so directory must end in a backslash. For example,
					// "C:\Temp\", "log" and ".txt" give "C:\Temp\log0.txt", then
					// "C:\Temp\log1.txt".
					newPath = directory + namePrefix + iCounter + extension;
					if (System.IO.File.Exists(newPath) != true)
					{
						// Share mode 0 with CREATE_NEW. If another process takes the name between
						// the Exists check and this call, the call fails, and the existence check
						// below lets the loop move on.
						int fileHandle = CreateFile(newPath, com.renvonix.os.win32.Adapter.GENERIC_WRITE, 0, null, com.renvonix.os.win32.Adapter.CREATE_NEW, 0, 0);
						if (fileHandle != com.renvonix.os.win32.Adapter.INVALID_HANDLE_VALUE)
						{
							// The handle is closed at once; the empty file stays on disk and holds
							// the name for the caller.
							CloseHandle(fileHandle);
							break;
						}
						// Nothing occupies the name, so the failure is not a collision and
						// another counter value would fail the same way.
						if (!System.IO.File.Exists(newPath) && !System.IO.Directory.Exists(newPath))
						{
							throw new com.renvonix.os.OSAdapter.OSAdapterException("Adapter.getTempFileName: could not create file " + newPath);
						}
					}
					// Reached when the name is taken, either before the check or by a competing
					// creator.
					iCounter++;
				}
			}
			return newPath;
		}
		public override System.String getTempPath()
		{
			java.lang.StringBuffer nameBuffer = new java.lang.StringBuffer(MAX_PATH);
			// The buffer receives the temp directory path with its trailing backslash.
			GetTempPath(nameBuffer.capacity(), nameBuffer);
			return nameBuffer.ToString();
		}
		/// <summary>
		/// The handle must allow querying, as a handle from getCurrentThreadHandle does. A thread
		/// that ended with exit code 259 also reads as alive here, since that value is the same as
		/// STILL_ACTIVE.
		/// </summary>
		public override bool isThreadAlive(int handle)
		{
			int[] result = new int[1];
			GetExitCodeThread(handle, result);
			int exitCode = result[0];
			return (exitCode == STILL_ACTIVE)?true:false;
		}
		/// <summary>
		/// Requests a collection through both the com.ms.lang and java.lang entry points.
		/// </summary>
		public override void  runGarbageCollector()
		{
			com.ms.lang.SystemX.gc();
			java.lang.System.gc();
		}
		/// <summary>
		/// Opens a MAPI session with the given UI setting, sends through it, then disposes it.
		/// </summary>
		public override void  sendEmail(com.renvonix.email.Email email, bool showUI, com.ms.wfc.ui.Control parent)
		{
			com.renvonix.email.mapi.MapiSession session = new com.renvonix.email.mapi.MapiSession(showUI);
			session.sendEmail(email, parent);
			session.dispose();
		}
		[System.Runtime.InteropServices.DllImport("KERNEL32", EntryPoint = "CreateFile", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		private static extern int CreateFileNative(System.String lpFileName, int dwDesiredAccess, int dwShareMode, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Out] com.ms.win32.SECURITY_ATTRIBUTES.SECURITY_ATTRIBUTESHelper lpSecurityAttributes, int dwCreationDisposition, int dwFlagsAndAttributes, int hTemplateFile);
		
		[System.Diagnostics.DebuggerHidden]
		[com.ms.vjsharp.cor.PInvokeHelperName("CreateFile<PInvokeHelper>KERNEL32")]
		[com.ms.vjsharp.cor.JavaFlags(265)]
		public static int CreateFile(System.String lpFileName, int dwDesiredAccess, int dwShareMode, com.ms.win32.SECURITY_ATTRIBUTES lpSecurityAttributes, int dwCreationDisposition, int dwFlagsAndAttributes, int hTemplateFile)
		{
			System.String __input_lpFileName = lpFileName;
			int __input_dwDesiredAccess = dwDesiredAccess;
			int __input_dwShareMode = dwShareMode;
			com.ms.win32.SECURITY_ATTRIBUTES __inputOutput_lpSecurityAttributes = lpSecurityAttributes;
			com.ms.win32.SECURITY_ATTRIBUTES.SECURITY_ATTRIBUTESHelper lpSecurityAttributes_helper = ((com.ms.win32.SECURITY_ATTRIBUTES.SECURITY_ATTRIBUTESHelper) ((__inputOutput_lpSecurityAttributes == null)?null:__inputOutput_lpSecurityAttributes.getUrtStruct()));
			int __input_dwCreationDisposition = dwCreationDisposition;
			int __input_dwFlagsAndAttributes = dwFlagsAndAttributes;
			int __input_hTemplateFile = hTemplateFile;
			int __result;
			__result = CreateFileNative(__input_lpFileName, __input_dwDesiredAccess, __input_dwShareMode, lpSecurityAttributes_helper, __input_dwCreationDisposition, __input_dwFlagsAndAttributes, __input_hTemplateFile);
			// Copy-back happens only when a struct was supplied, matching the null handling above.
			if (__inputOutput_lpSecurityAttributes != null)
				__inputOutput_lpSecurityAttributes.copyToJavaStruct(lpSecurityAttributes_helper);
			return __result;
		}
		[System.Runtime.InteropServices.DllImport("KERNEL32", EntryPoint = "GetTempFileName", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		private static extern int GetTempFileNameNative(System.String lpPathName, System.String lpPrefixString, int uUnique, System.Text.StringBuilder lpTempFileName);
		
		[System.Diagnostics.DebuggerHidden]
		[com.ms.vjsharp.cor.PInvokeHelperName("GetTempFileName<PInvokeHelper>KERNEL32")]
		[com.ms.vjsharp.cor.JavaFlags(265)]
		public static int GetTempFileName(System.String lpPathName, System.String lpPrefixString, int uUnique, java.lang.StringBuffer lpTempFileName)
		{
			System.String __input_lpPathName = lpPathName;
			System.String __input_lpPrefixString = lpPrefixString;
			int __input_uUnique = uUnique;
			System.Text.StringBuilder __input_lpTempFileName = com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemStringBuilder(lpTempFileName);
			int __result;
			__result = GetTempFileNameNative(__input_lpPathName, __input_lpPrefixString, __input_uUnique, __input_lpTempFileName);
			return __result;
		}
		[System.Runtime.InteropServices.DllImport("KERNEL32", EntryPoint = "GetTempPath", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		private static extern int GetTempPathNative(int nBufferLength, System.Text.StringBuilder lpBuffer);
		
		[com.ms.vjsharp.cor.PInvokeHelperName("GetTempPath<PInvokeHelper>KERNEL32")]
		[com.ms.vjsharp.cor.JavaFlags(265)]
		[System.Diagnostics.DebuggerHidden]
		public static int GetTempPath(int nBufferLength, java.lang.StringBuffer lpBuffer)
		{
			int __input_nBufferLength = nBufferLength;
			System.Text.StringBuilder __input_lpBuffer = com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemStringBuilder(lpBuffer);
			int __result;
			__result = GetTempPathNative(__input_nBufferLength, __input_lpBuffer);
			return __result;
		}
		[System.Runtime.InteropServices.DllImport("KERNEL32", EntryPoint = "GetVersionEx", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		private static extern bool GetVersionExNative([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Out] com.ms.win32.OSVERSIONINFO.OSVERSIONINFOHelper lpVersionInformation);
		
		[com.ms.vjsharp.cor.JavaFlags(265)]
		[com.ms.vjsharp.cor.PInvokeHelperName("GetVersionEx<PInvokeHelper>KERNEL32")]
		[System.Diagnostics.DebuggerHidden]
		public static bool GetVersionEx(com.ms.win32.OSVERSIONINFO lpVersionInformation)
		{
			com.ms.win32.OSVERSIONINFO __input_lpVersionInformation = lpVersionInformation;
			com.ms.win32.OSVERSIONINFO.OSVERSIONINFOHelper lpVersionInformation_helper = ((com.ms.win32.OSVERSIONINFO.OSVERSIONINFOHelper) ((__input_lpVersionInformation == null)?null:__input_lpVersionInformation.getUrtStruct()));
			bool __result;
			__result = GetVersionExNative(lpVersionInformation_helper);
			if (__input_lpVersionInformation != null)
				__input_lpVersionInformation.copyToJavaStruct(lpVersionInformation_helper);
			return __result;
		}
		[System.Runtime.InteropServices.DllImport("KERNEL32", EntryPoint = "GetWindowsDirectory", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		private static extern int GetWindowsDirectoryNative(System.Text.StringBuilder lpBuffer, int uSize);
		
		[System.Diagnostics.DebuggerHidden]
		[com.ms.vjsharp.cor.PInvokeHelperName("GetWindowsDirectory<PInvokeHelper>KERNEL32")]
		[com.ms.vjsharp.cor.JavaFlags(265)]
		public static int GetWindowsDirectory(java.lang.StringBuffer lpBuffer, int uSize)
		{
			System.Text.StringBuilder __input_lpBuffer = com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemStringBuilder(lpBuffer);
			int __input_uSize = uSize;
			int __result;
			__result = GetWindowsDirectoryNative(__input_lpBuffer, __input_uSize);
			return __result;
		}
	}
}
