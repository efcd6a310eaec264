/*
 * Describes a line pattern by id, name, visibility, continuity, segment lengths and total length,
 * and locates where a scaled length ends within the pattern.
 */
namespace com.renvonix.geometry
{
	[ComExtensions.JavaInterface]
	public interface ILinePattern
	{
		int getEndSegment(double length, double scaleFactor);

		double getEndSegmentPercentage(double length, double scaleFactor);

		string getID();

		bool getIsContinuous();

		bool getIsVisible();

		com.fenvovio.jgl.Sequence getLengthSegments();

		string getName();

		double getPatternLength();

		int getHashCode();
	}
}
