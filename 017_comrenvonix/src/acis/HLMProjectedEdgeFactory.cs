/*
 * Holds a single factory instance, set by the static constructor through initializeClass, that
 * builds ProjectedEdge objects from a member GUID, silhouette and tangent flags and four indices.
 * Callers obtain it with getSingleton; forceClassInitialization only makes sure the static
 * constructor has run.
 */
namespace com.renvonix.acis
{
    using com.renvonix.drawing.server;
    using com.renvonix.utils;
    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.lang;
    
    sealed public class HLMProjectedEdgeFactory
    {
        /// <summary>
        /// Replaced by any later initializeClass call, so getSingleton returns whatever was stored
        /// last.
        /// </summary>
        private static HLMProjectedEdgeFactory singleton;
        
        /// <summary>
        /// Registers the kernel's implementation when the class is first used (forceClassInitialization).
        /// </summary>
        static HLMProjectedEdgeFactory()
        {
            HLMProjectedEdgeFactory.initializeClass(new HLMProjectedEdgeFactory());
        }

        private HLMProjectedEdgeFactory()
        {
        }
        
        public static HLMProjectedEdgeFactory getSingleton()
        {
            return singleton;
        }
        
        public ProjectedEdge getProjectedEdge(Guid memberGuid, bool isSilhouette, bool isTangent, int topologyIndex, int primaryAdjacentEdgeIndex, int secondaryAdjacentEdgeIndex, int identifierIndex)
        {
            // Each call builds a new edge; the arguments are passed on in the same order without
            // checks.
            ProjectedEdge projectedEdge = new ProjectedEdge(memberGuid, isSilhouette, isTangent, topologyIndex, primaryAdjacentEdgeIndex, secondaryAdjacentEdgeIndex, identifierIndex);
            return projectedEdge;
        }
        
        public static void forceClassInitialization()
        {
        }
        
        [JavaFlags(12)]
        public static void initializeClass(HLMProjectedEdgeFactory singleton)
        {
            HLMProjectedEdgeFactory.singleton = singleton;
        }
        
        [JavaFlags(4227077)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        
        [JavaFlags(4227073)]
        public override string ToString()
        {
            // Uses the runtime's Java-style default string form.
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }
}
