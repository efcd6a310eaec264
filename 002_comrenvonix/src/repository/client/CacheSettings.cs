/*
 * Immutable, serializable set of caching flags tied to a secure object type. The shorter
 * constructors chain to the full one: without a type the type is 0, and with only a type the flags
 * default to caching off, latest version only, constituents cached and normal priority. Equals
 * treats two instances as equal only when the type and all four flags match.
 */
namespace com.renvonix.repository.client
{
	using System;
	using System.Runtime.CompilerServices;
	using com.ms.vjsharp.lang;
	using com.ms.vjsharp.cor;

	[System.Serializable()]
	public sealed class CacheSettings
	{
		public CacheSettings(System.Int32 secureObjectType, System.Boolean isCachingEnabled, System.Boolean latestVersionOnly, System.Boolean cacheConstituents, System.Boolean highPriority)
		{
			this.secureObjectType = secureObjectType;
			this.isCachingEnabled = isCachingEnabled;
			this.latestVersionOnly = latestVersionOnly;
			this.cacheConstituents = cacheConstituents;
			this.highPriority = highPriority;
		}
		/// <summary>
		/// Type 0 is used when no type is given; the parameterless constructor reaches the same
		/// value through the single-argument one.
		/// </summary>
		public CacheSettings(System.Boolean isCachingEnabled, System.Boolean latestVersionOnly, System.Boolean cacheConstituents, System.Boolean highPriority):this(0, isCachingEnabled, latestVersionOnly, cacheConstituents, highPriority)
		{
		}
		/// <summary>
		/// Defaults: isCachingEnabled false, latestVersionOnly true, cacheConstituents true,
		/// highPriority false.
		/// </summary>
		public CacheSettings(System.Int32 secureObjectType):this(secureObjectType, false, true, true, false)
		{
		}
		/// <summary>
		/// Equivalent to CacheSettings(0, false, true, true, false).
		/// </summary>
		public CacheSettings():this(0)
		{
		}
		public override System.Boolean Equals(System.Object that)
		{
			System.Boolean result;
			if (!(that is CacheSettings))
			{
				result = false;
			}
			else
			{
				CacheSettings other = (CacheSettings) that;
				// Every field takes part, so two instances that differ only in highPriority are
				// unequal.
				result = secureObjectType == other.secureObjectType && isCachingEnabled == other.isCachingEnabled && latestVersionOnly == other.latestVersionOnly && cacheConstituents == other.cacheConstituents && highPriority == other.highPriority;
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
		public readonly System.Int32 secureObjectType;
		public readonly System.Boolean isCachingEnabled;
		public readonly System.Boolean latestVersionOnly;
		public readonly System.Boolean cacheConstituents;
		public readonly System.Boolean highPriority;
	} //end of class CacheSettings
} //end of namespace com.renvonix.repository.client
