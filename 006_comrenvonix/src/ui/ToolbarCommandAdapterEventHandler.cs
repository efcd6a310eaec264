/*
 * Delegate type for handlers that take a sender and a ToolbarCommandAdapterEvent, bound by naming
 * a target object and one of its methods.
 */
using System;

namespace com.renvonix.ui
{

public sealed class ToolbarCommandAdapterEventHandler : com.ms.lang.MulticastDelegate
{
	public ToolbarCommandAdapterEventHandler(System.Object @object, String method)
		: base(@object, method, "()V")
	{
	}

	public void invoke(System.Object sender, ToolbarCommandAdapterEvent @event)
	{
		((Helper)__sysDelegate).Invoke(sender, @event);
	}

	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public override System.Delegate createDelegateHelper(System.Object @object, String method)
	{
		System.Type thisType = GetType();
		// The nested Helper type is looked up by its full name, so CreateDelegate binds the named
		// method with Helper's two-argument signature.
		Type delType = thisType.Assembly.GetType("com.renvonix.ui.ToolbarCommandAdapterEventHandler+Helper");

		object target = @object;
		String methodName = method;
		// A null method name throws before binding is tried.
		if (method == null) throw new java.lang.NullPointerException();
		return Delegate.CreateDelegate(delType, target, methodName);
	}

	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public override System.Object dynamicInvokeHelper(System.Object[] args)
	{
		// Only the first two arguments are copied across; an array shorter than two throws here.
		System.Object[] helperArgs = new System.Object[args.Length];
		Helper helper = (Helper)__sysDelegate;
		helperArgs[0] = args[0];
		helperArgs[1] = args[1];
		Object result = helper.DynamicInvoke(helperArgs);

		return result;
	}

	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	[com.ms.vjsharp.cor.InnerAttribute]
	private delegate void Helper(System.Object sender, ToolbarCommandAdapterEvent @event);
}
}
