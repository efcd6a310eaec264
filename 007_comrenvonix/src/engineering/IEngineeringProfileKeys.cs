using System;
namespace com.renvonix.engineering{
    [com.ms.vjsharp.cor.JavaInterface]
    public interface IEngineeringProfileKeys
    {
        public const String ENGINEERING_KEY = "Engineering";
        /// <summary>
        /// Unlike ENGINEERING_KEY, these are static readonly fields rather than constants, so their
        /// values are set when the type is initialized and are not compiled into callers.
        /// </summary>
        public static readonly String ENGINEERING_PREFIX;
        public static readonly String ENGINEERING_PROTOTYPE_PRESENT;

        /// <summary>
	    /// Determines if advanced graphics features are turned on.
	    /// Boolean values so far.
	    /// </summary>
	    public const String ENABLE_ADVANCED_RENDERING = "EnableAdvancedRendering";
    }
}
