/*
 * Gives read-only access to a loft part feature: its cross sections, optional guide curves, guide
 * type and boolean shaping options, plus tangent queries per cross section. The three methods take
 * the cross section as an untyped object marshaled as a VARIANT, so the interface does not limit
 * what may be passed.
 */
#pragma warning disable 1591

namespace ValreVo
{
	using System;
	using System.ComponentModel;
	using System.Runtime.InteropServices;

	[Guid("D98B366E-BDFE-413a-B8EE-98C3D438E759"), InterfaceType(ComInterfaceType.InterfaceIsDual), ComVisible(true), Description("IADLoftFeature interface")]
	public interface IADLoftFeature : IADPartFeature
	{
		// Methods:
		[DispId(10)]
		bool IsTangentSpecified(object crossSection);
		
		[DispId(11)]
		double GetTangentMagnitude(object crossSection);
		
		[DispId(12)]
		double GetTangentAngle(object crossSection);

		// Properties:
		[DispId(1)]
		bool IsCutout { [Description("Returns True if sweep feature is a cutout")] get; }
		
		[DispId(2)]
		IObjectCollector CrossSections { [Description("Returns the path sketch used to create sweep feature")] get; }
		
		[DispId(3)]
		bool IsUsingGuideCurves { [Description("Returns True if sweep feature is a cutout")] get; }
		
		/// <summary>
		/// This returns an ADLoftGuideType enumeration value, not a boolean like the properties
		/// around it.
		/// </summary>
		[DispId(4)]
		ADLoftGuideType GuideCurveType { [Description("Returns True if sweep feature is a cutout")] get; }
		
		/// <summary>
		/// Guide curves come back as an IObjectCollector, the same type as CrossSections.
		/// </summary>
		[DispId(5)]
		IObjectCollector GuideCurves { [Description("Returns the path sketch used to create sweep feature")] get; }
		
		[DispId(6)]
		bool IsMinimizeTwist { [Description("Returns True if sweep feature is a cutout")] get; }
		
		[DispId(7)]
		bool IsMinimizeCurvature { [Description("Returns True if sweep feature is a cutout")] get; }
		
		[DispId(8)]
		bool IsSimplifySurface { [Description("Returns True if sweep feature is a cutout")] get; }
		
		[DispId(9)]
		bool IsConnectEnds { [Description("Returns True if sweep feature is a cutout")] get; }
	}
}

#pragma warning restore
