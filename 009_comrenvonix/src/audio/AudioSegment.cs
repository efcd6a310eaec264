/*
 * Holds one block of audio samples in two forms, raw and compressed, converting between them
 * through AudioCompressor only when one form is asked for and the other is missing. A segment can
 * also be an end-of-track marker, flagged by en, which has no samples and makes both buffer
 * getters throw. record() fills the raw buffer in place and drops the compressed copy so it is
 * rebuilt on next use. Externalization writes only the compressed form plus the recorded count, or
 * -1 for a marker. readExternal reads the same layout back and leaves the raw form to be rebuilt
 * on demand.
 */
using com.renvonix.net;
using com.ms.vjsharp.lang;

namespace com.renvonix.audio
{
    [com.ms.vjsharp.cor.JavaInterfaces("2;java/io/Externalizable;com/renvonix/net/ISelfCompressing;")]
	public sealed class AudioSegment : java.io.Externalizable, com.renvonix.net.ISelfCompressing
	{
		/// <summary>
		/// Shared marker instance appended after a track's last data segment; because one object
		/// serves every track, it must not be recorded into, since record() would clear its end
		/// flag for all users.
		/// </summary>
		public static readonly com.renvonix.audio.AudioSegment END_OF_TRACK = new com.renvonix.audio.AudioSegment();
		private const long serialVersionUID = 1L;
		/// <summary>
		/// True when this segment is an end-of-track marker rather than audio; the constructors and
		/// readExternal set it.
		/// </summary>
		private bool en;
		/// <summary>
		/// Number of raw bytes filled by record(); isFull compares it with the raw buffer length.
		/// </summary>
		private System.Int32 recordedBytes;

		/// <java-type> byte[] </java-type>
		private sbyte[] compressedSamples;

		/// <java-type> byte[] </java-type>
		private sbyte[] uncompressedSamples;

        public AudioSegment()
        {
            this.recordedBytes = 0;
            this.en = true;
        }

        /// <summary>
        /// A null array yields an end-of-track marker; otherwise the caller's array reference is
        /// kept, so later changes to that array show in this segment.
        /// </summary>
        public AudioSegment(sbyte[] uncompressedSamples)
        {
            this.recordedBytes = 0;
            if (uncompressedSamples == null)
            {
                this.en = true;
            }
            else
            {
                this.uncompressedSamples = uncompressedSamples;
                this.en = false;
            }
        }

        /// <java-throws>
        /// java.io.IOException,
        /// java.lang.ClassNotFoundException
        /// </java-throws>
        public void readExternal(java.io.ObjectInput input)
        {
            // A length of -1 is the marker that writeExternal writes for an end-of-track segment.
            System.Int32 bytes = input.readInt();
            if (bytes == -1)
            {
                this.en = true;
                return;
            }
            this.en = false;

            if (bytes < 0)
            {
                throw new java.lang.NegativeArraySizeException();
            }
            // Reading in chunks of at most 4096 bytes lets the collected buffer grow with the data
            // actually read instead of allocating the claimed length up front; for 10000 bytes the
            // loop reads 4096, 4096 and 1808.
            System.Int32 chunkSize = java.lang.Math.min(bytes, 4096);
            java.io.ByteArrayOutputStream collected = new java.io.ByteArrayOutputStream(chunkSize);
            sbyte[] chunk = new sbyte[chunkSize];
            System.Int32 remaining = bytes;
            while (remaining > 0)
            {
                System.Int32 count = java.lang.Math.min(remaining, chunk.Length);
                input.readFully(chunk, 0, count);
                collected.write(chunk, 0, count);
                remaining -= count;
            }
            this.compressedSamples = collected.toByteArray();
            // The recorded count follows the samples, matching writeExternal; the raw buffer stays
            // null until uncompressIfNecessary rebuilds it.
            this.recordedBytes = input.readInt();
        }

        /// <java-throws>
        /// java.io.IOException
        /// </java-throws>
        public void writeExternal(java.io.ObjectOutput output)
        {
            if (this.en)
            {
                output.writeInt(-1);
            }
            else
            {
                try
                {
                    // Called for its side effect of filling compressedSamples when only raw
                    // samples exist; markers are handled above, so it does not throw the
                    // end-of-audio exception here.
                    this.getCompressedSegmentBuffer();
                    output.writeInt(this.compressedSamples.Length);
                    output.write(this.compressedSamples);
                    output.writeInt(this.recordedBytes);
                }
                catch (System.Exception cantHappen)
                {
                    // Any failure, including an AudioException from compression, becomes an
                    // IOException that keeps only the message.
                    java.lang.Throwable cantHappen2 = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(cantHappen);
                    throw new java.io.IOException(cantHappen2.getMessage());
                }
            }
        }

