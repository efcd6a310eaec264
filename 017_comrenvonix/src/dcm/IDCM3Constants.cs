using System;

namespace com.renvonix.dcm
{
	/**
	 * A central collection for all named constants required by the
	 * other classes of the package.
	 */
	[com.ms.vjsharp.cor.JavaInterface]
	public interface IDCM3Constants
	{
	// for use with findRankedNodes
		const int DCM3_SIMPLE_VARIABLE = -1;

	// truth values
		const int DCM_TRUE = 1;
		/// <summary>
		/// As in the 2D set, false and null share the value 0.
		/// </summary>
		const int DCM_FALSE = 0;
		const int DCM_NULL = 0;

	// geometry status
		const int DCM3_G_UNKNOWN = 0;
		/// <summary>
		/// The 3D status numbering differs from the 2D set, because this set has no FROZEN or
		/// NON_ALGEBRAIC. For example, OVER_DEFINED is 2 here but 3 in 2D, so a status code must
		/// not be passed between the two sets.
		/// </summary>
		const int DCM3_G_FIXED = 1;
		const int DCM3_G_OVER_DEFINED = 2;
		const int DCM3_G_NOT_CONSISTENT = 3;
		const int DCM3_G_NOT_CONSISTENT_DIMENSIONS = 4;
		const int DCM3_G_NOT_CONSISTENT_OTHER = 5;
		const int DCM3_G_NOT_CONSISTENT_UNKNOWN = 6;
		const int DCM3_G_NOT_CHANGED = 7;
		const int DCM3_G_WELL_DEFINED = 8;
		const int DCM3_G_UNDER_DEFINED = 9;

	// constraint status
		const int DCM3_D_UNKNOWN = 0;
		/// <summary>
		/// The constraint status order also differs from the 2D set. For example, BETWEEN_FIXED is
		/// 8 here but 1 in 2D.
		/// </summary>
		const int DCM3_D_OVER_DEFINED = 1;
		const int DCM3_D_NOT_CONSISTENT = 2;
		const int DCM3_D_NOT_CONSISTENT_DIMENSIONS = 3;
		const int DCM3_D_NOT_CONSISTENT_OTHER = 4;
		const int DCM3_D_NOT_CONSISTENT_UNKNOWN = 5;
		const int DCM3_D_NOT_CHANGED = 6;
		const int DCM3_D_BETWEEN_SET_MEMBERS = 7;
		const int DCM3_D_BETWEEN_FIXED = 8;
		const int DCM3_D_NOT_SOLVED = 9;
		const int DCM3_D_SOLVED = 10;

	// flags to be passed to DCMqueryProblem
		const int DCM3_NON_IDENTITY_TRANSFORM_MATRIX = 0x00000001;
		const int DCM3_NON_ZERO_RADIUS_OFFSET = 0x00000002;
		const int DCM3_NON_ZERO_MINOR_RADIUS_OFFSET = 0x00000004;
		const int DCM3_NON_ZERO_HALF_ANGLE_OFFSET = 0x00000008;

	// constraint types
		const int DCM3_DISTANCE = 0;
		const int DCM3_ANGLE = 1;
		const int DCM3_CONCENTRIC = 2;
		const int DCM3_RADIUS = 3;
		const int DCM3_PARALLEL = 4;
		const int DCM3_PERPENDICULAR = 5;
		const int DCM3_COINCIDENT = 6;
		const int DCM3_TANGENT = 7;
		const int DCM3_MAJOR_RADIUS = 10;
		const int DCM3_MINOR_RADIUS = 11;
		const int DCM3_EQUAL_RADIUS = 12;
		const int DCM3_DEPENDENCE = 15;
		const int DCM3_EQUAL_PARAMETER = 17;

		/// <summary>
		/// Code 19 is free here because this set has no counterpart to the 2D NORMAL (18).
		/// SYMMETRIC moves to 50, away from the 2D value of 9.
		/// </summary>
		const int DCM3_EQUAL_DIRECTION = 19;
		const int DCM3_EQUAL_CURVATURE = 20;
		const int DCM3_EQUAL_FIRST_DERIVATIVE = 21;
		const int DCM3_EQUAL_SECOND_DERIVATIVE = 22;
		const int DCM3_SYMMETRIC = 50;
		const int DCM3_HALF_ANGLE = 51;
		const int DCM3_COINCIDENT_AROUND_SPINE = 52; // Cable Coincident
		const int DCM3_COINCIDENT_WITH_SPINE = 53; // Cable Collinear

