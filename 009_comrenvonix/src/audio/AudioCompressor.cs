#pragma warning disable 108
using System;
using com.ms.vjsharp.lang;
using java.lang;
using com.ms.vjsharp.cor;
using com.renvonix.utils;


namespace com.renvonix.audio
{

    /// <summary>
    /// Lossy codec for 8-bit unsigned samples: halve, delta-encode, then Huffman-encode.
    /// </summary>
    public class AudioCompressor
    {
        /// <summary>
        /// The input is copied first, so the caller's buffer is left unchanged. An empty input
        /// gives an empty delta array to the coder.
        /// </summary>
        public static sbyte[] compress(sbyte[] uncompressedBuffer)
        {
            sbyte[] sByteArray0 = new sbyte[uncompressedBuffer.Length];
            java.lang.System.arraycopy(uncompressedBuffer, 0, sByteArray0, 0, uncompressedBuffer.Length);
            int i0 = 0;
            for (int i1 = 0; i1 < sByteArray0.Length; ++i1)
            {
                // The sample is read as unsigned 0..255 and halved to 0..127, which drops the low
                // bit. Every delta then lies in -127..127 and fits a signed byte.
                int i2 = (int) sByteArray0[i1] & 0xff;
                i2 /= 2;
                
                // The first byte holds the halved sample itself, and later bytes hold the change
                // from the previous one. For example, 200, 202, 100 halve to 100, 101, 50 and are
                // stored as 100, 1, -51.
                if (i1 == 0)
                {
                    sByteArray0[i1] = (sbyte) i2;
                }
                else
                {
                    int i3 = i2 - i0;
                    sByteArray0[i1] = (sbyte) i3;
                }
                
                i0 = i2;
            }
            
            sbyte[] sByteArray1 = HuffmanCoder.encodeByteArray(sByteArray0);
            return sByteArray1;
        }

        
        /// <summary>
        /// Inverse of compress, except that the dropped low bit stays lost: 201 comes back as 200.
        /// Any failure, including one from decoding, is rethrown as AudioException.
        /// </summary>
        [JavaThrownExceptions("1;com/renvonix/audio/AudioException;")]
        public static sbyte[] uncompress(sbyte[] compressedBuffer)
        
        {
            try
            {
                sbyte[] sByteArray0 = HuffmanCoder.decodeByteArray(compressedBuffer);
                int i0 = 0;
                
                for (int i1 = 0; i1 < sByteArray0.Length; ++i1)
                {
                    int i2;
                    if (i1 == 0)
                    {
                        i2 = (int) sByteArray0[i1] & 0xff;
                    }
                    else
                    {
                        // The delta is read unsigned, so -51 becomes 205 and the running value can
                        // go past 127. Doubling and casting to a byte cancels this: 101 + 205 =
                        // 306, 306 * 2 = 612, and 612 mod 256 = 100, the same as 50 * 2.
                        int i3 = (int) sByteArray0[i1] & 0xff;
                        i2 = i0 + i3;
                    }
                    
                    i0 = i2;
                    i2 *= 2;
                    sByteArray0[i1] = (sbyte) i2;
                }
                
                return sByteArray0;
            }
            catch (System.Exception exception0)
            {
                Throwable throwable0 = ThrowableWrapper.wrapThrowable(exception0);
                throw new AudioException(throwable0);
            }
        }

        public AudioCompressor()
        {}

        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [JavaFlags(4227077)]
        public virtual object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            object object0 = base.MemberwiseClone();
            return object0;
        }

        [JavaFlags(4227073)]
        public override System.String ToString()
        {
            System.String string0 = ObjectImpl.jloToString(this);
            return string0;
        }


    }
}
#pragma warning restore 108
