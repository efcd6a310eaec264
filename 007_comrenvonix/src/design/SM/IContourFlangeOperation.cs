/*
 * Describes a contour flange: an edge, a sketch, a bend radius, a depth with its type, a
 * thickness-reverse flag, tab settings, and K factor and unfold-length parameters with a flag to
 * use the unfold length. It also keeps a map from primitive IDs to state IDs, which can be set
 * either as a whole map or from two sequences. Child topology operations are looked up by a boxed
 * primitive ID.
 */
namespace com.renvonix.design.SM
{
	using com.renvonix.engineering;
	using com.renvonix.parametrics;
	using com.renvonix.topology;
	using com.fenvovio.jgl;
	
	
	
	
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/design/ITopologyOperation;"), com.ms.vjsharp.cor.JavaInterface]
	public interface IContourFlangeOperation : ITopologyOperation
	{
		/// <summary>
		/// TO_DEPTH and MID_PLANE are depth types, and the alignment pair reuses the codes 0 and 1,
		/// so a number alone does not tell which group it belongs to.
		/// </summary>
		public const int TO_DEPTH = 0;
		public const int MID_PLANE = 1;
		public const int CONTOUR_ALIGNMENT_INSIDE = 0;
		public const int CONTOUR_ALIGNMENT_OUTSIDE = 1;
		
		com.renvonix.topology.IEdge getEdge();
		
		com.renvonix.parametrics.IDoubleParameter getBendRadius();
		
		bool getReverseThickness();
		
		com.renvonix.parametrics.IDoubleParameter getDepth();
		
		int getDepthType();
		
		bool getTabAutomatic();
		
		com.renvonix.engineering.IBlockPrimitive getTabPrimitive();
		
		bool getUseUnfoldLength();
		
		com.renvonix.parametrics.IDoubleParameter getKFactor();
		
		com.renvonix.parametrics.IDoubleParameter getUnfoldLength();
		
		IDesignSketch getSketch();
		
		com.fenvovio.jgl.HashMap getPrimitiveIDStateIDMap();
		
		/// <summary>
		/// This overload takes the keys and the objects as two separate sequences; the other
		/// overload takes a ready-made HashMap.
		/// </summary>
		void setPrimitiveIDStateIDMap(com.fenvovio.jgl.Sequence key, com.fenvovio.jgl.Sequence objects);
		
		void setPrimitiveIDStateIDMap(com.fenvovio.jgl.HashMap map);
		
		void setChildFlangeInfo(com.fenvovio.jgl.Sequence value);
		
		ITopologyOperation getChildOperationForPrimitive(java.lang.Integer primitiveID);
	}
}