	// equation types
		const int DCM3_CUSTOM_DIRECTION = 1001;
		const int DCM3_CUSTOM_COLLINEAR = 1002;
		const int DCM3_CUSTOM_TANGENT_CONTINUOUS = 1003;
		const int DCM3_CUSTOM_PLANAR_ANGLE = 1004;

	// geometry types
		const int DCM3_POINT = 0;
		const int DCM3_LINE = 1;
		const int DCM3_CIRCLE = 2;
		const int DCM3_PLANE = 3;
		const int DCM3_CYLINDER = 4;
		const int DCM3_SPHERE = 5;
		const int DCM3_SWEEP_SURFACE = 6; // Cable Ribbon, use this Type ID
		const int DCM3_PARAMETRIC_SURFACE = 7;
		const int DCM3_PARAMETRIC_CURVE = 8;
		const int DCM3_SPLINE_CURVE = 9;
		const int DCM3_SET = 10;
		const int DCM3_TORUS = 11;
		const int DCM3_CONE = 12;
		const int DCM3_ELLIPSE = 13;
		const int DCM3_SPLINE_SURFACE = 14;

	// Parametric Surfaces are 2 types
		const int DCM3_PARAMETRIC_PERIODIC = 0;
		const int DCM3_PARAMETRIC_BOUNDED = 1;

	// equation status
		const int DCM3_LINEAR_EQUATION = 0;
		const int DCM3_NON_LINEAR_EQUATION = 1;

	// DCM3_DS_LOWER = the lower boundary
	// DCM3_DS_UPPER = the upper boundary
		const int DCM3_DS_LOWER = 0;
		const int DCM3_DS_UPPER = 1;
		const int DCM3_DS_NO_DISCONTINUITY = 2;

	// consistency status
		const int DCM3_CONSBAL_COMPLETED = 0;
		const int DCM3_CONSBAL_INCOMPLETE = 1;
		const int DCM3_CONSBAL_NOT_EVALUATED = 2;

	// dof_class values (dof_class:dof_active)
		const int DCM3_DOF_NOT_USED = 0;
		const int DCM3_DOF_STATIC = 1;
		const int DCM3_DOF_FREE = 2;
		const int DCM3_DOF_INSTANTANEOUS = 3;
		const int DCM3_DOF_STATIC_NORMAL = 4;
		const int DCM3_DOF_FREE_NORMAL = 5;
		const int DCM3_DOF_INSTANTANEOUS_NORMAL = 6;

	// DOF return status values
		const int DCM3_DOF_NOT_EVALUATED = 0;
		const int DCM3_DOF_UNKNOWN = 1;
		const int DCM3_DOF_SUCCEED = 2;

	// Problem types
		const int DCM3_RADIUS_UNDERDEFINED = (1 << 0);
		const int DCM3_MAJOR_RADIUS_UNDERDEFINED = (1 << 1);
		const int DCM3_MINOR_RADIUS_UNDERDEFINED = (1 << 2);
		const int DCM3_ANGLE_UNDERDEFINED = (1 << 3);
		const int DCM3_POSITION_UNDERDEFINED = (1 << 4);
		const int DCM3_HALF_ANGLE_UNDERDEFINED = (1 << 5);
		const int DCM3_AXIS_ANGLE_UNDERDEFINED = (1 << 6);

	// dcm3Drag return values
		const int DCM3_SUCCEEDED = 0;
		const int DCM3_INVALID_PARAMETERS = 1;
		const int DCM3_FAILED = 2;

	// checking of equations
		const int DCM3_EQUATION_OK = 0;
		const int DCM3_EQUATION_FAIL = 1;

	// queryDof flags
		const int DCM3_DOF_GEOMETRIES_ONLY = 0;
		/// <summary>
		/// DOF_ALL is 6, which is not a bit mask. It shares its value with INSTANTANEOUS_NORMAL
		/// among the dof classes.
		/// </summary>
		const int DCM3_DOF_ALL = 6;

	// DCM3Evaluate types
		const int DCM3_EVALUATE_STANDARD = 0;
		const int DCM3_EVALUATE_RELAXATION = 1;
		/// <summary>
		/// The spelling "PROPOGATION" is part of the constant name and must stay as it is so that
		/// callers still compile.
		/// </summary>
		const int DCM3_EVALUATE_NO_PROPOGATION = 2;

	// DCM3Drag types
		const int DCM3_DRAG_MINIMUM_MOVE = 0;
		const int DCM3_DRAG_MAXIMUM_MOVE = 1;
		const int DCM3_DRAG_NO_PROPAGATION = 2;

		/// <summary>
		/// RELAXATION takes the next free code after NO_PROPAGATION.
		/// </summary>
		const int DCM3_DRAG_RELAXATION = 3;

