// Stand-in for WFC (com.ms.wfc.win32), written for this project: a WH_GETMESSAGE hook (SetWindowsHookEx)
// as a message filter of the application. Each message the thread takes from its queue goes to the hook
// procedure as a MSG in native memory (HC_ACTION 0, PM_REMOVE 1); a message that the procedure turns
// into 0 is not dispatched.
namespace com.ms.wfc.win32
{
	internal class GetMessageHook : System.Windows.Forms.IMessageFilter
	{
		private delegate int HookProc(int code, int wParam, int lParam);

		private readonly HookProc proc;

		internal GetMessageHook(int hookProc)
		{
			proc = (HookProc)System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new System.IntPtr(hookProc), typeof(HookProc));
		}

		public bool PreFilterMessage(ref System.Windows.Forms.Message m)
		{
			global::com.ms.wfc.ui.Control control = global::com.ms.wfc.ui.Control.fromPeer(System.Windows.Forms.Control.FromHandle(m.HWnd));
			global::com.ms.win32.MSG msg = new global::com.ms.win32.MSG();
			msg.hwnd = control == null ? 0 : control.getHandle();
			msg.message = m.Msg;
			msg.wParam = m.WParam.ToInt32();
			msg.lParam = m.LParam.ToInt32();
			msg.time = System.Environment.TickCount;
			System.IntPtr block = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(msg));
			try
			{
				System.Runtime.InteropServices.Marshal.StructureToPtr(msg, block, false);
				proc(0, 1, block.ToInt32());
				System.Runtime.InteropServices.Marshal.PtrToStructure(block, msg);
			}
			finally
			{
				System.Runtime.InteropServices.Marshal.FreeHGlobal(block);
			}
			return msg.message == 0;
		}
	}
}
