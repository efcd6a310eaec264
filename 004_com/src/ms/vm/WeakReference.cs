/*
 * Wraps System.WeakReference so getReferent returns the target, or null once it has been
 * collected.
 */
using System;

namespace com.ms.vm
{
	public class WeakReference
	{
		private readonly System.WeakReference weakReference;

		public WeakReference(object target)
		{
			weakReference = new System.WeakReference(target);
		}

		public virtual object getReferent()
		{
			return weakReference.Target;
		}
	}
}
