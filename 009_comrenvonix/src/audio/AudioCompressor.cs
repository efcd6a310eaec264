/*
 * Packs 8-bit unsigned samples by halving each one to 7 bits, keeping the first value and then the
 * differences between neighbours, and Huffman-coding the result; uncompress reverses these steps.
 * The scheme loses the lowest bit: sample 131 halves to 65 and comes back as 130.
 */
#pragma warning disable 108
using System;
using com.ms.vjsharp.lang;
using java.lang;
using com.ms.vjsharp.cor;
using com.renvonix.utils;


namespace com.renvonix.audio
{

    public class AudioCompressor
    {
        public static sbyte[] compress(sbyte[] uncompressedBuffer)
        {
            sbyte[] deltas = new sbyte[uncompressedBuffer.Length];
            // Works on a copy so the caller's buffer is left unchanged.
            java.lang.System.arraycopy(uncompressedBuffer, 0, deltas, 0, uncompressedBuffer.Length);
            int previousSample = 0;
            for (int index = 0; index < deltas.Length; ++index)
            {
                int halvedSample = deltas[index] & 0xff;
                halvedSample /= 2;
                
                if (index == 0)
                {
                    deltas[index] = (sbyte) halvedSample;
                }
                else
                {
                    // Halved values lie in 0..127, so every difference fits a signed byte: samples
                    // 128 then 132 halve to 64 and 66 and are stored as 64 and 2.
                    int sampleDelta = halvedSample - previousSample;
                    deltas[index] = (sbyte) sampleDelta;
                }
                
                previousSample = halvedSample;
            }
            
            return HuffmanCoder.encodeByteArray(deltas);
        }

        
        [JavaThrownExceptions("1;com/renvonix/audio/AudioException;")]
        public static sbyte[] uncompress(sbyte[] compressedBuffer)
        
        {
            try
            {
                sbyte[] sByteArray0 = HuffmanCoder.decodeByteArray(compressedBuffer);
                int runningValue = 0;
                
                for (int index = 0; index < sByteArray0.Length; ++index)
                {
                    int decodedValue;
                    if (index == 0)
                    {
                        decodedValue = sByteArray0[index] & 0xff;
                    }
                    else
                    {
                        // Deltas are read as unsigned, so a stored -2 adds 254. Only the running
                        // sum modulo 128 survives the doubling and the byte cast, so 66 + 254 =
                        // 320 still gives 320 × 2 = 640, whose low byte 128 is the original
                        // sample.
                        int unsignedDelta = sByteArray0[index] & 0xff;
                        decodedValue = runningValue + unsignedDelta;
                    }
                    
                    runningValue = decodedValue;
                    decodedValue *= 2;
                    sByteArray0[index] = (sbyte) decodedValue;
                }
                
                return sByteArray0;
            }
            catch (System.Exception exception)
            {
                // Any failure while decoding, including malformed input, is raised as an
                // AudioException that wraps the original.
                Throwable throwable = ThrowableWrapper.wrapThrowable(exception);
                throw new AudioException(throwable);
            }
        }

        public AudioCompressor()
        {}

        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [JavaFlags(4227077)]
        public virtual object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [JavaFlags(4227073)]
        public override System.String ToString()
        {
            return ObjectImpl.jloToString(this);
        }


    }
}
#pragma warning restore 108
