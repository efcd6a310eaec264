/*
 * Immutable, serializable snapshot of a session's hostname, bound user, session, peer end point
 * and name, all set once in the constructor.
 */
using System;
using com.renvonix.net;
using com.renvonix.admin;

namespace com.renvonix.engineering
{
	[Serializable()]
	public class EngineeringSessionThumbnail
	{
		public readonly System.String hostname;
		public readonly BoundUser user;
		public readonly IEngineeringSession session;
		public readonly PeerEndPoint peerEndPoint;
		public readonly System.String name;
		
		public EngineeringSessionThumbnail(System.String hostname, BoundUser user, IEngineeringSession session, PeerEndPoint peerEndPoint, System.String name)
		{
			this.hostname = hostname;
			this.user = user;
			this.session = session;
			this.peerEndPoint = peerEndPoint;
			this.name = name;
		}
        /// <summary>
        /// Two thumbnails are equal when both user and session are equal; hostname, end point and
        /// name are ignored. A null user or session on this side throws NullReferenceException.
        /// </summary>
        public override bool Equals(System.Object that)
        {
            if (that is EngineeringSessionThumbnail)
            {
                EngineeringSessionThumbnail ethat = (EngineeringSessionThumbnail)that;
                return ((user.Equals(ethat.user)) && (session.Equals(ethat.session)));
            }
            else
                return false;
        }
		/// <summary>
		/// Hashes only the user, which agrees with Equals because equal thumbnails always have
		/// equal users.
		/// </summary>
		public override int GetHashCode()
		{
			return user.GetHashCode();
		}
	}
}
