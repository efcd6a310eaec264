/*
 * Keeps one process-wide list of termination handlers that are cleaned up together. getSingleton
 * creates the registrar lazily, registerHandler adds each distinct non-null handler once, and
 * Dispose runs their cleanUp in reverse order of registration, then drops both the list and the
 * singleton.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using com.ms.vjsharp.cor;

namespace com.renvonix.executive
{
	[JavaInterfaces("1;System/IDisposable;")]
	public class ApplicationTerminateHandlerRegistrar : IDisposable
	{
		private static ApplicationTerminateHandlerRegistrar singleton;

		private ArrayList applicationTerminateHandlers;

		private ApplicationTerminateHandlerRegistrar() => applicationTerminateHandlers = new ArrayList();

		/// <summary>
		/// The first cleanUp that throws ends the loop and its exception is swallowed, so later
		/// handlers are skipped; the finally block still clears state, so the next getSingleton
		/// call builds a fresh, empty registrar.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void Dispose()
		{
			try
			{
				if (applicationTerminateHandlers != null)
				{
					applicationTerminateHandlers.Reverse();
					IEnumerator e = applicationTerminateHandlers.GetEnumerator();
					while (e.MoveNext())
					{
						IUnexpectedApplicationTerminateHandler applicationTerminateHandler = (IUnexpectedApplicationTerminateHandler)e.Current;
						if (applicationTerminateHandler != null)
						{
							applicationTerminateHandler.cleanUp();
						}
					}
					applicationTerminateHandlers.Clear();
				}
			}
			catch (Exception)
			{
			}
			finally
			{
				applicationTerminateHandlers = null;
				singleton = null;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void registerHandler(IUnexpectedApplicationTerminateHandler handler)
		{
			// Calls made after Dispose are ignored because the list is then null.
			if (handler != null && applicationTerminateHandlers != null && !applicationTerminateHandlers.Contains(handler))
			{
				applicationTerminateHandlers.Add(handler);
			}
		}

		public static ApplicationTerminateHandlerRegistrar getSingleton()
		{
			if (singleton == null)
			{
				singleton = new ApplicationTerminateHandlerRegistrar();
			}
			return singleton;
		}
	}
}
