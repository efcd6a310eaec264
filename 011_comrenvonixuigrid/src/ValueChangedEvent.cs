/*
 * Defines an event saying the value at an index became newValue, plus a delegate type that calls
 * handlers with a source object and that event. Both fields are public and writable after
 * construction, so handlers can read or change them.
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
	/// Summary description for ValueChangedEvent.
	/// </summary>
	public class ValueChangedEvent : com.ms.wfc.core.Event
	{
		public int newValue;
		public int index;

		public ValueChangedEvent(int index, int newValue)
		{
			this.index = index;
			this.newValue = newValue;
		} //ValueChangedEvent
	} //class ValueChangedEvent

	public sealed class ValueChangedEventHandler : com.ms.lang.MulticastDelegate
	{
		/// <summary>
		/// The signature string binds the delegate to methods taking an Object and a
		/// ValueChangedEvent and returning void.
		/// </summary>
		public ValueChangedEventHandler(Object @object, String method):base (@object, method, "(Ljava/lang/Object;Lcom/renvonix/ui/grid/ValueChangedEvent;)V")
		{
		}

		public void invoke(Object source, ValueChangedEvent @event)
		{
			((Callback)__sysDelegate).Invoke(source, @event);
		} //invoke

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), com.ms.vjsharp.cor.JavaFlags(32818)]
		[com.ms.vjsharp.cor.InnerAttribute]
		private delegate void Callback(Object source, ValueChangedEvent @event);

		public override String ToString()
		{
			return base.ToString();
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), com.ms.vjsharp.cor.JavaFlags(0x8001)]
		public override System.Delegate createDelegateHelper(Object @object, String method)
		{
			// Finds the nested Callback type by its full name; renaming the class or namespace
			// requires updating this string.
			Type helperType = this.GetType().Assembly.GetType("com.renvonix.ui.grid.ValueChangedEventHandler+Callback");
			if (method == null)
			{
				throw new java.lang.NullPointerException();
			}
			return System.Delegate.CreateDelegate(helperType, @object, method);
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), com.ms.vjsharp.cor.JavaFlags(0x8001)]
		public override Object dynamicInvokeHelper(Object[] args)
		{
			// Copies only the first two entries, so args needs at least two elements or indexing
			// throws.
			Object[] dlgArgs = new Object[args.Length];
			Callback del = (Callback)__sysDelegate;
			dlgArgs[0] = args[0];
			dlgArgs[1] = args[1];
			return del.DynamicInvoke(dlgArgs);
		}
	} //class ValueChangedEventHandler
}
