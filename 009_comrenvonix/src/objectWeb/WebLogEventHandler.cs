/*
 * Wraps a method that takes a string message as a runtime delegate, in the same shape as the two
 * event handler wrappers. Unlike those, its invoke declares no thrown exceptions.
 */
namespace com.renvonix.objectWeb
{
	using System;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using com.ms.vjsharp.cor;

	public sealed class WebLogEventHandler : com.ms.lang.Delegate
	{
		public WebLogEventHandler(object @object, string method) : base(@object, method, "()V")
		{
		}

		public void invoke(string message)
		{
			((Callback) this.__sysDelegate).Invoke(message);
		}

		[JavaFlags(4227073)]
		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}

		[JavaFlags(32769), EditorBrowsable(EditorBrowsableState.Never)]
		public override System.Delegate createDelegateHelper(object @object, string method)
		{
			// A null method name raises a Java NullPointerException before delegate creation is
			// attempted.
			if (method == null)
			{
				throw new java.lang.NullPointerException();
			}
			return System.Delegate.CreateDelegate(typeof(Callback), @object, method);
		}

		[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32769)]
		public override object dynamicInvokeHelper(object[] args)
		{
			// Only args[0] is forwarded to the one-parameter Callback, so exactly one argument is
			// expected.
			object[] parameters = new object[args.Length];
			parameters[0] = args[0];
			return ((Callback) this.__sysDelegate).DynamicInvoke(parameters);
		}

		[JavaFlags(32818), Inner, EditorBrowsable(EditorBrowsableState.Never)]
		private delegate void Callback(string message);
	}
}
