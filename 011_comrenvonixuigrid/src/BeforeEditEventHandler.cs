/*
 * Typed multicast delegate for before-edit handlers: the constructor checks the target method
 * against a descriptor for a method taking an Object and a BeforeEditEvent and returning void,
 * createDelegateHelper makes the private InvokeHelper delegate, and invoke and dynamicInvokeHelper
 * both call through __sysDelegate cast to that type.
 */
using System;

namespace com.renvonix.ui.grid
{
	public sealed class BeforeEditEventHandler : com.ms.lang.MulticastDelegate
	{

		public BeforeEditEventHandler(System.Object @object, System.String method)
			: base(@object, method, "(Ljava/lang/Object;Lcom/renvonix/ui/grid/BeforeEditEvent;)V")
		{
		} // constructor

		public void  invoke(System.Object source, com.renvonix.ui.grid.BeforeEditEvent @event)
		{
			((InvokeHelper) __sysDelegate).Invoke(source, @event);
		} // invoke(...)

		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		} // ToString()

		[com.ms.vjsharp.cor.JavaFlags(32769)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public override System.Delegate createDelegateHelper(System.Object @object, System.String method)
		{
			// A null method name fails here rather than inside the reflection lookup.
			if(method == null)
				throw new java.lang.NullPointerException();
			// The nested InvokeHelper type is found by its full name in the assembly that holds
			// this handler.
			return System.Delegate.CreateDelegate(GetType().Assembly.GetType("com.renvonix.ui.grid.BeforeEditEventHandler+InvokeHelper"), @object, method);
		} // createDelegateHelper(...)

		[com.ms.vjsharp.cor.JavaFlags(32769)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public override System.Object dynamicInvokeHelper(System.Object[] args)
		{
			// The first two entries are copied, so args needs at least two elements; longer arrays
			// keep null in their extra slots.
			System.Object[] sArgs = new System.Object[args.Length];
			sArgs[0] = args[0];
			sArgs[1] = args[1];
			return ((InvokeHelper) __sysDelegate).DynamicInvoke(sArgs);
		} // dynamicInvokeHelper(...)

		/// BeforeEditEventHandler
		[com.ms.vjsharp.cor.InnerAttribute]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[com.ms.vjsharp.cor.JavaFlags(32818)]
		private delegate void InvokeHelper(System.Object source, com.renvonix.ui.grid.BeforeEditEvent @event);
	} // com.renvonix.ui.grid.BeforeEditEventHandler
} // end of namespace com.renvonix.ui.grid
