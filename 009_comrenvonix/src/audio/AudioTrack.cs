/*
 * Keeps an ordered list of AudioSegment blocks and moves it to and from two file formats: 8-bit
 * mono 11025 Hz PCM WAV, and a compact form that is the track's own externalized object stream.
 * The file constructor picks the reader by extension; the wave reader splits the data chunk into
 * 4096-byte segments and appends the shared END_OF_TRACK marker. writeExternal and readExternal
 * write and read a segment count followed by each segment's own record, and both compressed-file
 * methods go through them. The wave writer decompresses every data segment, skipping markers, and
 * writes a fixed 44-byte header before the samples. Duration and size figures are derived from
 * segment counts and per-segment buffers.
 */
using System;

using System.Text;
using com.ms.vjsharp.lang;
using cor = com.ms.vjsharp.cor;
using com.fenvovio.jgl;

namespace com.renvonix.audio
{
    [cor.JavaInterfaces("1;java/io/Externalizable;")]
    public partial class AudioTrack : java.io.Externalizable
    {
        /// <summary>
        /// Matched as a substring anywhere in the lowercased file name, not only as a suffix.
        /// </summary>
        public const System.String WAVE_FILE_EXTENSION = ".wav";
        public const System.String COMPRESSED_FILE_EXTENSION = ".aac";
        public const System.String RIFF_VALUE = "RIFF";
        public const System.String WAVE_VALUE = "WAVE";
        public const System.String FMT_VALUE = "fmt " ;
        public const System.String DATA_VALUE = "data";
        /// <summary>
        /// Size of the plain PCM fmt chunk body; fmt chunks larger than this have their extra bytes
        /// skipped when read.
        /// </summary>
        public const System.Int32 WAVE_FORMAT_CHUNK_SIZE = 16;
        public const System.Int32 FORMAT_TAG = 1;
        public const System.Int32 BLOCK_ALIGNMENT = 1;
        private const long serialVersionUID = 1L;
        /// <java-type> com.fenvovio.jgl.Array </java-type>
        private readonly com.fenvovio.jgl.Array segments;

        public AudioTrack()
        {
            this.segments = new com.fenvovio.jgl.Array();
        }

        /// <java-throws> com.renvonix.audio.AudioException </java-throws>
        public AudioTrack(java.io.File file)
        {
            this.segments = new com.fenvovio.jgl.Array();
            System.String filename = com.ms.vjsharp.lang.StringImpl.toLowerCase(file.getName());
            // The wave test runs first, so a name like song.wav.aac is read as a wave file.
            if (com.ms.vjsharp.lang.StringImpl.indexOf(filename, com.renvonix.audio.AudioTrack.WAVE_FILE_EXTENSION) != -1)
            {
                this.readFromWaveFile(file);
                return;
            }
            if (com.ms.vjsharp.lang.StringImpl.indexOf(filename, com.renvonix.audio.AudioTrack.COMPRESSED_FILE_EXTENSION) != -1)
            {
                this.readFromCompressedFile(file);
                return;
            }
            // Names with neither extension are rejected before the file is opened.
            throw new com.renvonix.audio.AudioException("CORE_INCORRECT_FILENAME_EXTENSION", true);
        }

        /// <java-throws>
        /// java.io.IOException,
        /// java.lang.ClassNotFoundException
        /// </java-throws>
        public virtual void readExternal(java.io.ObjectInput input)
        {
            System.Int32 i;
            // The count written by writeExternal; each stored marker comes back as a new
            // AudioSegment with its end flag set, not as the shared END_OF_TRACK instance.
            System.Int32 size = input.readInt();
            for(i = 0; i < size; i++)
            {
                AudioSegment segment = new AudioSegment();
                segment.readExternal(input);
                this.addSegment(segment);
            }
        }
                
        /// <java-throws>
        /// java.io.IOException
        /// </java-throws>
        public virtual void writeExternal(java.io.ObjectOutput output)
        {
            System.Int32 i;
            output.writeInt(this.segments.size());
            for (i = 0; i < this.segments.size(); i++)
            {
                AudioSegment segment = (com.renvonix.audio.AudioSegment)this.segments.at(i);
                // Each segment compresses its raw samples on the way out if it has no compressed
                // copy yet.
                segment.writeExternal(output);
            }
        }

