using cor = com.ms.vjsharp.cor;   // for embedded Java VJ# annotations
using jcore = com.ms.vjsharp.lang;
using java.lang;
using java.io;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace com.renvonix.utils
{
	
	public class SystemActivityHook : IAutoSingleton
	{
		//---- static

		private static SystemActivityHook singleton = null;

		//---- methods 

		/// <summary>
		///  We shouldn't have to mark these parms and return as "marshalled" because our API takes 
		///  int for all of these
		/// </summary>
		[ DllImport( "msjava", EntryPoint = "call", CharSet = CharSet.Ansi ) ]
		[cor.JavaFlags(266)]
		private static extern int call(int functionAddress);

		//---- constructor : note that we don't unload the DLL to improve performance

		private SystemActivityHook() : base() {

			// register ourself as an auto singleton

			ApplicationContext.getSingleton().registerAutoSingleton(this);


			try {

				// obtain the DLL

				System.String dllPath = ApplicationContext.getHomeDirectoryPath()

					+ java.io.File.separator + "Program";

				this.dllFile = new java.io.File(dllPath, "SystemActivityHook.dll");

				// Each step of loading the helper is checked and fails with a message naming the
				// file, so the initialization advice shows where it broke.
				if (!this.dllFile.exists())

					throw new Exception("file " + this.dllFile + " does not exist");

				// Load the DLL

				int h = com.ms.win32.Kernel32.LoadLibrary(this.dllFile.getAbsolutePath());

				if (h == 0) 

					throw new Exception("LoadLibrary failed for file " + this.dllFile);

				// Get the functions we need from the DLL

				this.getLastInputTimeAddress = com.ms.win32.Kernel32.GetProcAddress(
				
					h, "GetLastInputTime");

				if (this.getLastInputTimeAddress == 0) 

					throw new Exception("GetProcAddress (GetLastInputTime) failed for file "

					+ this.dllFile);

				this.terminateAddress = com.ms.win32.Kernel32.GetProcAddress(h, "Terminate");

				if (this.terminateAddress == 0) 

					throw new Exception("GetProcAddress (Terminate) failed for file "

					+ this.dllFile);

			} catch (System.Exception e) {
    			Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);

				// A null dllFile turns every later query into one that returns 0, and Terminate is
				// skipped.
				this.dllFile = null;    // will cause all access to be no-ops

				ApplicationContext.advise("SystemActivityHook initialization failed, "

					+ t.getMessage());

			}

		}

		[ MethodImpl(MethodImplOptions.Synchronized) ]

		public static  int getLastInputTime() {
			// Takes a class-level lock so that the singleton is created once and all native
			// queries are serialized.
			System.Object _Monitor = SystemActivityHook.nr;   // locate the monitor object 
			System.Threading.Monitor.Enter(_Monitor);
			try {
				if (singleton == null) singleton = new SystemActivityHook();
				return singleton.queryLastInputTime();

			}
			finally {
				System.Threading.Monitor.Exit(_Monitor);
			}
		}

		public virtual void selfDestruct() {
			Throwable t = null;
			System.Object _Monitor = Class.FromType(typeof(SystemActivityHook));   // locate the monitor object 
			System.Threading.Monitor.Enter(_Monitor);
			try {
				try {

					// Terminate is called only if initialization succeeded. Errors are swallowed
					// and the singleton is cleared anyway, so the next query builds a fresh hook.
					if (singleton.dllFile != null)

						call(singleton.terminateAddress);

				} catch (System.Exception e) {
    				t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);

				}	

				singleton = null;

			}
			finally {
				System.Threading.Monitor.Exit(_Monitor);
			}
		}

		[cor.JavaFlags(32778)]

		private static java.lang.Class nr = java.lang.Class.FromType(typeof(SystemActivityHook));

		private java.io.File dllFile = null;

		private int getLastInputTimeAddress;

		private int terminateAddress;

		private bool reportedException = false;

		private  int queryLastInputTime() {
			System.Int32 ret = 0;
			try {

				if (this.dllFile != null) {

					int r = call(this.getLastInputTimeAddress);

					// A negative result from the native helper is treated as an error.
					if (r < 0) throw new Exception("SystemActivityHook.queryLastInputTime: error = " + r);

					return r;

				}

			} catch (System.Exception e) {
    			Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);

				// A failure is reported once only, so repeated polling does not flood the report.
				// Later failures quietly return 0.
				if (!this.reportedException) {

					this.reportedException = true;

					ApplicationContext.report(t, false, false);

				}

			}

			// 0 is returned both when the helper is unavailable and when the query fails.
			ret = 0;
			return ret;
		}

		[cor.JavaFlags(4227077)]

		public virtual System.Object MemberwiseClone() {
			jcore.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[cor.JavaFlags(4227073)]

		public override System.String ToString() {
			return jcore.ObjectImpl.jloToString(this);
		}

	}// end of class

}   // end of namespace
