/*
 * Keeps one ProjectedVertexFactory instance in a static field, set by the static constructor
 * through initializeClass. getSingleton returns it, forceClassInitialization only triggers that
 * setup, and the class offers no methods that create vertices.
 */
namespace com.renvonix.acis
{
    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.lang;
    
    sealed public class ProjectedVertexFactory
    {
        /// <summary>
        /// Overwritten by each initializeClass call, so the last stored instance wins.
        /// </summary>
        private static ProjectedVertexFactory singleton;
        
        /// <summary>
        /// Registers the kernel's implementation when the class is first used (forceClassInitialization).
        /// </summary>
        static ProjectedVertexFactory()
        {
            ProjectedVertexFactory.initializeClass(new ProjectedVertexFactory());
        }

        private ProjectedVertexFactory()
        {
        }
        
        public static ProjectedVertexFactory getSingleton()
        {
            return singleton;
        }
        
        public static void forceClassInitialization()
        {
        }
        
        [JavaFlags(12)]
        public static void initializeClass(ProjectedVertexFactory singleton)
        {
            // Stores the given instance without checks; a null argument makes getSingleton return
            // null.
            ProjectedVertexFactory.singleton = singleton;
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
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }
}
