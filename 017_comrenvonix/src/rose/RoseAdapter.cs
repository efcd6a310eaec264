/*
 * Base of the wrappers around the ROSE COM interface. Each instance holds the integer handle ROSE
 * gave an object, a display name and an optional source. Subclasses pass that handle into the one
 * shared static interface for every call. Identity rests on the handle alone, so two wrappers made
 * separately for the same handle are equal and hash alike. initialize must run before any call
 * that goes through ROSE, and calling it again drops the old interface first.
 */
using System;

namespace com.renvonix.rose
{
	using System;
	using com.renvonix.utils;
	
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/utils/IAdapter;")]
	public abstract class RoseAdapter:com.renvonix.utils.IAdapter
	{
		[com.ms.vjsharp.cor.JavaFlags(12)]
		public static ROSEUTILSLib.IROSEInterface ROSE;
		
		/// <summary>
		/// Handle assigned by ROSE; the constructor refuses 0, which callers elsewhere treat as a
		/// failed or missing result.
		/// </summary>
		public readonly int ID;
		public readonly System.String name;
		public readonly System.Object source;
		private const int DONT_ENABLE_ERROR_REPORTER = 0;
		
		
		public RoseAdapter(int ID, System.String name, System.Object source)
		{
			ErrorHandling.assert(ID != 0);
			this.ID = ID;
			this.name = name;
			this.source = source;
		    return ;
		}
		
		
		public override bool Equals(System.Object @object)
		{
			return (@object is RoseAdapter) && (ID == ((RoseAdapter) @object).ID);
		}
		
		
		public virtual System.Object getSource()
		{
			return source;
		}
		
		
		public virtual System.String getText()
		{
			return name;
		}
		
		
		public override int GetHashCode()
		{
			return ID;
		}
		
		/// <summary>
		/// E.g. name "items" with ID 12 gives "items&lt;12&gt;", and a null name gives
		/// "null&lt;12&gt;".
		/// </summary>
		public override System.String ToString()
		{
			return (name == null ? "null" : name) + "<" + ID + ">";
		}
		
		[com.ms.vjsharp.cor.JavaFlags(12)]
		public static void  initialize()
		{
			terminateROSE();
			ROSE = initializeROSE();
		}
		
		private static ROSEUTILSLib.IROSEInterface initializeROSE()
		{
			ROSEUTILSLib.IROSEInterface tmp_roseInterfaceInstance = new ROSEUTILSLib.ROSEInterfaceClass();
			System.String homeDirectoryPath = ApplicationContext.getHomeDirectoryPath();
			// The server path is the Program folder under the home directory, e.g. home C:\App
			// gives C:\App\Program.
			System.String aadServerPath = homeDirectoryPath + "\\" + "Program";
			
			tmp_roseInterfaceInstance.initialize(homeDirectoryPath, ApplicationContext.getRoamingProfileProductDataPath(), aadServerPath, 0);
			return tmp_roseInterfaceInstance;
		}
		
		/// <summary>
		/// Release errors are swallowed, so ROSE is set to null even when the release throws.
		/// </summary>
		private static void terminateROSE()
		{
			try
			{
				if (ROSE != null)
				{
					com.ms.com.ComLib.release(ROSE);
				}
			}
			catch (System.Exception throwable)
			{
			}
			
			ROSE = null;
			
			return ;
		}
		
		
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [com.ms.vjsharp.cor.JavaFlags(0x408005)]
        public virtual System.Object MemberwiseClone()
        {
            System.Object obj = com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
	}
}
