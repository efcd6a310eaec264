using com.fenvovio.jgl;

namespace com.renvonix.design
{
	public class DraftSketchConstants
	{
		/// <summary>
		/// A draft angle must lie strictly between these limits.
		/// </summary>
		public static readonly com.renvonix.geometry.AngleUV MAX_DRAFT_ANGLE = com.renvonix.geometry.AngleUV.fromDegrees(90.0);
		public static readonly com.renvonix.geometry.AngleUV MIN_DRAFT_ANGLE = com.renvonix.geometry.AngleUV.fromDegrees(-90.0);
		
		public DraftSketchConstants()
		{
		}
	}
}
