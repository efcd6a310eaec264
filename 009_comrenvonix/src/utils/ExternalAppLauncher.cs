/*
 * Opens a file in an external program on a thread of its own, and tracks each launch as a session
 * until the program looks finished with the file. launchApp finds the program, first through
 * FindExecutable and then through the registry's shell\open\command value, and gives a SessionInfo
 * to the shared instance. beginSession records the session and then starts the thread. run finds
 * its own session by thread, starts the program with ShellExecuteEx, polls until the file can be
 * opened, and may also wait for the process to exit. endSession then drops the session and calls
 * the caller's delegate with the file path, and the synchronized sessions list is the only state
 * the launches share.
 */
using System;
using System.Text;
using java.lang;
using System.Diagnostics;
using com.renvonix.os;
using System.Resources;
using com.renvonix.executive.locale;
using com.ms.dll;
using com.ms.wfc.io;
using com.ms.wfc.app;
using com.ms.win32;
using com.fenvovio.jgl;
using System.Runtime.InteropServices;
using com.renvonix.executive;
using com.ms.vjsharp;
using com.ms.vjsharp.lang;
namespace com.renvonix.utils
{
	/// <summary>
	/// Implements Runnable so that one shared instance is the body of every launch thread; each
	/// thread finds its own SessionInfo, so the instance keeps no per-launch data outside the
	/// sessions list.
	/// </summary>
	[com.ms.vjsharp.cor.JavaInterfaces("1;java/lang/Runnable;")]
    public class ExternalAppLauncher : Runnable
    {
		/// <summary>
		/// Record that links a worker thread to its file, its program and its completion delegate;
		/// sessions are matched by thread, and run may fill in appName later when it was null at
		/// launch.
		/// </summary>
		private sealed class SessionInfo
		{
			public java.lang.Thread thread;
			public com.ms.lang.Delegate callback;
			public String filePath;
			public String appName;
			/// <summary>
			/// When false, getOpenAppList skips this session, but getSession and endSession still
			/// handle it like any other.
			/// </summary>
			public bool includeInOpenAppList;
    		public SessionInfo(Thread thread, com.ms.lang.Delegate callback, String filePath, String appName, bool includeInOpenAppList)
    		{
				this.thread = thread;
				this.callback = callback;
    			this.filePath = filePath;
    			this.appName = appName;
    			this.includeInOpenAppList = includeInOpenAppList;
    		}
		}
	
