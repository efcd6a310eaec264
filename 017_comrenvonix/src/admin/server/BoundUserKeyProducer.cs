using System;
using com.renvonix.objectWeb;

namespace com.renvonix.admin.server
{
	/// <summary>
	/// BoundUserKeyProducer
	/// </summary>
	public sealed class BoundUserKeyProducer : WebObjectKeyProducer
	{
		/// <summary>
		/// KeyProducer for BoundUser
		/// </summary>
		public BoundUserKeyProducer() : base(java.lang.Class.FromType(typeof(BoundUser)))
		{
		}

		/// <summary>
		/// Make a key for an object. The default key producer handles Longs
		/// and Strings. You have to build a new producer for your own objects.
		/// </summary>
		public override WebObjectKey makeKeyFor(Object @object)
		{
			// An object that is not a BoundUser throws InvalidCastException. The key wraps the
			// object itself, not a field taken from it.
			BoundUser ole = (BoundUser)@object;
			return new WebObjectKey(keyClass, ole);
		}
	}
}
