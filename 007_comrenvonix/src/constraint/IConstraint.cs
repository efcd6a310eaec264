namespace com.renvonix.constraint
{
	/// <summary>
	/// A constraint between reference figures of a sketch.
	/// </summary>
	[com.ms.vjsharp.cor.JavaInterface]
	public interface IConstraint : com.renvonix.net.IRemote
	{
		/// <summary>Constraint types read by the constraint symbols beside IConstraintTypesUV/XYZ's:
		/// the equal distance constraint, and types that no solver constraint has yet.</summary>
		const int DUMMY_SPACE_CLEARENCE = IConstraintTypesUV.EQUAL_DISTANCE_CONSTRAINT;
		const int DIAMETER_VALUE = 100;
		const int MIDPOINT_INTERSECTION = 101;
		const int LINEAR_DISTANCE_ORIGIN = 102;
		const int LINEAR_DISTANCE_ORIGIN_3D = 103;

		int getType();

		int getStatus();

		bool isApplied();

		com.fenvovio.jgl.Sequence getReferenceFigures();
	}
}
