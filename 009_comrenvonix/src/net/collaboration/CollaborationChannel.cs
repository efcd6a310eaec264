/*
 * Identifies a collaboration channel by number, with a display name carried alongside; equality
 * and hashing depend on the number alone.
 */
#pragma warning disable 108
namespace com.renvonix.net.collaboration {
    [System.Serializable]
    public class CollaborationChannel {
        /// <summary>
        /// Public readonly, so a channel's number cannot change after construction and its hash
        /// stays stable in hash-based collections.
        /// </summary>
        public readonly int channel;
        public readonly string name;

        [com.ms.vjsharp.cor.JavaFlags(0)]
        public CollaborationChannel(int channel, string name) {

            this.channel = channel;
            this.name = name;
        }

        public override bool Equals(object that) {
            com.renvonix.net.collaboration.CollaborationChannel other;
            bool result;
            if (!(that is com.renvonix.net.collaboration.CollaborationChannel)) {
                result = false;
            } else {
                other = (com.renvonix.net.collaboration.CollaborationChannel)that;
                // The name is ignored: channel 3 named a equals channel 3 named b.
                result = (other.channel == channel ? 1 : 0) != 0;
            }

            return result;
        }

        public override int GetHashCode() {
            // Returning the channel number keeps hashing consistent with Equals.
            return channel;
        }

        public override string ToString() {
            // Produces text such as Channel 3 Lobby.
            return new java.lang.StringBuffer().append("Channel ").append(channel).append(" ").append(name).ToString();
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [com.ms.vjsharp.cor.JavaFlags(4227077)]
        public virtual object MemberwiseClone() {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
    }
}