        /// <java-throws> com.renvonix.audio.AudioException </java-throws>
        public void compressIfNecessary()
        {
            if (this.compressedSamples == null && !this.isEndOfTrack())
            {
                // The result is cached, so later calls reuse it until record() clears it.
                this.compressedSamples = com.renvonix.audio.AudioCompressor.compress(this.uncompressedSamples);
            }
        }

        /// <java-throws> com.renvonix.audio.AudioException </java-throws>
        public void uncompressIfNecessary()
        {
            if (this.uncompressedSamples == null && !this.isEndOfTrack())
            {
                this.uncompressedSamples = com.renvonix.audio.AudioCompressor.uncompress(this.compressedSamples);
            }
        }

        /// <java-throws> com.renvonix.audio.AudioException </java-throws>
        /// <java-type> byte[] </java-type>
        public sbyte[] getCompressedSegmentBuffer()
        {
            if (this.en)
            {
                throw new com.renvonix.audio.AudioException("CORE_END_OF_AUDIO", true);
            }
            this.compressIfNecessary();
            return this.compressedSamples;
        }

        /// <java-throws> com.renvonix.audio.AudioException </java-throws>
        /// <java-type> byte[] </java-type>
        public sbyte[] getUncompressedSegmentBuffer()
        {
            if (this.en)
            {
                throw new com.renvonix.audio.AudioException("CORE_END_OF_AUDIO", true);
            }
            this.uncompressIfNecessary();
            return this.uncompressedSamples;
        }

        public bool isEndOfTrack()
        {
            return this.en;
        }

        public bool isFull()
        {
            System.Boolean full;
            // A segment without a raw buffer is never full; once recordedBytes reaches the buffer
            // length, record() copies nothing more.
            if (this.uncompressedSamples != null && this.recordedBytes >= ((System.Int32)(this.uncompressedSamples.Length)))
            {
                full = true;
            }
            else
            {
                full = false;
            }
            return full;
        }

        public int getRecordedCount()
        {
            return (System.Int32)this.recordedBytes;
        }

        /// <summary>
        /// Copies as many bytes from the start of buffer as still fit and returns that count, so a
        /// caller must pass the unrecorded remainder in a further call.
        /// </summary>
        public int @record(sbyte[] buffer)
        {
            System.Int32 amountRecorded;
            try
            {
                // Restores raw samples from compressed ones first so recording continues after
                // existing data; failures surface as RuntimeException.
                this.uncompressIfNecessary();
            }
            catch (System.Exception failure)
            {
                java.lang.Throwable failure2 = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(failure);
                throw new java.lang.RuntimeException(failure2.getMessage());
            }
            if (this.uncompressedSamples == null)
            {
                // A marker or sample-less segment gets a fresh 4096-byte buffer and stops being a
                // marker.
                this.uncompressedSamples = new sbyte[4096];
                this.en = false;
            }
            // Example: buffer length 4096, 4000 already recorded, 200 bytes offered: 96 bytes are
            // copied and 96 is returned.
            amountRecorded = java.lang.Math.min((System.Int32)(this.uncompressedSamples.Length) - (System.Int32)this.recordedBytes, ((System.Int32)(buffer.Length)));
            java.lang.System.arraycopy(buffer, 0, this.uncompressedSamples, (System.Int32)this.recordedBytes, amountRecorded);
            // Drops the stale compressed copy so it is rebuilt from the new raw data.
            this.compressedSamples = null;

            recordedBytes += amountRecorded;
            if (recordedBytes > this.uncompressedSamples.Length)
            {
                this.recordedBytes = this.uncompressedSamples.Length;
            }
            return amountRecorded;
        }

        /// <java-throws> java.lang.CloneNotSupportedException </java-throws>
        public object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            // base.MemberwiseClone makes a shallow copy, so the clone shares the sample arrays
            // with the original.
            return base.MemberwiseClone();
        }

        public override string ToString()
        {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }
}
