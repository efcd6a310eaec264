/*
 * Lofted flange operation holding a sequence of transitions, a thickness-reverse flag and a K
 * factor. It also defines boxed codes for profile and transition kinds and two double limits.
 */
namespace com.renvonix.design.SM
{
	using com.renvonix.parametrics;
	using com.renvonix.topology;
	using com.fenvovio.jgl;
	
	
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/design/ITopologyOperation;"), com.ms.vjsharp.cor.JavaInterface]
	public interface ILoftedFlangeOperation : ITopologyOperation
	{
		/// <summary>
		/// Profile kinds 1 to 3 as boxed Integers; each field is a separate object built with new
		/// from a Globals.toInteger call on a string.
		/// </summary>
		public static readonly java.lang.Integer PROFILE_TYPE_RECTANGLE = new java.lang.Integer(com.renvonix.utils.Globals.toInteger("1"));
		public static readonly java.lang.Integer PROFILE_TYPE_CIRCLE = new java.lang.Integer(com.renvonix.utils.Globals.toInteger("2"));
		public static readonly java.lang.Integer PROFILE_TYPE_SKETCH_2D = new java.lang.Integer(com.renvonix.utils.Globals.toInteger("3"));
		
		
		/// <summary>
		/// Transition kinds are -1 for none and then 1 to 3. These overlap the profile codes, so a
		/// bare 1 may be the rectangle profile or the rectangle-to-rectangle transition.
		/// </summary>
		public static readonly java.lang.Integer TRANSITION_NONE = new java.lang.Integer(com.renvonix.utils.Globals.toInteger("-1"));
		public static readonly java.lang.Integer TRANSITION_RECTANGLE_RECTANGLE = new java.lang.Integer(com.renvonix.utils.Globals.toInteger("1"));
		public static readonly java.lang.Integer TRANSITION_RECTANGLE_CIRCLE = new java.lang.Integer(com.renvonix.utils.Globals.toInteger("2"));
		public static readonly java.lang.Integer TRANSITION_CIRCLE_CIRCLE = new java.lang.Integer(com.renvonix.utils.Globals.toInteger("3"));
		
		/// <summary>
		/// These are plain const doubles, so their values are copied into callers at compile time.
		/// </summary>
		public const double ZERO_SEAM_WIDTH = 0.0003;
		public const double MINIMUM_ALLOWED_RADIUS = 0.1;
		
		com.fenvovio.jgl.Sequence getTransitions();
		
		bool getReverseThickness();
		
		com.renvonix.parametrics.IDoubleParameter getKFactor();
	}
}
