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


	    public override bool Equals(System.Object that)
	    {
	        bool equal = ((that is ObservationAdjective) && ((ObservationAdjective) that).ID == ID);
	        return equal;
	    }
	    public override int GetHashCode()
	    {
	        int code = ID;
	        return code;
	    }
		
		public ObservationAdjective()
		{
			ID = nextID++;
		}
	}
}
