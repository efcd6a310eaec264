/*
 * Dimple operation that is both a topology operation and a sketch producer. It carries a depth,
 * die, punch and profile radii, a draft angle, and flags for rounding, material cut-out,
 * profile-corner rounding and sketch alignment.
 */
namespace com.renvonix.design.SM
{
	using com.renvonix.parametrics;
	
	[com.ms.vjsharp.cor.JavaInterfaces("2;com/renvonix/design/ITopologyOperation;com/renvonix/design/IDesignSketchProducer;"), com.ms.vjsharp.cor.JavaInterface]
	public interface IDimpleOperation : ITopologyOperation, IDesignSketchProducer
	{
		/// <summary>
		/// Inner is 1 and outer is 2, so 0 matches neither; getSketchAlignmentInside reports
		/// alignment as a bool instead.
		/// </summary>
		public const int SKETCH_ALIGNMENT_INNER = 1;
		public const int SKETCH_ALIGNMENT_OUTER = 2;
		
		com.renvonix.parametrics.IDoubleParameter getDepth();
		
		com.renvonix.parametrics.IDoubleParameter getDieRadius();
		
		com.renvonix.parametrics.IAngleParameter getDraftAngle();
		
		bool getIncludeRounding();
		
		bool getMaterialCutOut();
		
		com.renvonix.parametrics.IDoubleParameter getProfileRadius();
		
		com.renvonix.parametrics.IDoubleParameter getPunchRadius();
		
		bool getRoundProfileCorners();
		
		bool getSketchAlignmentInside();
	}
}