        public virtual void addSegment(AudioSegment segment)
        {
            this.segments.add(segment);
        }

        public virtual java.util.Enumeration getSegments()
        {
            return this.segments.elements();
        }

        public virtual AudioSegment getSegment(int segmentIndex)
        {
            return (com.renvonix.audio.AudioSegment)this.segments.at(segmentIndex);
        }

        public virtual int getSegmentCount()
        {
            return this.segments.size();
        }

        /// <summary>
        /// Each segment counts as 4096 samples at 11025 per second, about 0.3715 s, and a trailing
        /// marker is left out; three segments ending in a marker give 2 × 0.3715 ≈ 0.743 s.
        /// </summary>
        public virtual double getDuration()
        {
            System.Double duration;
            AudioSegment lastSegment;
            lastSegment = (AudioSegment)this.segments.back();
            // A null last element is taken as an empty track and gives zero.
            if (lastSegment == null)
            {
                duration = 0.0;
            }
            else
            {
                if (lastSegment.isEndOfTrack())
                {
                    duration = (this.segments.size() - 1) * (4096 / 11025.0);
                }
                else
                {
                    duration = this.segments.size() * (4096 / 11025.0);
                }
            }
            return duration;
        }

        /// <summary>
        /// Sums recorded counts, which only record() raises; segments built from a sample array
        /// start at zero.
        /// </summary>
        public virtual long getSize()
        {
            java.util.Enumeration segmentEnum;
            System.Int64 total;

            segmentEnum = this.getSegments();
            total = 0L;
            while (segmentEnum.hasMoreElements())
            {
                AudioSegment segment;
                segment = (AudioSegment)segmentEnum.nextElement();
                total += segment.getRecordedCount();
            }
            return total;
        }

        public virtual long getCompressedSize()
        {
            java.util.Enumeration segmentEnum;
            System.Int64 total;
            sbyte[] compressedBuffer;

            segmentEnum = this.getSegments();
            total = 0L;
            while (segmentEnum.hasMoreElements())
            {
                AudioSegment segment;
                segment = (AudioSegment)segmentEnum.nextElement();
                compressedBuffer = null;
                try
                {
                    // Compresses and caches any segment not yet compressed; markers throw
                    // AudioException, which is swallowed so they add nothing.
                    compressedBuffer = segment.getCompressedSegmentBuffer();
                    if (compressedBuffer != null)
                    {
                        total += compressedBuffer.Length;
                    }
                }
                catch (AudioException)
                {
                }
            }
            return total;
        }

        /// <java-throws> com.renvonix.audio.AudioException </java-throws>
        public virtual void saveAsCompressedFile(java.io.File file)
        {
            this.writeToCompressedFile(file);
        }

        /// <java-throws> com.renvonix.audio.AudioException </java-throws>
        public virtual void saveAsWaveFile(java.io.File file)
        {
            this.writeToWaveFile(file);
        }

        /// <summary>
        /// Maps each signed byte straight to a char, so only plain ASCII tags such as "RIFF"
        /// compare as expected.
        /// </summary>
        /// <summary>
        /// Swaps the byte order of a 32-bit value, turning little-endian WAV fields read big-endian
        /// into their value.
        /// </summary>
        private int reverseIntBytes(int value)
        {
            // Example: 0x11223344 becomes 0x44332211; the uint casts keep the right shifts from
            // copying the sign bit.
            return (int)(((uint)value >> 24) | (((uint)value >> 8) & 0xff00) | (((uint)value << 8) & 0xff0000) | ((uint)value << 24));
        }

        /// <summary>
        /// Swaps the byte order of a 16-bit value; the result is the unsigned field value.
        /// </summary>
        private int reverseShortBytes(short value)
        {
            // Example: the little-endian bytes 01 00 read big-endian give the short 0x0100, which
            // becomes 1; the writer uses the same swap, since writeShort emits the low 16 bits.
            return ((value >> 8) & 0xff) | ((value & 0xff) << 8);
        }

        private System.String byteArrayToString(sbyte[] byteArray)
        {
            java.lang.StringBuffer stringBuffer;
            System.Int32 i;
            stringBuffer = new java.lang.StringBuffer();
            for (i = 0; i < byteArray.Length; i++)
            {
                stringBuffer.append((char) byteArray[i]);
            }
            return stringBuffer.ToString();
        }

