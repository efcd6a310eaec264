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
            bool retType = this.field.getBoolean();
            return retType;
        }
        public sbyte getByte() {
            sbyte retType = this.field.getByte();
            return retType;
        }
        public double getDouble() {
            double retType = this.field.getDouble();
            return retType;
        }
        public float getFloat() {
            float retType = this.field.getFloat();
            return retType;
        }
        public int getInt() {
            int retType = this.field.getInt();
            return retType;
        }
        public long getLong() {
            long retType = this.field.getLong();
            return retType;
        }
        public short getShort() {
            short retType = this.field.getShort();
            return retType;
        }
        public System.String getString() {
            System.String retType = this.field.getString();
            return retType;
        }
        public bool isNull() {
            bool retType = this.field.isNull();
            return retType;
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
