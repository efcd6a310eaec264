/*
 * Holds the process-wide ACIS and sheet-metal COM contexts and the single package object that owns
 * them. initializeClass builds the singleton and creates the contexts. It initializes the main
 * context with the home and roaming-profile paths and the version numbers. It then registers the
 * factory and helper classes and forces each to initialize. It does nothing if a singleton already
 * exists. Later code reaches the contexts through getSingleton, which asserts that initialization
 * happened. Shutdown runs through terminate or selfDestruct, which stop the COM host and clear the
 * singleton. getExceptionString turns COM failures into status and message text.
 */
using System;
using com.renvonix.utils;
using java.lang;
using com.fenvovio.jgl;
using ACISUTILSLib;
using com.ms.com;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
using System.ComponentModel;

namespace com.renvonix.acis
{
	[JavaInterfaces("1;com/renvonix/utils/IAutoSingleton;")]
	public sealed class ACISPackage : com.renvonix.utils.Package, IAutoSingleton
	{
		/// <summary>
		/// Created in the constructor; terminate stops it before dropping the singleton.
		/// </summary>
		private ComHost host;
		/// <summary>
		/// Error text keyed by integer codes for values above the threshold in getExceptionString
		/// and by status ident strings for the rest.
		/// </summary>
		private static HashMap errorMessages = new HashMap();
		private static ACISPackage singleton;
		/// <summary>
		/// Static, so getContext returns the same context from any package object; initializeClass
		/// and the host's initializeRootObject both assign it.
		/// </summary>
		private static IACISContext context;
		private static SMACISCONTEXTSERVERLib.ISMACISContext sheetMetalContext;
		
		private ACISPackage()
		{
			host = new ACISComHost(this);
			ApplicationContext.getSingleton().registerAutoSingleton(this);
		}
		