		#region Win32API
		#region Constant_Declarations
		/// <summary>
		/// Toolhelp snapshot flag that requests the process list; it is used only on the pre-NT
		/// path of locateProcessByName.
		/// </summary>
		const int TH32CS_SNAPPROCESS=2;
		#endregion
		#region Structure_Declarations
		/// <summary>
		/// Wrapper for a Toolhelp process entry. Callers read and write the public fields, while
		/// _helper_struct is the copy with sequential layout that is passed to native code;
		/// getUrtStruct copies the public fields into the helper before a call, and
		/// copyToJavaStruct copies the results back.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(33)]
		[com.ms.vjsharp.cor.InnerAttribute, com.ms.vjsharp.cor.JavaStructAttribute("com.renvonix.utils.ExternalAppLauncher+PROCESSENTRY32+PROCESSENTRY32Helper")]
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/ms/vjsharp/struct/IJavaStruct;")]
		[System.Security.Permissions.PermissionSetAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Name="FullTrust")]
		public class PROCESSENTRY32 : com.ms.vjsharp.@struct.IJavaStruct
		{
			/// <summary>
			/// The field order must match the native PROCESSENTRY32 layout, because this object is
			/// passed by reference to Process32First and Process32Next.
			/// </summary>
			[StructLayout(LayoutKind.Sequential, Pack=8)]
			[com.ms.vjsharp.cor.JavaFlags(32809)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			public class PROCESSENTRY32Helper {
				[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4), 
				 com.ms.vjsharp.cor.JavaFlags(32769), 
				 System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
				public int dwSize;
				[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4), 
				 com.ms.vjsharp.cor.JavaFlags(32769), 
				 System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
				public int cntUsage;
				[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4), 
				 com.ms.vjsharp.cor.JavaFlags(32769), 
				 System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
				public int th32ProcessID;
				[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4), 
				 com.ms.vjsharp.cor.JavaFlags(32769), 
				 System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
				public int th32DefaultHeapID;
				[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4), 
				 com.ms.vjsharp.cor.JavaFlags(32769), 
				 System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
				public int th32ModuleID;
				[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4), 
				 com.ms.vjsharp.cor.JavaFlags(32769), 
				 System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
				public int cntThreads;
				[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4), 
				 com.ms.vjsharp.cor.JavaFlags(32769), 
				 System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
				public int th32ParentProcessID;
				[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4), 
				 com.ms.vjsharp.cor.JavaFlags(32769), 
				 System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
				public int pcPriClassBase;
				[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4), 
				 com.ms.vjsharp.cor.JavaFlags(32769), 
				 System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
				public int dwFlags;
				/// <summary>
				/// A fixed 260-element buffer for the executable name; locateProcessByName trims it
				/// and compares it as text.
				/// </summary>
				[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=260), 
				 com.ms.vjsharp.cor.JavaFlags(32769), 
				 System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
				public char[] szExeFile;
			};
			[System.NonSerialized, 
			 com.ms.vjsharp.cor.JavaFlags(32898), 
			 System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private PROCESSENTRY32.PROCESSENTRY32Helper _helper_struct;
			/// <summary>
			/// Set to 1 while a copy between the public fields and the helper is in progress; a
			/// nested copyToJavaStruct then returns at once, and a nested getUrtStruct returns the
			/// helper without changing it.
			/// </summary>
			[System.NonSerialized, 
			 System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), 
			 com.ms.vjsharp.cor.JavaFlags(32898)]
			private int _status_field;
			/// <summary>
			/// Address of the pinned helper, kept for reuse; zero means getAddr has not pinned the
			/// helper yet.
			/// </summary>
			[System.NonSerialized, 
			 System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), 
			 com.ms.vjsharp.cor.JavaFlags(32898)]
			private System.IntPtr _addr_of_struct_fld;
			[System.NonSerialized, 
			 System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), 
			 com.ms.vjsharp.cor.JavaFlags(32898)]
			private System.Runtime.InteropServices.GCHandle _gc_handle_fld;
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), 
			com.ms.vjsharp.cor.JavaFlags(32770)]
			private ExternalAppLauncher outerInstance;

			/// <summary>
			/// Starts with a new helper whose int fields are zero and whose szExeFile is null, and
			/// with _status_field at 0 so that copies are allowed.
			/// </summary>
			public PROCESSENTRY32(ExternalAppLauncher a)
			{
				outerInstance = a;
				if (a == null)
					ObjectImpl.getClass(a);
				_helper_struct = new PROCESSENTRY32Helper();
				_status_field = 0;
				initStructHelper(_helper_struct);
			}

			/// <summary>
			/// Wraps an existing helper without copying its values into the public fields;
			/// toJavaStruct calls copyToJavaStruct right afterwards to do that, and outerInstance
			/// stays unset.
			/// </summary>
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32772)]
			public PROCESSENTRY32(ExternalAppLauncher a, PROCESSENTRY32.PROCESSENTRY32Helper _obj) 
			{
				_helper_struct = _obj;
			}

			public int dwSize;
			// DWORD           dwSize;
			public int cntUsage;
			// DWORD           cntUsage;
			public int th32ProcessID;
			// DWORD           th32ProcessID;
			public int th32DefaultHeapID;
			// ULONG_PTR       th32DefaultHeapID;
			public int th32ModuleID;
			// DWORD           th32ModuleID;
			public int cntThreads;
			// DWORD           cntThreads;
			public int th32ParentProcessID;
			// DWORD           th32ParentProcessID;
			public int pcPriClassBase;
			// LONG            pcPriClassBase;
			public int dwFlags;
			// DWORD           dwFlags;
			public char[] szExeFile;
			// TCHAR           szExeFile[MAX_PATH];

			#region IJAVAFactory_Members
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), 
			 com.ms.vjsharp.cor.JavaFlags(4227077)]
			public virtual object MemberwiseClone()
			{
				// The result of ObjectImpl.clone is discarded; the call matters only for any
				// exception it raises, and the copy itself comes from base.MemberwiseClone.
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
			#endregion

			#region IJavaStruct_Members
			/// <summary>
			/// Takes only a helper instance. It copies that helper into _helper_struct and then
			/// from there into the public fields, so after a native call the caller reads the
			/// returned values; any other argument type raises IllegalArgumentException.
			/// </summary>
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), 
			com.ms.vjsharp.cor.JavaFlags(32769)]
			public virtual void copyToJavaStruct(object _new_data)
			{
				if (_new_data is PROCESSENTRY32.PROCESSENTRY32Helper)
				{
					if (this._status_field != 0)
					{
						return;
					}
					else
					{
						this._status_field = 1;
						PROCESSENTRY32.PROCESSENTRY32Helper helper_struct = (PROCESSENTRY32.PROCESSENTRY32Helper)_new_data;
						this._helper_struct.cntThreads = helper_struct.cntThreads;
						this._helper_struct.cntUsage = helper_struct.cntUsage;
						this._helper_struct.dwFlags = helper_struct.dwFlags;
						this._helper_struct.dwSize = helper_struct.dwSize;
						this._helper_struct.pcPriClassBase = helper_struct.pcPriClassBase;
						// Only the array reference is copied, so the helper and the public field
						// share one char buffer.
						this._helper_struct.szExeFile = helper_struct.szExeFile;
						this._helper_struct.th32DefaultHeapID = helper_struct.th32DefaultHeapID;
						this._helper_struct.th32ModuleID = helper_struct.th32ModuleID;
						this._helper_struct.th32ParentProcessID = helper_struct.th32ParentProcessID;
						this._helper_struct.th32ProcessID = helper_struct.th32ProcessID;
						this.cntThreads = this._helper_struct.cntThreads;
						this.cntUsage = this._helper_struct.cntUsage;
						this.dwFlags = this._helper_struct.dwFlags;
						this.dwSize = this._helper_struct.dwSize;
						this.pcPriClassBase = this._helper_struct.pcPriClassBase;
						this.szExeFile = this._helper_struct.szExeFile;
						this.th32DefaultHeapID = this._helper_struct.th32DefaultHeapID;
						this.th32ModuleID = this._helper_struct.th32ModuleID;
						this.th32ParentProcessID = this._helper_struct.th32ParentProcessID;
						this.th32ProcessID = this._helper_struct.th32ProcessID;
						this._status_field = 0;
					}
				}
				else
				{
					throw new java.lang.IllegalArgumentException("_new_data doesn't match with com.renvonix.utils.ExternalAppLauncher+PROCESSENTRY32+PROCESSENTRY32Helper");
				}
			}
			/// <summary>
			/// Pins the helper on the first call and keeps the handle and address; each call then
			/// writes the helper's current values to that address with StructureToPtr and returns
			/// the address.
			/// </summary>
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), 
				com.ms.vjsharp.cor.JavaFlags(32769)]
			public virtual System.IntPtr getAddr()
			{
				if (this._addr_of_struct_fld == System.IntPtr.Zero)
				{
					this._gc_handle_fld = System.Runtime.InteropServices.GCHandle.Alloc(this._helper_struct, System.Runtime.InteropServices.GCHandleType.Pinned);
					this._addr_of_struct_fld = this._gc_handle_fld.AddrOfPinnedObject();

				}
				System.Runtime.InteropServices.Marshal.StructureToPtr(this._helper_struct, this._addr_of_struct_fld, false);
				return this._addr_of_struct_fld;
			}
			/// <summary>
			/// Copies the public fields into the helper and returns the helper for a native call,
			/// so a value set on the wrapper, such as dwSize, reaches the native side.
			/// </summary>
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), 
			com.ms.vjsharp.cor.JavaFlags(32769)]
			public virtual object getUrtStruct()
			{
				PROCESSENTRY32.PROCESSENTRY32Helper helper;
				if ((this._status_field != 0))
				{
					helper = this._helper_struct;
				}
				else
				{
					this._status_field = 1;
					this._helper_struct.cntThreads = this.cntThreads;
					this._helper_struct.cntUsage = this.cntUsage;
					this._helper_struct.dwFlags = this.dwFlags;
					this._helper_struct.dwSize = this.dwSize;
					this._helper_struct.pcPriClassBase = this.pcPriClassBase;
					this._helper_struct.szExeFile = this.szExeFile;
					this._helper_struct.th32DefaultHeapID = this.th32DefaultHeapID;
					this._helper_struct.th32ModuleID = this.th32ModuleID;
					this._helper_struct.th32ParentProcessID = this.th32ParentProcessID;
					this._helper_struct.th32ProcessID = this.th32ProcessID;
					helper = this._helper_struct;
					this._status_field = 0;
				}

				return helper;
			}

			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), 
			com.ms.vjsharp.cor.JavaFlags(32772)]
			public virtual void initStructHelper(object _struct_helper)
			{
				this._helper_struct = (PROCESSENTRY32.PROCESSENTRY32Helper)_struct_helper;
			}
			/// <summary>
			/// Builds a wrapper from either a helper or a native pointer. Null gives null, an
			/// IntPtr is first read into a helper, and the new wrapper's public fields are then
			/// filled from that helper.
			/// </summary>
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), 
			com.ms.vjsharp.cor.JavaFlags(32777)]
			public static object toJavaStruct(object _obj)
			{
				if(_obj == null) 
					return null;
				else
				{
					PROCESSENTRY32.PROCESSENTRY32Helper _tmp = !(_obj is System.IntPtr) ? (PROCESSENTRY32.PROCESSENTRY32Helper)_obj : 
						((PROCESSENTRY32.PROCESSENTRY32Helper)com.ms.vjsharp.@struct.JavaStructMarshalHelper.ptrToStruct(java.lang.Class.FromType(typeof(
						ExternalAppLauncher.PROCESSENTRY32)), (System.IntPtr)_obj));
					ExternalAppLauncher.PROCESSENTRY32 _a = new ExternalAppLauncher.PROCESSENTRY32(null, _tmp);
					_a.copyToJavaStruct(_a._helper_struct);
					return _a;
				}
			}
			#endregion
		}
		#endregion
		/// <summary>
		/// numBytesReturned[0] receives the number of bytes written, so the number of ids is that
		/// value divided by 4.
		/// </summary>
		[DllImport("PSAPI", CharSet=CharSet.Auto), 
		 com.ms.vjsharp.cor.JavaFlags(265)]
		public static extern bool EnumProcesses([In] [Out] int[] processes, int sizeOfArray, [In] [Out] int[] numBytesReturned);
		[DllImport("PSAPI", CharSet=CharSet.Auto), 
		 com.ms.vjsharp.cor.JavaFlags(265)]
		public static extern bool EnumProcessModules(int hProcess, [In] [Out] int[] modules, int sizeOfArray, [In] [Out] int[] numBytesReturned);
		[DllImport("KERNEL32", CharSet=CharSet.Auto), 
		 com.ms.vjsharp.cor.JavaFlags(265)]
		public static extern int CreateToolhelp32Snapshot(int flags, int th32ProcessID);
		/// <summary>
		/// The result is above 32 on success, and getRegisteredApp then reads the program path from
		/// the result buffer.
		/// </summary>
		[DllImport("SHELL32", CharSet=CharSet.Auto, EntryPoint="FindExecutable"), 
		 com.ms.vjsharp.cor.JavaFlags(33034), 
		 System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		private static extern int nativeFindExecutable(String lpFile, String lpDirectory, StringBuilder lpResult);
		[DllImport("PSAPI", CharSet=CharSet.Auto, EntryPoint="GetModuleFileNameEx"), 
		 com.ms.vjsharp.cor.JavaFlags(33034), 
		 System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		private static extern int nativeGetModuleFileNameEx(int hProcess, int hModule, StringBuilder filename, int nSize);
		[DllImport("KERNEL32", CharSet=CharSet.Auto, EntryPoint="Process32First"), 
		 com.ms.vjsharp.cor.JavaFlags(33034), 
		 System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		private static extern bool nativeProcess32First(int hSnapshot, [In] [Out] PROCESSENTRY32.PROCESSENTRY32Helper lppe);
		[DllImport("KERNEL32", CharSet=CharSet.Auto, EntryPoint="Process32Next"), 
		 com.ms.vjsharp.cor.JavaFlags(33034), 
		 System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		private static extern bool nativeProcess32Next(int hSnapshot, [In] [Out] PROCESSENTRY32.PROCESSENTRY32Helper lppe);
		#endregion

		/// <summary>
		/// Created on first use by getSingleton and shared by every launch.
		/// </summary>
		static private ExternalAppLauncher singleton;

		/// <summary>
		/// Sessions that have started and not yet ended; after construction, only synchronized
		/// methods read or change this list.
		/// </summary>
		private SList sessions;

		private ExternalAppLauncher()
		{
			sessions = new SList();
		}
		
		public static String getAppDescription(String appPath)
		{
			return null;
		}

		/// <summary>
		/// Returns a new list of program file names rather than a live view, so launches that start
		/// or end later do not change it.
		/// </summary>
		public static Sequence getOpenSessions() {

			return getSingleton().getOpenAppList();
		}
		
		/// <summary>
		/// Returns the program registered for the file, or null. FindExecutable codes of 32 or less
		/// are errors. As a fallback the program path is taken from the registry
		/// shell\open\command value, without its arguments and placeholders, and any failure in
		/// that chain, such as a missing key, gives null.
		/// </summary>
		public static String getRegisteredApp(String filePathOnDisk)
		{
			String registeredApp = null;
			String directory = File.getDirectory(filePathOnDisk);
			String filename  = File.getName(filePathOnDisk);
			
			// first query the registry for this info
			int SE_ERR_FIRST = 32;
			// 260 is MAX_PATH, the size of the buffer that FindExecutable writes into.
			StringBuffer buf = new StringBuffer(260/*MAX_PATH*/);
			int retCode = FindExecutable(filename, directory, buf);
			// A return of 32 or less leaves registeredApp null and moves on to the registry
			// lookup; a return of 42, for example, takes the buffer text as the program path.
			if (retCode > SE_ERR_FIRST) 
				registeredApp = buf.ToString();

			// see if we found an app to open the file - if not look in the registry...
			if (registeredApp == null) {
				try
				{
					// get the app based on this type of file...
					String extention = File.getExtension(filename);
					RegistryKey cRoot = Registry.CLASSES_ROOT;
					// The extension key's default value names a class key, and that key's
					// shell\open\command default value holds the command line; a missing key or
					// value ends in the catch.
					RegistryKey extKey = cRoot.getSubKey(extention);
					String defKey = (String)extKey.getValue(null);
					RegistryKey defKeyHandle = Registry.CLASSES_ROOT.getSubKey(defKey);
					RegistryKey defOpenKeyHandle = defKeyHandle.getSubKey("shell\\open\\command");
					registeredApp = getCommandProgram((String)defOpenKeyHandle.getValue(null));
				} catch (System.Exception) {
					return null;
				}
			}
			return registeredApp;
		}

		/// <summary>
		/// Takes the program path out of a command line. A quoted start gives the text up to the
		/// closing quote. Otherwise, each prefix that ends just before a space is tried as an
		/// existing file, so an unquoted path that contains spaces still resolves: C:\Program
		/// Files\App\app.exe %1 gives C:\Program Files\App\app.exe when that file exists. A null
		/// command throws, and getRegisteredApp's catch turns that into null.
		/// </summary>
		private static String getCommandProgram(String command)
		{
			String trimmedCommand = command.Trim();
			if (trimmedCommand.StartsWith("\""))
			{
				int end = trimmedCommand.IndexOf('"', 1);
				// end > 1 rejects an empty pair of quotes (end is 1) and a missing closing quote
				// (end is -1), and both give null.
				return (end > 1) ? trimmedCommand.Substring(1, end - 1) : null;
			}
			// The loop stops when IndexOf returns -1, and i > 0 never stops it early because Trim
			// already removed any leading space.
			for (int i = trimmedCommand.IndexOf(' '); i > 0; i = trimmedCommand.IndexOf(' ', i + 1))
			{
				if (System.IO.File.Exists(trimmedCommand.Substring(0, i)))
					return trimmedCommand.Substring(0, i);
			}
			int space = trimmedCommand.IndexOf(' ');
			// The first word is the fallback, so notepad.exe %1 gives notepad.exe; a string with
			// no space is returned whole, and an empty one gives null.
			return (space > 0) ? trimmedCommand.Substring(0, space) : ((trimmedCommand.Length > 0) ? trimmedCommand : null);
		}

		/// <summary>
		/// Looks up the program at once, so a file with no associated program fails here with
		/// GeneralUserException rather than later on the worker thread.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/utils/GeneralUserException;")]
		public static void launchApp(String filePath, com.ms.lang.Delegate callback)
		{
			launchApp(filePath, null, callback, true, true);
		}

		/// <summary>
		/// A null application is not looked up here; run resolves it later and can report a failure
		/// only by printing it.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/utils/GeneralUserException;")]
		public static void launchApp(String filePath, String application, com.ms.lang.Delegate callback)
		{
			launchApp(filePath, application, callback, true, false);
		}

		/// <summary>
		/// lookForApp matters only when application is null. The thread is created here but started
		/// by beginSession only after the session is recorded, so run can find its SessionInfo.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/utils/GeneralUserException;")]
		public static void launchApp(String filePath, String application, com.ms.lang.Delegate callback, bool includeInOpenAppList, bool lookForApp)
		{
			if (application == null && lookForApp)
			{
				application = getRegisteredApp(filePath);
				
				if (application == null)
					throw new GeneralUserException(LString.getLocalizedString("CLIENT_NO_APPLICATIO_IS_0", File.getName(filePath)));
			}

			ExternalAppLauncher singleton = getSingleton();			
			Thread thread = new Thread(singleton);
			singleton.beginSession(new SessionInfo(thread, callback, filePath, application, includeInOpenAppList));
		}

		/// <summary>
		/// Creates the shared instance on first use and returns the same instance on later calls.
		/// </summary>
		private static ExternalAppLauncher getSingleton()
		{
			if (singleton == null)
				singleton = new ExternalAppLauncher();
				
			return singleton;
		}
		
		/// <summary>
		/// Body of one launch. It starts the program and then retries opening the file every 2
		/// seconds until an open succeeds. If the file opened only after at least one wait, the
		/// launch counts as finished; if it opened on the first try, run waits instead for the
		/// process to exit. endSession runs in finally in every case.
		/// </summary>
		public virtual void run()
		{
			SessionInfo info = getSession(Thread.currentThread());

			bool keepGoing = true;

			try {

				SHELLEXECUTEINFO executeInfo = new SHELLEXECUTEINFO();

				// With no program known, run resolves one for the session record but passes the
				// file itself to ShellExecuteEx, so the shell chooses the program; otherwise the
				// known program runs with the file as its argument.
				if (info.appName == null)
				{
					String application = getRegisteredApp(info.filePath);

					if (application == null)
						throw new GeneralUserException(LString.getLocalizedString("CLIENT_NO_APPLICATIO_IS_0", File.getName(info.filePath)));

					info.appName = application;

					executeInfo.lpFile = info.filePath;
				}
				else
				{
					executeInfo.lpFile = info.appName;
					// For C:\docs\a b.txt the parameters become a space followed by "C:\docs\a
					// b.txt", so a path with spaces stays one argument.
					executeInfo.lpParameters = " \"" + info.filePath + "\"";
				}

				executeInfo.nShow = 1;//SW_SHOWNORMAL = 1;
				executeInfo.fMask = 320;// SEE_MASK_FLAG_DDEWAIT = 256 | SEE_MASK_NOCLOSEPROCESS = 64;
			
				// If ShellExecuteEx fails, nothing is awaited, and finally still ends the session.
				if (	Shell32.ShellExecuteEx(executeInfo)) {

					bool fileAvailable = false;
					bool didFileExistAfterWait = false;
					int sleepCount = 0;
					// fileAvailable and keepGoing always change together, so the loop ends exactly
					// when an open succeeds; any exception other than WinIOException leaves the
					// loop and reaches the outer catch.
					while (!fileAvailable && keepGoing) {

						sleepCount++;

						try {

							int attribs = File.getAttributes(info.filePath);

							// Bit 1 is the read-only attribute, so a read-only file is tried for
							// reading only and any other file for reading and writing.
							int access = (((attribs & 1/*System.IO.FileAttributes.ReadOnly*/) == 1/*System.IO.FileAttributes.ReadOnly*/)) ?
									FileAccess.READ : FileAccess.READ_WRITE;

							File file = new File(info.filePath, FileMode.OPEN, access);
							file.close();
							fileAvailable = true;
							keepGoing = false;
							// sleepCount is 1 on the first attempt, so a value above 1 means at
							// least one 2-second wait took place.
							if (sleepCount > 1) {
								didFileExistAfterWait = true;
							}
						}
						catch(WinIOException ex)
						{
							fileAvailable = false;
							keepGoing = true;
							Thread.sleep(2000);
						}
					}
					
					// the hProcess will not be here for OCX apps - so we are forced to search :(
					if (!didFileExistAfterWait) {
						// hProcess can be filled in because fMask includes
						// SEE_MASK_NOCLOSEPROCESS; when it is 0, the process is searched for by
						// appName.
						int hProcess = executeInfo.hProcess;
						if (hProcess == 0) {
							int processId = this.locateProcessByName(info.appName);
							// -1 means no matching process, and then no handle is opened and
							// nothing is awaited.
							if (processId != -1)
								hProcess = Kernel32.OpenProcess(1049600, false, processId);
						}
					
					
						if (hProcess != 0) {
					
							// The exit code starts as STILL_ACTIVE, so the loop polls every 2
							// seconds until GetExitCodeProcess reports some other value.
							int[] lpExitCode = new int[1];
							lpExitCode[0] = 0x00000103/*STILL_ACTIVE*/;
							bool gotExitCode = Kernel32.GetExitCodeProcess(hProcess, lpExitCode);
						
							while (lpExitCode[0] == 0x00000103/*STILL_ACTIVE*/)
							{
								gotExitCode = Kernel32.GetExitCodeProcess(hProcess, lpExitCode);
								if (lpExitCode[0] == 0x00000103/*STILL_ACTIVE*/)
									Thread.sleep(2000);
							}
						
							// Closes the handle, whether it came from ShellExecuteEx or from
							// OpenProcess.
							Kernel32.CloseHandle(hProcess);
						}
					} // if (!didFileExistAfterWait) {

				}
			}
			catch(System.Exception e) {
				// Errors, including a program that cannot be found at this stage, are only
				// printed; the caller learns that the launch ended only through the callback.
				ThrowableWrapper.wrapThrowable(e).printStackTrace();
			}
			finally {
				// HACK: This should never be null
				if (info != null)
					endSession(info);
			}
		}

		/// <summary>
		/// Adds the session before starting the thread, and because both methods are synchronized,
		/// the new thread's getSession waits until this method returns.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		private void beginSession(SessionInfo info)
		{
			sessions.add(info);
			info.thread.start();
		}

		/// <summary>
		/// Removes the session and then calls the delegate with the file path as its only argument,
		/// while still holding the lock, so other session calls wait for the callback; exceptions
		/// are printed and not rethrown.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		private void endSession(SessionInfo info)
		{
			try {

				sessions.remove(info);

				if (info.callback != null)
				{
					info.callback.dynamicInvoke(new object[] { info.filePath });
				}
			}
			catch(System.Exception e) {
				ThrowableWrapper.wrapThrowable(e).printStackTrace();
			}
		}

		/// <summary>
		/// Collects the file-name part of each flagged session's program path; a name appears more
		/// than once when one program has several files open.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		private Sequence getOpenAppList()
		{
			SList list = new SList();

			ForwardIterator iterator = sessions.start();
			while (!iterator.atEnd())
			{
				SessionInfo info = (SessionInfo)iterator.get();
				if (info.includeInOpenAppList)
					list.add(File.getName(info.appName));

				iterator.advance();
			}
			return list;
		}

		/// <summary>
		/// Linear search by thread equality; returns null when no session matches, for example when
		/// a thread runs this instance without going through beginSession.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		private SessionInfo getSession(Thread thread)
		{
			ForwardIterator iterator = sessions.start();
			while (!iterator.atEnd())
			{
				SessionInfo info = (SessionInfo)iterator.get();
				if (thread.Equals(info.thread))
					return info;

				iterator.advance();
			}
			return null;
		}

		/// <summary>
		/// Returns the id of a process whose executable matches appFilename, ignoring case, or -1.
		/// On NT and later it compares the first module path of each process from EnumProcesses;
		/// otherwise it compares the szExeFile of each entry in a Toolhelp snapshot. The first
		/// match is returned.
		/// </summary>
		private int locateProcessByName(String appFilename)
{
			String compString = StringImpl.toLowerCase(appFilename);

			if (OSAdapter.getSingleton().windowsNTOrLater())
			{
				// Room for 1024 ids, so the byte size passed is 1024 * 4 because each id takes 4
				// bytes.
				int[] lpidProcess = new int[1024];
				int[] lpcbNeeded = new int[1];
				int[] lpidModule = new int[1024];
				int[] lpcbNeededForP = new int[1];
				if (EnumProcesses(lpidProcess, 1024 * 4, lpcbNeeded))
				{
					// For example, 480 bytes returned means 120 process ids.
					int count = lpcbNeeded[0] / 4;
					for (int p=0; p < count; ++p)
					{
						int proccessEntry = Kernel32.OpenProcess(1040, false, lpidProcess[p]);
						// Processes that cannot be opened give 0 and are skipped.
						if (proccessEntry > 0)
						{
							if (EnumProcessModules(proccessEntry, lpidModule, 1024 * 4, lpcbNeededForP))
							{
								int countP = lpcbNeededForP[0] / 4;
								if (countP > 0)
								{
									StringBuffer filename = new StringBuffer(260 /*(MAX_PATH)*/);
									// The first module is the process executable, so its full path
									// is what gets compared with the application path.
									if (GetModuleFileNameEx(proccessEntry, lpidModule[0], filename, 260 /*(MAX_PATH)*/) != 0)
									{
										if (StringImpl.compareTo(compString, StringImpl.toLowerCase(filename.ToString())) == 0)
										{
											// The handle is closed on the match path here and on
											// the no-match path below.
											Kernel32.CloseHandle(proccessEntry);
											return lpidProcess[p];
										}
									}
								}
							}
							Kernel32.CloseHandle(proccessEntry);
						}
					}
				}
			}
			else
			{
				PROCESSENTRY32 pe32 = new PROCESSENTRY32(this);

				// dwSize must hold the entry size before each Toolhelp call, so the size is
				// measured once and assigned again before every call.
				int entrySize32 = DllLib.sizeOf(pe32);

				int hProcessSnap = CreateToolhelp32Snapshot(TH32CS_SNAPPROCESS, 0);

				if (hProcessSnap == /*INVALID_HANDLE_VALUE*/ -1)
					return -1;

				pe32.dwSize = entrySize32;

				bool found = Process32First(hProcessSnap, pe32);

				while (found) 
				{
					// The trimmed szExeFile text is compared, ignoring case, with the lowercased
					// application name.
					String child = StringImpl.toString(StringImpl.trim(StringImpl.createString(pe32.szExeFile)));
					if (StringImpl.equalsIgnoreCase(compString, child))
					{
						return pe32.th32ProcessID;
					}
					pe32.dwSize = entrySize32;
					found = Process32Next(hProcessSnap, pe32);
				}
			}

			return -1;
		}

		// Custom Marshallers for non public data..
		[System.Diagnostics.DebuggerHidden]
		[com.ms.vjsharp.cor.PInvokeHelperNameAttribute("FindExecutable<PInvokeHelper>SHELL32")]
		[com.ms.vjsharp.cor.JavaFlags(265)]
		public static int FindExecutable(String lpFile, String lpDirectory, StringBuffer lpResult)
		{
			// Adapts the StringBuffer argument with JavaStructMarshalHelper and returns the native
			// result unchanged.
			int tempRet = nativeFindExecutable(lpFile, lpDirectory,
                com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemStringBuilder(lpResult));
			return tempRet;
		}
		[System.Diagnostics.DebuggerHidden]
		[com.ms.vjsharp.cor.PInvokeHelperNameAttribute("GetModuleFileNameEx<PInvokeHelper>PSAPI")]
		[com.ms.vjsharp.cor.JavaFlags(265)]
		public static int GetModuleFileNameEx(int hProcess, int hModule, StringBuffer filename, int nSize)
		{
			// Same adaptation as FindExecutable; a return of 0 means no name, and
			// locateProcessByName then skips the process.
			int tempRet = nativeGetModuleFileNameEx(hProcess, hModule,
                com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemStringBuilder(filename), nSize);
			return tempRet;
		}
		[System.Diagnostics.DebuggerHidden]
		[com.ms.vjsharp.cor.PInvokeHelperNameAttribute("Process32First<PInvokeHelper>KERNEL32")]
		[com.ms.vjsharp.cor.JavaFlags(265)]
		public static bool Process32First(int hSnapshot, PROCESSENTRY32 lppe)
		{
			// getUrtStruct moves the public fields into the helper, native code fills it, and
			// copyToJavaStruct brings the results back into the wrapper; a null entry is passed
			// through as null.
			PROCESSENTRY32.PROCESSENTRY32Helper tempStruct;
			if(lppe == null) 
				tempStruct = null;
			else
				tempStruct = 
					(PROCESSENTRY32.PROCESSENTRY32Helper)lppe.getUrtStruct();
			bool tempRet = nativeProcess32First(hSnapshot, tempStruct);
			if(lppe != null) 
				lppe.copyToJavaStruct(tempStruct);
			return tempRet;
		}
		[System.Diagnostics.DebuggerHidden]
		[com.ms.vjsharp.cor.PInvokeHelperNameAttribute("Process32Next<PInvokeHelper>KERNEL32")]
		[com.ms.vjsharp.cor.JavaFlags(265)]
		public static bool Process32Next(int hSnapshot, PROCESSENTRY32 lppe)
		{
			// Same copy in, call and copy out as Process32First, so the wrapper's fields show the
			// next entry after each call.
			PROCESSENTRY32.PROCESSENTRY32Helper tempStruct;
			if(lppe == null) 
				tempStruct = null;
			else
				tempStruct = 
					(PROCESSENTRY32.PROCESSENTRY32Helper)lppe.getUrtStruct();
			bool tempRet = nativeProcess32Next(hSnapshot, tempStruct);
			if(lppe != null) 
				lppe.copyToJavaStruct(tempStruct);
			return tempRet;
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), 
		 com.ms.vjsharp.cor.JavaFlags(4227077)]
		public virtual object MemberwiseClone()
		{
			// The result of ObjectImpl.clone is discarded, and the copy comes from
			// base.MemberwiseClone.
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override String ToString()
		{
			// Formats the instance through ObjectImpl.jloToString instead of the default ToString.
			return ObjectImpl.jloToString(this);
		}
	};
}
