// Stand-in for the JGL collections (com.fenvovio.jgl), written for this project.
namespace com.fenvovio.jgl.predicates
{
	/// <summary>True when the two objects are equal by Equals; the hashed containers compare keys with it.</summary>
	[System.Serializable]
	public class EqualTo : BinaryPredicate
	{
		public virtual bool execute(object first, object second) => Equals(first, second);
	}
}
