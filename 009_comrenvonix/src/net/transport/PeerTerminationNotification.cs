/*
 * Describes one terminated target peer and collects the peers that want to be told about it.
 * Equals and GetHashCode use only the target endpoint, so two notifications for the same target
 * compare equal whatever their subscribers are. Adding a subscriber and taking a snapshot both
 * lock on the instance, so they never interleave. The subscriber set is created only on the first
 * add. getSubscriberPeerEndPoints returns a new array each call and an empty one when nobody has
 * subscribed, so callers can loop over it without a null check.
 */
namespace com.renvonix.net.transport
{
	using System;
	using System.Runtime.CompilerServices;
	using com.fenvovio.jgl;
	using com.renvonix.net.core;
	using StringBuffer = java.lang.StringBuffer;

	/// 
	/// <summary>*
	/// This class contains information about a peer that has terminated.
	/// *</summary>
	/// 
	public sealed class PeerTerminationNotification
	{
		public readonly PeerEndPoint targetPeerEndPoint;

		/// 
		/// <summary>* a HashSet&lt;PeerEndPoint&gt;
		/// *@associates PeerEndPoint
		/// *@supplierCardinality 0..n
		/// *@clientCardinality 1 </summary>
		/// 
		private HashSet subscriberSet;

		public PeerTerminationNotification(PeerEndPoint targetPeerEndPoint)
		{
			this.targetPeerEndPoint = targetPeerEndPoint;
		}

		public override bool Equals(object that)
		{
			if (that is PeerTerminationNotification)
			{
				PeerTerminationNotification temp = (PeerTerminationNotification) that;
				// Only the target endpoint is compared, so subscriber lists play no part in
				// equality.
				return temp.targetPeerEndPoint.Equals(targetPeerEndPoint);
			}
			else
				return false;
		}

		public override int GetHashCode()
		{
			// Matches Equals: notifications with equal targets share a hash code.
			return targetPeerEndPoint.GetHashCode();
		}

		public override System.String ToString()
		{
			return (new StringBuffer()).append(NetComponent.getShortClassName(com.ms.vjsharp.lang.ObjectImpl.getClass(this))).append(": targetPeerEndPoint=").append(targetPeerEndPoint).ToString();
		}

		//##################################################################################################
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void  addSubscriberPeerEndPoint(PeerEndPoint subscriberPeerEndPoint)
		{
			{
				// The set stays null until the first subscriber arrives, which is why the getter
				// checks for null.
				if (subscriberSet == null)
					subscriberSet = new HashSet();
				subscriberSet.put(subscriberPeerEndPoint);
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public PeerEndPoint[] getSubscriberPeerEndPoints()
		{
			{
				PeerEndPoint[] result = null;
				if (subscriberSet == null)
					result = new PeerEndPoint[0];
				else if (subscriberSet.size() == 0)
					result = new PeerEndPoint[0];
				else
				{
					// The array is sized from size() while the lock is held, so no add can run
					// between sizing and filling. The enumeration fills every slot exactly.
					result = new PeerEndPoint[subscriberSet.size()];
					java.util.Enumeration iter = subscriberSet.elements();
					for (int i = 0; iter.hasMoreElements(); ++i)
					{
						result[i] = (PeerEndPoint) iter.nextElement();
					}
				}
				return result;
			}
		}
	}
}