	// options for DCM3Undo
		const int DCM3_UNDO_TO_INITIAL = 0;
		const int DCM3_UNDO_TO_PREVIOUS = 1;

	// return values for dcm3Drag
		const int DCM3_DRAG_SUCCEEDED = 0;
		const int DCM3_DRAG_FAILED = 1;

	// values for DCM3SpecifyDrag
		const int DCM3_DT_TRANSLATION = 0;
		const int DCM3_DT_AXIAL_ROTATION = 1;
		const int DCM3_DT_GENERAL = 2;

	// values for DCM3DetermineDrag
		const int DCM3_DRAG_POSSIBLE = 0;
		const int DCM3_DRAG_SPECIFIC = 1;

	// DCMUpdateType
		const int DCM3_FULL = 0;
		const int DCM3_INCREMENTAL = 1;

	// constants for setting parameters on a relevant constraint
		const int DCM3_ALIGNMENT_NOT_SPECIFIED = 0;
		const int DCM3_ALIGNMENT_ALIGN = 1;
		const int DCM3_ALIGNMENT_ANTI_ALIGN = 2;

		const int DCM3_HALF_SPACE_NOT_SPECIFIED = 0;
		const int DCM3_HALF_SPACE_POSITIVE = 1;
		const int DCM3_HALF_SPACE_NEGATIVE = 2;

		const int DCM3_DIM_TO_HELP_POINT = 0;
		const int DCM3_DIM_TO_BOUNDARY = 1;
		const int DCM3_DIM_TO_CENTER = 2;

		const int DCM3_SURFACE_ORIENTATION_NOT_SPECIFIED = 0;
		const int DCM3_SURFACE_ORIENTATION_ALIGN = 1;
		const int DCM3_SURFACE_ORIENTATION_ANTI_ALIGN = 2;

	// position check values
		const int DCM3_CHECK_POSSIBLE = 0;
		const int DCM3_CHECK_UNKNOWN = 1;
		const int DCM3_CHECK_NOT_POSSIBLE = 2;
		const int DCM3_CHECK_NOT_EVALUATED = 3;

	// values for specifying the torus type
		const int DCM3_WHOLE_TORUS = 0;
		const int DCM3_APPLE_TORUS = 1;
		const int DCM3_LEMON_TORUS = 2;

	// flags for specifying effect of dimension on problem formulation
		const int DCM3_DIMENSION_RIGID = 0;
		const int DCM3_DIMENSION_NON_RIGID = 1;

	// options for abort control
		const int DCM3_ABORT_NOW = 0;
		const int DCM3_ABORT_LATER = 1;

	// for arguments to DCM3set_abort_socket
		const int DCM3_STARTING_NUMERICAL_SOLVING = 0;
		const int DCM3_ABORT_NUMERICAL_SIZE = 1;

	// DCM BSpline property bits - used in dimensioning scheme
		const int DCM3_BS_RIGIDITY = 1;
		const int DCM3_BS_PERIODICITY = 2;
		const int DCM3_BS_RATIONALITY = 4;
		const int DCM3_BS_PLANARITY = 8;
		const int DCM3_BS_DEPENDENCE = 16;
		const int DCM3_BS_SOLVING_MODE = 32;
		const int DCM3_BS_DEGREE = 64;
		const int DCM3_BS_KNOT_VECTOR = 128;
		const int DCM3_BS_CP_N = 256;
		const int DCM3_BS_CP_G_NODES = 512;
		const int DCM3_BS_CP_VECTORS = 1024;
		const int DCM3_BS_CP_WEIGHTS = 2048;
		const int DCM3_BS_CP_FREEDOMS = 4096;
		const int DCM3_BS_INTERP_N = 8192;
		const int DCM3_BS_INTERP_G_NODES = 16384;
		const int DCM3_BS_INTERP_VECTORS = 32768;
		const int DCM3_BS_INTERP_PARAMETERS = 65536;
		const int DCM3_BS_INTERP_TYPES = 131072;
		const int DCM3_BS_INTERP_WEIGHTS = 262144;
		const int DCM3_BS_INTERP_DURATIONS = 524288;
		const int DCM3_BS_INTERP_STATUSES = 1048576;
		const int DCM3_BS_INTERP_CON_BAL = 2097152;
		const int DCM3_BS_INTERP_D_STATUSES = 4194304;

