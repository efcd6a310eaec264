/*
 * Integer codes for decimal, fractional and scientific segments; the class keeps no state and
 * leaves cloning and ToString to its base.
 */
namespace com.renvonix.engineering
{
	public abstract class SegmentType
	{
		public const int DECIMAL_SEGMENT = 0;
		public const int FRACTIONAL_SEGMENT = 1;
		public const int SCIENTIFIC_SEGMENT = 2;
		
		public SegmentType()
		{
		}
		
		public virtual object MemberwiseClone()
		{
			return base.MemberwiseClone();
		}
		
		public override string ToString()
		{
			return base.ToString();
		}
	}
}
