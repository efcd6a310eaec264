/*
 * Defines the bits of a network options word and turns a combined word into a readable list of
 * flag names. Each constant is a distinct power of two, so options are combined with bitwise OR
 * and tested with AND. Names come from flagRegistry, which holds one Flag per constant in its own
 * order, not in bit order.
 */
#pragma warning disable 109
namespace com.renvonix.net {
    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.lang;
    using java.lang;
    
    
    public sealed class NetFlags {
        
        public const int CLIENT = 1;

        public const int SERVER = 2;

        public const int HTTP_FIRST = 16;

        public const int FORCE_ROUTED = 32;

        public const int HTTP_ONLY = 64;

        public const int STREAM_ONLY = 128;

        public const int SECURE = 256;

        public const int NO_COMPRESSION = 512;

        public const int IGNORE_CERTIFICATE_ERRORS = 1024;

        public const int CLIENT_AS_SERVER = 2048;

        public const int NO_UI = 4096;

        public const int ALLOW_SECURE_HTTP = 8192;

        public const int OPPERTUNISTIC = 16384;

        private static readonly NetFlags.Flag[] flagRegistry;
        
        /// <summary>
        /// Walks the registry and appends the name of every set bit, separated by commas. For
        /// example, 1 | 256 | 1024 gives CLIENT,IGNORE_CERTIFICATE_ERRORS,SECURE, in registry
        /// order. Bits without a registry entry are dropped silently, and 0 yields an empty string.
        /// </summary>
        public static string flagsToString(int flags) {
            StringBuffer buf = new StringBuffer();
            for (int i = 0; (i < NetFlags.flagRegistry.Length); i++) {
                if ((0 != (flags & NetFlags.flagRegistry[i].bit))) {
                    // A comma is added only once a name is already present, so the result never
                    // starts or ends with one.
                    if ((buf.length() != 0)) {
                        buf.append(',');
                    }
                    buf.append(NetFlags.flagRegistry[i].name);
                }
            }
            return buf.ToString();
        }
        
        public NetFlags() {
        }
        
        [JavaFlags(42)]
        private class Flag {
            
            [JavaFlags(16)]
            public readonly int bit;
            
            [JavaFlags(16)]
            public readonly string name;
            
            [JavaFlags(0)]
            public Flag(int bit, string name) {
                this.bit = bit;
                this.name = name;
            }
            
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            [JavaFlags(4227077)]
            public virtual object MemberwiseClone() {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            
            [JavaFlags(4227073)]
            public override string ToString() {
                return ObjectImpl.jloToString(this);
            }
        }
        
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [JavaFlags(4227077)]
        public object MemberwiseClone() {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        
        [JavaFlags(4227073)]
        public override string ToString() {
            return ObjectImpl.jloToString(this);
        }
        static NetFlags() {
            // Must list every constant above; a flag missing here still works in masks but never
            // appears in flagsToString output.
            NetFlags.flagRegistry = new NetFlags.Flag[] {
                    new NetFlags.Flag(2048, "CLIENT_AS_SERVER"), 
                    new NetFlags.Flag(1, "CLIENT"), 
                    new NetFlags.Flag(32, "FORCE_ROUTED"), 
                    new NetFlags.Flag(16, "HTTP_FIRST"), 
                    new NetFlags.Flag(64, "HTTP_ONLY"), 
                    new NetFlags.Flag(8192, "ALLOW_SECURE_HTTP"), 
                    new NetFlags.Flag(512, "NO_COMPRESSION"), 
                    new NetFlags.Flag(16384, "OPPERTUNISTIC"), 
                    new NetFlags.Flag(128, "STREAM_ONLY"), 
                    new NetFlags.Flag(2, "SERVER"), 
                    new NetFlags.Flag(1024, "IGNORE_CERTIFICATE_ERRORS"), 
                    new NetFlags.Flag(4096, "NO_UI"), 
                    new NetFlags.Flag(256, "SECURE")};
        }
    }
}
