// Stand-in for the J# runtime (com.ms.com), written for this project: a COM GUID over System.Guid.
namespace com.ms.com
{
	public class _Guid
	{
		private readonly System.Guid guid;

		public _Guid(string text)
		{
			guid = new System.Guid(text);
		}

		public override bool Equals(object other)
		{
			return other is _Guid && ((_Guid)other).guid == guid;
		}

		public override int GetHashCode()
		{
			return guid.GetHashCode();
		}

		public override string ToString()
		{
			return "{" + guid.ToString().ToUpperInvariant() + "}";
		}
	}
}
