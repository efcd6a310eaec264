namespace com.renvonix.dcm
{
	/// <summary>
	/// Codes shared with the 2D constraint solver. Each group is a separate enumeration, so the
	/// same number can mean different things in different groups.
	/// </summary>
	[com.ms.vjsharp.cor.JavaInterface]
	public interface IDCM2Constants
	{
	// For use with findRankedNodes
		const int DCM_SIMPLE_VARIABLE = -1;

		/// <summary>
		/// DCM_FALSE and DCM_NULL are both 0, so a zero result cannot tell false apart from null.
		/// </summary>
		const int DCM_TRUE = 1;
		const int DCM_FALSE = 0;
		const int DCM_NULL = 0;

	// Geometry types
		const int DCM_POINT = 0;
		const int DCM_LINE = 1;
		const int DCM_CIRCLE = 2;
		const int DCM_ELLIPSE = 3;
		const int DCM_PARAMETRIC = 4;
		const int DCM_SPLINE = 5;
		const int DCM_SCALABLE_SET = 6;
		const int DCM_SET = 7;
		/// <summary>
		/// Codes 8 to 10 are not assigned among the geometry types.
		/// </summary>
		const int DCM_OFFSET = 11;

	// Constraint types
		const int DCM_DISTANCE = 0;
		const int DCM_ANGLE = 1;
		const int DCM_CONCENTRIC = 2;
		const int DCM_RADIUS = 3;
		const int DCM_PARALLEL = 4;
		const int DCM_PERPENDICULAR = 5;

		const int DCM_COINCIDENT = 6;
		const int DCM_TANGENT = 7;
		const int DCM_IDENTICAL = 8;
		const int DCM_SYMMETRIC = 9;
		const int DCM_MAJOR_RADIUS = 10;
		const int DCM_MINOR_RADIUS = 11;
		const int DCM_EQUAL_RADIUS = 12;
		const int DCM_EQUAL_DISTANCE = 13;
		const int DCM_MIDPOINT = 14;
		const int DCM_DEPENDENCE = 15;
		const int DCM_PATTERNED = 16;
		const int DCM_EQUAL_PARAMETER = 17;
		const int DCM_NORMAL = 18;

		/// <summary>
		/// Code 19 is not assigned among the constraint types.
		/// </summary>
		const int DCM_INTERSECTION = 20;
		const int DCM_COLLINEAR = 21;

	// Euqation Types
		const int DCM_LINEAR_EQUATION = 0;
		const int DCM_NON_LINEAR_EQUATION = 1;
		const int DCM_INEQUALITY = 2;

	// distance direction types
		const int DCM_NOT_DIRECTED = 0;
		const int DCM_FIXED_DIRECTION = 1;
		const int DCM_PERPENDICULAR_TO_LINE = 2;
		const int DCM_PARALLEL_TO_LINE = 3;

	// vertical distance direction
		const int DCM_VDIST_POSITIVE = 0;
		const int DCM_VDIST_NEGATIVE = 1;
		const int DCM_VDIST_KEEP = 2;

	// additional direction
		const int DCM_ZD_DEFAULT = 0;
		const int DCM_ZD_LINES = 1;
		const int DCM_ZD_POINTS = 2;

	// DCM_DS_LOWER = the lower boundary
	// DCM_DS_UPPER = the upper boundary
		const int DCM_DS_LOWER = 0;
		const int DCM_DS_UPPER = 1;

	// Geometry Status
		const int G_UNKNOWN = 0;
		const int G_FIXED = 1;
		const int G_FROZEN = 2;
		const int G_OVER_DEFINED = 3;
		const int G_NON_ALGEBRAIC = 4;
		const int G_NOT_CONSISTENT = 5;
		const int G_NOT_CONSISTENT_DIMENSIONS = 6;
		const int G_NOT_CONSISTENT_OTHER = 7; // minimum or maximum values, or inequalities or discontinuities
		const int G_NOT_CONSISTENT_UNKNOWN = 8; // Not presently solveable - evaluate whole drawing
		const int G_NOT_CHANGED = 9;
		const int G_WELL_DEFINED = 10;
		const int G_UNDER_DEFINED = 11;

	// Dimension Status
		const int D_UNKNOWN = 0;
		const int D_BETWEEN_FIXED = 1;
		const int D_BETWEEN_SET_MEMBERS = 2;
		const int D_OVER_DEFINED = 3;
		const int D_NON_ALGEBRAIC = 4;
		const int D_NOT_CONSISTENT = 5;
		const int D_NOT_CONSISTENT_DIMENSIONS = 6;
		const int D_NOT_CONSISTENT_OTHER = 7; // minimum or maximum values, or inequalities or discontinuities
		const int D_NOT_CONSISTENT_UNKNOWN = 8; // Not presently solveable - evaluate whole drawing
		const int D_NOT_SOLVED = 9;
		const int D_NOT_CHANGED = 10;
		const int D_SOLVED = 11;

	// Problem types
		const int DCM_RADIUS_UNDERDEFINED = 1;
		const int DCM_MAJOR_RADIUS_UNDERDEFINED = 2;
		const int DCM_MINOR_RADIUS_UNDERDEFINED = 4;
		const int DCM_ANGLE_UNDERDEFINED = 8;
		const int DCM_POSITION_UNDERDEFINED = 16;

		/// <summary>
		/// This is a second bit-flag set that reuses the values 1 to 8 with a different meaning, so
		/// it must not be mixed with the problem-type flags above.
		/// </summary>
		const int DCM_NON_IDENTITY_TRANSFORM_MATRIX = 1;
		const int DCM_NON_ZERO_RADIUS_OFFSET1 = 2;
		const int DCM_NON_ZERO_RADIUS_OFFSET2 = 4;
		const int DCM_NON_UNIT_SCALE = 8;

	// checking of equations
		const int DCM_EQUATION_OK = 0;
		const int DCM_EQUATION_FAIL = 1;

	// Evaluate types
		const int DCM_MINIMUM_MOVE_SOLVE = 0;
		const int DCM_STANDARD_SOLVE = 1;
		const int DCM_RELAXATION_SOLVE = 2;
		const int DCM_WEIGHTED_STANDARD_SOLVE = 3;

	// options
		const int DCM_OP_CACHE_FRUSTUM_OFF = 0;
		const int DCM_OP_CACHE_FRUSTUM_ON = 1;
		const int DCM_OP_ANALYSE_UNSOLVED_OFF = 2;
		const int DCM_OP_ANALYSE_UNSOLVED_ON = 3;
		const int DCM_OP_ANALYSE_OVERDEFINED_OFF = 4;
		const int DCM_OP_ANALYSE_OVERDEFINED_ON = 5;
		const int DCM_OP_SOLVE_NON_ALGEBRAIC_OFF = 6;
		const int DCM_OP_SOLVE_NON_ALGEBRAIC_ON = 7;
		const int DCM_OP_ABORT_ON = 8;
		const int DCM_OP_ABORT_OFF = 9;
		const int DCM_OP_ALLOW_ZERO_RADIUS_OFF = 10;
		const int DCM_OP_ALLOW_ZERO_RADIUS_ON = 11;
		/// <summary>
		/// The STATUS options select a status-reporting level rather than an on/off switch.
		/// </summary>
		const int DCM_OP_STATUS_400 = 12;
		const int DCM_OP_STATUS_410 = 13;
		const int DCM_OP_STATUS_420 = 14;
		const int DCM_OP_STATUS_CURRENT = 15;

	// DCMS_set_changed options
		const int CHANGED_UNTIL_RE_EVALUATE = 0;
		const int CHANGED_UNTIL_EVALUATE = 1;

	// undo types
		const int DCM_UNDO_TO_INITIAL = 0;
		const int DCM_UNDO_TO_PREVIOUS = 1;

	// M_AND_E status returns
		const int DCM_M_AND_E_SOLVED = 0;
		const int DCM_M_AND_E_SOLVED_EXACTLY = 1;
		const int DCM_M_AND_E_FAILED = 2;
		const int DCM_M_AND_E_ABORTED = 3;

	// Evaluate Status Return options
		const int DCM_FULL_EVAL = 0;
		const int DCM_PARTIALLY_INCREMENTAL_EVAL = 1;
		const int DCM_FULLY_INCREMENTAL_EVAL = 2;
		const int DCM_EVAL_ABORTED = 3;
		const int DCM_NOT_EVAL = 4;

	// Drag return values
		const int DCM_DRAG_POSSIBLE = 0;
		const int DCM_DRAG_SPECIFIC = 1;
		const int DCM_DRAG_SUCCEEDED = 0;
		const int DCM_DRAG_FAILED = 1;

	// for specifyParaterValue
		const int DCM_DT_GENERAL = 0;
		const int DCM_DT_TRANSLATION = 1;
		const int DCM_DT_RADIUS = 2;
		const int DCM_DT_MAJOR_RADIUS = 3;
		const int DCM_DT_MINOR_RADIUS = 4;

	// Automatic dimensioning: the figures a dimension joins and the kind of dimension
		const int DCM2_GEOMETRY_TYPE_POINT_POINT = 0;
		const int DCM2_GEOMETRY_TYPE_AXIS = 1;
		const int DCM2_LOCATION_DIMENSION_TYPE_LINEAR = 0;
		const int DCM2_LOCATION_DIMENSION_TYPE_ANGLE = 1;
		const int DCM2_LOCATION_DIMENSION_TYPE_RADIUS = 2;

	// Chirality status values
		const int DCM_CHIRALITY_UNKNOWN = 0;
		const int DCM_CHIRALITY_NO_CHANGE = 1;
		const int DCM_CHIRALITY_CHANGE = 2;

	// DO NOT USE BELOW: they are left here for backwards compatibility
	// solved values for curves that are offset
		const int DCM_OFFSET_LEFT = 0;
		const int DCM_OFFSET_RIGHT = 1;

		const int DCM_OFFSET_INSIDE = 2;
		const int DCM_OFFSET_OUTSIDE = 3;

	// reasons for Resolve
		const int DCM_OFFSET_SIDE_CHANGED = 0;
		const int DCM_OFFSET_DIST_CHANGED = 1;
		const int DCM_OFFSET_PARENT_CHANGED = 2;

	// position check values
		const int DCM_CHECK_POSSIBLE = 0;
		const int DCM_CHECK_UNKNOWN = 1;
		const int DCM_CHECK_NOT_POSSIBLE = 2;
		const int DCM_CHECK_NOT_EVALUATED = 3;

	// Automatic dimensioner status
		const int DCM_AUTODIM_NOT_EVALUATED = 0;
		const int DCM_AUTODIM_ABORTED = 1;
		const int DCM_AUTODIM_COMPLETED = 2;

	// Automatic dimensioner option - allowable geometry
		const int DCM_ADG_POINT = 0;
		const int DCM_ADG_LINE = 1;
		const int DCM_ADG_CIRCLE = 2;
		const int DCM_ADG_ELLIPSE = 3;
		const int DCM_ADG_PARAMETRIC = 4;
		const int DCM_ADG_SPLINE = 5;
		const int DCM_ADG_ALL = 6;

	// Automatic Dimensioner options - allowable dimensions
		const int DCM_ADD_DISTANCE = 0;
		const int DCM_ADD_ANGLE = 1;
		const int DCM_ADD_RADIUS = 2;
		const int DCM_ADD_MAJOR_RADIUS = 3;
		const int DCM_ADD_MINOR_RADIUS = 4;
		const int DCM_ADD_RADII = 5;
		const int DCM_ADD_DIRECTED_PARALLEL = 6;
		const int DCM_ADD_DIRECTED_PERPENDICULAR = 7;
		const int DCM_ADD_ALL = 8;

	// Automatic Dimensioner options - allowable matching geometry sources
		const int DCM_ADM_ALL = 0;
		const int DCM_ADM_SYMMETRIC_PAIRS = 1;
		const int DCM_ADM_FROM_G = 2;
		const int DCM_ADM_INTER_G = 3;
		const int DCM_ADM_FROM_SYMMETRY_AXES = 4;
		const int DCM_ADM_BETWEEN_PAIRS = 5;

	// Automatic dimensioner option = allowable constraints
		const int DCM_ACM_IDENTICAL = 0x00000001;
		const int DCM_ACM_SYMMETRIC = 0x00000002;
		const int DCM_ACM_COINCIDENT = 0x00000004;
		const int DCM_ACM_CONCENTRIC = 0x00000008;
		const int DCM_ACM_PARALLEL = 0x00000010;
		const int DCM_ACM_PERPENDICULAR = 0x00000020;
		const int DCM_ACM_TANGENT = 0x00000040;
		const int DCM_ACM_EQUAL_RADIUS = 0x00000080;
		const int DCM_ACM_NORMAL = 0x00000100;
		const int DCM_ACM_EQUAL_DISTANCE = 0x00000200;
		const int DCM_ACM_ALL = 0x000003FF;

	// Nodes
		const int DCM_G_NODE = 0;
		const int DCM_D_NODE = 1;
		const int DCM_R_NODE = 2;
		const int DCM_E_NODE = 3;
		const int DCM_V_NODE = 4;
		const int DCM_P_NODE = 5;

	// Journaling
		const int DCM_JOU_OPT_OFF = 0;
		const int DCM_JOU_OPT_ON = 1;
		const int DCM_JOU_OPT_XMIT = 2;
		const int DCM_JOU_OPT_XMIT_INC = 4;
		const int DCM_JOU_OPT_XMIT_START = 8;

	// Debug Messages
		const int DCM_DEBUG_MESSAGE_UNREGISTERED_FRUSTUM_FUNCTION = 0;

	// DCM BSpline Status values - status
		const int DCM_BS_STATUS_OK = 0;
		const int DCM_BS_STATUS_NOT_A_SPLINE = 1;
		const int DCM_BS_STATUS_BAD_DATA = 2;
		const int DCM_BS_STATUS_OVER_DEFINED = 3;
		const int DCM_BS_STATUS_NOT_SOLVED = 4;

	// DCM BSpline Rigidity values - rigidity
		const int DCM_BS_RIGIDITY_RIGID = 0;
		const int DCM_BS_RIGIDITY_SCALABLE = 1;
		const int DCM_BS_RIGIDITY_FLEXIBLE = 2;

	// DCM BSpline Periodicity values - periodicity
		const int DCM_BS_PERIODICITY_NON_PER = 0;
		const int DCM_BS_PERIODICITY_PER = 1;

	// DCM BSpline Rationality values - rationality
		const int DCM_BS_RATIONALITY_NON_RAT = 0;
		const int DCM_BS_RATIONALITY_RAT = 1;

	// DCM BSpline CP Freedom values - freedom
		const int DCM_BS_CP_FREEDOM_FREE = 0;
		const int DCM_BS_CP_FREEDOM_FIXED = 1;

	// DCM BSpline Interpolation type values - type
		const int DCM_BS_ITYPE_COI = 0;
		const int DCM_BS_ITYPE_G_COI = 1;
		const int DCM_BS_ITYPE_DERIV1 = 2;
		const int DCM_BS_ITYPE_DERIV2 = 3;
		const int DCM_BS_ITYPE_CURVATURE = 4;
		const int DCM_BS_ITYPE_DERIV1_DIR = 5;
		const int DCM_BS_ITYPE_DERIV1_LEN = 6;

	// DCM BSpline Interpolation duration values - duration
		const int DCM_BS_IDURATION_REFRESH_ONLY = 0;
		const int DCM_BS_IDURATION_ALWAYS = 1;

	// DCM BSpline interpolation point status values - iStatusProp
		const int DCM_BS_ISTATUS_SOLVED = 0;
		const int DCM_BS_ISTATUS_REMOVED = 1;
		const int DCM_BS_ISTATUS_OVER_DEFINED = 2;
		const int DCM_BS_ISTATUS_NOT_SOLVED = 3;

	// DCM BSpline property bits
		const int DCM_BS_RIGIDITY = 1;
		const int DCM_BS_PERIODICITY = 2;
		const int DCM_BS_RATIONALITY = 4;
		const int DCM_BS_DEGREE = 8;
		const int DCM_BS_KNOT_VECTOR = 16;
		const int DCM_BS_CP_N = 32;
		const int DCM_BS_CP_G_NODES = 64;
		const int DCM_BS_CP_VECTORS = 128;
		const int DCM_BS_CP_WEIGHTS = 256;
		const int DCM_BS_CP_FREEDOMS = 512;
		const int DCM_BS_INTERP_N = 1024;
		const int DCM_BS_INTERP_G_NODES = 2048;
		const int DCM_BS_INTERP_VECTORS = 4096;
		const int DCM_BS_INTERP_PARAMETERS = 8192;
		const int DCM_BS_INTERP_TYPES = 16384;
		const int DCM_BS_INTERP_WEIGHTS = 32768;
		const int DCM_BS_INTERP_DURATIONS = 65536;
		const int DCM_BS_INTERP_STATUSES = 131072;
		const int DCM_BS_INTERP_CON_BAL = 262144;
		const int DCM_BS_INTERP_D_STATUSES = 524288;
	}
}
