/*
 * Immutable, serializable pairing of an item reference with a single CacheSettings value. The
 * one-argument constructor supplies a default CacheSettings, which has caching disabled, and
 * Equals compares both the reference and the settings.
 */
namespace com.renvonix.repository.client
{
	using System;
	using System.Runtime.CompilerServices;
	using com.ms.vjsharp.lang;
	using com.ms.vjsharp.cor;

	[System.Serializable()]
	public sealed class CacheItemSettings
	{
		public CacheItemSettings(RepositoryReference itemReference, CacheSettings cacheSettings)
		{
			this.itemReference = itemReference;
			this.cacheSettings = cacheSettings;
		}
		public CacheItemSettings(RepositoryReference itemReference):this(itemReference, new CacheSettings())
		{
		}
		public override System.Boolean Equals(System.Object that)
		{
			System.Boolean result;
			if (!(that is CacheItemSettings))
			{
				result = false;
			}
			else
			{
				CacheItemSettings other = (CacheItemSettings) that;
				// itemReference must be non-null on this instance because its Equals is called;
				// the settings comparison uses CacheSettings.Equals field by field.
				result = itemReference.Equals(other.itemReference) && cacheSettings.Equals(other.cacheSettings);
			}
			return result;
		}
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
[JavaFlags(4227077)]
		public System.Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[JavaFlags(4227073)]
		public override System.String ToString()
		{
			return ObjectImpl.jloToString(this);
		}
		private const System.Int64 serialVersionUID = 1L; /* = 1L */
		public readonly RepositoryReference itemReference;
		public readonly CacheSettings cacheSettings;
	} //end of class CacheItemSettings
} //end of namespace com.renvonix.repository.client
