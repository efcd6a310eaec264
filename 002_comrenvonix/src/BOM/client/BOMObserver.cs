/*
 * Abstract base for objects that react to changes in one BOMContext. The constructor stores the
 * context and subscribes to it. update ignores notifications from any other observable and hands
 * matching ones to updateBOMObserver.
 */
using System.Runtime.CompilerServices;
using com.renvonix;
using com.renvonix.automation;
using com.renvonix.engineering;
using com.renvonix.engineering.client;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java;
using java.awt;
using java.lang;
using java.util;

namespace com.renvonix.BOM.client
{
	[JavaInterfaces("1;java/util/Observer;")]
	public abstract class BOMObserver : Observer
	{
		private BOMContext context;

		public abstract void updateBOMObserver(BOMContext context, object argument);

		public BOMObserver(BOMContext context)
		{
			this.context = context;
			// Registering inside the constructor means subclasses start receiving notifications as
			// soon as the base constructor returns.
			context.addObserver(this);
		}

		public virtual BOMContext getContext()
		{
			return this.context;
		}

		public virtual void update(Observable observedObject, object argument)
		{
			// Compares by reference, so only notifications from this exact context are passed on.
			if ((object)observedObject == (object)this.context)
			{
				this.updateBOMObserver(this.context, argument);
			}
		}

		[JavaFlags(0x408005)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(0x408001)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