        /// <java-throws> com.renvonix.audio.AudioException </java-throws>
        private void readFromCompressedFile(java.io.File file)
        {
            java.io.FileInputStream fis;
            java.io.ObjectInputStream ois;
            fis = null;
            ois = null;
            try
            {
                fis = new java.io.FileInputStream(file);
                // ObjectInputStream reads and checks a stream header in its constructor, so a file
                // not written through ObjectOutputStream fails here.
                ois = new java.io.ObjectInputStream(fis);
                this.readExternal(ois);
            }
            catch (System.Exception tr)
            {
                java.lang.Throwable wrapThrowable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(tr);
                // Every failure, including a missing file or malformed stream, reaches callers as
                // AudioException.
                throw new AudioException(wrapThrowable);
            }
            finally
            {
                if (ois != null)
                {
                    try
                    {
                        // Closing errors are ignored so they cannot replace an exception already
                        // being thrown.
                        ois.close();
                    }
                    catch (System.Exception)
                    {
                    }
                }
                
                if (fis != null)
                {
                    try
                    {
                        fis.close();
                    }
                    catch (System.Exception)
                    {
                    }
                }
            }
        }

        /// <java-throws> com.renvonix.audio.AudioException </java-throws>
        private void readFromWaveFile(java.io.File file)
        {
            java.io.FileInputStream fis = null;
            java.io.DataInputStream dis = null;

            try
            {
                fis = new java.io.FileInputStream(file);
                dis = new java.io.DataInputStream(fis);
                System.SByte[] riffVals;
                System.Int32 size;
                System.String riffValue;
                System.SByte[] waveVals;
                System.String waveValue;
                System.SByte[] fmtVals;
                System.String fmtValue;
                System.Int32 chunkSize;
                System.Int32 compressionCode;
                System.Int32 channels;
                System.Int32 samplesPerSec;
                System.Int32 avgBytesPerSec;
                System.Int32 blockAlign;
                System.Int32 bitsPerSample;
                System.SByte[] dataVals;
                System.String dataValue;
                System.Int32 dataSize;
                System.Int32 amountRead;
                System.Int32 amountRemaining;
                System.Int32 nextSegmentSize;
                System.SByte[] segmentBuffer;
                AudioSegment segment;

                riffVals = new sbyte[4];
                dis.readFully(riffVals);
                riffValue = this.byteArrayToString(riffVals);
                if (!com.ms.vjsharp.lang.StringImpl.equals(riffValue, RIFF_VALUE))
                {
                    throw new java.lang.Exception(new System.Text.StringBuilder(255).Append("Unexpected RIFF value: ").Append(riffValue).ToString());
                }
                // The RIFF size is read only to move past it; the data chunk size decides how much
                // is read.
                size = dis.readInt();
                size = this.reverseIntBytes(size);

                waveVals = new sbyte[4];
                dis.readFully(waveVals);
                waveValue = this.byteArrayToString(waveVals);
                if (!com.ms.vjsharp.lang.StringImpl.equals(waveValue, WAVE_VALUE))
                {
                    throw new java.lang.Exception(new System.Text.StringBuilder(255).Append("Unexpected WAVE value: ").Append(waveValue).ToString());
                }

                fmtVals = new sbyte[4];
                dis.readFully(fmtVals);
                fmtValue = this.byteArrayToString(fmtVals);
                if (!com.ms.vjsharp.lang.StringImpl.equals(fmtValue, FMT_VALUE))
                {
                    throw new java.lang.Exception(new System.Text.StringBuilder(255).Append("Unexpected FMT value: ").Append(fmtValue).ToString());
                }

                // WAV fields are little-endian while DataInputStream reads big-endian, so each
                // numeric field goes through a byte swap.
                chunkSize = this.reverseIntBytes(dis.readInt());
                compressionCode = this.reverseShortBytes(dis.readShort());
                channels = this.reverseShortBytes(dis.readShort());
                // Only one channel, 11025 samples per second, block alignment 1 and 8 bits per
                // sample are accepted; the compression code and byte rate are read but not
                // checked.
                if (channels != 1)
                {
                    throw new java.lang.Exception(new System.Text.StringBuilder(255).Append("Unsupported number of channels: ").Append(channels).ToString());
                }

                samplesPerSec = this.reverseIntBytes(dis.readInt());
                if (samplesPerSec != 11025)
                {
                    throw new java.lang.Exception(new System.Text.StringBuilder(255).Append("Unsupported samples per second: ").Append(samplesPerSec).ToString());
                }
                avgBytesPerSec = this.reverseIntBytes(dis.readInt());

                blockAlign = this.reverseShortBytes(dis.readShort());
                if (blockAlign != 1)
                {
                    throw new java.lang.Exception(new System.Text.StringBuilder(255).Append("Unsupported block alignment: ").Append(blockAlign).ToString());
                }

                bitsPerSample = this.reverseShortBytes(dis.readShort());
                if (bitsPerSample != 8)
                {
                    throw new java.lang.Exception(new System.Text.StringBuilder(255).Append("Unsupported bits per sample: ").Append(bitsPerSample).ToString());
                }

                // Skips any fmt bytes past the 16 read above plus the pad byte of an odd-sized
                // chunk; a chunkSize of 18 skips 2, of 16 skips nothing.
                dis.skip(chunkSize - WAVE_FORMAT_CHUNK_SIZE + (chunkSize & 1));
                dataVals = new sbyte[4];
                dis.readFully(dataVals);
                dataValue = this.byteArrayToString(dataVals);
                // The chunk after fmt may be of any type; its size is read so the loop below can
                // skip it.
                dataSize = dis.readInt();
                dataSize = this.reverseIntBytes(dataSize);
                // Chunks other than "data" are skipped, including their pad byte.
                while (!com.ms.vjsharp.lang.StringImpl.equals(dataValue, DATA_VALUE))
                {
                    dis.skip(dataSize + (dataSize & 1));
                    dis.readFully(dataVals);
                    dataValue = this.byteArrayToString(dataVals);
                    dataSize = this.reverseIntBytes(dis.readInt());
                }
                amountRead = 0;
                while (amountRead < dataSize)
                {
                    amountRemaining = dataSize - amountRead;
                    // Example: a 10000-byte data chunk yields segments of 4096, 4096 and 1808
                    // bytes; a truncated file makes readFully throw, which ends reading with an
                    // AudioException.
                    nextSegmentSize = java.lang.Math.min(amountRemaining, 4096);
                    segmentBuffer = new sbyte[nextSegmentSize];
                    dis.readFully(segmentBuffer);
                    segment = new com.renvonix.audio.AudioSegment(segmentBuffer);
                    this.addSegment(segment);

                    amountRead += segmentBuffer.Length;
                }
                // The shared marker closes the track, and getDuration and the wave writer
                // recognize it by its end flag.
                this.addSegment(com.renvonix.audio.AudioSegment.END_OF_TRACK);

                return;
            }
            catch (System.Exception tr)
            {
                java.lang.Throwable wrapThrowable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(tr);
                // Format errors thrown above as java.lang.Exception land here too, so their text
                // follows the fixed prefix.
                throw new AudioException(new System.Text.StringBuilder(255).Append("Error occurred reading wave file, ").Append(wrapThrowable.getMessage()).ToString(), false);
            }
            finally
            {
                if (dis != null)
                {
                    try
                    {
                        dis.close();
                    }
                    catch (System.Exception)
                    {
                    }
                }
                if (fis != null)
                {
                    try
                    {
                        fis.close();
                    }
                    catch (System.Exception)
                    {
                    }
                }
            }
        }

