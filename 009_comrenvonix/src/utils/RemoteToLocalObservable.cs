/*
 * Relays notifications from a remote observable to local java.util.Observer objects, subscribing
 * to the remote side only while needed. The first local observer makes this bridge register itself
 * with the remote observable, and removing the last one unregisters it. Each remote update is
 * passed on to the local observers with the same argument.
 */
using System;

namespace com.renvonix.utils
{
	
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/utils/IRemoteToLocalObserver;")]
	public class RemoteToLocalObservable : java.util.Observable, IRemoteToLocalObserver
	{
		private com.renvonix.net.IRemoteObservable remoteObservable;
		public RemoteToLocalObservable(com.renvonix.net.IRemoteObservable remoteObservable)
		{
			this.remoteObservable = remoteObservable;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void  update(com.renvonix.net.IRemoteObservable observable, System.Object argument)
		{
			// Observable.notifyObservers does nothing unless the changed flag is set, so the flag
			// is set first.
			setChanged();
			notifyObservers(argument);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public override void  addObserver(java.util.Observer observer)
		{
			base.addObserver(observer);
			// Observable ignores an observer that is already registered, so the count reaches 1
			// only when the first distinct observer arrives.
			if (countObservers() == 1)
			{
				remoteObservable.addObserver(this);
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public override void  deleteObserver(java.util.Observer observer)
		{
			base.deleteObserver(observer);
			if (countObservers() == 0)
			{
				remoteObservable.deleteObserver(this);
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227077), com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public override System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
