/*
 * An identity key made from an origin object and an integer object ID. Two values are equal when
 * their origins are equal and their IDs match.
 */
using System;
using com.ms.vjsharp.lang;
using java.lang;

namespace com.renvonix.net.collaboration
{
	[Serializable]
	public class TokenValue
	{
		public readonly object origin;
		public readonly int objectID;
		public TokenValue(object origin, int objectID)
		{
			this.origin = origin;
			this.objectID = objectID;
		}
		public override bool Equals(object that)
		{
			bool result;
			if (!(that is TokenValue))
			{
				result = false;
			}
			else
			{
				TokenValue tokenValue = (TokenValue)that;
				result = (tokenValue.origin.Equals(this.origin) && tokenValue.objectID == this.objectID);
			}
			return result;
		}
		public override int GetHashCode()
		{
			object originValue = this.origin;
			// A string origin is hashed with the Java string hash, so equal strings give equal
			// hashes; the object ID is then added to it.
			return ((originValue is string) ? StringImpl.hashCode((string)originValue) : ObjectImpl.hashCode(originValue)) + this.objectID;
		}
		public override string ToString()
		{
			// For example, origin "A" with ID 42 prints as "A-42".
			return new StringBuffer().append(this.origin).append("-").append(this.objectID).ToString();
		}
	}
}
