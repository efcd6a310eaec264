/*
 * Holds the fixed audio format used across the package: 11025 samples per second, one channel and
 * 8 bits per sample, with derived durations and buffer sizes. WAVE_FORMAT is built once from these
 * constants when the class is initialized.
 */
#pragma warning disable 108
using System;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
using com.ms.win32;

namespace com.renvonix.audio
{

    public class Audio
    {
        public const int SAMPLES_PER_SECOND = 11025;

        public const int NUMBER_OF_CHANNELS = 1;

        public const int BITS_PER_SAMPLE = 8;

        public const int PLAYER_IDLE_TIMEOUT = 5000;

        public const int PLAY_TIMEOUT = 5000;

        public const int BUFFER_COUNT = 4;

        public static readonly int SIZEOF_WAVEHDR = 32;

        public const int WAVE_BLOCK_SIZE = 1024;

        /// <summary>
        /// 1024 / 11025 ≈ 0.093 seconds; at one byte per sample, a 1024-byte block holds 1024
        /// samples.
        /// </summary>
        public const double MAX_SECONDS_PER_BLOCK = (double) WAVE_BLOCK_SIZE / SAMPLES_PER_SECOND;

        public static readonly WAVEFORMATEX WAVE_FORMAT = newWaveFormat();

        /// <summary>
        /// PCM, one channel of 8-bit samples at SAMPLES_PER_SECOND.
        /// </summary>
        private static WAVEFORMATEX newWaveFormat()
        {
            WAVEFORMATEX format = new WAVEFORMATEX();
            // Tag 1 is the Windows PCM format tag.
            format.wFormatTag = 1;
            format.nChannels = NUMBER_OF_CHANNELS;
            format.nSamplesPerSec = SAMPLES_PER_SECOND;
            format.wBitsPerSample = BITS_PER_SAMPLE;
            // 1 channel × 8 bits / 8 = 1 byte per sample frame, so nAvgBytesPerSec comes out as
            // 11025 × 1 = 11025.
            format.nBlockAlign = NUMBER_OF_CHANNELS * BITS_PER_SAMPLE / 8;
            format.nAvgBytesPerSec = SAMPLES_PER_SECOND * format.nBlockAlign;
            format.cbSize = 0;
            return format;
        }

        public const int MAX_SAMPLES_PER_SEGMENT = 4096;

        /// <summary>
        /// 4096 / 11025 ≈ 0.372 seconds of audio per segment.
        /// </summary>
        public const double MAX_SECONDS_PER_SEGMENT = (double) MAX_SAMPLES_PER_SEGMENT / SAMPLES_PER_SECOND;

        
      public static void  forceClassInitialization() { }
      
        public Audio()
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
