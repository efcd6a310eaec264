/*
 * Keeps one process-wide TopologyContextFactory so callers can create contexts through newInstance
 * without naming the concrete subclass. initializeClass stores that subclass in a static field and
 * getSingleton returns it. initializeClass must run first; until then getSingleton returns null.
 */
using System;

namespace com.renvonix.topology.server {
    /**
     * Abstract class of TopologyContextFactory
     */
    public abstract class TopologyContextFactory
    {
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public TopologyContextFactory() {
        }

        public abstract TopologyContext newInstance(int __workspaceID);

        private static TopologyContextFactory singleton;

        public static TopologyContextFactory getSingleton() {
            
			return singleton;
        }

        [com.ms.vjsharp.cor.JavaFlags(12)]
        public static void initializeClass(TopologyContextFactory __singleton) {
         
			// Overwrites any earlier factory. A null argument is stored as given, so later
			// getSingleton calls return null.
			singleton = __singleton;
        }
        
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual Object MemberwiseClone() {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override String ToString() {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }
} // end of package
