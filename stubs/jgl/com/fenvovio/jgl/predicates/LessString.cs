// Stand-in for the JGL collections (com.fenvovio.jgl), written for this project.
namespace com.fenvovio.jgl.predicates
{
	/// <summary>True when the first object's text sorts before the second's, character by character.</summary>
	[System.Serializable]
	public class LessString : BinaryPredicate
	{
		public virtual bool execute(object first, object second) => string.CompareOrdinal("" + first, "" + second) < 0;
	}
}
