namespace com.renvonix.engineering.app
{
	/// <summary>
	/// Figure types of an equal distance constraint (IConstraintEqualDistanceUV.getFiguresType)
	/// beside the relations 0 (none), 1 (horizontal) and 2 (vertical) that the solver records.
	/// </summary>
	public class JCSFigureTypes
	{
		public const int ARC = 3;
		public const int CIRCLE = 4;
	}
}
