/*
 * Produces the same WebObjectKey for every object, pairing the base's keyClass with the shared
 * Integer value SINGELTON_KEY. All objects keyed by this producer therefore collapse onto one key.
 */
using System;
using com.renvonix.objectWeb;

namespace com.renvonix.admin.server
{
    /// <summary>
    /// SingletonKeyProducer
    /// </summary>
    public class SingletonKeyProducer : WebObjectKeyProducer
    {
        [com.ms.vjsharp.cor.JavaFlags(24)]
        public static readonly java.lang.Integer SINGELTON_KEY = new java.lang.Integer(0);

        [com.ms.vjsharp.cor.JavaFlags(0)]
        public SingletonKeyProducer()
            : base(java.lang.Class.FromType(typeof(java.lang.Integer)))
        {
        }


        public override WebObjectKey makeKeyFor(object @object)
        {
            // The argument is ignored, null included. For example, makeKeyFor(a) and makeKeyFor(b)
            // both yield a key over Integer 0.
            return new WebObjectKey(keyClass, SINGELTON_KEY);
        }

        [com.ms.vjsharp.cor.JavaFlags(4227077)]
        /// <exception cref="CloneNotSupportedException">
        /// </exception>
        public override System.Object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override System.String ToString()
        {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }
}
