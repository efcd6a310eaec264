/*
 * Hands out uniquely named scratch files in the Windows temporary directory and keeps track of the
 * ones this process creates. A name is built from the temporary directory, "ad_", the process id,
 * "_", a counter and an extension. getTemporaryFileName probes the disk until it finds a name that
 * is not present yet. newTemporaryFile then creates that file empty and passes it to the nested
 * factory. The factory holds a weak reference to each file, keyed by identity hash, and an open
 * ".lck" file named after the process id; its selfDestruct finalizes the living files and deletes
 * that lock file. The two filters pick out lock files and default-extension temporary files by
 * name.
 */
using System;
using com.ms.win32;
namespace com.renvonix.utils
{
	
	public partial class TemporaryFile:java.io.File
	{
		/// <summary>
		/// Counter appended to every generated name, shared by all callers and changed only under
		/// the class lock. It is never reset, so each call resumes probing from the last number it
		/// reached.
		/// </summary>
		private static int fileNumber;
		public static System.String processID;
		/// <summary>
		/// Opened by the factory constructor; it stays null until a factory exists or if opening
		/// failed.
		/// </summary>
		public static java.io.FileOutputStream lockFile;
		public const int MAX_PATH = 260;
		public const System.String FILE_PREFIX = "ad_";
		public const System.String UNDERSCORE = "_";
		public const System.String EXTENSION = ".tmp";
		public const System.String LCK_EXTENSION = ".lck";
		public const System.String EMPTY_STRING = "";
		public const System.String DOT = ".";

		private TemporaryFile(System.String path):base(path)
		{
		}
		
		/// <summary>
		/// This process's id as text, taken once; temporary file names carry it so that files of
		/// dead processes can be told apart.
		/// </summary>
		private static System.String getProcessID()
		{
			if (processID == null)
			{
				processID = System.Diagnostics.Process.GetCurrentProcess().Id.ToString();
			}
			return processID;
		}

		/// <summary>
		/// Takes the text between the first and the last underscore, so "ad_4120_3.tmp" gives
		/// "4120". A name with one underscore or none gives "", because i then lies past j.
		/// </summary>
		private static System.String getPIDFromFileName(System.String fileName)
		{
			int i;
            int j;
            System.String result;
            i = fileName.IndexOf("_") + 1;
            j = fileName.LastIndexOf("_");

            if (i > j)
            {
                result = "";
            }
            else
            {
                result = fileName.Substring(i, (j) - (i));
            }
            
            return result;
        }
		/// <summary>
		/// Takes the text from after the first underscore up to the last dot, so "ad_4120.lck"
		/// gives "4120".
		/// </summary>
		private static System.String getPIDFromLCKFile(System.String fileName)
		{
			int i;
			int j;
			System.String result;
			i = fileName.IndexOf("_") + 1;
			j = fileName.LastIndexOf(".");
			result = fileName.Substring(i, (j) - (i));
			return result;
		}
		public static System.String getTemporaryDirectoryPath()
		{
			java.lang.StringBuffer lpBuffer = new java.lang.StringBuffer();
			lpBuffer.setLength(MAX_PATH);
			// GetTempPath returns 0 on failure, which is turned into an exception carrying the
			// Win32 error code. The path it writes ends with a backslash, which is why callers
			// append the file prefix directly.
			if (Kernel32.GetTempPath(lpBuffer.length(), lpBuffer) == 0)
			{
				throw new java.lang.RuntimeException("Could not get temporary directory path, error = " + Kernel32.GetLastError());
			}
			return lpBuffer.ToString();
		}
		public static System.String getTemporaryFileName()
		{
			lock (typeof (TemporaryFile))
			{
				return getTemporaryFileName(null);
			}
		}
		/// <summary>
		/// With process id 4120, counter 0 and no extension, this tries "...\ad_4120_0.tmp". If
		/// that exists, the counter becomes 1 and "...\ad_4120_1.tmp" is tried, and so on. A
		/// non-null extension must carry its own dot.
		/// </summary>
		public static System.String getTemporaryFileName(System.String extension)
		{
			lock (typeof (TemporaryFile))
			{
				System.String path;
				System.String baseFileName;
                java.io.File ioFile;
                path = getTemporaryDirectoryPath() + FILE_PREFIX + getProcessID() + "_";
                baseFileName = path;
                ioFile = null;
                while (true)
                {
                    path = path + fileNumber;
                    if (extension == null)
                    {
                        path = path + EXTENSION;
                    }
                    else
                    {
                        path = path + extension;
                    }
                    ioFile = new java.io.File(path);
                    // Only existence is checked and nothing is created here, so two calls with no
                    // file created in between return the same name.
                    if (!ioFile.exists())
                    {
                        return path;
                    }
                    fileNumber++;
                    // Resets to the prefix so the next counter value replaces the old one instead
                    // of being appended after it.
                    path = baseFileName;
                }
            }
		}
		public static TemporaryFile newTemporaryFile()
		{
			lock (typeof (TemporaryFile))
			{
				return TemporaryFile.newTemporaryFile(null);
			}
		}
        public static TemporaryFile newTemporaryFile(System.String extension)
		{
			lock (typeof (TemporaryFile))
			{
				System.String path;
				
				path = getTemporaryFileName(extension);
				try
				{
					// Creating the file empty puts the name on disk at once, so the next probe
					// sees it as taken and moves the counter on.
					new java.io.FileOutputStream(path).close();
				}
                catch (System.Exception)
                {
				}
				return TemporaryFileFactory.newTemporaryFile(path);
			}
		}

