/*
 * Builds web object keys for TeamThumbnail objects, using the thumbnail object itself as the key
 * value. The base class is given the TeamThumbnail type as its key class.
 */
using System;
namespace com.renvonix.admin.server{
	using com.ms.vjsharp;
	using com.ms.vjsharp.cor;
	using com.ms.vjsharp.lang;
	using com.renvonix.objectWeb;
	public sealed class TeamThumbnailKeyProducer : WebObjectKeyProducer {
		[JavaFlags(0)]
		public TeamThumbnailKeyProducer(): base(java.lang.Class.FromType(typeof(TeamThumbnail))) {
		}
		public override WebObjectKey makeKeyFor(Object @object) {
			TeamThumbnail thumbnail;
			// Any object that is not a TeamThumbnail makes this cast throw.
			thumbnail = ((TeamThumbnail)@object);
			return new WebObjectKey(keyClass, thumbnail);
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
