// Stand-in for the JGL collections (com.fenvovio.jgl), written for this project.
namespace com.fenvovio.jgl
{
	/// <summary>A sequence that is cheap to grow at either end; it keeps its elements as an Array does.</summary>
	[System.Serializable]
	public class Deque : Array
	{
		public Deque()
		{
		}

		public Deque(Deque deque) : base(deque)
		{
		}

		public override object clone() => new Deque(this);

		public override string ToString() => "Deque" + base.ToString().Substring("Array".Length);
	}
}
