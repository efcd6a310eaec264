/*
 * Wraps a callback that takes a source object and an InsertStripEvent as a multicast delegate,
 * bound by object and method name. invoke and dynamicInvokeHelper both call through the inherited
 * __sysDelegate, cast to the private Callback type that createDelegateHelper builds.
 */
using System;
using System.ComponentModel;

using com.ms.vjsharp.cor;
using com.ms.lang;


namespace com.renvonix.ui.grid
{


    public sealed class InsertStripEventHandler: com.ms.lang.MulticastDelegate
    {
    /// <summary>
    /// The descriptor string gives the same two parameters and void return as Callback.
    /// </summary>
    public InsertStripEventHandler(Object @object, String method) : base(@object, method, "(Ljava/lang/Object;Lcom/renvonix/ui/grid/InsertStripEvent;)V")
    {
    }
    public void  invoke(Object source, InsertStripEvent @event)
    {
        ((Callback)__sysDelegate).Invoke(source, @event);
    }
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    [JavaFlags(32769)]
    public override System.Delegate  createDelegateHelper(Object @object, String method)
    {
        // The nested delegate is found by its reflection name, Outer+Callback, so renaming either
        // type means changing this string.
        return System.Delegate.CreateDelegate(GetType().Assembly.GetType("com.renvonix.ui.grid.InsertStripEventHandler+Callback"), @object, method);
    }
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    [JavaFlags(32769)]
    public override Object  dynamicInvokeHelper(Object[] args)
    {
        // args needs at least two entries, and only the first two are passed on.
        Object[] tmp = new Object[args.Length];
        Callback temp = (Callback) __sysDelegate;
        tmp[0] = args[0];
        tmp[1] = args[1];
        return temp.DynamicInvoke(tmp);
    }
    [InnerAttribute][JavaFlags(32818)][System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)][Serializable()]
    private delegate void Callback(Object source, InsertStripEvent @event);


}
}
