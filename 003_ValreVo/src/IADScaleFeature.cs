/*
 * Declares the COM-visible dual interface for a scale feature on a part. It reports whether
 * scaling was about the centroid or the origin and whether it was uniform. It also returns the
 * parameters that hold either the single scale factor or the per-axis factors.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
	[InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
	[Guid("A03FE8A6-750D-4c1d-8818-D1EB0C41A657")]
	[Description("IADScaleFeature interface")]
	[ComVisible(true)]
	public interface IADScaleFeature : IADPartFeature
	{
		/// <summary>
		/// Only two centres are distinguished: true means the centroid and false means the origin.
		/// </summary>
		[Description("Returns if scaled about the centeroid. If false, it means that it was scaled about Origin")]
		[DispId(1)]
		bool ScaleAboutCenteroid{[DispId(1)] get;}

		/// <summary>
		/// Read this flag with the factor properties below to tell whether the single factor or the
		/// X, Y and Z factors describe the scaling.
		/// </summary>
		[Description("Returns whether Uniform Scaling was chosen or not")]
		[DispId(2)]
		bool IsUniformScaling{[DispId(2)] get;}

		/// <summary>
		/// Per the description, this parameter is returned only if it exists for the feature.
		/// </summary>
		[Description("Returns Parameter of UniformScaleFactor if it exists")]
		[DispId(3)]
		IADParameter UniformScaleFactor{[DispId(3)] get;}

		/// <summary>
		/// Like UniformScaleFactor, per the description this is returned only if it exists. The
		/// same holds for the Y and Z members.
		/// </summary>
		[Description("Returns Parameter of UniformScaleFactorX if it exists")]
		[DispId(4)]
		IADParameter UniformScaleFactorX{[DispId(4)] get;}

		[Description("Returns Parameter of UniformScaleFactorY if it exists")]
		[DispId(5)]
		IADParameter UniformScaleFactorY{[DispId(5)] get;}

		[Description("Returns Parameter of UniformScaleFactorZ if it exists")]
		[DispId(6)]
		IADParameter UniformScaleFactorZ{[DispId(6)] get;}
	}
}
