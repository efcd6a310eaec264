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
			object obj = this.origin;
			int result = ((obj is string) ? StringImpl.hashCode((string)obj) : ObjectImpl.hashCode(obj)) + this.objectID;
			return result;
		}
		public override string ToString()
		{
			string result = new StringBuffer().append(this.origin).append("-").append(this.objectID).ToString();
			return result;
		}
	}
}
