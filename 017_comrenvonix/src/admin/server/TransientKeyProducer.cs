/*
 * Builds web object keys for any object at all, with object as the key class and the given object
 * as the key value.
 */
using System;
namespace com.renvonix.admin.server{
	using com.ms.vjsharp;
	using com.ms.vjsharp.cor;
	using com.ms.vjsharp.lang;
	using com.renvonix.objectWeb;
	public sealed class TransientKeyProducer : WebObjectKeyProducer {
		[JavaFlags(0)]
		public TransientKeyProducer(): base(java.lang.Class.FromType(typeof(object))) {
		}
		public override WebObjectKey makeKeyFor(Object @object) {
			// Has no cast or check, so any input, even null, goes straight into the key.
			return new WebObjectKey(keyClass, @object);
		}
		[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public override Object MemberwiseClone() {
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[JavaFlags(4227073)]
		public override string ToString() {
			return ObjectImpl.jloToString(this);
		}
	}
}
