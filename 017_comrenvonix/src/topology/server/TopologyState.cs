using System;
using com.renvonix.design.server;

namespace com.renvonix.topology.server {   
    /**
     * Describes a state of a TopologyContext object.
     */
    [Serializable]
    abstract public class TopologyState {
        
        /// <summary>
        /// Only subclasses construct states; a context creates them when transactions close.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public TopologyState() {
        }

        /**
         * @return Context managing this state.
         */
        public abstract TopologyContext getContext();

        /**
         * @return ID of the state.
         */
        public abstract int getID();

        /**
         * @return Next state to this one or null.
         */
        public abstract TopologyState getNext();

        /**
         * @return Previous state to this one or null.
         */
        public abstract TopologyState getPrevious();

        /**
         * Removes this state and all tracked with history object deleted since it..
         */
        public abstract void remove();

        /// <summary>
        /// The runtime clone check runs before the shallow copy; the copy shares the context and
        /// the neighbouring states.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(4227077)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual Object MemberwiseClone() {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        
        /// <summary>
        /// Java-style text of class name and hash code.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override String ToString() {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }
} // end of package
