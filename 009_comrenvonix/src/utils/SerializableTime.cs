/*
 * Wraps a WFC Time so it can be serialized as a single long file-time value. The constructor
 * records both the Time and its file time, with null stored as 0. GetObjectData writes only that
 * long, and the deserializing constructor rebuilds the Time from it.
 */
namespace com.renvonix.utils{
    using com.ms.wfc.app;
    using System.Runtime.Serialization;
    using System;
    using com.ms.vjsharp.cor;
    using com.ms.vjsharp;
    
    
    // Used to serialize a Time object as its 64bit windows file time, stored as a long value.
    [System.Serializable()]
    public class SerializableTime : System.Runtime.Serialization.ISerializable {
        
        private const string SERIALIZATION_ID_TIME = "LongTime";
        
        private com.ms.wfc.app.Time inputTime;
        
        private long longTime;
        
        public SerializableTime(com.ms.wfc.app.Time input) {
            this.inputTime = null;
            this.longTime = 0;
            this.inputTime = input;
            // A null input becomes 0, so getTime returns null and ToString returns an empty
            // string.
            this.longTime = (input == null) ? 0 : input.toFileTime();
        }
        
        [JavaThrownExceptions("1;System/Exception;")]
        [JavaFlags(4)]
        public SerializableTime(System.Runtime.Serialization.SerializationInfo serializationInfo, System.Runtime.Serialization.StreamingContext context) {
            this.inputTime = null;
            this.longTime = 0;
            this.longTime = serializationInfo.GetInt64(SERIALIZATION_ID_TIME);
            // On reading, a stored zero becomes null, as in the
            // original object.
            this.inputTime = (this.longTime == 0) ? null : com.ms.wfc.app.Time.fromFileTime(this.longTime);
        }
        
        [JavaThrownExceptions("1;System/Exception;")]
        public virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo serializationInfo, System.Runtime.Serialization.StreamingContext context) {
            // inputTime is not written; it is reconstructed from longTime when read.
            serializationInfo.AddValue(SERIALIZATION_ID_TIME, this.longTime);
        }
        
        public virtual com.ms.wfc.app.Time getTime() {
            return inputTime;
        }
        
        public override string ToString() {
            // An empty string stands for a missing time.
            return (inputTime == null) ? "" : inputTime.ToString();
        }
        
        public virtual object MemberwiseClone() {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
    }
}
