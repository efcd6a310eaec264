/*
 * Typed multicast delegate for after-edit handlers: the constructor binds a target and method name
 * to a descriptor for a method taking an Object and an AfterEditEvent and returning void,
 * createDelegateHelper builds the private InvokeHelper delegate, and invoke and
 * dynamicInvokeHelper call through __sysDelegate cast to that type.
 */
using System;

namespace com.renvonix.ui.grid
{
	public sealed class AfterEditEventHandler : com.ms.lang.MulticastDelegate
	{

		public AfterEditEventHandler(System.Object @object, System.String method)
			: base(@object, method, "(Ljava/lang/Object;Lcom/renvonix/ui/grid/AfterEditEvent;)V")
		{
		} // constructor

		public void  invoke(System.Object source, com.renvonix.ui.grid.AfterEditEvent @event)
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
			// A null method name is rejected here before reflection looks it up.
			if(method == null)
				throw new java.lang.NullPointerException();
			// The nested delegate type is looked up by its full name in this handler's own
			// assembly.
			return System.Delegate.CreateDelegate(GetType().Assembly.GetType("com.renvonix.ui.grid.AfterEditEventHandler+InvokeHelper"), @object, method);
		} // createDelegateHelper(...)

		[com.ms.vjsharp.cor.JavaFlags(32769)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public override System.Object dynamicInvokeHelper(System.Object[] args)
		{
			// Only the first two arguments are copied, so args must hold at least two elements;
			// any extra slots stay null.
			System.Object[] sArgs = new System.Object[args.Length];
			sArgs[0] = args[0];
			sArgs[1] = args[1];
			return ((InvokeHelper) __sysDelegate).DynamicInvoke(sArgs);
		} // dynamicInvokeHelper(...)

		/// AfterEditEventHandler
		[com.ms.vjsharp.cor.InnerAttribute]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[com.ms.vjsharp.cor.JavaFlags(32818)]
		private delegate void InvokeHelper(System.Object source, com.renvonix.ui.grid.AfterEditEvent @event);
	} // com.renvonix.ui.grid.AfterEditEventHandler
} // end of namespace com.renvonix.ui.grid
