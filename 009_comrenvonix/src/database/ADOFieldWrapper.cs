/*
 * Passes every field read and write straight through to a wrapped WFC data Field, so conversions,
 * null handling and errors are those of the Field itself. Unlike ADOFieldAdapter, its setters do
 * change the value.
 */
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.wfc.data;
using System;
namespace com.renvonix.database {
    public sealed class ADOFieldWrapper : IADOField {
        [JavaFlags(16)]
        public readonly com.ms.wfc.data.Field field;
        [JavaFlags(0)]
        public ADOFieldWrapper(com.ms.wfc.data.Field field) {
            this.field = field;
        }
        public bool getBoolean() {
            return this.field.getBoolean();
        }
        public sbyte getByte() {
            return this.field.getByte();
        }
        public double getDouble() {
            return this.field.getDouble();
        }
        public float getFloat() {
            return this.field.getFloat();
        }
        public int getInt() {
            return this.field.getInt();
        }
        public long getLong() {
            return this.field.getLong();
        }
        public short getShort() {
            return this.field.getShort();
        }
        public System.String getString() {
            return this.field.getString();
        }
        public bool isNull() {
            // The getters leave null handling to the Field, so test this first when a column may
            // be null.
            return this.field.isNull();
        }
        public void setDouble(double value) {
            this.field.setDouble(value);
        }
        public void setInt(int value) {
            this.field.setInt(value);
        }
        public void setLong(long value) {
            this.field.setLong(value);
        }
        public void setString(System.String value) {
            this.field.setString(value);
        }
    }
}
