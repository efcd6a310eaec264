using com.fenvovio.jgl;

namespace com.renvonix.design
{
	public class DraftSketchConstants
	{
		/// <summary>
		/// These limits are never assigned here, so they stay null unless set elsewhere.
		/// </summary>
		public static readonly com.renvonix.geometry.AngleUV MAX_DRAFT_ANGLE;
		public static readonly com.renvonix.geometry.AngleUV MIN_DRAFT_ANGLE;
		
		public DraftSketchConstants()
		{
		}
	}
}
