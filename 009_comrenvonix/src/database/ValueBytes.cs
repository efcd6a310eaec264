/*
 * Describes a value as a typed slice of a shared byte buffer, given by start offset and length,
 * without copying the bytes. compare orders slices, Equals checks identity of the slice, and
 * getValueHashCode derives a number from the slice contents.
 */
namespace com.renvonix.database
{
    public class ValueBytes : System.ICloneable, com.renvonix.utils.IComparable
    {
		object global::System.ICloneable.Clone() { return MemberwiseClone(); }

        public int type;
        public sbyte[] buffer;
        public int startsAt;
        public int length;

        public ValueBytes()
        {
        }

        public ValueBytes(int type, sbyte[] buffer, int startsAt, int length)
        {
            this.type = type;
            this.buffer = buffer;
            this.startsAt = startsAt;
            this.length = length;
        }

        /// <summary>
        /// Hides object.MemberwiseClone, so ICloneable.Clone above returns a new ValueBytes that
        /// points at the same buffer array, not a copy of its bytes.
        /// </summary>
        public new virtual object MemberwiseClone()
        {
            object var_clone = new ValueBytes(this.type, this.buffer, this.startsAt, this.length);

            return var_clone;
        }

        public virtual int compare(com.renvonix.utils.IComparable right)
        {
            // Any other kind of value compares as smaller than this one.
            if ( ! ( right is ValueBytes ) )
            {
                return 1;
            }

            ValueBytes var_right = (ValueBytes)right;
            // Length decides first: a 2-byte slice sorts before a 3-byte slice whatever the bytes;
            // type is not compared at all.
            if ( this.length > var_right.length ) return 1;
            if ( this.length < var_right.length ) return -1;

            for ( int var_index = 0; var_index < this.length; ++var_index )
            {
                // The & 0xff reads each byte as unsigned, so -128 counts as 128 and sorts above 1.
                int var_value = buffer[this.startsAt+var_index] & 0xff;
                int var_rightValue = var_right.buffer[var_right.startsAt+var_index] & 0xff;

                if ( var_value > var_rightValue ) return 1;
                if ( var_value < var_rightValue ) return -1;
            }

            return 0;
        }

        public override bool Equals(object that)
        {
            if ( ! ( that is ValueBytes ) ) return false;

            ValueBytes var_that = (ValueBytes)that;
            if ( var_that.type     != this.type     ) return false;
            // Buffers are compared by reference, so equal bytes held in different arrays are not
            // equal.
            if ( var_that.buffer   != this.buffer   ) return false;
            if ( var_that.startsAt != this.startsAt ) return false;
            if ( var_that.length   != this.length   ) return false;

            return true;
        }

        public virtual long getValueHashCode()
        {
            long var_result = 0;
            if ( this.buffer != null )
            {
                for ( int var_index = this.startsAt; var_index < this.startsAt + this.length; ++var_index )
                {
                    // Each byte, read as signed here, is shifted left by 8 bits times its position
                    // in the slice modulo 8 and added; bytes 1 and 2 give 1 + 512 = 513.
                    var_result += buffer[var_index] << ( ( ( var_index - this.startsAt ) % 8 ) * 8 );
                }
            }
            return var_result;
        }
    }
}
