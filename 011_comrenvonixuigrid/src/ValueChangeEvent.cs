/*
 * Defines an event carrying a current value and a proposed new value, plus a delegate type that
 * calls handlers with a source object and that event. newValue and done are public and writable,
 * so a handler can replace the proposed value or set done, while curValue is fixed once
 * constructed.
 */
using System;
using com.ms.win32;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.data;
using com.ms.wfc.ui;

namespace com.renvonix.ui.grid
{
	/// <summary>
	/// Summary description for ValueChangeEvent.
	/// </summary>
	public class ValueChangeEvent : com.ms.wfc.core.Event
	{
		public readonly int curValue;
		public int newValue;
		/// <summary>
		/// Not set by the constructor, so it starts false until a handler changes it.
		/// </summary>
		public bool done;

		public ValueChangeEvent(int curValue, int newValue)
		{
			this.curValue = curValue;
			this.newValue = newValue;
		} //ValueChangeEvent
	} //class ValueChangeEvent

	public sealed class ValueChangeEventHandler : com.ms.lang.MulticastDelegate
	{
		/// <summary>
		/// The signature string binds the delegate to methods taking an Object and a
		/// ValueChangeEvent and returning void.
		/// </summary>
		public ValueChangeEventHandler(Object @object, String method):base (@object, method, "(Ljava/lang/Object;Lcom/renvonix/ui/grid/ValueChangeEvent;)V")
		{
		}

		public void invoke(Object source, ValueChangeEvent @event)
		{
			((Callback)__sysDelegate).Invoke(source, @event);
		} //invoke

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), com.ms.vjsharp.cor.JavaFlags(32818)]
		[com.ms.vjsharp.cor.InnerAttribute]
		private delegate void Callback(Object source, ValueChangeEvent @event);

		public override String ToString()
		{
			return base.ToString();
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), com.ms.vjsharp.cor.JavaFlags(0x8001)]
		public override System.Delegate createDelegateHelper(Object @object, String method)
		{
			// Looks up the nested Callback type by its full name, so renaming the class or
			// namespace requires changing this string too.
			Type helperType = this.GetType().Assembly.GetType("com.renvonix.ui.grid.ValueChangeEventHandler+Callback");
			if (method == null)
			{
				throw new java.lang.NullPointerException();
			}
			return System.Delegate.CreateDelegate(helperType, @object, method);
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), com.ms.vjsharp.cor.JavaFlags(0x8001)]
		public override Object dynamicInvokeHelper(Object[] args)
		{
			// Only the first two entries are copied, so args must hold at least two elements or an
			// index exception is thrown.
			Object[] dlgArgs = new Object[args.Length];
			Callback del = (Callback)__sysDelegate;
			dlgArgs[0] = args[0];
			dlgArgs[1] = args[1];
			return del.DynamicInvoke(dlgArgs);
		}
	} //class ValueChangeEventHandler
}
