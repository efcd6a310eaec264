/*
 * Immutable snapshot of the current record and play levels, which AudioProcessor sends to its
 * observers whenever either level changes.
 */
#pragma warning disable 108
using System;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;

namespace com.renvonix.audio
{

    public class AudioMonitorEvent
    {
        /// <summary>
        /// AudioProcessor sets a level to this value once the recorder or player terminates, while
        /// recordSegments resets the record level to 0.
        /// </summary>
        public const int INACTIVE = -1;

        public const int NO_STATEMENT = -2;

        public readonly int recordLevel;

        public readonly int playLevel;

        [JavaFlags(0)]
        public AudioMonitorEvent(int recordLevel, int playLevel)
        {
            
            this.recordLevel = recordLevel;
            this.playLevel = playLevel;
            return ;
        }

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
