namespace com.renvonix.utils
{
	using System;
	
	/// <summary>
	/// Identity token: each instance gets its own ID and equals only itself.
	/// </summary>
	[Serializable]
	public class ObservationAdjective
	{
		/// <summary>
		/// The counter is not locked, so creating these from several threads at once can repeat an
		/// ID.
		/// </summary>
		private static int nextID = 0;
		private int ID;
		private string name;


	    public override bool Equals(System.Object that)
	    {
	        return ((that is ObservationAdjective) && ((ObservationAdjective) that).ID == ID);
	    }
	    public override int GetHashCode()
	    {
	        return ID;
	    }
		
		public ObservationAdjective()
		{
			ID = nextID++;
		}

		/// <summary>
		/// A new adjective whose name tells it apart in logs.
		/// </summary>
		public ObservationAdjective(string name) : this()
		{
			this.name = name;
		}

		public override string ToString()
		{
			return name != null ? name : base.ToString();
		}

		private ObservationAdjective(int id)
		{
			ID = id;
		}

		/// <summary>
		/// An adjective with a fixed ID, the same in every process, for notes that travel between
		/// collaborating sessions.
		/// </summary>
		public static ObservationAdjective buildObservationAdjective(int id)
		{
			return new ObservationAdjective(id);
		}
	}
}
