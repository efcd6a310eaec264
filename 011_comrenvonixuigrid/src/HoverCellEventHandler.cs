/*
 * Delegate type for HoverCellEvent listeners. It is built from a target object and method name
 * whose signature must match, and it wraps a .NET Helper delegate that it invokes with the source
 * and event. Helper is private and there is no constructor taking one, so listeners attach only by
 * object and method name.
 */
using System;
using System.ComponentModel;
using com.ms.lang;
using java.lang;
namespace com.renvonix.ui.grid{
    public sealed class HoverCellEventHandler : com.ms.lang.MulticastDelegate {
        /// <summary>
        /// The signature string accepts only methods taking an Object and a HoverCellEvent and
        /// returning void.
        /// </summary>
        public HoverCellEventHandler(object @object, string method) : base( @object, method, "(Ljava/lang/Object;Lcom/renvonix/ui/grid/HoverCellEvent;)V") {
        }

        public void invoke(object source, HoverCellEvent @event){
            ((Helper)__sysDelegate).Invoke(source, @event);
        }

        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override string ToString() {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never),
            com.ms.vjsharp.cor.JavaFlags(32769)]
        public override System.Delegate createDelegateHelper(object @object, string method) {
            // A null method name throws NullPointerException before the type lookup.
            if (method == null) {
                throw new java.lang.NullPointerException();
            }
            // The private nested Helper type is found by name in this assembly and bound to the
            // target's method.
            return System.Delegate.CreateDelegate(this.GetType().Assembly.GetType("com.renvonix.ui.grid.HoverCellEventHandler+Helper"), @object, method);
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never),
            com.ms.vjsharp.cor.JavaFlags(32769)]
        public override object dynamicInvokeHelper(object[] args){
            // Only the source and event are copied into the new array, which is sized to match
            // args.
            object[] invokeArgs = new object[args.Length];
            Helper wfcDelegate = (Helper)__sysDelegate;
            invokeArgs[0] = args[0];
            invokeArgs[1] = args[1];
            return wfcDelegate.DynamicInvoke(invokeArgs);
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never),
            com.ms.vjsharp.cor.JavaFlags(32818)]
        [com.ms.vjsharp.cor.InnerAttribute]
        private delegate void Helper(object source, HoverCellEvent @event);

    }
}
