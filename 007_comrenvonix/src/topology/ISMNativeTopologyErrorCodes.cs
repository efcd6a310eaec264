/*
 * Lists sheet-metal failure codes as negative ints built on a base 0x200000 above the shared
 * outcome base 0xF0000000. This keeps them apart from the native topology codes at 0xF0100000.
 * Apart from the repeated outcome base, values are written directly as negative literals rather
 * than unchecked casts. The codes fill two runs: base + 1 to base + 83, then base + 257 to base +
 * 274, leaving offsets 84 to 256 unused. Declaration order does not always match value order.
 */
namespace com.renvonix.topology
{
	[com.ms.vjsharp.cor.JavaInterface]public interface ISMNativeTopologyErrorCodes
	{
		
		/// <summary>
		/// Same value as the outcome base in the native code interface: 0xF0000000, or -268435456
		/// as an int.
		/// </summary>
		public const int ACISERROR_OUTCOME_FAILURE_BASE = unchecked((int) 4026531840);
		
		/// <summary>
		/// -266338304 is 4028628992 - 2^32, and 4028628992 is 0xF0000000 + 0x200000. Subtracting
		/// this base from any code here gives its offset.
		/// </summary>
		public const int RENVONIX_SM_FAILURE_BASE = -266338304;
		
		/// <summary>
		/// Offset 1. Codes count upward one at a time, so a value nearer zero means a higher
		/// offset: -266338303 is base + 1, and -266338258 further down is base + 46.
		/// </summary>
		public const int SMERROR_DIMPLE_INVALID_RADIUS = -266338303;
		
		public const int SMERROR_WIRE_NOT_CLOSED = -266338302;
		
		public const int SMERROR_SWEEP_BODY_FAILED = -266338301;
		
		public const int SMERROR_OWNER_FAILED = -266338300;
		
		public const int SMERROR_EMPTY_EDGES = -266338299;
		
		public const int SMERROR_MAKE_WIRE = -266338298;
		
		public const int SMERROR_OUT_OF_FACE = -266338297;
		
		public const int SMDIMPLE_PROFILE_CORNER_RADIUS_FAIL = -266338296;
		
		public const int SMDIMPLE_TOO_CLOSE_TO_EDGE = -266338295;
		
		public const int SMDIMPLE_INVALID_AUTOGRAPH = -266338294;
		
		public const int SMERROR_UNITE_FAILED = -266338293;
		
		public const int SMERROR_MK_ELLIPSE_FAILED = -266338292;
		
		public const int SMDIMPLE_FAIL = -266338291;
		
		public const int SMFLNG_LOOPS_FAIL = -266338290;
		
		public const int SMFLNG_UNABLE_TO_GET_LAYER_FACE = -266338289;
		
		public const int SMFLNG_UNABLE_TO_GET_OPPOSING_LAYER_EDGE = -266338288;
		
		public const int SMFLNG_FACENORMAL_FAIL = -266338287;
		
		public const int SMFLNG_THK_FACENORMAL_FAIL = -266338286;
		
		public const int SMFLNG_COEDGE_FAIL = -266338285;
		
		public const int SMFLNG_CRRLF_CAL_FAIL = -266338284;
		
		public const int SMFLNG_VALUE_OUT_OF_RANGE_FOR_K_FACTOR = -266338283;
		
		public const int SMFLNG_PZL_FAIL = -266338282;
		
		public const int SMFLNG_COOLPTS_FAIL = -266338281;
		
		public const int SMFLNG_ENDPTS_FAIL = -266338280;
		
		public const int SMFLNG_MOLDPTS_FAIL = -266338279;
		
		public const int SMFLNG_ADJ_EDGE_FAIL = -266338278;
		
		public const int SMFLNG_BR_CLSF_FAIL = -266338277;
		
		public const int SMFLNG_COMP_PFLNG_FAIL = -266338276;
		
		public const int SMFLNG_WIRE_NORMAL_FAIL = -266338275;
		
		public const int SMFLNG_FLAT_PORTION_FAIL = -266338274;
		
		public const int SMFLNG_ATRIBS_FAIL = -266338273;
		
		public const int SMFLNG_BEND_LAW_FAIL = -266338272;
		
		public const int SMFLNG_GET_FACES_FAIL = -266338271;
		
		public const int SMFLNG_GET_EDGES_FAIL = -266338270;
		
		public const int SMFLNG_BENDRLF_BDY_FAIL = -266338269;
		
		public const int SMFLNG_CORNERRLF_BDY_FAIL = -266338268;
		
		public const int SMFLNG_TAB_BENDPRT_FAIL = -266338267;
		
		public const int SMFLNG_TAB_BENDPRT_ADJ_FAIL = -266338266;
		
		public const int SMFLNG_BNDPRT_FAIL = -266338265;
		
		public const int SMFLNG_GET_INTRLINE_FAIL = -266338264;
		
		public const int SMFLNG_CREATEFLNG_FAIL = -266338263;
		
		public const int SMFLNG_BENDBDY_ATTRIBS_FAIL = -266338262;
		
		public const int SMFLNG_AUTOGRAPHS_BNDBDY_FAIL = -266338261;
		
		public const int SMCS_GET_EDGES_FAIL = -266338260;
		
		public const int SMCS_ERR_SIDE_FACES = -266338259;
		
		public const int SMCS_CRSM_FAIL = -266338258;
		
		/// <summary>
		/// Declared before the next constant but one higher in value: this is base + 48
		/// (-266338256) and the next is base + 47 (-266338257). Read a code's value, not its
		/// position, to find its offset.
		/// </summary>
		public const int SMDIMPLE_INVALID_RADII_OR_DEPTH = -266338256;
		
		public const int SMFLNG_VALUE_OUT_OF_RANGE_FOR_UNFOLD_LENGTH = -266338257;
		
		/// <summary>
		/// Numbering continues in order from base + 49 up to base + 83 at
		/// SMCS_RESULTING_BODY_HAS_INVALID_GEOMETRY.
		/// </summary>
		public const int SMCS_NULL_CORNER_EDGE = -266338255;
		
		public const int SMCS_CLOSE_CORNER_NOT_POSSIBLE = -266338254;
		
		public const int SMCS_NULL_EDGE_FOR_CLOSE_CORNER = -266338253;
		
		public const int SMERROR_NO_LAYER_FACE = -266338252;
		
		public const int SMERROR_NO_LAYER_COEDGE = -266338251;
		
		public const int SMFLAT_INVALID_BODY = -266338250;
		
		public const int SMFLAT_FAIL = -266338249;
		
		public const int SMCS_UNABLE_TO_GET_OTHER_EDGES_FOR_CLOSE_CORNER = -266338248;
		
		public const int SMCS_PARTICIPATING_FACES_NOT_PERPENDICULAR = -266338247;
		
		public const int SMCS_FACES_TO_PARTICIPATE_NOT_FOUND = -266338246;
		
		public const int SMCS_PARTICIPATING_FACE_NOT_PLANAR = -266338245;
		
		public const int SMFLNG_MEMORY_INSUFFICIENT = -266338244;
		
		public const int SMFLNG_UNABLE_TO_DELETE_AN_UNUSED_ENTITY = -266338243;
		
		public const int SMFLNG_EDGE_LIES_ON_UNBENT_BEND = -266338242;
		
		public const int SMFLNG_INVALID_BEND_GEOMETRY = -266338241;
		
		public const int SMFLNG_EDGE_FOR_FLANGE_EMPTY = -266338240;
		
		public const int SMFLNG_FLAT_STOCK_BODY_EMPTY = -266338239;
		
		public const int SMFLNG_INPUT_SKETCH_EMPTY = -266338238;
		
		public const int SMFLNG_INVALID_BEND_ALIGNMENT_TYPE = -266338237;
		
		public const int SMFLNG_BEND_RADIUS_OUT_OF_RANGE = -266338236;
		
		public const int SMFLNG_SM_THICKNESS_INVALID = -266338235;
		
		public const int SMFLNG_BEND_ANGLE_OUT_OF_RANGE = -266338234;
		
		public const int SMFLNG_INPUT_EDGE_IS_NOT_LAYER_EDGE = -266338233;
		
		public const int SMFLNG_INPUT_EDGE_IS_NOT_LINEAR = -266338232;
		
		public const int SMFLNG_UNABLE_TO_REMOVE_SPLIT_AUTOGRAPH = -266338231;
		
		public const int SMFLNG_UNABLE_TO_REMOVE_AUTOGRAPH = -266338230;
		
		public const int SMFLNG_LEG_LENGTH_VALUE_INVALID = -266338229;
		
		public const int SMCS_EDGE_NOT_SUITABLE_FOR_CLOSE_CORNER = -266338228;
		
		public const int SMCS_AMBIGUOUS_CASE_FOR_CLOSE_CORNER = -266338227;
		
		public const int SMACIS_ERROR_UNABLE_TO_COPY_AN_EDGE = -266338226;
		
		public const int SMACIS_ERROR_UNABLE_TO_CREATE_AN_EDGE = -266338225;
		
		public const int SMACIS_UNABLE_TO_COVER_WIRE = -266338224;
		
		public const int SMCS_UNABLE_TO_FIND_FLANGE_LAYER_FACES = -266338223;
		
		public const int SMCS_UNABLE_TO_PLACE_AUTOGRAPH_ON_CORNER_PIECE = -266338222;
		
		/// <summary>
		/// Base + 83, the last code of the first run: -266338221 + 266338304 = 83.
		/// </summary>
		public const int SMCS_RESULTING_BODY_HAS_INVALID_GEOMETRY = -266338221;
		
		/// <summary>
		/// Starts the second run at base + 257 (0x101): -266338047 + 266338304 = 257. No code uses
		/// offsets 84 to 256, so the offset alone tells the two runs apart.
		/// </summary>
		public const int SMUNBEND_INVALID_BODY_FOR_UNBEND = -266338047;
		
		public const int SMUNBEND_NO_BENDS_TO_BEND = -266338046;
		
		public const int SMUNBEND_FAILED_TO_UNBEND_BEND = -266338045;
		
		public const int SMUNBEND_UNABLE_TO_TRAVERSE_ALL_BENDS = -266338044;
		
		public const int SMREBEND_INVALID_BODY_FOR_REBEND = -266338043;
		
		public const int SMREBEND_NO_BENDS_TO_REBEND = -266338042;
		
		public const int SMREBEND_FAILED_TO_REBEND_BEND = -266338041;
		
		/// <summary>
		/// The run keeps counting by one through names with different prefixes (DIMPLE_, SMDIMPLE_,
		/// SMUNBEND_, SMREBEND_, SMFLNG_, SMLF_), so no prefix has a range of its own.
		/// </summary>
		public const int DIMPLE_UNSUPPORTED_SKETCH = -266338040;
		
		public const int SMDIMPLE_MULTI_SKETCH = -266338039;
		
		public const int SMDIMPLE_INVALID_WORKFLOW = -266338038;
		
		public const int SMUNBEND_CYCLICLOOP_FORMED_WHILE_UNBEND = -266338037;
		
		public const int SMUNBEND_FAILED_TO_CHOP_GEOMETRY_INCONSISTENT = -266338036;
		
		public const int SMREBEND_FAILED_INTERSECTING_BODY_FORMED_WHILE_REBEND = -266338035;
		
		public const int SMUNBEND_FAILED_MULTIPLE_LUMPS_FORMED = -266338034;
		
		public const int SMFLNG_PB_SELFINTERSECTING_FACE_FOUND = -266338033;
		
		public const int SMUNBEND_PB_SELFINTERSECTING_FACE_FOUND = -266338032;
		
		public const int SMREBEND_PB_SELFINTERSECTING_FACE_FOUND = -266338031;
		
		/// <summary>
		/// Base + 274 (0x112), the highest code here; the second run holds 18 codes, offsets 257
		/// through 274.
		/// </summary>
		public const int SMLF_ERROR_UNABLE_TO_CREATE = -266338030;
	}
}
