/*
 * Unregisters a self-registering DLL: it loads the library, looks up its exported
 * DllUnregisterServer, calls it through a native helper, and frees the library afterwards. main
 * takes the DLL path as its first argument. Each failure is described in an exception that the
 * method's own catch wraps without rethrowing.
 */
using System;
using System.Runtime.InteropServices;

namespace com.renvonix.executive.setup
{
	public class UnregisterServer
	{
		/// <summary>
		/// Receives the entry point address from GetProcAddress and returns the int result that the
		/// switch below inspects.
		/// </summary>
		[DllImport("msjava", EntryPoint="call", CharSet=CharSet.Ansi)]
		private static extern int call(int funcptr);

		public static void UnregisterSvr(string dllPath)
		{
			int library=0;
			try
			{
				string parentDirectory=new java.io.File(dllPath).getParent();
				// Makes the DLL's folder current before loading, so libraries it depends on that
				// sit beside it can be found through the current-directory step of the loader's
				// search.
				com.ms.win32.Kernel32.SetCurrentDirectory(parentDirectory);
				library=com.ms.win32.Kernel32.LoadLibrary(dllPath);
				if (library == 0)
				{
					throw new java.lang.Exception(new java.lang.StringBuffer().append("LoadLibrary failed on ").append(dllPath).append(", error = ").append(com.ms.dll.DllLib.getLastWin32Error()).ToString());
				}
				int procAddress=com.ms.win32.Kernel32.GetProcAddress(library, "DllUnregisterServer");
				if (procAddress == 0)
				{
					throw new java.lang.Exception(new java.lang.StringBuffer().append("GetProcAddress failed on ").append(dllPath).append(", error = ").append(com.ms.dll.DllLib.getLastWin32Error()).ToString());
				}
				int result=UnregisterServer.call(procAddress);
				// S_OK (0) and S_FALSE (1) both count as success. Results equal to
				// SELFREG_E_TYPELIB and SELFREG_E_CLASS get their own messages, and any other
				// value is reported with its number.
				switch (result)
				{
				case 0:
					return;
				case 1:
					return;
				default:
					if (result != -2147220992)
					{
						if (result != -2147220991)
						{
							throw new java.lang.Exception(new java.lang.StringBuffer().append("DllUnregisterServer failed on ").append(dllPath).append(", result = ").append(result).ToString());
						}
						throw new java.lang.Exception(new java.lang.StringBuffer().append("DllUnregisterServer failed on ").append(dllPath).append(", to unregister class.").ToString());
					}
					else
					{
						throw new java.lang.Exception(new java.lang.StringBuffer().append("DllUnregisterServer failed on ").append(dllPath).append(",to unregister type library.").ToString());
					}
				}
			}
			catch (System.Exception ex)
			{
				// Exceptions thrown above end here and are not rethrown, so the method returns
				// normally even after a failure.
				java.lang.Throwable ex2=com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
			}
			finally
			{
				// Runs on every path and frees the library whenever LoadLibrary succeeded.
				if (library != 0)
				{
					com.ms.win32.Kernel32.FreeLibrary(library);
				}
			}
		}

		public static void main(string[] args)
		{
			try
			{
				// With no arguments this index throws, and the catch below absorbs it.
				string dllPath=args[0];
				UnregisterServer.UnregisterSvr(dllPath);
			}
			catch (System.Exception ex)
			{
				java.lang.Throwable ex2=com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
			}
			com.ms.vjsharp.util.Utilities.cleanupAfterMainReturns();
		}

		public UnregisterServer()
		{
		}

		public new virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}

		private const int S_OK=0;

		private const int S_FALSE=1;

		private const int SEVERITY_ERROR=-2147483648;

		private const int FACILITY_ITF=262144;

		private const int SELFREG_E_FIRST=-2147220992;

		private const int SELFREG_E_TYPELIB=-2147220992;

		private const int SELFREG_E_CLASS=-2147220991;
	}
}
