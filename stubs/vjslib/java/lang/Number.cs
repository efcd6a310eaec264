// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.lang
{
	/// <summary>java.lang.Number: the base of the boxed numeric types.</summary>
	[global::System.Serializable]
	public abstract class Number : java.io.Serializable
	{
		public abstract int intValue();

		public abstract long longValue();

		public abstract float floatValue();

		public abstract double doubleValue();

		public virtual short shortValue() => (short)intValue();

		public virtual sbyte byteValue() => (sbyte)intValue();

		public string toString() => ToString();

		public int hashCode() => GetHashCode();

		public bool equals(object obj) => Equals(obj);
	}
}
