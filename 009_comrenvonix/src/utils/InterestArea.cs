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
		
		/// <summary>What the area is called, or null.</summary>
		private readonly string name;
		/// <summary>What the area is tied to (a picked type, a state, a flag), or null.</summary>
		private readonly object qualifier;
		
		public InterestArea()
		{
			// IDs start at 0 and rise by one per area.
			this.ID = nextID++;
		}
		
		public InterestArea(string name) : this()
		{
			this.name = name;
		}
		
		public InterestArea(string name, object qualifier) : this(name)
		{
			this.qualifier = qualifier;
		}
		
		public InterestArea(java.lang.Boolean qualifier, string name) : this(name, qualifier)
		{
		}
		
		/// <summary>An area with a fixed ID.</summary>
		public InterestArea(int id)
		{
			this.ID = id;
		}
		
		public InterestArea(int id, string name) : this(id)
		{
			this.name = name;
		}
		
		public virtual int getValue()
		{
			return ID;
		}
		
		public override string ToString()
		{
			return name != null ? name : "InterestArea " + ID;
		}
	}
}
