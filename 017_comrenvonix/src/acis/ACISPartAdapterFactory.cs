using com.renvonix.executive.locale;
using com.renvonix.topology;
using com.renvonix.topology.server;
using ACISUTILSLib;
using SMACISCONTEXTSERVERLib;

namespace com.renvonix.acis
{
    /// <summary>
    /// Factory that gives each workspace a new part context backed by the process-wide ACIS
    /// package; the constructor is private, and the one instance is registered when the class is
    /// first used.
    /// </summary>
    public sealed class ACISPartAdapterFactory : TopologyContextFactory
    {
        /// <summary>
        /// Registers the kernel's implementation when the class is first used (forceClassInitialization).
        /// </summary>
        static ACISPartAdapterFactory()
        {
            TopologyContextFactory.initializeClass(new ACISPartAdapterFactory());
        }

        private ACISPartAdapterFactory()
        {
        }

        public override TopologyContext newInstance(int workspaceID)
        {
            ACISPackage acisPackage = ACISPackage.getSingleton();
            IACISContext context = acisPackage.getContext();
            // A new kernel part is requested on every call, so each returned adapter wraps its own
            // part for the given workspace ID.
            IACISPart part = context.newPart(workspaceID);
            return new ACISPartAdapter(part);
        }

        /// <summary>
        /// Empty on purpose: calling it only forces the class to be loaded and its static
        /// initialization to run.
        /// </summary>
        public static void forceClassInitialization()
        {
        }
    }
}
