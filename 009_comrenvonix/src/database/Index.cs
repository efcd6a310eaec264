/*
 * Keeps an in-memory list of (record index, value hash code) pairs, plus records that are always
 * included, and reports which records may hold any of a set of hash codes. All public methods are
 * synchronized on the instance.
 */
namespace com.renvonix.database {
    public class Index {
        /// <summary>
        /// Pairs are stored interleaved, with the record index at even positions and its hash code
        /// at the next odd one; capacity and size count pairs, not longs.
        /// </summary>
        private long[] buffer;
        private int capacity;
        private int size;
        private com.fenvovio.jgl.Array postIndexRowIndexes;
        /// <summary>
        /// Appends one pair, growing storage first when it is full. The first pair allocates room
        /// for 1000 pairs, after which capacity doubles: at size 1000 it grows to 2000 pairs (4000
        /// longs), and the 2000 used longs are copied across.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [com.ms.vjsharp.cor.JavaFlags(32)]
        public virtual void add(long recordIndex, long valueHashCode) {
            if (this.size == this.capacity) {
                this.capacity = this.capacity != 0 ? this.capacity * 2 : 1000;
                int newLength = this.capacity * 2;
                long[] newBuffer = new long[newLength];
                if (this.size > 0) {
                    java.lang.System.arraycopy((object)this.buffer, 0, (object)newBuffer, 0, this.size * 2);
                }
                this.buffer = newBuffer;
            }
            int position = (this.size++) * 2;
            this.buffer[position] = recordIndex;
            this.buffer[position + 1] = valueHashCode;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [com.ms.vjsharp.cor.JavaFlags(32)]
        public virtual void addPostIndexRecordIndex(long recordIndex) {
            if (this.postIndexRowIndexes == null) {
                this.postIndexRowIndexes = new com.fenvovio.jgl.Array();
            }
            this.postIndexRowIndexes.add(new java.lang.Long(recordIndex));
        }
        /// <summary>
        /// Scans every stored pair for each requested code, so the cost is pairs times codes. A
        /// hash match only marks a candidate, and a record is added once for each matching pair and
        /// code, so it can repeat. Records from addPostIndexRecordIndex are appended whatever the
        /// codes are.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [com.ms.vjsharp.cor.JavaFlags(32)]
        public virtual com.fenvovio.jgl.Sequence determinePossibleRows(com.fenvovio.jgl.Sequence valueHashCodes) {
            com.fenvovio.jgl.Array possibleRecordIndexes = new com.fenvovio.jgl.Array();
            java.util.Enumeration iterator = valueHashCodes.elements();
            while (iterator.hasMoreElements()) {
                java.lang.Long valueHashCode = (java.lang.Long)iterator.nextElement();
                int length = this.size * 2;
                for (int i = 0; i < length; i += 2) {
                    if (this.buffer[i + 1] == valueHashCode.longValue()) {
                        possibleRecordIndexes.add(new java.lang.Long(this.buffer[i]));
                    }
                }
            }
            if (this.postIndexRowIndexes != null) {
                for (int i = 0; i < this.postIndexRowIndexes.size(); i++) {
                    possibleRecordIndexes.add(this.postIndexRowIndexes.at(i));
                }
            }
            return possibleRecordIndexes;
        }
        public Index() {
        }
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [com.ms.vjsharp.cor.JavaFlags(4227077)]
        public virtual object MemberwiseClone() {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override string ToString() {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }
}
