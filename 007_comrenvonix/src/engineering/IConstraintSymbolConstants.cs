/*
 * Constants for showing constraint symbols: visual modes 0 to 2, then distinct power-of-two values
 * for where a symbol is shown and where it is preferred, so that values can be combined with
 * bitwise OR.
 */
namespace com.renvonix.engineering{
    [com.ms.vjsharp.cor.JavaInterface]
    public interface IConstraintSymbolConstants
    {
        public const int SINGLE_VISUAL = 0;
        public const int NO_VISUAL = 1;
        public const int DEFAULT_VISUAL = 2;
        public const int SYMBOL_NOT_SHOWN = 4;
        public const int SYMBOL_ON_FIGURE = 8;
        public const int SYMBOL_AT_START = 16;
        public const int SYMBOL_AT_END = 32;
        public const int SYMBOL_AT_CENTER = 64;
        /// <summary>
        /// Major and minor values sit above 8192 and share no bits with the PREFERRED_* values; for
        /// example, SYMBOL_AT_START | SYMBOL_AT_MAJOR is 16 + 16384 = 16400.
        /// </summary>
        public const int SYMBOL_AT_MAJOR = 16384;
        public const int SYMBOL_AT_MINOR = 32768;
        public const int PREFERRED_ON_FIGURE = 128;
        public const int PREFERRED_NEAR_START = 256;
        public const int PREFERRED_NEAR_END = 512;
        public const int PREFERRED_AT_START = 1024;
        public const int PREFERRED_AT_END = 2048;
        public const int PREFERRED_AT_CENTER = 4096;
        public const int PREFERRED_UNKNOWN = 8192;
        public const int PREFERRED_AT_MAJOR = 65536;
        public const int PREFERRED_AT_MINOR = 131072;
        /// <summary>
        /// At -1 every bit is set, so a bitwise AND with this value is nonzero for any flag.
        /// </summary>
        public const int UNSPECIFIED = -1;
    }
}
