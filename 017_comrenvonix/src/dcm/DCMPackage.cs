/*
 * Process-wide package object that registers the dimension-system factory and the UV and XYZ
 * calculator classes. It also holds a static DCMUTILSLib context that creates UV and XYZ dimension
 * systems. initializeClass creates the singleton and the context once, under the class lock.
 * getSingleton only asserts that this has happened. terminate shuts down the COM host and clears
 * the singleton. selfDestruct does the same but reports any exception instead of throwing it. The
 * nested host creates a new context whenever its root object is initialized.
 */
namespace com.renvonix.dcm
{
	using System;
	using System.Runtime.CompilerServices;
	
	using com.ms.vjsharp.cor;
	using com.ms.vjsharp.lang;
	using java.lang;
	
	using DCMUTILSLib;
	
	using com.renvonix.utils;
	
	[JavaInterfaces("1;com/renvonix/utils/IAutoSingleton;")]
	public sealed class DCMPackage : com.renvonix.utils.Package, IAutoSingleton
	{
		/// <summary>
		/// Monitor entered by the static methods. They are also marked Synchronized, so each call
		/// holds both locks.
		/// </summary>
		[JavaFlags(32778)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		private static java.lang.Class classLock = java.lang.Class.FromType(typeof(DCMPackage));
		/// <summary>
		/// Private, so it runs only from initializeClass. It registers with the application context
		/// as an auto singleton, adds the three member classes, and then forces their class
		/// initialization.
		/// </summary>
		private DCMPackage():base()
		{
			host = new DCMPackageComHost(this);
			ApplicationContext.getSingleton().registerAutoSingleton(this);
			
			addMember(java.lang.Class.FromType(typeof(DimensionSystemAdapterFactory)));
			addMember(java.lang.Class.FromType(typeof(DCMCalculatorUV)));
			addMember(java.lang.Class.FromType(typeof(DCMCalculatorXYZ)));
			
			DimensionSystemAdapterFactory.forceClassInitialization();
			DCMCalculatorUV.forceClassInitialization();
			DCMCalculatorXYZ.forceClassInitialization();
		}
		
		public void selfDestruct()
		{
			if (singleton != null)
			{
				// Exceptions from terminate are wrapped and reported, not rethrown, and singleton
				// is cleared either way.
				try
				{
					terminate();
				}
				catch (global::System.Exception __e)
				{
					java.lang.Throwable throwable, exception;
					throwable = exception = ThrowableWrapper.wrapThrowable(__e);
					ApplicationContext.report(exception, false, false);
				}
				singleton = null;
			}
		}
		
		private ComHost host;
		
		private static DCMPackage singleton;

		/// <summary>
		/// Static and shared by every caller. It is assigned in initializeClass and again in the
		/// host's initializeRootObject.
		/// </summary>
		private static DCMUTILSLib.IDCMContext context;
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static DCMPackage getSingleton()
		{
			global::System.Object tempObject2 = classLock;
			global::System.Threading.Monitor.Enter(tempObject2);
			try
			{
				// Does not initialize anything itself. initializeClass must have run, or the
				// assertion fails.
				ErrorHandling.assert(isClassInitialized());
				
				return DCMPackage.singleton;
			}
			finally
			{
				global::System.Threading.Monitor.Exit(tempObject2);
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static void initializeClass()
		{
			global::System.Object tempObject3 = classLock;
			global::System.Threading.Monitor.Enter(tempObject3);
			try
			{
				// A repeat call is a no-op while the singleton exists. After terminate, a new call
				// creates a new package and a new context.
				if (DCMPackage.isClassInitialized() == false)
				{
					DCMPackage.singleton = new DCMPackage();
					
					DCMPackage.context = new DCMUTILSLib.DCMContextClass();
				}
			}
			finally
			{
				global::System.Threading.Monitor.Exit(tempObject3);
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static bool isClassInitialized()
		{
			global::System.Object tempObject4 = classLock;
			global::System.Threading.Monitor.Enter(tempObject4);
			try
			{
				// "Initialized" just means the singleton field is non-null.
				return (DCMPackage.singleton != null?1:0) != 0;
			}
			finally
			{
				global::System.Threading.Monitor.Exit(tempObject4);
			}
		}
		
		/// <summary>
		/// Takes no lock, and does nothing if the package is already terminated. The static context
		/// is left untouched.
		/// </summary>
		public static void terminate()
		{
			if (singleton != null)
			{
				singleton.host.terminate();
				singleton = null;
			}
		}

		[JavaFlags(0)]
		public DCMUTILSLib.IDimensionSystemXYZ newDimensionSystemXYZ()
		{
			// Both factory methods rely on the static context, so initializeClass must have run
			// first.
			return context.newDimensionSystemXYZ();
		}

		[JavaFlags(0)]
		public DCMUTILSLib.IDimensionSystemUV newDimensionSystemUV()
		{
			return context.newDimensionSystemUV();
		}
		
		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public override object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			global::System.Object tempObject5 = base.MemberwiseClone();
			return tempObject5;
		}
		
		[JavaFlags(4227073)]
		public override string ToString()
		{
			global::System.String tempString6 = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			return tempString6;
		}

		[InnerAttribute]
		[JavaFlags(32)]
		public class DCMPackageComHost:ComHost
		{
			[JavaFlags(32770)]
			[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
			private DCMPackage outer;
			[JavaFlags(4)]
			public override void initializeRootObject()
			{
				// Replaces the shared static context with a new instance.
				DCMPackage.context = new DCMUTILSLib.DCMContextClass();
			}

			[JavaFlags(4)]
			public override void terminateRootObject()
			{
			}


			public DCMPackageComHost(DCMPackage _outer)
			{
				this.outer = _outer;
				if (_outer == null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(_outer);
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				global::System.Object tempObject7 = base.MemberwiseClone();
				return tempObject7;
			}
			
			[JavaFlags(4227073)]
			public override string ToString()
			{
				global::System.String tempString8 = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
				return tempString8;
			}
		}
	}
}