        /// <java-type> byte[] </java-type>
        private sbyte[] stringToByteArray(System.String text)
        {
            sbyte[] retval;
            System.Int32 i;

            retval = new sbyte[com.ms.vjsharp.lang.StringImpl.length(text)];
            for (i = 0; i < retval.Length; i++)
            {
                // Keeps only the low 8 bits of each char, the inverse of byteArrayToString for
                // ASCII tags.
                retval[i] = (sbyte) com.ms.vjsharp.lang.StringImpl.charAt(text, i);
            }
            return retval;
        }

        /// <java-throws> com.renvonix.audio.AudioException </java-throws>
        private void writeToCompressedFile(java.io.File file)
        {
            java.io.FileOutputStream fos;
            java.io.ObjectOutputStream oos;
            fos = null;
            oos = null;
            try
            {
                fos = new java.io.FileOutputStream(file);
                // ObjectOutputStream writes its stream header here, which the ObjectInputStream in
                // readFromCompressedFile expects.
                oos = new java.io.ObjectOutputStream(fos);
                this.writeExternal(oos);
            }
            catch (System.Exception tr)
            {
                java.lang.Throwable wrapThrowable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(tr);
                throw new AudioException(wrapThrowable);
            }
            finally
            {
                if (oos != null)
                {
                    try
                    {
                        oos.close();
                    }
                    catch (System.Exception)
                    {
                    }
                }
                if (fos != null)
                {
                    try
                    {
                        fos.close();
                    }
                    catch (System.Exception)
                    {
                    }
                }
            }
        }

