/*
 * Packages a request to close one peer end point as a Runnable. The constructor captures the peer,
 * a block flag and a termination reason, and run hands all three to the Orb singleton's closePeer,
 * so the close happens on whichever thread executes it.
 */
#pragma warning disable 108
namespace com.renvonix.net {
    [com.ms.vjsharp.cor.JavaInterfaces("1;java/lang/Runnable;")]
    public class ClosePeerEndPointThread : java.lang.Runnable {
        private readonly com.renvonix.net.PeerEndPoint peerEndPointToClose;
        /// <summary>
        /// Passed straight through to closePeer; this class gives it no meaning of its own.
        /// </summary>
        private readonly bool block;
        private readonly int terminationReason;

        public ClosePeerEndPointThread(com.renvonix.net.PeerEndPoint peerEndPointToClose, bool block, int terminationReason) {

            this.peerEndPointToClose = peerEndPointToClose;
            this.block = block;
            this.terminationReason = terminationReason;
        }

        public virtual void run() {
            // Logs before the null check, so a null peer still produces a debug line but closes
            // nothing.
            com.renvonix.utils.ApplicationContext.debug(new java.lang.StringBuffer().append("ClosePeerEndPointThread.run: closing peer ").append(peerEndPointToClose).ToString());
            if (peerEndPointToClose != null) {
                com.renvonix.net.Orb.getSingleton().closePeer(peerEndPointToClose, block, terminationReason);
            }
        }

        [com.ms.vjsharp.cor.JavaFlags(4227077)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual object MemberwiseClone() {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override string ToString() {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }
}
