/*
 * Abstract base for the print-setup dialog's hook, built the same way as PrintHookProc. A subclass
 * supplies callback, and createCallbackHelper gives the Callback base class a private delegate
 * with the same four-integer signature that calls it. Cloning and ToString go through the Java
 * object helpers.
 */
using java.lang;
using System;
using System.ComponentModel;
using com.ms.win32;
using com.ms.dll;
using com.ms.vjsharp.cor;

namespace com.renvonix.printing
{
	public abstract class PrintSetupHookProc : Callback
	{
		public abstract int callback(int hDlg, int uiMsg, int wParam, int lParam);

		public PrintSetupHookProc()
		{
		}

		[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public override object MemberwiseClone()
		{
			object retValue;
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			retValue = base.MemberwiseClone();
			return retValue;
		}

		[JavaFlags(4227073)]
		public override string ToString()
		{
			string retValue;
			retValue = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			return retValue;
		}

		[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32772)]
		public override Delegate createCallbackHelper()
		{
			Delegate retValue;
			// Binding to this instance makes every hook call land in the subclass's callback
			// override.
			retValue = new PrintSetupHookProc.CallbackDelegate(callback);
			return retValue;
		}

		[JavaFlags(32818), com.ms.vjsharp.cor.InnerAttribute, EditorBrowsable(EditorBrowsableState.Never)]
		private delegate int CallbackDelegate(int hDlg, int uiMsg, int wParam, int lParam);
	}
}
