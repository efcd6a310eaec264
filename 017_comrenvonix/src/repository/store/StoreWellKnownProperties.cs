/*
 * Gathers fixed property-name strings for collection, item and version data, each beginning with
 * two underscores. The class holds no state, so its other members only pass through to Java-style
 * clone and string helpers.
 */
using System;
using System.Runtime.CompilerServices;
using com.ms.vjsharp.cor;
namespace com.renvonix.repository.store
{
	
	
	public sealed class StoreWellKnownProperties
	{
		public const System.String COLLECTION_NAME = "__CollectionName"; // java.lang.String
		public const System.String COLLECTION_TYPE = "__CollectionType"; // java.lang.String
		public const System.String ITEM_NAME = "__ItemName"; // java.lang.String
		public const System.String ITEM_TYPE = "__ItemType"; // java.lang.String
		public const System.String ITEM_ACTIVE_VERSION_NUMBER = "__ItemActiveVersionNumber"; // java.lang.String
		public const System.String VERSION_NUMBER = "__VersionNumber"; // java.lang.String
		public const System.String VERSION_IS_ACTIVE = "__VersionIsActive"; // java.lang.String
		
		public StoreWellKnownProperties()
		{
			
		}
		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public System.Object MemberwiseClone()
		{
			System.Object tmpObject;
			// ObjectImpl.clone is called before the shallow copy, and the attribute declares
			// CloneNotSupportedException as thrown.
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			tmpObject = base.MemberwiseClone();
			return tmpObject;
		}

		[JavaFlags(4227073)]
		public override System.String ToString()
		{
			System.String tmpString;
			// The text comes from the Java-style toString helper, not from any constant.
			tmpString = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			return tmpString;
		}
	}
}
