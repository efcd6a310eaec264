/*
 * Lists int failure codes for topology operations, all derived from one base. The outcome base
 * 0xF0000000 plus 0x100000 gives this interface's base, 0xF0100000. Each named code is that base
 * plus an offset from 1 to 63, assigned in declaration order with no gaps. These literals exceed
 * int.MaxValue, so each is written as an unchecked cast, which wraps it to a negative int.
 */
namespace com.renvonix.topology
{
	[com.ms.vjsharp.cor.JavaInterface]public interface INativeTopologyErrorCodes
	{
		
		/// <summary>
		/// 0xF0000000 as an int is -268435456, because the unchecked cast subtracts 2^32
		/// (4026531840 - 4294967296). The sheet-metal code interface declares the same base with
		/// the same value.
		/// </summary>
		public const int ACISERROR_OUTCOME_FAILURE_BASE = unchecked((int) 4026531840);
		
		/// <summary>
		/// Outcome base plus 0x100000 (4026531840 + 1048576 = 4027580416), which is -267386880 as
		/// an int. No code equals the base itself, so offset 0 is unused.
		/// </summary>
		public const int RENVONIX_FAILURE_BASE = unchecked((int) 4027580416);
		
		/// <summary>
		/// Offset 1: 4027580417 wraps to -267386879. Each later constant adds one, so a code's
		/// offset is its value minus RENVONIX_FAILURE_BASE, and every code here lies between base +
		/// 1 and base + 63.
		/// </summary>
		public const int ACISERROR_UNKNOWN_ERROR = unchecked((int) 4027580417);
		
		public const int ACISERROR_ALREADY_INITIALIZED = unchecked((int) 4027580418);
		
		public const int ACISERROR_NOT_INITIALIZED = unchecked((int) 4027580419);
		
		public const int ACISERROR_NOT_YET_IMPLEMENTED = unchecked((int) 4027580420);
		
		public const int ACISERROR_INVALID_PARAMETER = unchecked((int) 4027580421);
		
		public const int ACISERROR_NONPLANAR_GEOMETRY = unchecked((int) 4027580422);
		
		public const int ACISERROR_INVALID_STATE = unchecked((int) 4027580423);
		
		public const int ACISERROR_OPERATION_STATE_FAILED = unchecked((int) 4027580424);
		
		public const int ACISERROR_NONAXIAL_GEOMETRY = unchecked((int) 4027580425);
		
		public const int ACISERROR_NOFACE_FROM_COVER_WIRE = unchecked((int) 4027580426);
		
		public const int ACISERROR_SELF_INTERSECTING_WIRE = unchecked((int) 4027580427);
		
		public const int ACISERROR_OFFSET_WIRE_FAILED = unchecked((int) 4027580428);
		
		public const int ACISERROR_SHELL_INPUT_ONE_FACE = unchecked((int) 4027580429);
		
		public const int ACISERROR_SHELL_INVALID_BODY_RESULT = unchecked((int) 4027580430);
		
		public const int ACISERROR_VCHAMFER_TOO_MANY_EDGES = unchecked((int) 4027580431);
		
		public const int ACISERROR_VCHAMFER_INVALID_DISTANCE = unchecked((int) 4027580432);
		
		public const int ACISERROR_IMPORT_NO_SUPPORTED_ENTS = unchecked((int) 4027580433);
		
		public const int ACISERROR_IMPORT_NO_FACES = unchecked((int) 4027580434);
		
		public const int ACISERROR_IMPORT_NO_BODY_FROM_ENTS = unchecked((int) 4027580435);
		
		public const int ACISERROR_INVALID_BODY_RESULT = unchecked((int) 4027580436);
		
		public const int ACISERROR_MULTIPLELUMP_BODY_RESULT = unchecked((int) 4027580437);
		
		public const int ACISERROR_MESH_NOT_FOUND = unchecked((int) 4027580438);
		
		public const int ACISERROR_INVALID_UPTO_FACE = unchecked((int) 4027580439);
		
		public const int ACISERROR_FILE_NOT_FOUND = unchecked((int) 4027580440);
		
		/// <summary>
		/// Offsets 25 to 46 form the EXCEPTION_ group, one code per exception kind given in each
		/// name.
		/// </summary>
		public const int ACISERROR_EXCEPTION_ACCESS_VIOLATION = unchecked((int) 4027580441);
		
		public const int ACISERROR_EXCEPTION_DATATYPE_MISALIGNMENT = unchecked((int) 4027580442);
		
		public const int ACISERROR_EXCEPTION_BREAKPOINT = unchecked((int) 4027580443);
		
		public const int ACISERROR_EXCEPTION_SINGLE_STEP = unchecked((int) 4027580444);
		
		public const int ACISERROR_EXCEPTION_ARRAY_BOUNDS_EXCEEDED = unchecked((int) 4027580445);
		
		public const int ACISERROR_EXCEPTION_FLT_DENORMAL_OPERAND = unchecked((int) 4027580446);
		
		public const int ACISERROR_EXCEPTION_FLT_DIVIDE_BY_ZERO = unchecked((int) 4027580447);
		
		public const int ACISERROR_EXCEPTION_FLT_INEXACT_RESULT = unchecked((int) 4027580448);
		
		public const int ACISERROR_EXCEPTION_FLT_INVALID_OPERATION = unchecked((int) 4027580449);
		
		public const int ACISERROR_EXCEPTION_FLT_OVERFLOW = unchecked((int) 4027580450);
		
		public const int ACISERROR_EXCEPTION_FLT_STACK_CHECK = unchecked((int) 4027580451);
		
		public const int ACISERROR_EXCEPTION_FLT_UNDERFLOW = unchecked((int) 4027580452);
		
		public const int ACISERROR_EXCEPTION_INT_DIVIDE_BY_ZERO = unchecked((int) 4027580453);
		
		public const int ACISERROR_EXCEPTION_INT_OVERFLOW = unchecked((int) 4027580454);
		
		public const int ACISERROR_EXCEPTION_PRIV_INSTRUCTION = unchecked((int) 4027580455);
		
		public const int ACISERROR_EXCEPTION_IN_PAGE_ERROR = unchecked((int) 4027580456);
		
		public const int ACISERROR_EXCEPTION_ILLEGAL_INSTRUCTION = unchecked((int) 4027580457);
		
		public const int ACISERROR_EXCEPTION_NONCONTINUABLE_EXCEPTION = unchecked((int) 4027580458);
		
		public const int ACISERROR_EXCEPTION_STACK_OVERFLOW = unchecked((int) 4027580459);
		
		public const int ACISERROR_EXCEPTION_INVALID_DISPOSITION = unchecked((int) 4027580460);
		
		public const int ACISERROR_EXCEPTION_GUARD_PAGE = unchecked((int) 4027580461);
		
		public const int ACISERROR_EXCEPTION_INVALID_HANDLE = unchecked((int) 4027580462);
		
		/// <summary>
		/// Numbering resumes at offset 47 after the exception group and runs to 63. The prefix
		/// changes on DESIGNBOOLEAN_TOOLBODY_MISSING (offset 49) but the numbering does not, so a
		/// prefix does not mark its own range.
		/// </summary>
		public const int ACISERROR_INFINITE_BODY = unchecked((int) 4027580463);
		
		public const int ACISERROR_SWEEP_HOLED_PROFILE_WITH_DRAFT = unchecked((int) 4027580464);
		
		public const int DESIGNBOOLEAN_TOOLBODY_MISSING = unchecked((int) 4027580465);
		
		public const int ACISERROR_UNABLE_TO_FIND_FACE_NORMALS = unchecked((int) 4027580466);
		
		public const int ACISERROR_UNBOUNDED_EDGE = unchecked((int) 4027580467);
		
		public const int ACISERROR_SKIN_GUIDE_NOT_INTERSECT = unchecked((int) 4027580468);
		
		public const int ACISERROR_INSERTSURFACE_FILETYPE_NOT_SUPPORTED = unchecked((int) 4027580469);
		
		public const int ACISERROR_INSERTSURFACE_INVALID_DATA_FROM_FILE = unchecked((int) 4027580470);
		
		public const int ACISERROR_NON_CONTINUOUS_GUIDE_CURVE = unchecked((int) 4027580471);
		
		public const int ACISERROR_NULL_GUIDE_CURVE = unchecked((int) 4027580472);
		
		public const int ACISERROR_SELF_INTERSECTING_GUIDE_CURVE = unchecked((int) 4027580473);
		
		public const int ACISERROR_FACE_WITH_MULTIPLE_LOOPS = unchecked((int) 4027580474);
		
		public const int ACISERROR_INSERTSURFACE_NO_FACES_IN_FILE = unchecked((int) 4027580475);
		
		public const int ACISERROR_FILE_WITH_UNSUPPORTED_UNIT = unchecked((int) 4027580476);
		
		public const int ACISERROR_PROFILE_WITH_GUIDE_NOT_WIRE_BODY = unchecked((int) 4027580477);
		
		public const int ACISERROR_SKIN_GUIDE_NOT_START_STOP = unchecked((int) 4027580478);
		
		/// <summary>
		/// Offset 63 (4027580479, or -267386817 as an int) is the highest value in use.
		/// </summary>
		public const int ACISERROR_GUIDE_TOUCHES_PROFILE_MORE_THAN_ONCE = unchecked((int) 4027580479);
	}
}
