/*
 * Pairs a repository identifier with a location string; identity is based on the identifier alone.
 */
namespace com.renvonix.repository.client
{
	using System;
	using System.Runtime.CompilerServices;
	using com.ms.vjsharp.lang;
	using com.ms.vjsharp.cor;

	public class LocalRepositoryInfo
	{
		public LocalRepositoryInfo(RepositoryIdentifier identifier, System.String location)
		{
			this.identifier = identifier;
			this.location = location;
		}
		public override System.Boolean Equals(System.Object that)
		{
			System.Boolean result;
			if (!(that is LocalRepositoryInfo))
			{
				result = false;
			}
			else
			{
				LocalRepositoryInfo other = (LocalRepositoryInfo) that;
				// Location is ignored, so two infos with the same identifier and different
				// locations are equal, consistent with GetHashCode below.
				result = other.identifier.Equals(identifier);
			}
			return result;
		}
		public override System.Int32 GetHashCode()
		{
			// Hashes the identifier only, matching Equals; identifier must be non-null.
			return identifier.GetHashCode();
		}
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
[JavaFlags(4227077)]
		public virtual System.Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[JavaFlags(4227073)]
		public override System.String ToString()
		{
			return ObjectImpl.jloToString(this);
		}
		public readonly RepositoryIdentifier identifier;
		public readonly System.String location;
	} //end of class LocalRepositoryInfo
} //end of namespace com.renvonix.repository.client