		/* *
		 * Bspline Surface property bits
		 */
		const int DCM3_BS_SURFACE_RIGIDITY = 1;
		const int DCM3_BS_SURFACE_U_PERIODICITY = 2;
		const int DCM3_BS_SURFACE_V_PERIODICITY = 4;
		const int DCM3_BS_SURFACE_RATIONALITY = 8;
		const int DCM3_BS_SURFACE_U_DEGREE = 16;
		const int DCM3_BS_SURFACE_V_DEGREE = 32;
		const int DCM3_BS_SURFACE_U_KNOT_VECTOR = 64;
		const int DCM3_BS_SURFACE_V_KNOT_VECTOR = 128;
		const int DCM3_BS_SURFACE_U_CP_N = 256;
		const int DCM3_BS_SURFACE_V_CP_N = 512;
		const int DCM3_BS_SURFACE_CP_VECTORS = 1024;
		const int DCM3_BS_SURFACE_CP_WEIGHTS = 2048;

	// planarity status (DCMBSPlane property)
		const int DCM3_BS_PLANARITY_NON_PLA = 0;
		const int DCM3_BS_PLANARITY_PLA = 1;

	// mode of solving (special nodes for curves) property
		const int DCM3_BS_SOLVING_MODE_STANDARD = 0;
		const int DCM3_BS_SOLVING_MODE_LOCAL = 1;

	// interpolation duration - controls interaction with Linear solving
		const int DCM3_BS_IDURATION_REFRESH_ONLY = 0;
		const int DCM3_BS_IDURATION_ALWAYS = 1;
		/// <summary>
		/// CREATION_ONLY exists only in the 3D set, and the 2D duration set stops at ALWAYS.
		/// </summary>
		const int DCM3_BS_IDURATION_CREATION_ONLY = 2;

	// DCM BSpline Status values - status
		const int DCM3_BS_STATUS_OK = 0;
		const int DCM3_BS_STATUS_NOT_A_SPLINE = 1;
		const int DCM3_BS_STATUS_BAD_DATA = 2;
		const int DCM3_BS_STATUS_OVER_DEFINED = 3;
		const int DCM3_BS_STATUS_NOT_SOLVED = 4;

	// DCM BSpline Rigidity values - rigidity
		const int DCM3_BS_RIGIDITY_RIGID = 0;
		const int DCM3_BS_RIGIDITY_SCALABLE = 1;
		const int DCM3_BS_RIGIDITY_FLEXIBLE = 2;

	// DCM BSpline Periodicity values - periodicity
		const int DCM3_BS_PERIODICITY_NON_PER = 0;
		const int DCM3_BS_PERIODICITY_PER = 1;

	// DCM BSpline Rationality values - rationality
		const int DCM3_BS_RATIONALITY_NON_RAT = 0;
		const int DCM3_BS_RATIONALITY_RAT = 1;

	// DCM BSpline dependence values - dependence
		const int DCM3_BS_DEPENDENCE_CP = 0;
		const int DCM3_BS_DEPENDENCE_INTERP = 1;

	// DCM BSpline CP Freedom values - freedom
		const int DCM3_BS_CP_FREEDOM_FREE = 0;
		const int DCM3_BS_CP_FREEDOM_FIXED = 1;

	// DCM BSpline Interpolation type values - type
		const int DCM3_BS_ITYPE_COI = 0;
		const int DCM3_BS_ITYPE_G_COI = 1;
		const int DCM3_BS_ITYPE_DERIV1 = 2;
		const int DCM3_BS_ITYPE_DERIV2 = 3;
		const int DCM3_BS_ITYPE_CURVATURE = 4;
		const int DCM3_BS_ITYPE_DERIV1_DIR = 5;
		const int DCM3_BS_ITYPE_DERIV1_LEN = 6;

	// DCM BSpline interpolation point status values - iStatusProp
		const int DCM3_BS_ISTATUS_SOLVED = 0;
		const int DCM3_BS_ISTATUS_REMOVED = 1;
		const int DCM3_BS_ISTATUS_OVER_DEFINED = 2;
		const int DCM3_BS_ISTATUS_NOT_SOLVED = 3;

	// Parameters for set_data_checking control
		const int DCM3_DATA_CHECKING_OFF = 0;
		const int DCM3_DATA_CHECKING_DEFAULT = 1;
		const int DCM3_DATA_CHECKING_EXTRA = 2;
		const int DCM3_DATA_CHECKING_ALL = 3;

	// Journaling values for use with DCM3Journal_control
		const int DCM3_JOU_OPT_OFF = 0;
		const int DCM3_JOU_OPT_ON = 1;
		const int DCM3_JOU_OPT_XMIT = 2;
		const int DCM3_JOU_OPT_XMIT_INC = 4;
		const int DCM3_JOU_OPT_XMIT_START = 8;

	}
}
