// Stand-in for the JGL collections (com.fenvovio.jgl), written for this project.
namespace com.fenvovio.jgl.predicates
{
	/// <summary>Orders objects by their hash codes: the order the ordered containers keep when given none.</summary>
	[System.Serializable]
	internal sealed class HashComparator : BinaryPredicate
	{
		public bool execute(object first, object second) => (first == null ? 0 : first.GetHashCode()) < (second == null ? 0 : second.GetHashCode());
	}
}
