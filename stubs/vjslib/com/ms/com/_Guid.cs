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

		/// <summary>The GUID of its fields (data1, data2, data3 and the eight bytes of data4).</summary>
		public _Guid(int a, short b, short c, sbyte d, sbyte e, sbyte f, sbyte g, sbyte h, sbyte i, sbyte j, sbyte k)
		{
			guid = new System.Guid(a, b, c, (byte)d, (byte)e, (byte)f, (byte)g, (byte)h, (byte)i, (byte)j, (byte)k);
		}

		/// <summary>A new, unique GUID.</summary>
		public _Guid()
		{
			guid = System.Guid.NewGuid();
		}

		/// <summary>The GUID of 16 bytes in the order toByteArray gives.</summary>
		public _Guid(sbyte[] bytes)
		{
			guid = new System.Guid((byte[])(System.Array)bytes);
		}

		public virtual sbyte[] toByteArray()
		{
			return (sbyte[])(System.Array)guid.ToByteArray();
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
