// Stand-in for the JGL collections (com.fenvovio.jgl), written for this project.
namespace com.fenvovio.jgl
{
	/// <summary>Two objects held together; the maps keep their entries as pairs of key and value.</summary>
	[System.Serializable]
	public class Pair : java.lang.Cloneable, java.io.Serializable
	{
		public object first;

		public object second;

		public Pair()
		{
		}

		public Pair(object first, object second)
		{
			this.first = first;
			this.second = second;
		}

		public Pair(Pair pair) : this(pair.first, pair.second)
		{
		}

		public virtual object clone()
		{
			return new Pair(first, second);
		}

		public new object MemberwiseClone() => clone();

		public override bool Equals(object @object)
		{
			return @object is Pair pair && Equals(first, pair.first) && Equals(second, pair.second);
		}

		public override int GetHashCode()
		{
			return (first == null ? 0 : first.GetHashCode()) ^ (second == null ? 0 : second.GetHashCode());
		}

		public override string ToString()
		{
			return "Pair( " + first + ", " + second + " )";
		}
	}
}
