using com.ms.vjsharp;
namespace com.renvonix.utils
{
	/// <summary>  An area on a 2D plane that is of interest.
	/// 
	/// Note that this requires further generalization if it were to be
	/// moved to a different package or namespace.
	/// </summary>
	public class InterestArea
	{
		/// <summary>
		/// Shared counter, not locked, so IDs are unique only while areas are created on one
		/// thread.
		/// </summary>
		private static int nextID;
		public readonly int ID;
		
		public InterestArea()
		{
			// IDs start at 0 and rise by one per area.
			this.ID = nextID++;
		}
	}
}
