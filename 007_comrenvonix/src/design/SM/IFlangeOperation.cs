/*
 * Flange operation on an edge. It carries a leg length with its measuring type, a bend radius and
 * angle, an alignment type, reversal, bend-only and taper flags, K factor and unfold-length
 * parameters, a bend relief type and size, and side-bend trimming. Two get/set bool pairs,
 * isV6Flange and isPreV91Flange, are its only writable state.
 */
namespace com.renvonix.design.SM
{
	using com.renvonix.parametrics;
	using com.renvonix.topology;
	
	
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/design/ITopologyOperation;"), com.ms.vjsharp.cor.JavaInterface]
	public interface IFlangeOperation : ITopologyOperation
	{
		/// <summary>
		/// Bend alignment codes run from 0 to 3, and ALIGNMENT_INSIDE_PRE_V91 is its own value
		/// rather than another name for ALIGNMENT_INSIDE.
		/// </summary>
		public const int ALIGNMENT_INSIDE = 0;
		public const int ALIGNMENT_OUTSIDE = 1;
		public const int ALIGNMENT_ADJACENT = 2;
		public const int ALIGNMENT_INSIDE_PRE_V91 = 3;
		
		/// <summary>
		/// Leg length codes run from 0 to 2 for getLegLengthType and reuse the same numbers as the
		/// alignment codes.
		/// </summary>
		public const int LEGLENGTH_INSIDE = 0;
		public const int LEGLENGTH_OUTSIDE = 1;
		public const int LEGLENGTH_FLATSTOCK = 2;
		
		/// <summary>
		/// Bend relief codes run from 0 to 2; getBendReliefType is an integer parameter, unlike the
		/// plain int returned for the leg length and alignment types.
		/// </summary>
		public const int BENDRELIEF_NONE = 0;
		public const int BENDRELIEF_RECTANGULAR = 1;
		public const int BENDRELIEF_CIRCULAR = 2;
		
		com.renvonix.topology.IEdge getEdge();
		
		int getLegLengthType();
		
		com.renvonix.parametrics.IDoubleParameter getLegLength();
		
		com.renvonix.parametrics.IDoubleParameter getBendRadius();
		
		com.renvonix.parametrics.IAngleParameter getBendAngle();
		
		
		int getBendAlignmentType();
		
		bool getReversed();
		
		bool getIsBendOnly();
		
		bool getMatchTaper();
		
		bool getUseUnfoldLength();
		
		com.renvonix.parametrics.IDoubleParameter getKFactor();
		
		com.renvonix.parametrics.IDoubleParameter getUnfoldLength();
		
		com.renvonix.parametrics.IIntegerParameter getBendReliefType();
		
		com.renvonix.parametrics.IDoubleParameter getBendReliefDepth();
		
		com.renvonix.parametrics.IDoubleParameter getBendReliefWidth();
		
		bool getTrimSideBends();
		
		bool getisV6Flange();
		
		void setisV6Flange(bool isV6Flange);
		
		bool getisPreV91Flange();
		
		void setisPreV91Flange(bool isPreV91Flange);
	}
}
