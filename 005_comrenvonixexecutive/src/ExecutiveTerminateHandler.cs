using System;
using com.ms.vjsharp.lang;

namespace com.renvonix.executive
{	
	/// <summary>
	/// Only one of these guys per Executive
	/// </summary>
	public sealed class ExecutiveTerminateHandler : com.renvonix.executive.IUnexpectedApplicationTerminateHandler
	{
		private bool cleanedUp;
		private static ExecutiveTerminateHandler singleton;
		
		public ExecutiveTerminateHandler() : base()
		{
			cleanedUp = false;
		}

		/// <summary>
		/// Returns the current getSingleton object for this given Executive, 
		/// creating it first if needed, 
		/// and ensuring that only one is created at a time by
		/// synchronizing the method
		/// </summary>
		/// <returns>
		/// Returns the current getSingleton object for this given Executive, 
		/// creating it first if needed, and ensuring that only one is
		/// created at a time by synchronizing the method
		/// </returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public static ExecutiveTerminateHandler getSingleton()
		{
			// The static synchronized method locks on the type, so concurrent first calls still
			// create only one instance.
			if (singleton == null)
			{
				singleton = new ExecutiveTerminateHandler();
			}
			return (singleton);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void cleanUp()
		{
			// Synchronized on the instance, so a concurrent second caller waits and then sees the
			// flag already set.
			if (!(cleanedUp))
			{
				try
				{
					Executive executive = null;
					executive = Executive.getSingleton();
					if (executive != null)
					{
						executive.cleanUp();
					}
				}
				catch (System.Exception)
				{
				}
				finally
				{
					// Set in finally, so Executive cleanup runs at most once. If it throws, the
					// exception is swallowed and the cleanup is not retried.
					cleanedUp = true;
				}
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public bool isCleanedUp()
		{
			bool wasCleanedUp = cleanedUp;
			return (wasCleanedUp);
		}
	}
}
