/*
 * Two integer direction codes for figures: clockwise is 0 and counter-clockwise is 1.
 */
namespace com.renvonix.geometry
{
	[ComExtensions.JavaInterface]
	public interface IFigure
	{
		public const int CLOCKWISE = 0;

		public const int COUNTER_CLOCKWISE = 1;
	}
}
