/*
 * Registers and unregisters COM server DLLs during setup, and reads and compares file versions.
 * registerServer loads a DLL, looks up its DllRegisterServer export and invokes it through a raw
 * function-pointer call, turning any result other than S_OK into an exception. unregisterServer
 * reads the program home from the registry, runs the unregistration in a separate wjview process
 * and waits for that process to end. The version helpers read a file's version as four ints,
 * format it as a comma-separated string, parse that string back and compare two quads part by
 * part. Failures in both registration paths surface as RegistrarException.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using com.ms.win32;

namespace com.renvonix.executive.setup
{
    public partial class Registrar
    {
        #region Api imports

        [DllImport("KERNEL32", CharSet = CharSet.Auto)]
        public static extern int WaitForSingleObject(int hHandle, int dwMilliseconds);

        [DllImport("KERNEL32", CharSet = CharSet.Auto)]
        public static extern int GetLastError();

        #endregion

        #region Call invocation

        /// <summary>
        /// Calls the native function at the given address with no arguments and returns its int
        /// result; registerServer uses it to invoke the DllRegisterServer export.
        /// </summary>
        [DllImport("msjava", CharSet = CharSet.Ansi)]
        private static extern int call(int funcptr);

        #endregion

        #region Version support

        /// <summary>
        /// Sequential layout matching the native fixed file info block, so field order and count
        /// must not change if this type is marshaled.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 8, CharSet = CharSet.Unicode)]
        private class VS_FIXEDFILEINFO
        {
            public int dwSignature;
            public int dwStrucVersion;
            public int dwFileVersionMS;
            public int dwFileVersionLS;
            public int dwProductVersionMS;
            public int dwProductVersionLS;
            public int dwFileFlagsMask;
            public int dwFileFlags;
            public int dwFileOS;
            public int dwFileType;
            public int dwFileSubtype;
            public int dwFileDateMS;
            public int dwFileDateLS;
        }

        [DllImport("version.dll")]
        private static extern bool GetFileVersionInfo(string lptstrFilename, int dwHandle, int dwLen, int lpData);

        #endregion

        public class RegistrarException : java.lang.Exception
        {
            public RegistrarException(string message) : base(message) { }
            /// <summary>
            /// Keeps only the wrapped throwable's message text, not the throwable itself as a
            /// cause.
            /// </summary>
            public RegistrarException(java.lang.Throwable exception) : base(exception.getMessage()) { }
        }

        #region Constants

        private const int S_OK = 0;
        private const int S_FALSE = 1;
        private const int SEVERITY_ERROR = -2147483648;
        private const int FACILITY_ITF = 0x40000;
        /// <summary>
        /// The two self-registration codes below are matched in registerServer's switch;
        /// SELFREG_E_TYPELIB has the same value as SELFREG_E_FIRST.
        /// </summary>
        private const int SELFREG_E_FIRST = -2147220992;
        private const int SELFREG_E_TYPELIB = -2147220992;
        private const int SELFREG_E_CLASS = -2147220991;
        public const int NORMAL_PRIORITY_CLASS = 0x00000020;
        public const int STARTF_USESIZE = 0x00000002;
        public const int STARTF_USECOUNTCHARS = 0x00000008;
        public const int INFINITE = -1;

        #endregion

        #region Start me up
				
		[DllImport("KERNEL32", CharSet = CharSet.Auto)]
		public static extern bool CreateProcess(string lpApplicationName, string lpCommandLine, SECURITY_ATTRIBUTES lpProcessAttributes, SECURITY_ATTRIBUTES lpThreadAttributes, bool bInheritHandles, int dwCreationFlags, int lpEnvironment, string lpCurrentDirectory, STARTUPINFO lpStartupInfo, PROCESS_INFORMATION lpProcessInformation);
        
        [DllImport("version", CharSet = CharSet.Auto)]
        private static extern int GetFileVersionInfoSize(string lptstrFilename, [Out, In] int[] lpdwHandle);

		[DllImport("version", CharSet = CharSet.Auto)]
		private static extern bool VerQueryValue( int pBlock, string lpSubBlock, [Out, In] int[] lplpBuffer, [Out, In] int[] puLen );

        /// <summary>
        /// Compares the major, minor, build and private parts in that order and returns at the
        /// first difference, so {1,2,0,0} against {1,10,0,0} gives -1 and equal quads give 0; both
        /// arrays need at least four elements.
        /// </summary>
        public static int compareVersionQuads(int[] leftVersionQuad, int[] rightVersionQuad)
        {
            for(int i = 0; i < 4; i++)
            {
                if(leftVersionQuad[i] > rightVersionQuad[i])
                    return 1;
                else if(leftVersionQuad[i] < rightVersionQuad[i])
                    return -1;
            }

            return 0;
        }

        public static string getFileVersion(string dllPath)
        {
            int[] versionQuad = getFileVersionQuad(dllPath);
            // Joins the four parts with commas, for example 5,0,2,17, which is the format
            // getVersionQuadFromString reads back.
            return new StringBuilder().Append(System.Convert.ToString(versionQuad[0])).Append(',').Append(System.Convert.ToString(versionQuad[1])).Append(',').Append(System.Convert.ToString(versionQuad[2])).Append(',').Append(System.Convert.ToString(versionQuad[3])).ToString();
        }

        /// <summary>
        /// The file version of a DLL or EXE as major, minor, build and private part; all 0 for a
        /// file that carries no version.
        /// </summary>
        public static int[] getFileVersionQuad(string dllPath)
        {
            // Reads the version through the managed FileVersionInfo rather than through the native
            // version imports above.
            System.Diagnostics.FileVersionInfo info = System.Diagnostics.FileVersionInfo.GetVersionInfo(dllPath);
            return new int[] { info.FileMajorPart, info.FileMinorPart, info.FileBuildPart, info.FilePrivatePart };
        }

        public static int[] getVersionQuadFromString(string version)
        {
            int[] quad = new int[4];
            // Expects at least four comma-separated integers; extra tokens are ignored, too few
            // make nextToken throw, and a non-numeric part makes parseInt throw.
            java.util.StringTokenizer tokenizer = new java.util.StringTokenizer(version, ",");
            for (int i = 0; i < quad.Length; i++)
            {
                quad[i] = java.lang.Integer.parseInt(tokenizer.nextToken());
            }            
            return quad;
        }
        
        public static void registerServer(string dllPath)
        {
            int myDLL = 0;
            try
            {
                // Switching to the DLL's folder before loading lets LoadLibrary's
                // current-directory search find libraries placed beside it; the directory is not
                // restored afterwards.
                string _strDLLDirectory = new java.io.File(dllPath).getParent();
                Kernel32.SetCurrentDirectory(_strDLLDirectory);

                myDLL = Kernel32.LoadLibrary(dllPath);

                if (myDLL == 0)
                {
                    throw new java.lang.Exception("LoadLibrary failed on " + dllPath + ", error = " + com.ms.dll.DllLib.getLastWin32Error());
                }
                int proc = Kernel32.GetProcAddress(myDLL, "DllRegisterServer");
                if (proc == 0)
                {
                    throw new java.lang.Exception("GetProcAddress failed on " + dllPath + ", error = " + com.ms.dll.DllLib.getLastWin32Error());
                }
                // DllRegisterServer returns an HRESULT, and only S_OK counts as success, so even
                // S_FALSE falls to the default case and throws.
                int result = call(proc);
                switch (result)
                {
                    case S_OK:
                        break;

                    case SELFREG_E_TYPELIB:
                        throw new java.lang.Exception("DllRegisterServer failed on " + dllPath + ",to register type library.");

                    case SELFREG_E_CLASS:
                        throw new java.lang.Exception("DllRegisterServer failed on " + dllPath + ",to register class.");

                    default:
                        throw new java.lang.Exception("DllRegisterServer failed on " + dllPath + ", result = " + result);
                }


            }
            catch (Exception exception)
            {
                // Every failure in the try block, including the exceptions thrown there on
                // purpose, leaves as a RegistrarException that carries the message text.
                throw new RegistrarException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception));
            }
            finally
            {
                // Runs on success and failure alike, releasing the library only when LoadLibrary
                // returned a handle.
                if (myDLL != 0)
                    Kernel32.FreeLibrary(myDLL);
            }
        }

        
        public static void unregisterServer(String dllPath)
        {
            try
            {
                STARTUPINFO  i = new STARTUPINFO();
                PROCESS_INFORMATION p = new PROCESS_INFORMATION();
                                
                // The home directory comes from the HomeDirectory value under this key; if either
                // is absent, RegistryEntriesNotFoundException is raised and then wrapped below.
                com.ms.wfc.app.RegistryKey mainKey = Executive.RENVONIX_REGISTRY_ROOT_KEY.getSubKey("Software\\Renvonix, Inc.\\Renvonix Design", true);
                if (mainKey == null)
                    throw new RegistryEntriesNotFoundException("Invalid program home registry sub key: " + mainKey);

                String programHome = (String)mainKey.getValue("HomeDirectory");
                if (programHome == null)
                    throw new RegistryEntriesNotFoundException("Invalid program home registry value: " + programHome);

                // The helper library is expected at HomeDirectory\Program\renvonix-setup.dll, and
                // the command line runs its UnregisterServer class on the target path.
                String programRoot = programHome + java.io.File.separator + "Program";
                String setupDllPath = programRoot + java.io.File.separator + "renvonix-setup.dll";
                
                // need to run this in another process because it can hold up our modal setup gui!
                bool result = CreateProcess(null,  "wjview /cp:a \"" + setupDllPath + "\" com.renvonix.executive.setup.UnregisterServer.class \"" + dllPath + "\"" , null, null, false, NORMAL_PRIORITY_CLASS, 0, null, i, p);
                // If the child process cannot be started, the unregistration runs in this process
                // instead.
                if (result == false)  UnregisterServer.UnregisterSvr(dllPath);
                // Blocks with no timeout until the child process exits, so the method returns only
                // after the out-of-process unregistration finishes.
                WaitForSingleObject(p.hProcess, INFINITE);
            }
            catch (Exception exception)
            {
                // Registry and process failures leave as a RegistrarException that carries the
                // message text, the same as in registerServer.
                throw new RegistrarException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception));
            }
        }

        #endregion
    }
}
