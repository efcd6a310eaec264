// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.lang
{
	/// <summary>java.lang.Boolean: a boxed boolean.</summary>
	[global::System.Serializable]
	public sealed class Boolean : java.io.Serializable, Comparable
	{
		public static readonly Boolean TRUE = new Boolean(true);

		public static readonly Boolean FALSE = new Boolean(false);

		public static readonly Class TYPE = Class.FromType(typeof(bool));

		private readonly bool value;

		public Boolean(bool value) => this.value = value;

		public Boolean(string s) => value = toBoolean(s);

		private static bool toBoolean(string s) => s != null && string.Equals(s, "true", global::System.StringComparison.OrdinalIgnoreCase);

		public static Boolean valueOf(string s) => toBoolean(s) ? TRUE : FALSE;

		public static Boolean valueOf(bool b) => b ? TRUE : FALSE;

		public static bool getBoolean(string name) => toBoolean(System.getProperty(name));

		public static string toString(bool b) => b ? "true" : "false";

		public bool booleanValue() => value;

		public int compareTo(object other) => value.CompareTo(((Boolean)other).value);

		public string toString() => ToString();

		public int hashCode() => GetHashCode();

		public bool equals(object obj) => Equals(obj);

		public override bool Equals(object obj) => obj is Boolean && ((Boolean)obj).value == value;

		public override int GetHashCode() => value ? 1231 : 1237;

		public override string ToString() => toString(value);
	}
}
