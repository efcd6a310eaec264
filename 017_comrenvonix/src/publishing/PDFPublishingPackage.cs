/*
 * Keeps one process-wide instance that owns a PDF conversion context and the libraries that
 * context loads, plus static helpers for error text, localized strings, finding a PDF viewer, and
 * opening and copying PDF files. initializeClass creates the instance, which registers itself with
 * the application context, then builds the conversion context and asks it to initialize the
 * libraries; terminate and selfDestruct undo this in reverse order. The singleton, the context and
 * the library flag are static state shared by every member, and most public static methods
 * serialize on the classLock monitor. getSingleton asserts that initializeClass has already run.
 */
using System;
using System.ComponentModel;

namespace com.renvonix.publishing
{
[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/utils/IAutoSingleton;")]
public sealed class PDFPublishingPackage
    : com.renvonix.utils.IAutoSingleton
{
    /// <summary>
    /// Java class object for this type, used as the monitor that the synchronized static methods
    /// lock explicitly.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    [com.ms.vjsharp.cor.JavaFlags(32778)]
    private static java.lang.Class classLock = java.lang.Class.FromType(typeof(PDFPublishingPackage));

    /// <summary>
    /// Set by initializeClass and cleared by terminate or selfDestruct; isClassInitialized tests
    /// only this field.
    /// </summary>
    static private PDFPublishingPackage singleton = null;

    /// <summary>
    /// Conversion context created alongside the singleton; getPDFConversionContext returns null
    /// once terminate has cleared it.
    /// </summary>
    static private PDFPublishUtilsLib.IRenvonixToPDFConversionContext adToPDFConversionContext;

    /// <summary>
    /// True only after initializeLibraries reported error code zero, so terminateOtherLibraries
    /// skips the terminate call when initialization failed.
    /// </summary>
    static private bool areLibrariesInitialized = false;

    // Both maps are read only; their entries are in no file here, so every key finds none.
    static private com.fenvovio.jgl.HashMap localizedStringsMap = new com.fenvovio.jgl.HashMap();

    static private com.fenvovio.jgl.HashMap errorMessages = new com.fenvovio.jgl.HashMap();

    private PDFPublishingPackage()
    {
        // register class as auto singleton
        com.renvonix.utils.ApplicationContext.getSingleton().registerAutoSingleton(this);
    }

    public void selfDestruct()
    {
        // for the moment there is just one way to clear  the class

        if (singleton != null)
        {
            // Exceptions from terminate are reported instead of rethrown, so they do not leave
            // selfDestruct.
            try
            {
                terminate();
            }
            catch (System.Exception th)
            {
                java.lang.Throwable t, tw;
                // The caught .NET exception is wrapped as a Throwable because the report call
                // takes the Java type.
                t = tw = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(th);
                com.renvonix.utils.ApplicationContext.report(t, false, false);
            }

            // Cleared again here because terminate leaves singleton set if it throws before its
            // last step.
            singleton = null;
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
public static bool isClassInitialized()
    {
        // thread safe
        {
            // Every synchronized static method enters the monitor of classLock, so these calls run one
            // at a time.
            System.Object __lock_obj = PDFPublishingPackage.classLock;
            System.Threading.Monitor.Enter(__lock_obj);
            try
            {
                return !(singleton == null);
            }
            finally
            {
                System.Threading.Monitor.Exit(__lock_obj);
            }
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
public static PDFPublishingPackage getSingleton()
    {
        // thread safe
        {
            System.Object __lock_obj = PDFPublishingPackage.classLock;
            System.Threading.Monitor.Enter(__lock_obj);
            try
            {
                // isClassInitialized re-enters the same monitor, which works because Monitor locks
                // are reentrant for the owning thread; the assert guards against handing out a
                // null singleton before initializeClass.
                com.renvonix.utils.ErrorHandling.assert(isClassInitialized());

                return singleton;
            }
            finally
            {
                System.Threading.Monitor.Exit(__lock_obj);
            }
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
public static void initializeClass()
    {
        // thread safe
        {
            System.Object __lock_obj = PDFPublishingPackage.classLock;
            System.Threading.Monitor.Enter(__lock_obj);
            try
            {
                // Repeated calls do nothing once singleton is set; since singleton is set even
                // when library initialization fails, a second call does not retry it until
                // terminate has run.
                if (!isClassInitialized())
                {
                    singleton = new PDFPublishingPackage();

                    // The context must exist before initializeOtherLibraries, which calls into it.
                    adToPDFConversionContext = new PDFPublishUtilsLib.RenvonixToPDFConversionContextClass();

                    initializeOtherLibraries();
                }

                return;
            }
            finally
            {
                System.Threading.Monitor.Exit(__lock_obj);
            }
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
public static string getStringFromErrorCode(PDFPublishUtilsLib.ADToPDFErrorConstant errorCode)
    {
        // thread safe
        {
            System.Object __lock_obj = PDFPublishingPackage.classLock;
            System.Threading.Monitor.Enter(__lock_obj);
            try
            {
                // The enum is boxed as its integer value because the map is keyed by Integer
                // objects; a code with no entry yields null.
                java.lang.Integer errorInteger = new java.lang.Integer((int)errorCode);

                String errorMessage = null;

                errorMessage = com.ms.vjsharp.lang.__n214b0f1c28eed475ce67c68b.genCastToString(errorMessages.get(errorInteger));

                return errorMessage;
            }
            finally
            {
                System.Threading.Monitor.Exit(__lock_obj);
            }
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
public static void getLocalizedStringsForPDF(com.fenvovio.jgl.Array keys, com.fenvovio.jgl.Array localizedStrings)
    {
        // thread safe
        {
            System.Object __lock_obj = PDFPublishingPackage.classLock;
            System.Threading.Monitor.Enter(__lock_obj);
            try
            {
                com.fenvovio.jgl.HashMapIterator itr = null;

                // Entries are appended to the caller's arrays, which are not cleared first; both
                // arrays grow together, so the n-th string added belongs to the n-th key added.
                itr = localizedStringsMap.begin();

                while (!itr.atEnd())
                {
                    keys.add((java.lang.Integer)itr.key());
                    localizedStrings.add(com.ms.vjsharp.lang.__n214b0f1c28eed475ce67c68b.genCastToString(itr.value()));
                    itr.advance();
                }

                return;
            }
            finally
            {
                System.Threading.Monitor.Exit(__lock_obj);
            }
        }
    }

public static void terminate()
    {
        if (singleton != null)
        {
            // Libraries are shut down before the context is dropped, because
            // terminateOtherLibraries calls through adToPDFConversionContext.
            terminateOtherLibraries();

            if (adToPDFConversionContext != null)
            {
                adToPDFConversionContext = null;
            }

            singleton = null;
        }
    }

    public PDFPublishUtilsLib.IRenvonixToPDFConversionContext getPDFConversionContext()
    {
        PDFPublishUtilsLib.IRenvonixToPDFConversionContext tmpPDFConversionContext = adToPDFConversionContext;

        return tmpPDFConversionContext;
    }

    /// <summary>  Found the registry key value in the Registry
    /// </summary>
    public static string getAcrobatApplicationPath()
    {
        String acrobatApplicationPath = null;

        com.ms.wfc.app.RegistryKey existingKey = null;

        // The full application's install key is checked first and the reader's second; the key's
        // default value is taken as the install folder, and a backslash and the executable name
        // are appended to it.
        existingKey = com.ms.wfc.app.Registry.LOCAL_MACHINE.getSubKey("SOFTWARE\\Adobe\\Adobe Acrobat\\7.0\\InstallPath");

        if (existingKey != null)
        {
            acrobatApplicationPath = new java.lang.StringBuffer().append(existingKey.getValue(null)).append('\\').append("Acrobat.exe").ToString();

            return acrobatApplicationPath;
        }

        existingKey = null;

        existingKey = com.ms.wfc.app.Registry.LOCAL_MACHINE.getSubKey("SOFTWARE\\Adobe\\Acrobat Reader\\7.0\\InstallPath");

        if (existingKey != null)
        {
            acrobatApplicationPath = new java.lang.StringBuffer().append(existingKey.getValue(null)).append('\\').append("AcroRd32.exe").ToString();

            return acrobatApplicationPath;
        }

        // Null means neither key exists; openPDFFile then relies on the shell's file association.
        return null;
    }

    [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
public static int openPDFFile(System.String pdfFilePath)
    {
        // thread safe
        {
            System.Object __lock_obj = PDFPublishingPackage.classLock;
            System.Threading.Monitor.Enter(__lock_obj);
            try
            {
                System.String acrobatApplicationPath = getAcrobatApplicationPath();

                int returnAcrobatExecution = 33;

                // Without a viewer path, the file itself is opened, so the shell picks the program
                // registered for its extension.
                if (acrobatApplicationPath == null)
                {
                    returnAcrobatExecution = com.ms.win32.Shell32.ShellExecute(0, "open", pdfFilePath, null, null, 3);
                }
                else
                {
                    returnAcrobatExecution = com.ms.win32.Shell32.ShellExecute(0, "open", acrobatApplicationPath, pdfFilePath, null, 3);

                    // ShellExecute returns a value of 32 or less on failure, so a failed direct
                    // launch falls back to the file association; the value returned is from the
                    // last call made.
                    if (returnAcrobatExecution <= 32)
                    {
                        returnAcrobatExecution = com.ms.win32.Shell32.ShellExecute(0, "open", pdfFilePath, null, null, 3);
                    }
                }

                return returnAcrobatExecution;
            }
            finally
            {
                System.Threading.Monitor.Exit(__lock_obj);
            }
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
public static void copyPDFFile(System.String sourcePath, System.String destinationPath)
    {
        // thread safe
        {
            System.Object __lock_obj = PDFPublishingPackage.classLock;
            System.Threading.Monitor.Enter(__lock_obj);
            try
            {
                // Null or empty paths make the method return without copying or reporting
                // anything.
                if (sourcePath == null || com.ms.vjsharp.lang.StringImpl.length(sourcePath) <= 0 || sourcePath == "" || destinationPath == null || com.ms.vjsharp.lang.StringImpl.length(destinationPath) <= 0 || destinationPath == "")
                {
                    return;
                }

                com.ms.wfc.io.File.copyOver(sourcePath, destinationPath);

                return;
            }
            finally
            {
                System.Threading.Monitor.Exit(__lock_obj);
            }
        }
    }

    private static void initializeOtherLibraries()
    {
        if (areLibrariesInitialized == false)
        {
            PDFPublishUtilsLib.ADToPDFErrorConstant errorCode = 0;

            errorCode = 0;
            // Error code zero means success; any other code leaves the flag false, so the next
            // initializeClass after terminate tries again.
            adToPDFConversionContext.initializeLibraries(ref errorCode);

            if (errorCode.Equals((PDFPublishUtilsLib.ADToPDFErrorConstant)0))
            {
                areLibrariesInitialized = true;
            }
        }

        return;
    }

    private static void terminateOtherLibraries()
    {
        if (areLibrariesInitialized == true)
        {
            PDFPublishUtilsLib.ADToPDFErrorConstant errorCode = 0;

            errorCode = 0;
            adToPDFConversionContext.terminateLibraries(ref errorCode);

            // The flag is cleared whatever error code terminateLibraries returns.
            areLibrariesInitialized = false;
        }

        return;
    }


	[com.ms.vjsharp.cor.JavaFlags(4227077)]
	[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
	public System.Object MemberwiseClone()
	{
		// The Java-style clone check runs before the shallow copy is made.
		com.ms.vjsharp.lang.ObjectImpl.clone(this);
		return base.MemberwiseClone();
	}


	[com.ms.vjsharp.cor.JavaFlags(4227073)]
	public override System.String ToString()
	{
		// Returns the Java-style string form of the object rather than the .NET default.
		return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
	}
}

} // end namespace com.renvonix.publishing