		public void selfDestruct()
		{
			// A second call finds the singleton cleared and does nothing. Any exception from
			// terminate is wrapped and reported instead of thrown, and the singleton is cleared
			// either way.
			if (singleton != null)
			{
				try
				{
					com.renvonix.acis.ACISPackage.terminate();
				}
				catch (System.Exception throwable)
				{
					Throwable wrapped = ThrowableWrapper.wrapThrowable(throwable);
					ApplicationContext.report(wrapped, false, false);
				}
				singleton = null;
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public static com.renvonix.acis.ACISPackage getSingleton()
		{
			lock (typeof(com.renvonix.acis.ACISPackage))
			{
				// The singleton is the only initialization marker, so callers must run
				// initializeClass first.
				ErrorHandling.assert(com.renvonix.acis.ACISPackage.isClassInitialized());
				return singleton;
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public static void terminateContext()
		{
			lock (typeof(com.renvonix.acis.ACISPackage))
			{
				java.lang.System.@out.println(">>>------ ACISPackage.terminateContext() -----<<<");
				// Terminates the main context only and leaves the singleton and host in place;
				// requires the singleton to exist.
				singleton.getContext().terminate();
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public static void initializeClass()
		{
			lock (typeof(com.renvonix.acis.ACISPackage))
			{
				// Repeat calls find the singleton set and leave the existing contexts alone.
				if (!(com.renvonix.acis.ACISPackage.isClassInitialized()))
				{
					// Assigned first; the constructor creates the COM host and registers the
					// package before any context exists.
					singleton = new ACISPackage();
					context = new ACISContextClass();
					sheetMetalContext = new SMACISCONTEXTSERVERLib.SMACISContextClass();
					com.renvonix.utils.ProductVersion productVersion = new com.renvonix.utils.ProductVersion();
					context.initialize(com.renvonix.utils.ApplicationContext.getHomeDirectoryPath(), com.renvonix.utils.ApplicationContext.getRoamingProfileProductDataPath(), productVersion.getMajorVersion(), productVersion.getMinorVersion(), productVersion.getSchemaVersion(), productVersion.getBuildNumber());
					// Each listed class is added as a package member, and then each is forced to
					// initialize in the same order.
					singleton.addMember(Class.FromType(typeof(com.renvonix.acis.ACISEdgeFactory)));
					singleton.addMember(Class.FromType(typeof(com.renvonix.acis.ACISWireFactory)));
					singleton.addMember(Class.FromType(typeof(com.renvonix.acis.ACISFaceFactory)));
					singleton.addMember(Class.FromType(typeof(com.renvonix.acis.ACISSolidBodyFactory)));
					singleton.addMember(Class.FromType(typeof(com.renvonix.acis.ACISPartAdapterFactory)));
					singleton.addMember(Class.FromType(typeof(com.renvonix.acis.ACISHelper)));
					singleton.addMember(Class.FromType(typeof(com.renvonix.acis.ACISEntityListFactory)));
					singleton.addMember(Class.FromType(typeof(com.renvonix.acis.ACISSheetMetalHelper)));
					singleton.addMember(Class.FromType(typeof(com.renvonix.acis.HLMProjectedEdgeFactory)));
					singleton.addMember(Class.FromType(typeof(com.renvonix.acis.HLMProjectedSegmentFactory)));
					singleton.addMember(Class.FromType(typeof(com.renvonix.acis.ProjectedVertexFactory)));
					ACISEdgeFactory.forceClassInitialization();
					ACISWireFactory.forceClassInitialization();
					ACISFaceFactory.forceClassInitialization();
					ACISSolidBodyFactory.forceClassInitialization();
					ACISPartAdapterFactory.forceClassInitialization();
					ACISHelper.forceClassInitialization();
					ACISEntityListFactory.forceClassInitialization();
					ACISSheetMetalHelper.forceClassInitialization();
					HLMProjectedEdgeFactory.forceClassInitialization();
					HLMProjectedSegmentFactory.forceClassInitialization();
					ProjectedVertexFactory.forceClassInitialization();
				}
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public static bool isClassInitialized()
		{
			lock (typeof(com.renvonix.acis.ACISPackage))
			{
				return (singleton != null);
			}
		}
		
		public static void terminate()
		{
			// A no-op when no singleton exists. Afterwards isClassInitialized reports false until
			// initializeClass runs again and builds fresh contexts.
			if (singleton != null)
			{
				singleton.host.terminate();
				singleton = null;
			}
		}
		
		public IACISContext getContext()
		{
			return com.renvonix.acis.ACISPackage.context;
		}
		
		public SMACISCONTEXTSERVERLib.ISMACISContext getSheetMetalContext()
		{
			return com.renvonix.acis.ACISPackage.sheetMetalContext;
		}
		
		public System.String getExceptionString(System.Exception exception)
		{
			System.String exceptionString;
			// Only COM exceptions get code-based lookup; any other exception falls back to its
			// Message.
			if (exception is System.Runtime.InteropServices.COMException)
			{
				int errorCode = ((System.Runtime.InteropServices.COMException) exception).ErrorCode;
				// Codes above this constant are looked up directly as integers, with fixed
				// unknown-error text when absent. Codes at or below it are resolved to a status
				// ident through the context and looked up by that ident. If the ident has no
				// entry, the context's own message is used, marked with " (ext)". For ident X and
				// message m the result is "X:  m".
				if (errorCode > -267386880)
				{
					System.String message = (System.String) errorMessages.get(new Integer(errorCode));
					exceptionString = (message != null) ? message : "UKNOWN_ERROR:  unknown error";
				}
				else
				{
					System.String status = context.getErrorIdent(errorCode);
					System.String message = (System.String) errorMessages.get(status);
					if (message == null)
						message = context.getErrorMessage(errorCode) + (" (ext)");
					exceptionString = status + ":  " + message;
				}
			}
			else
				exceptionString = exception.Message;
			return exceptionString;
		}
		
		public string getExceptionString(ComException exception)
		{
			// Splits codes the same way as the other overload. Here the HRESULT comes from this
			// wrapper type and the unknown-error text comes from the localized string table.
			int hresult = exception.getHResult();
			System.String exceptionString;
			if (hresult > -267386880)
			{
				System.String message = (string) errorMessages.get(new Integer(hresult));
				exceptionString = (message != null) ? message : com.renvonix.executive.locale.LString.getLocalizedString("SERVER_UKNOWN_ERR_UNKNOWN_ERROR");
			}
			else
			{
				string status = context.getErrorIdent(hresult);
				System.String message = (string) errorMessages.get(status);
				if (message == null)
					message = context.getErrorMessage(hresult) + (" (ext)");
				exceptionString = status + ":  " + message;
			}
			return exceptionString;
		}
		
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(0x408005)]
		public override System.Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[JavaFlags(0x408001)]
		public override System.String ToString()
		{
			return ObjectImpl.jloToString(this);
		}
		
		/// <summary>
		/// The package constructor creates this host, and terminate shuts it down.
		/// </summary>
		[JavaFlags(0x20)]
		[InnerAttribute]
		public class ACISComHost : ComHost
		{
			[JavaFlags(0x8002)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			private ACISPackage owner;
			
			[JavaFlags(4)]
			public override void initializeRootObject()
			{
				// Replaces both static contexts with new instances initialized with the same paths
				// and version numbers as initializeClass. References taken earlier from getContext
				// still point at the old objects.
				com.renvonix.acis.ACISPackage.context = new ACISContextClass();
				com.renvonix.acis.ACISPackage.sheetMetalContext = new SMACISCONTEXTSERVERLib.SMACISContextClass();
				com.renvonix.utils.ProductVersion productVersion = new com.renvonix.utils.ProductVersion();
				com.renvonix.acis.ACISPackage.context.initialize(com.renvonix.utils.ApplicationContext.getHomeDirectoryPath(), com.renvonix.utils.ApplicationContext.getRoamingProfileProductDataPath(), productVersion.getMajorVersion(), productVersion.getMinorVersion(), productVersion.getSchemaVersion(), productVersion.getBuildNumber());
			}
			
			/// <summary>
			/// Does nothing, so this hook leaves both static contexts assigned.
			/// </summary>
			[JavaFlags(4)]
			public override void terminateRootObject()
			{
			}
			
			public ACISComHost(ACISPackage owner)
			{
				this.owner = owner;
				if (owner == null)
					ObjectImpl.getClass(owner);
			}
			
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(0x408005)]
			public virtual System.Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[JavaFlags(0x408001)]
			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
	}
}
