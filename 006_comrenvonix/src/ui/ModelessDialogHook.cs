/*
 * Installs a Windows WH_GETMESSAGE hook on the thread that owns a dialog, so keyboard messages
 * taken from that thread's queue are offered to the target control's preProcessMessage before
 * normal dispatch. The constructor hooks at once. hookMessages first drops any earlier hook, roots
 * a callback object so native code can reach it, and registers it for the dialog's thread;
 * unhookMessages reverses both steps. The callback holds the dialog only weakly and stops
 * filtering once the dialog has been collected.
 */
#pragma warning disable 109
using System;
namespace com.renvonix.ui
{
	
	
	public partial class ModelessDialogHook
	{
		/// <summary>
		/// Root handle keeping the callback object reachable while the native hook holds its
		/// address.
		/// </summary>
		private int messageHookRoot;
		/// <summary>
		/// Hook handle from SetWindowsHookEx; zero means no hook is installed.
		/// </summary>
		private int messageHookHandle;
		
		public ModelessDialogHook(com.ms.wfc.ui.Form dlg, com.ms.wfc.ui.Form dlg1) : base()
		{
			messageHookRoot = 0;
			
			messageHookHandle = 0;
			
			{
				hookMessages(dlg, dlg1);
			}
		}
		
		public virtual bool getMessagesHooked()
		{
			return (messageHookHandle != 0);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void  hookMessages(com.ms.wfc.ui.Form dlg, com.ms.wfc.ui.Form dlg1)
		{
			const int WH_GETMESSAGE = 3;
			
			// An existing hook is removed first, so one instance never holds two hooks.
			unhookMessages();
			
			messageHookRoot = com.ms.dll.Root.alloc(new dialogMessageHookProc(this, dlg, dlg1));
			
			int threadID;
			{
				int threadIDArray1Dim1 = 1;
				int[] threadIDArray1 = new int[threadIDArray1Dim1];
				// The hook is tied to one thread: only messages of the thread that created the
				// dialog window are seen.
				threadID = com.ms.wfc.win32.Windows.GetWindowThreadProcessId(dlg.getHandle(), threadIDArray1);
			}
			
			int hModule = com.ms.wfc.win32.Windows.GetModuleHandle(null);
			
			messageHookHandle = com.ms.wfc.win32.Windows.SetWindowsHookEx(WH_GETMESSAGE, com.ms.dll.DllLib.addrOf(messageHookRoot), hModule, threadID);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void  unhookMessages()
		{
			// Does nothing when no hook is set, so calling it twice unhooks only once.
			if (getMessagesHooked())
			{
				com.ms.wfc.win32.Windows.UnhookWindowsHookEx(messageHookHandle);
				
				com.ms.dll.Root.free(messageHookRoot);
				
				messageHookHandle = 0;
			}
		}
		
		public virtual int messageHookProc(int code, int wParam, int lParam)
		{
			const int PM_REMOVE = 1;
			const int WM_KEYFIRST = 0x0100;
			const int WM_KEYLAST = 0x0108;
			
			com.ms.win32.MSG msg = (com.ms.win32.MSG) com.ms.dll.DllLib.ptrToStruct(java.lang.Class.FromType(typeof(com.ms.win32.MSG)), lParam);
			
			// Acts only when code is non-negative, the message is being removed from the queue
			// (PM_REMOVE rather than a peek), and it is a keyboard message between WM_KEYFIRST and
			// WM_KEYLAST.
			if (code >= 0 && wParam == PM_REMOVE && msg.message >= WM_KEYFIRST && msg.message <= WM_KEYLAST)
			{
				com.ms.wfc.ui.Control control = com.ms.wfc.ui.Control.fromChildHandle(msg.hwnd);
				
				if (control != null && control.preProcessMessage(msg))
				{
					// When the control handles the key, the message, wParam and lParam are zeroed
					// in place in the caller's MSG, so the thread's loop receives an empty message
					// instead of the key.
					com.ms.dll.DllLib.write4(lParam, com.ms.dll.DllLib.offsetOf(java.lang.Class.FromType(typeof(com.ms.win32.MSG)), "message"), 0);
					
					com.ms.dll.DllLib.write4(lParam, com.ms.dll.DllLib.offsetOf(java.lang.Class.FromType(typeof(com.ms.win32.MSG)), "lParam"), 0);
					
					com.ms.dll.DllLib.write4(lParam, com.ms.dll.DllLib.offsetOf(java.lang.Class.FromType(typeof(com.ms.win32.MSG)), "wParam"), 0);
				}
			}
			
			// Passes every message on to the next hook, whether or not it was handled above.
			int temp = com.ms.wfc.win32.Windows.CallNextHookEx(messageHookHandle, code, wParam, lParam);
			
			return temp;
		}

        public new virtual System.Object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        public override System.String ToString()
        {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
		
		private partial class dialogMessageHookProc : com.ms.dll.Callback
		{
			/// <summary>
			/// Weak, so the hook does not keep the dialog alive.
			/// </summary>
			public com.ms.vm.WeakReference @ref;
			private ModelessDialogHook enclosingInstance;
			public dialogMessageHookProc(ModelessDialogHook enclosingInstance, com.ms.wfc.ui.Form dlg, com.ms.wfc.ui.Form dlg1) : base()
			{
				this.enclosingInstance = enclosingInstance;
				this.@ref = new com.ms.vm.WeakReference(dlg);
			}

			/// <summary>
			/// Called for each message the hooked thread takes from its queue. While the dialog lives
			/// its keyboard messages go through messageHookProc; once it is gone they are only passed on.
			/// </summary>
			public int callback(int code, int wParam, int lParam)
			{
				if (@ref.getReferent() == null)
				{
					return com.ms.wfc.win32.Windows.CallNextHookEx(enclosingInstance.messageHookHandle, code, wParam, lParam);
				}
				return enclosingInstance.messageHookProc(code, wParam, lParam);
			}

            public override System.Object MemberwiseClone()
            {
                return base.MemberwiseClone();
            }
            public override System.String ToString()
            {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
			/// <summary>
			/// Supplies the delegate that native code calls, matching the hook procedure's three
			/// int arguments.
			/// </summary>
			public override System.Delegate createCallbackHelper()
			{
				return new MessageHookCallback(this.callback);
			}
			internal delegate int MessageHookCallback(int code, int wParam, int lParam);
		}
	}
}
