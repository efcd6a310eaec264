/*
 * Integer constants for planar (UV) constraints in three groups: bit flags, numeric constraint
 * codes and two undo modes, read through the abstract class name.
 */
using com.ms.vjsharp.cor;
using com.renvonix.constraint;
namespace com.renvonix.constraint
{
using System.Runtime.CompilerServices;



[JavaInterface()]
public abstract class IConstraintTypesUV
{
	/// <summary>
	/// The flags from here through ASSOCIATION are distinct powers of two from 1 to 32768, so they
	/// combine with OR. For example, HORIZONTAL | VERTICAL gives 3, and 3 &amp; VERTICAL gives 2.
	/// </summary>
	public const int HORIZONTAL = 1;

	public const int VERTICAL = 2;

	public const int COLLINEAR = 4;

	public const int CORADIAL = 8;

	public const int COINCIDENT = 16;

	public const int CONCENTRIC = 32;

	public const int PERPENDICULAR = 64;

	public const int PARALLEL = 128;

	public const int TANGENT = 256;

	public const int EQUAL = 512;

	public const int MIDPOINT = 1024;

	public const int INTERSECTION = 2048;

	public const int SYMMETRIC = 4096;

	public const int FIX = 8192;

	public const int NORMAL = 16384;

	public const int ASSOCIATION = 32768;

	/// <summary>
	/// These are plain codes, not bits, and some equal flag values (CONCENTRIC_CONSTRAINT 2 equals
	/// VERTICAL), so keep them apart from the flags.
	/// </summary>
	public const int INTERSECTION_CONSTRAINT = 20;

	public const int MIDPOINT_CONSTRAINT = 14;

	public const int COLLINEAR_CONSTRAINT = 21;

	public const int CONCENTRIC_CONSTRAINT = 2;

	public const int COINCIDENT_CONSTRAINT = 6;

	public const int PERPENDICULAR_CONSTRAINT = 5;

	public const int NORMAL_CONSTRAINT = 18;

	public const int PARALLEL_CONSTRAINT = 4;

	public const int TANGENT_CONSTRAINT = 7;

	public const int SYMMETRIC_CONSTRAINT = 9;

	public const int EQUAL_RADIUS_CONSTRAINT = 12;

	public const int EQUAL_DISTANCE_CONSTRAINT = 13;

	public const int UNDO_TO_INITIAL = 0;

	public const int UNDO_TO_PREVIOUS = 1;
}
} //end of namespace com.renvonix.constraint
