/*
 * Read-only view of one value from an embedded-database row: integers are expected as
 * java.lang.Long and reals as java.lang.Double, and each getter casts and narrows accordingly. The
 * setters accept their values and drop them.
 */
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using System;
namespace com.renvonix.database {
    public class ADOFieldAdapter : IADOField {
        private readonly System.Object data;
        [JavaFlags(0)]
        public ADOFieldAdapter(object data) {
            this.data = data;
        }
        /// <summary>
        /// A value of the other boxed type fails the cast.
        /// </summary>
        public virtual bool getBoolean() {
            // Any nonzero value is true, for example 2 or -1.
            return ((java.lang.Long)this.data).longValue() != 0 ? true : false;
        }
        public virtual sbyte getByte() {
            // Narrowing keeps the low bits: 300 becomes 44, and getShort and getInt do the same at
            // their widths.
            return (sbyte)((java.lang.Long)this.data).longValue();
        }
        public virtual double getDouble() {
            return ((java.lang.Double)this.data).doubleValue();
        }
        public virtual float getFloat() {
            return (float)((java.lang.Double)this.data).doubleValue();
        }
        public virtual int getInt() {
            return (int)((java.lang.Long)this.data).longValue();
        }
        public virtual long getLong() {
            return ((java.lang.Long)this.data).longValue();
        }
        public virtual short getShort() {
            return (short)((java.lang.Long)this.data).longValue();
        }
        public virtual System.String getString() {
            // Null data throws here, so check isNull first.
            return data.ToString();
        }
        public virtual bool isNull() {
            return data == null ? true : false;
        }
        public virtual void setDouble(double value) {
        }
        public virtual void setInt(int value) {
        }
        public virtual void setLong(long value) {
        }
        public virtual void setString(System.String value) {
        }
    }
}
