/*
 * Delegate wrapper for cell-enter listeners. It binds either a target object with a method name,
 * or a Callback directly, and forwards the source and the EnterCellEvent to that Callback.
 */
using System;
using System.ComponentModel;
using com.renvonix.ui.grid;
using com.ms.lang;
using com.ms.vjsharp.lang;

namespace com.renvonix.ui.grid
{
	
	public sealed class EnterCellEventHandler : com.ms.lang.MulticastDelegate
	{
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)] 
		public delegate void Callback(System.Object source, EnterCellEvent _event);
	
		/// <summary>
		/// The descriptor string states the expected signature: an Object source and an
		/// EnterCellEvent, returning void.
		/// </summary>
		public EnterCellEventHandler(System.Object _object, string method):
			  base(_object, method, "(Ljava/lang/Object;Lcom/renvonix/ui/grid/EnterCellEvent;)V") {
		}

		/// <summary>
		/// Callback is public here, so a .NET delegate can be passed directly instead of a method
		/// name.
		/// </summary>
		public EnterCellEventHandler(Callback method) : base(method) {
		}

	    /// <summary>
	    /// Casts the stored delegate to Callback, so it must have been created as one.
	    /// </summary>
	    public  void invoke(System.Object source, EnterCellEvent _event) {
	    	((Callback) __sysDelegate).Invoke(source, _event);
		}

		public override string ToString() {
		    return ObjectImpl.jloToString(this);
		}
		
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)] 
		public override System.Delegate  createDelegateHelper(System.Object _object, System.String method) {
			if (method == null) {
				throw new java.lang.NullPointerException();
			}
			// Finds the nested Callback type by its name in this assembly; renaming the class or
			// Callback without updating this string stops binding.
			return System.Delegate.CreateDelegate(GetType().Assembly.GetType("com.renvonix.ui.grid.EnterCellEventHandler+Callback"), _object, method);
		}
		
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)] 
		public override System.Object dynamicInvokeHelper(System.Object[] args) {
		    // Expects at least two arguments, the source and the event, and passes on only those
		    // two.
		    System.Object[] invokeArgs = new System.Object[args.Length];
		    invokeArgs[0] = args[0];
		    invokeArgs[1] = args[1];
	    	return ((Callback)__sysDelegate).DynamicInvoke(invokeArgs);
		}
	}
}
