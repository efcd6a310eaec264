/*
 * A typed multicast delegate for handlers taking a sender and a
 * FlatImageButton.ImageButtonAdapterEvent. createDelegateHelper binds the target method by name
 * into a HandlerDelegate and throws NullPointerException for a null name. invoke calls that
 * delegate directly.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.renvonix.ui
{
	public sealed class ImageButtonAdapterEventHandler : com.ms.lang.MulticastDelegate
	{
		[Inner]
		[JavaFlags(32818)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private delegate void HandlerDelegate(System.Object sender, FlatImageButton.ImageButtonAdapterEvent @event);

		public ImageButtonAdapterEventHandler(System.Object @object, String method)
			: base(@object, method, "()V")
		{
		}

		public void invoke(System.Object sender, FlatImageButton.ImageButtonAdapterEvent @event)
		{
			((HandlerDelegate)__sysDelegate).Invoke(sender, @event);
		}

		[JavaFlags(4227073)]
		public override String ToString()
		{
			return ObjectImpl.jloToString(this);
		}

		[JavaFlags(32769)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override Delegate createDelegateHelper(System.Object @object, String method)
		{
			Type helperType = typeof(HandlerDelegate);
			if (method == null)
			{
				throw new java.lang.NullPointerException();
			}
			return Delegate.CreateDelegate(helperType, @object, method);
		}

		[JavaFlags(32769)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override Object dynamicInvokeHelper(Object[] args)
		{
			// The first two arguments are copied into a new array of the same length, so args
			// needs at least two entries or the indexing throws.
			Object[] array = new Object[args.Length];
			HandlerDelegate obj = (HandlerDelegate)__sysDelegate;
			array[0] = args[0];
			array[1] = args[1];
			return obj.DynamicInvoke(array);
		}
	}
}
