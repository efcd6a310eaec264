/*
 * Holds a single factory instance, stored by the static constructor through initializeClass and
 * returned by getSingleton. The class has no creation methods of its own; forceClassInitialization
 * lets callers make the static constructor run before getSingleton is used.
 */
namespace com.renvonix.acis
{
    using com.renvonix.drawing.server;
    using com.renvonix.utils;
    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.lang;
    
    sealed public class HLMProjectedSegmentFactory
    {
        /// <summary>
        /// Set by the static constructor; initializeClass can overwrite it with any instance,
        /// including null.
        /// </summary>
        private static HLMProjectedSegmentFactory singleton;
        
        /// <summary>
        /// Registers the kernel's implementation when the class is first used (forceClassInitialization).
        /// </summary>
        static HLMProjectedSegmentFactory()
        {
            HLMProjectedSegmentFactory.initializeClass(new HLMProjectedSegmentFactory());
        }

        private HLMProjectedSegmentFactory()
        {
        }

        public static HLMProjectedSegmentFactory getSingleton()
        {
            return singleton;
        }
        
        /// <summary>
        /// Calling it, like any static member, runs the static constructor first.
        /// </summary>
        public static void forceClassInitialization()
        {
        }
        
        [JavaFlags(12)]
        public static void initializeClass(HLMProjectedSegmentFactory singleton)
        {
            HLMProjectedSegmentFactory.singleton = singleton;
        }
        
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [JavaFlags(4227077)]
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
