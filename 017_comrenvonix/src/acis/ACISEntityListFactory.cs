/*
 * Keeps one shared factory that makes topology containers for an ACIS part. The static constructor
 * stores an instance through initializeClass, and newInstance asks the package context for a new
 * entity-list handle and wraps it with the part.
 */
using com.renvonix.topology;
using com.renvonix.topology.server;

namespace com.renvonix.acis
{
    public sealed class ACISEntityListFactory
    {
        /// <summary>
        /// Registers the kernel's implementation when the class is first used (forceClassInitialization).
        /// </summary>
        static ACISEntityListFactory()
        {
            ACISEntityListFactory.initializeClass(new ACISEntityListFactory());
        }

        private ACISEntityListFactory()
        {
        }

        public static ACISEntityListFactory getSingleton()
        {
            return singleton;
        }

        public TopologyContainer newInstance(ACISPartAdapter part)
        {
            // The entity list is an integer handle from the package context, passed with the part
            // to the adapter.
            int entityList = ACISPackage.getSingleton().getContext().newEntityList();
            return ACISEntityListAdapter.newInstance(part, entityList);
        }

        public static void forceClassInitialization() {}
        public static void initializeClass(ACISEntityListFactory singleton)
        {
            ACISEntityListFactory.singleton = singleton;
        }
        /// <summary>
        /// This field is public, and initializeClass can replace it; getSingleton returns whatever
        /// was stored last.
        /// </summary>
        public static ACISEntityListFactory singleton;
    }
}