        /// <java-throws> com.renvonix.audio.AudioException </java-throws>
        private void writeToWaveFile(java.io.File file)
        {
            java.io.FileOutputStream fos = null;
            java.io.DataOutputStream dos = null;
            System.Int32 dataSize = 0;

            try
            {
                System.Int32 i;
                dataSize = 0;
                // The header needs the data size before any samples, so this first pass
                // decompresses every data segment to measure it; the second pass below gets the
                // raw buffers now cached in each segment.
                for (i = 0; i < this.segments.size(); i++)
                {
                    AudioSegment segment = (com.renvonix.audio.AudioSegment) this.segments.at(i);
                    if (!segment.isEndOfTrack())
                    {
                        sbyte[] uncompressedBuffer;
                        uncompressedBuffer = segment.getUncompressedSegmentBuffer();
                        dataSize += uncompressedBuffer.Length;
                    }
                }
                fos = new java.io.FileOutputStream(file);
                dos = new java.io.DataOutputStream(fos);
                dos.write(this.stringToByteArray(RIFF_VALUE));

                // 36 counts 4 bytes for WAVE, 24 for the fmt chunk header and body, and 8 for the
                // data chunk header; 10000 data bytes give 10036.
                System.Int32 riffSize = 36 + dataSize;
                dos.writeInt(this.reverseIntBytes(riffSize));
                dos.write(this.stringToByteArray(WAVE_VALUE));
                dos.write(this.stringToByteArray(FMT_VALUE));
                dos.writeInt(this.reverseIntBytes(WAVE_FORMAT_CHUNK_SIZE));
                // Format tag 1 for PCM, then one channel.
                dos.writeShort(this.reverseShortBytes(1));
                dos.writeShort(this.reverseShortBytes(1));
                dos.writeInt(this.reverseIntBytes(11025));
                // Byte rate equals the sample rate because each sample is one byte in one channel.
                dos.writeInt(this.reverseIntBytes(11025));
                // Block alignment 1 and 8 bits per sample, matching what readFromWaveFile accepts.
                dos.writeShort(this.reverseShortBytes(1));
                dos.writeShort(this.reverseShortBytes(8));
                dos.write(this.stringToByteArray(DATA_VALUE));
                dos.writeInt(this.reverseIntBytes(dataSize));
                for (i = 0; i < this.segments.size(); i++)
                {
                    AudioSegment segment = (com.renvonix.audio.AudioSegment)this.segments.at(i);
                    if (!segment.isEndOfTrack())
                    {
                        sbyte[] samples;
                        samples = segment.getUncompressedSegmentBuffer();
                        dos.write(samples);
                    }
                }

                return;
            }
            catch (System.Exception tr)
            {
                com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(tr);
                // Only the message key reaches the caller; the cause's details are not carried
                // into this exception.
                throw new AudioException("CORE_ERROR_OCCURRED_WRITING", true);
            }
            finally
            {
                if (dos != null)
                {
                    try
                    {
                        dos.close();
                    }
                    catch (System.Exception)
                    {
                    }
                }
                if (fos != null)
                {
                    try
                    {
                        fos.close();
                    }
                    catch (System.Exception)
                    {
                    }
                }
            }
        }

        /// <java-throws> java.lang.CloneNotSupportedException </java-throws>
        public virtual object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            // Shallow copy: the clone shares the same segments list.
            return base.MemberwiseClone();
        }

        public override string ToString()
        {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }
}
