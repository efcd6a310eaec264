/*
 * Immutable, serializable caching configuration for one folder: a folder reference plus
 * CacheSettings entries, each tagged with a secure object type. The constructor precomputes
 * isCachingEnabled as true when at least one entry enables caching, and getObjectCacheSettings
 * finds the entry for a given type. Equality compares the reference and then the entries in order.
 */
namespace com.renvonix.repository.client
{
	using System;
	using System.Runtime.CompilerServices;
	using com.ms.vjsharp.lang;
	using com.ms.vjsharp.cor;

	[System.Serializable()]
	public sealed class CacheFolderSettings
	{
		public CacheFolderSettings(System.String folderReference, CacheSettings[] cacheSettings)
		{
			this.folderReference = folderReference;
			this.cacheSettings = cacheSettings;

			// The loop stops at the first enabled entry: for entries with flags false, true, false
			// it checks only the first two and ends with true. An empty array leaves the flag
			// false. The array and its elements must be non-null because Length and each element
			// are read.
			System.Boolean anyEnabled = false;
			for(System.Int32 i = 0; !anyEnabled && i < cacheSettings.Length; i++)
			{
				if (cacheSettings[i].isCachingEnabled)
				{
					anyEnabled = true;
				}
			}

			this.isCachingEnabled = anyEnabled;
		}
		/// <summary>
		/// The default settings of a folder: no entry, so nothing in it is cached.
		/// </summary>
		public CacheFolderSettings(System.String folderReference) : this(folderReference, new CacheSettings[0])
		{
		}
		public override System.Boolean Equals(System.Object that)
		{
			System.Boolean result;
			if (!(that is CacheFolderSettings))
			{
				result = false;
			}
			else
			{
				CacheFolderSettings other = (CacheFolderSettings) that;
				// References are compared first, then entries position by position, so the same
				// entries in a different order make two instances unequal.
				if (!StringImpl.equals(folderReference, other.folderReference))
				{
					result = false;
				}
				else if (cacheSettings.Length != other.cacheSettings.Length)
				{
					result = false;
				}
				else
				{
					result = true;
					System.Int32 i;
					for (i = 0; result && i < cacheSettings.Length; i++)
					{
						if (!cacheSettings[i].Equals(other.cacheSettings[i]))
						{
							result = false;
						}
					}
				}
			}
			return result;
		}
		public CacheSettings getObjectCacheSettings(System.Int32 secureObjectType)
		{
			System.Int32 i;
			// Linear search returning the first entry whose type matches; null means the folder
			// has no entry for that type, as after the one-argument constructor.
			for (i = 0; i < cacheSettings.Length; i++)
			{
				if (cacheSettings[i].secureObjectType == secureObjectType)
				{
					return cacheSettings[i];
				}
			}
			return null;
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
		/// <summary>
		/// Private so callers reach entries only through getObjectCacheSettings; the constructor
		/// stores the caller's array without copying it.
		/// </summary>
		private readonly CacheSettings[] cacheSettings;
		public readonly System.String folderReference;
		public readonly System.Boolean isCachingEnabled;
	} //end of class CacheFolderSettings
} //end of namespace com.renvonix.repository.client
