/*
 * Declares the COM-visible dual interface for a revolved part feature. It extends the base part
 * feature with whether the revolution cuts material, the source sketch, the angle parameter and
 * the axis.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
	[InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
	[Guid("B73214C5-C55F-46a5-933F-A0D12A9CDEFA")]
	[Description("IADRevolutionFeature interface")]
	[ComVisible(true)]
	public interface IADRevolutionFeature : IADPartFeature
	{

		[Description("Returns True if revolved feature is a cutout")]
		[DispId(1)]
		bool IsCutout{[DispId(1)] get;}

		[Description("Returns the sketch used to create revolution")]
		[DispId(2)]
		IADSketch Sketch{[DispId(2)]get;}

		/// <summary>
		/// The angle is exposed as a parameter object rather than a raw number.
		/// </summary>
		[Description("Returns the parameter driving the angle of revolution")]
		[DispId(3)]
		IADParameter AngleParameter{[DispId(3)] get;}

		/// <summary>
		/// Returned as a target proxy that carries the occurrence along with the axis. The axis can
		/// be a design axis or a linear edge.
		/// </summary>
		[Description("Gets the target proxy containing Occurrence and axis of revolution which can be a design axis or linear edge")]
		[DispId(4)]
		IADTargetProxy Axis{[DispId(4)] get;}		
	}
}
