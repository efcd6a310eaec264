/*
 * Keeps one process-wide automation object and a COM hook object registered for it.
 * initializeClass creates the singleton once under the class lock. It takes the hook from the
 * caller, or creates it in-process from hookClsid, then optionally registers it as an active
 * object and keeps the cookie. The API root is set separately through setRenvonixRoot. It is told
 * about application load when initializeClass runs with appLoaded, and about close when
 * selfDestruct runs. selfDestruct revokes the registration, clears the hook and root, and drops
 * the singleton, so a later initializeClass starts again.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using com.renvonix;
using com.renvonix.client;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.fenvovio.jgl;
using java;
using java.awt;
using java.io;
using java.lang;
using java.util;

namespace com.renvonix.automation
{
	[JavaInterfaces("1;com/renvonix/utils/IAutoSingleton;")]
	public class AutomationContext : IAutoSingleton
	{
		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(0x800A)]
		private static java.lang.Class classObject = java.lang.Class.FromType(typeof(AutomationContext));

		public static System.Guid hookClsid;

		/// <summary>
		/// The standard IUnknown interface ID, requested when the hook is created.
		/// </summary>
		public static System.Guid IID_IUnknown = new System.Guid("00000000-0000-0000-C000-000000000046");

		public static System.Guid hookIid;

		private static AutomationContext singleton;

		/// <summary>
		/// A value of 0 means no active-object registration is held.
		/// </summary>
		private static int cookieAutomationHook;

		private static object automationHook;

		private static IRenvonixRootInternal apiRoot;

		[JavaThrownExceptions("1;java/lang/Exception;")]
		private AutomationContext()
		{
			ApplicationContext.getSingleton().registerAutoSingleton(this);
		}

		public virtual void selfDestruct()
		{
			if (AutomationContext.apiRoot != null)
			{
				AutomationContext.apiRoot.onApplicationClose();
			}
			AutomationContext.unregisterAutomationHook();
			AutomationContext.singleton = null;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public static AutomationContext getSingleton()
		{
			AutomationContext result;
			// Takes the same class lock as initializeClass, so callers see a fully set singleton.
			lock (AutomationContext.classObject)
			{
				result = AutomationContext.singleton;
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		[JavaThrownExceptions("1;java/lang/Exception;")]
		public static void initializeClass(object hook, bool register, bool appLoaded)
		{
			lock (AutomationContext.classObject)
			{
				// Only the first call creates the singleton and hook; later calls skip to the load
				// notification.
				if (AutomationContext.singleton == null)
				{
					AutomationContext.singleton = new AutomationContext();
					if (hook == null)
					{
						try
						{
							// A failed creation is reported, not thrown, and leaves the hook null,
							// so registration is skipped.
							AutomationContext.automationHook = Ole32API.CoCreateInstance(AutomationContext.hookClsid, null, CLSCTX.CLSCTX_INPROC_SERVER, AutomationContext.IID_IUnknown);
						}
						catch (System.Exception x)
						{
							ApplicationContext.report(x, false, false);
						}
					}
					else
					{
						AutomationContext.automationHook = hook;
					}
					if (AutomationContext.automationHook != null)
					{
						if (register)
						{
							AutomationContext.registerAutomationHook();
						}
					}
				}
				// Runs on every call with appLoaded, including calls after the first one, but only
				// if setRenvonixRoot has already supplied a root.
				if (appLoaded && AutomationContext.apiRoot != null)
				{
					AutomationContext.apiRoot.onApplicationLoad();
				}
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public static bool isClassInitialized()
		{
			bool result;
			lock (AutomationContext.classObject)
			{
				result = AutomationContext.singleton != null;
			}
			return result;
		}

		public virtual object getHook()
		{
			return AutomationContext.automationHook;
		}

		private static void registerAutomationHook()
		{
			try
			{
				// Flag 0 is ACTIVEOBJECT_STRONG. The returned cookie is kept so
				// unregisterAutomationHook can revoke it.
				AutomationContext.cookieAutomationHook = OleAut32.RegisterActiveObject(AutomationContext.automationHook, ref AutomationContext.hookClsid, 0);
			}
			catch (System.Exception x)
			{
				Throwable z = ThrowableWrapper.wrapThrowable(x);

				ApplicationContext.report(z, false, false);
			}
		}

		private static void unregisterAutomationHook()
		{
			try
			{
				// Revocation happens only for a held cookie. The hook and root are cleared either
				// way, unless revocation throws first.
				if (AutomationContext.cookieAutomationHook != 0)
				{
					OleAut32.RevokeActiveObject(AutomationContext.cookieAutomationHook);
					AutomationContext.cookieAutomationHook = 0;
				}
				AutomationContext.automationHook = null;
				AutomationContext.apiRoot = null;
			}
			catch (System.Exception x)
			{
				Throwable z = ThrowableWrapper.wrapThrowable(x);

				ApplicationContext.report(z, false, false);
			}
		}

		[JavaFlags(8)]
		public static void setRenvonixRoot(IRenvonixRootInternal root)
		{
			// Cleared again by unregisterAutomationHook when selfDestruct runs.
			AutomationContext.apiRoot = root;
		}

		[JavaFlags(0x408005)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(0x408001)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
