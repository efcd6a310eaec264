using com.renvonix.net;

namespace com.renvonix.admin
{
    /** This class contains the user and his/her connection information. The object of this class
    * is passed around to set security context. This object also avoids getting the wrong connection 
    * information if many connections pile up.
    */
    [System.Serializable]
    public class UserContext : IUserContext
    {
        private const long serialVersionUID = -1180612274247392832L;

        private BoundUser   user;
        private PeerEndPoint peerEndPoint;
        private bool administrator;

        public UserContext(BoundUser user, PeerEndPoint clientPeerEndPoint)
            : this(user, clientPeerEndPoint, false) {
        }

        public UserContext(BoundUser user, PeerEndPoint clientPeerEndPoint, bool isAdministrator) {
            this.user = user;
            this.peerEndPoint = clientPeerEndPoint;
            this.administrator = isAdministrator;
        } //UserContext()

        /// <summary>
        /// Contexts are equal by connection endpoint alone, not by user, so each connection has its
        /// own context even for the same user.
        /// </summary>
        public override bool Equals(object that) {
            if (!(that is IUserContext))
                return false;
            IUserContext ctx = (IUserContext) that;
            return ctx.getPeerEndPoint().Equals(peerEndPoint);
        } //equals()

        public virtual BoundUser getUser() { return user; }
        public virtual PeerEndPoint getPeerEndPoint() { return peerEndPoint; }

        public override int GetHashCode() {
            // Hashes the endpoint so it stays consistent with Equals.
            return peerEndPoint.GetHashCode();
        }    //hashCode()

        /// <summary>
        /// Same value as getPeerEndPoint.
        /// </summary>
        public virtual PeerEndPoint getClientPeerEndPoint() {return getPeerEndPoint();}

        public override string ToString() {
            return user.ToString();
        } //toString()

        public virtual bool isAdministrator() {
            return administrator;
        } //isAdministrator()
    }
}