		/// <summary>
		/// Tracks the TemporaryFile objects of this process through weak references keyed by
		/// identity hash, and owns the process's lock file.
		/// </summary>
		private class TemporaryFileFactory:IAutoSingleton
		{
            private static TemporaryFile.TemporaryFileFactory singleton;
            private readonly com.fenvovio.jgl.HashMap temporaryFileMap;
            public TemporaryFileFactory()
            {
                temporaryFileMap = new com.fenvovio.jgl.HashMap();
                // Registration with ApplicationContext happens before the lock file is opened, so
                // a failure while opening that file does not undo it.
                ApplicationContext.getSingleton().registerAutoSingleton(this);
                try
                {
                    // This process's lock file, held open while the factory lives; selfDestruct
                    // closes and removes it.
                    TemporaryFile.lockFile = new java.io.FileOutputStream(TemporaryFile.getTemporaryDirectoryPath() + FILE_PREFIX
                            + TemporaryFile.getProcessID() + LCK_EXTENSION);
                }
                catch (java.io.IOException)
                {
                }
            }
            public virtual void selfDestruct()
            {
                lock (this)
                {
                    // Enumerates a clone of the map rather than the live one, so entries removed
                    // from the live map during the loop, as reportFinalization does, do not
                    // disturb the enumeration.
                    com.fenvovio.jgl.HashMap temporaryFileMapCopy = (com.fenvovio.jgl.HashMap)temporaryFileMap.MemberwiseClone();
                    java.util.Enumeration it = temporaryFileMapCopy.elements();
                    while (it.hasMoreElements())
                    {
                        com.ms.vm.WeakReference objRef = (com.ms.vm.WeakReference)it.nextElement();
                        TemporaryFile f = (TemporaryFile)objRef.getReferent();
                        if (f != null)
                        {
                            // Runs Finalize through reflection on each file that has not been
                            // collected yet, instead of waiting for the garbage collector.
                            typeof(TemporaryFile).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(f, null);
                        }
                    }
                    try
                    {
                        // If the factory constructor could not open the lock file, lockFile is
                        // null here.
                        TemporaryFile.lockFile.close();
                        java.io.File lockFile = new java.io.File(TemporaryFile.getTemporaryDirectoryPath() + FILE_PREFIX
                                + TemporaryFile.processID + LCK_EXTENSION);
                        lockFile.delete();
                    }
                    catch (java.io.IOException)
                    {
                    }
                    singleton = null; //A consequence of this is that new temporary files can no longer be registered via the factory
                }
            }
            /// <summary>
            /// Files made before ApplicationContext is initialized get no factory and are returned
            /// untracked.
            /// </summary>
            public static TemporaryFile newTemporaryFile(System.String path)
            {
                lock (typeof (TemporaryFile.TemporaryFileFactory))
                {
                    TemporaryFile temp = new TemporaryFile(path);
                    if (getSingleton() != null)
                    {
                        System.Object rawHashCode;
                        rawHashCode = new java.lang.Integer(java.lang.System.identityHashCode(temp));
                        singleton.temporaryFileMap.put(rawHashCode, new com.ms.vm.WeakReference(temp));
                    }
                    return temp;
                }
            }
            /// <summary>
            /// Drops the entry whose key equals the given hash code; nothing happens when no
            /// factory exists.
            /// </summary>
            public static void reportFinalization(int notifierHashCode)
            {
                lock (typeof (TemporaryFile.TemporaryFileFactory))
                {
                    if (getSingleton() != null)
                    {
                        System.Object rawHashCode;
                        rawHashCode = new java.lang.Integer(notifierHashCode);
                        singleton.temporaryFileMap.remove(rawHashCode);
                    }
                }
            }
            private static TemporaryFile.TemporaryFileFactory getSingleton()
            {
                lock (typeof (TemporaryFile.TemporaryFileFactory))
                {
                    // The factory is built only once ApplicationContext reports it is initialized.
                    // After selfDestruct clears singleton, the next call builds a new factory if
                    // that condition holds.
                    if (singleton == null && ApplicationContext.isClassInitialized())
                    {
                        singleton = new TemporaryFile.TemporaryFileFactory();
                    }
                    return singleton;
                }
            }
        }

        public class LockFileFilter:java.io.FilenameFilter
        {
            public virtual bool accept(java.io.File directoryObject, System.String fileName)
            {
                bool result;
                // Accepts any name ending in ".lck", compared case-sensitively, whatever its
                // prefix.
                if (fileName.EndsWith(LCK_EXTENSION, System.StringComparison.Ordinal))
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
                return result;
            }
            public LockFileFilter()
            {
            }
        }

        public class TemporaryFileFilter:java.io.FilenameFilter
        {
            public virtual bool accept(java.io.File directoryObject, System.String fileName)
            {
                bool result;
                // Requires both the "ad_" prefix and the ".tmp" ending, so temporary files made
                // with a custom extension are not matched.
                if (fileName.EndsWith(EXTENSION, System.StringComparison.Ordinal) && fileName.StartsWith(FILE_PREFIX, System.StringComparison.Ordinal))
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
                return result;
            }
            public TemporaryFileFilter()
            {
            }
        }
	}
}
