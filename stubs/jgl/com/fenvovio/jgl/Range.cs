// Stand-in for the JGL collections (com.fenvovio.jgl), written for this project.
namespace com.fenvovio.jgl
{
	/// <summary>The elements from begin up to, not including, end.</summary>
	[System.Serializable]
	public class Range
	{
		public ForwardIterator begin;

		public ForwardIterator end;

		public Range(ForwardIterator begin, ForwardIterator end)
		{
			this.begin = begin;
			this.end = end;
		}
	}
}
