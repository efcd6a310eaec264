/*
 * Holds four integer text measurements and an optional per-character width array as public fields
 * that callers read and write directly. reset zeroes every integer and drops the array, so one
 * instance can be reused between measurements.
 */
namespace com.renvonix.ui
{
    using System.Runtime.CompilerServices;
    using com.ms.vjsharp.cor;
    
    
    public class TextInfo
    {
        
        public int leading;
        
        public int width;
        
        public int trailing;
        
        public int height;

        /// <summary>
        /// Null after reset; otherwise holds whatever array a caller assigned.
        /// </summary>
        public int[] characterWidths;
        
        public TextInfo()
        {
        }
        
        public virtual void reset()
        {
            leading = 0;
            width = 0;
            trailing = 0;
            height = 0;
            characterWidths = null;
        }
        
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [JavaFlags(4227077)]
        public virtual object MemberwiseClone()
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
