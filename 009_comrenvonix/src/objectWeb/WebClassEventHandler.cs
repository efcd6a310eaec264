/*
 * Wraps a method that takes a WebClassEvent in the runtime's delegate base class. The constructor
 * binds a target object and a method name; createDelegateHelper produces the typed Callback,
 * invoke calls it directly, and dynamicInvokeHelper forwards one argument. WebEventHandler and
 * WebLogEventHandler follow the same shape and differ only in the parameter type.
 */
namespace com.renvonix.objectWeb
{
	using com.renvonix.objectWeb;
	using System;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using com.ms.vjsharp.cor;
	using com.ms.vjsharp.lang;
	using com.ms.wfc.core;

	public sealed class WebClassEventHandler : com.ms.lang.Delegate
	{
		public WebClassEventHandler(object @object, string method) : base(@object, method, "()V")
		{
		}

		[JavaThrownExceptions("1;java/lang/Exception;")]
		public void invoke(WebClassEvent @event)
		{
			((Callback) this.__sysDelegate).Invoke(@event);
		}

		[JavaFlags(4227073)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}

		[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32769)]
		public override System.Delegate createDelegateHelper(object @object, string method)
		{
			// A null method name is rejected with a Java NullPointerException before
			// CreateDelegate is reached.
			if (method == null)
			{
				throw new java.lang.NullPointerException();
			}
			return System.Delegate.CreateDelegate(typeof(Callback), @object, method);
		}

		[JavaFlags(32769), EditorBrowsable(EditorBrowsableState.Never)]
		public override object dynamicInvokeHelper(object[] args)
		{
			// Callback takes a single parameter, so args is expected to hold exactly one element;
			// only the first is copied.
			object[] parameters = new object[args.Length];
			parameters[0] = args[0];
			return ((Callback) this.__sysDelegate).DynamicInvoke(parameters);
		}

		[JavaFlags(32818), EditorBrowsable(EditorBrowsableState.Never), Inner]
		private delegate void Callback(WebClassEvent @event);
	}
}
