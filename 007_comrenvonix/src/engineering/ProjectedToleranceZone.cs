/*
 * Holds no state of its own: the constructor does nothing, and the clone and ToString methods only
 * return what the base object gives.
 */
namespace com.renvonix.engineering
{
	public class ProjectedToleranceZone
	{
		public ProjectedToleranceZone()
		{
		}
		
		public virtual object MemberwiseClone()
		{
			object
				o;
			
			o = base.MemberwiseClone();
			
			return o;
		}
		
		public override string ToString()
		{
			string
				s;
			
			s = base.ToString();
			
			return s;
		}
	}
}
