/*
 * Installs a Windows hook of the given type on the current thread when it is built, and keeps the
 * handle until terminate removes it. The constructor passes this object as a Callback to
 * SetWindowsHookEx, along with the module handle and OSAdapter's thread ID. The native wrapper
 * then receives the delegate that getUrtCallback yields, or null when no callback is given. The
 * base callback only forwards each event to the next hook, so subclasses override it and can still
 * return its result.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using com.renvonix.os;
using com.ms.dll;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.win32;

namespace com.renvonix.ui
{
	public class Hook : Callback
	{
		/// <summary>
		/// Returned by the native install and used both for chain forwarding and for unhooking; it
		/// is fixed for the object's lifetime.
		/// </summary>
		private readonly int hookHandle;

		// user32's hook calls, through the J# runtime's (no user32 under Mono).
		[JavaFlags(266)]
		private static int CallNextHookEx(int hKeyboardHookProc, int code, int wParam, int lParam) => User32.CallNextHookEx(hKeyboardHookProc, code, wParam, lParam);

		[JavaFlags(266)]
		private static bool UnhookWindowsHookEx(int hKeyboardHookProc) => User32.UnhookWindowsHookEx(hKeyboardHookProc);

		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(33034)]
		private static int SetWindowsHookExNative(int hookType, Delegate hookCallback, int hMod, int dwThreadId) => User32.SetWindowsHookEx(hookType, hookCallback, hMod, dwThreadId);

		public Hook(int hookType)
		{
			hookHandle = SetWindowsHookEx(hookType, this, Kernel32.GetModuleHandle(null), OSAdapter.getSingleton().getCurrentThreadID());
		}

		public virtual int callback(int code, int wParam, int lParam)
		{
			return CallNextHookEx(hookHandle, code, wParam, lParam);
		}

		/// <summary>
		/// Synchronized on this instance; the stored handle is left unchanged after unhooking.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void terminate()
		{
			UnhookWindowsHookEx(hookHandle);
		}

		[PInvokeHelperName("SetWindowsHookEx<PInvokeHelper>user32")]
		[JavaFlags(266)]
		[DebuggerHidden]
		private static int SetWindowsHookEx(int hookType, Callback hookCallback, int hMod, int dwThreadId)
		{
			return SetWindowsHookExNative(hookType, (hookCallback == null) ? null : hookCallback.getUrtCallback(), hMod, dwThreadId);
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227077)]
		public override Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override String ToString()
		{
			return ObjectImpl.jloToString(this);
		}

		/// <summary>
		/// The HookProc delegate binds to the virtual callback, so a subclass override is what runs
		/// through it.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32772)]
		public override Delegate createCallbackHelper()
		{
			return new HookProc(callback);
		}

		[JavaFlags(32818)]
		[Inner]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private delegate int HookProc(int code, int wParam, int lParam);
	}
}
