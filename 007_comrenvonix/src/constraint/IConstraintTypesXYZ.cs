/*
 * Integer constants for 3D (XYZ) constraints: one set of single-bit flags and one set of numeric
 * constraint codes, read through the abstract class name.
 */
using com.ms.vjsharp.cor;
using com.renvonix.constraint;
namespace com.renvonix.constraint
{
using System.Runtime.CompilerServices;



[JavaInterface()]
public abstract class IConstraintTypesXYZ
{
	/// <summary>
	/// The flags are powers of two from 1 up to 67108864 (2^26), all within int range. No name here
	/// takes 8388608, so FIX_DIRECTION sits one bit past ASSOCIATION. The values differ from the UV
	/// flags: PARALLEL is 16 here but 128 in IConstraintTypesUV.
	/// </summary>
	public const int DISTANCE = 1;

	public const int ANGLE = 2;

	public const int CONCENTRIC = 4;

	public const int RADIUS = 8;

	public const int PARALLEL = 16;

	public const int PERPENDICULAR = 32;

	public const int COINCIDENT = 64;

	public const int TANGENT = 128;

	public const int MAJOR_RADIUS = 256;

	public const int MINOR_RADIUS = 512;

	public const int EQUAL_RADIUS = 1024;

	public const int DEPENDENCE = 2048;

	public const int EQUAL_PARAMETER = 4096;

	public const int EQUAL_DIRECTION = 8192;

	public const int EQUAL_CURVATURE = 16384;

	public const int EQUAL_FIRST_DERIVATIVE = 32768;

	public const int EQUAL_SECOND_DERIVATIVE = 65536;

	public const int SYMMETRIC = 131072;

	public const int HALF_ANGLE = 262144;

	public const int COINCIDENT_AROUND_SPINE = 524288;

	public const int COINCIDENT_WITH_SPINE = 1048576;

	public const int FIX = 2097152;

	public const int ASSOCIATION = 4194304;

	public const int FIX_DIRECTION = 16777216;

	public const int COLLINEAR = 33554432;

	public const int TANGENT_CONTINUOUS = 67108864;

	/// <summary>
	/// These are plain codes, and DISTANCE_CONSTRAINT is 0, so zero is a real code here. Shared
	/// names keep the UV values (PARALLEL 4, TANGENT 7). However, 20 and 21 name EQUAL_CURVATURE
	/// and EQUAL_FIRST_DERIVATIVE here but INTERSECTION and COLLINEAR in the UV class.
	/// </summary>
	public const int DISTANCE_CONSTRAINT = 0;

	public const int ANGLE_CONSTRAINT = 1;

	public const int CONCENTRIC_CONSTRAINT = 2;

	public const int RADIUS_CONSTRAINT = 3;

	public const int PARALLEL_CONSTRAINT = 4;

	public const int PERPENDICULAR_CONSTRAINT = 5;

	public const int COINCIDENT_CONSTRAINT = 6;

	public const int TANGENT_CONSTRAINT = 7;

	public const int MAJOR_RADIUS_CONSTRAINT = 10;

	public const int MINOR_RADIUS_CONSTRAINT = 11;

	public const int EQUAL_RADIUS_CONSTRAINT = 12;

	public const int DEPENDENCE_CONSTRAINT = 15;

	public const int EQUAL_PARAMETER_CONSTRAINT = 17;

	public const int EQUAL_DIRECTION_CONSTRAINT = 19;

	public const int EQUAL_CURVATURE_CONSTRAINT = 20;

	public const int EQUAL_FIRST_DERIVATIVE_CONSTRAINT = 21;

	public const int EQUAL_SECOND_DERIVATIVE_CONSTRAINT = 22;

	public const int SYMMETRIC_CONSTRAINT = 50;

	public const int HALF_ANGLE_CONSTRAINT = 51;

	public const int COINCIDENT_AROUND_SPINE_CONSTRAINT = 52;

	public const int COINCIDENT_WITH_SPINE_CONSTRAINT = 53;

	public const int DCM3_CUSTOM_DIRECTION_CONSTRAINT = 1001;

	public const int DCM3_CUSTOM_COLLINEAR_CONSTRAINT = 1002;

	public const int DCM3_CUSTOM_TANGENT_CONTINUOUS_CONSTRAINT = 1003;
}
} //end of namespace com.renvonix.constraint
