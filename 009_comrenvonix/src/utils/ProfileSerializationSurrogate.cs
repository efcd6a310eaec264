/*
 * Lets .NET serialization store a Profile as just two values, its entry map and its prototype,
 * under fixed names. GetObjectData writes both through the public properties. SetObjectData calls
 * onDeserializingChild on the target, then reads both back with the same names and types and
 * assigns them through the property setters, which skip the cycle check and the modified flag.
 * Nothing else is written, so the restored profile's cycle-check flag is clear and its tree is
 * pruned on first use.
 */
using System;
using System.Runtime.Serialization;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.renvonix.utils {
    
    [JavaInterfaces("1;System/Runtime/Serialization/ISerializationSurrogate;")]
    public class ProfileSerializationSurrogate : ISerializationSurrogate {
        /// <summary>
        /// These names must match between GetObjectData and SetObjectData; renaming either stops
        /// older data from being read.
        /// </summary>
        private const System.String SERIALIZATION_ID_LINEAR_MAP = "LinearMap";
        private const System.String SERIALIZATION_ID_PROTOTYPE = "Prototype";
        public ProfileSerializationSurrogate() {
        }
        [System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public virtual void GetObjectData(System.Object obj, SerializationInfo info, StreamingContext context) {
            com.renvonix.utils.Profile profile = (com.renvonix.utils.Profile) obj;
            com.renvonix.utils.LinearMap mapping = profile.Mapping;
            com.renvonix.utils.Profile prototype = profile.Prototype;
            info.AddValue(SERIALIZATION_ID_LINEAR_MAP, mapping);
            info.AddValue(SERIALIZATION_ID_PROTOTYPE, prototype);
        }
        [System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public virtual System.Object SetObjectData(System.Object obj, SerializationInfo info, StreamingContext context, ISurrogateSelector selector) {
            com.renvonix.utils.Profile profile = (com.renvonix.utils.Profile) obj;
            profile.onDeserializingChild();
            profile.Mapping = (com.renvonix.utils.LinearMap) info.GetValue(SERIALIZATION_ID_LINEAR_MAP, typeof(com.renvonix.utils.LinearMap));
            profile.Prototype = (com.renvonix.utils.Profile) info.GetValue(SERIALIZATION_ID_PROTOTYPE, typeof(com.renvonix.utils.Profile));
            return null;
        }
        [JavaFlags(4227077)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual System.Object MemberwiseClone() {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        [JavaFlags(4227073)]
        public override System.String ToString() {
            return ObjectImpl.jloToString(this);
        }
    }
}
