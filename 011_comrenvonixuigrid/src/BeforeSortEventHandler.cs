/*
 * Typed multicast delegate for before-sort handlers: the constructor binds a target method
 * matching a descriptor for a method taking an Object and a BeforeSortEvent and returning void,
 * createDelegateHelper builds the private InvokeHelper delegate, and invoke and
 * dynamicInvokeHelper call through __sysDelegate cast to that type.
 */
using System;

namespace com.renvonix.ui.grid
{
	public sealed class BeforeSortEventHandler : com.ms.lang.MulticastDelegate
	{

		public BeforeSortEventHandler(System.Object @object, System.String method)
			: base(@object, method, "(Ljava/lang/Object;Lcom/renvonix/ui/grid/BeforeSortEvent;)V")
		{
		} // constructor

		public void  invoke(System.Object soure, com.renvonix.ui.grid.BeforeSortEvent e)
		{
			((InvokeHelper) __sysDelegate).Invoke(soure, e);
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
			// A null method name throws here before the delegate is created.
			if(method == null)
				throw new java.lang.NullPointerException();
			// The nested InvokeHelper type is resolved by its full name from this handler's own
			// assembly.
			return System.Delegate.CreateDelegate(GetType().Assembly.GetType("com.renvonix.ui.grid.BeforeSortEventHandler+InvokeHelper"), @object, method);
		} // createDelegateHelper(...)

		[com.ms.vjsharp.cor.JavaFlags(32769)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public override System.Object dynamicInvokeHelper(System.Object[] args)
		{
			// Only indexes 0 and 1 are copied, so args must have at least two elements; any
			// further slots are left null.
			System.Object[] sArgs = new System.Object[args.Length];
			sArgs[0] = args[0];
			sArgs[1] = args[1];
			return ((InvokeHelper) __sysDelegate).DynamicInvoke(sArgs);
		} // dynamicInvokeHelper(...)

		/// BeforeSortEventHandler
		[com.ms.vjsharp.cor.InnerAttribute]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[com.ms.vjsharp.cor.JavaFlags(32818)]
		private delegate void InvokeHelper(System.Object soure, com.renvonix.ui.grid.BeforeSortEvent e);
	} // com.renvonix.ui.grid.BeforeSortEventHandler
} // end of namespace com.renvonix.ui.grid
