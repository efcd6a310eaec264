/*
 * Declares what an orb offers to peer orbs: a point-of-contact remote, a ping, client registration
 * that exchanges PeerOrbInfo records, and event subscription filtered by an int mask and
 * optionally by one peer end point. Because IOrb extends IOrbEventSubscriber, any orb can itself
 * be passed as the subscriber to another orb.
 */
namespace com.renvonix.net
{
	using System;
	using com.renvonix.net.core;
	
	public interface IOrb:IOrbEventSubscriber
	{

        [Serializable]
        public class PeerOrbInfo
        {
            public readonly int flags;
            public readonly System.String hostnameUrl;
            /// <summary>
            /// Unlike flags and hostnameUrl, serviceEvents is not readonly, so it can be replaced
            /// after construction.
            /// </summary>
            public com.fenvovio.jgl.Sequence serviceEvents;
 		
            public PeerOrbInfo(int flags, System.String hostnameUrl, com.fenvovio.jgl.Sequence serviceEvents)
            {
                this.flags = flags;
                this.hostnameUrl = hostnameUrl;
                this.serviceEvents = serviceEvents;
            }

            public new virtual System.Object MemberwiseClone()
            {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            public override System.String ToString()
            {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }

        }

		
		IRemote getPointOfContact();
		
		void ping(System.Object obj);
		
		/// <exception cref="OrbException">
		/// </exception>
		IOrb.PeerOrbInfo registerClient(IOrb peerOrb, IOrb.PeerOrbInfo peerOrbInfo);

		void unsubscribeToEvents(IOrbEventSubscriber subscriber, PeerEndPoint specificPeerEndPoint);
		
		void subscribeToEvents(IOrbEventSubscriber subscriber, int eventMask, PeerEndPoint specificPeerEndPoint);
	}
}
