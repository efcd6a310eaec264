/*
 * Adapts an IEngineeringSessionObserver so it can be registered as a remote or intra-session
 * observer. Only updates whose source is an IEngineeringSession are passed on to it.
 */
using System;
using com.renvonix.net;
using com.renvonix.net.collaboration;

namespace com.renvonix.engineering.server
{
	[com.ms.vjsharp.cor.JavaInterfaces("2;com/renvonix/net/IRemoteObserver;com/renvonix/net/collaboration/IIntraSessionObserver;")]
	public sealed class EngineeringBridgeObserver
		: IRemoteObserver
        , IIntraSessionObserver
	{
        private IEngineeringSessionObserver observer;
        public EngineeringBridgeObserver(IEngineeringSessionObserver observer)
        {
            this.observer = observer;
        }
        /// <summary>
        /// Updates from any other observable are dropped silently, and the argument is forwarded
        /// unchanged.
        /// </summary>
        public void update(IRemoteObservable observable, object argument)
        {
            if (observable is IEngineeringSession)
            {
                observer.updateEngineeringSession((IEngineeringSession)observable, argument);
            }
        }
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [com.ms.vjsharp.cor.JavaFlags(4227077)]
        public new object MemberwiseClone()
        {
            // ObjectImpl.clone is called before the shallow copy, and its result is not used.
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override System.String ToString()
        {
            // The text comes from ObjectImpl.jloToString rather than the default .NET type name.
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }
}
