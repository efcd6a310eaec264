using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
    /// <summary>
    /// IADSurface interface
    /// IADSurface provides access to the methods to query the members of a surface.
    /// </summary>
    [ComVisible(true), Guid("1B04D655-D0A6-489b-94A4-7D3E532B5417"), InterfaceType(ComInterfaceType.InterfaceIsDual), Description("IADSurface interface")]
    public interface IADSurface
    {
        /// <summary>
        /// Get object type
        /// </summary>

        [DispId(1)]
        ValreVo.ADObjectType Type { [Description("Get object type")] get; }

        /// <summary>
        /// Gets the type of the surface
        /// </summary>

        [DispId(2)]
        ValreVo.ADGeometryType SurfaceType { [Description("Gets the type of the surface")] get; }

        /// <summary>
        /// Gets the normal at the given parameters
        /// </summary>
        /// <param name="puParam">[in] The parameter in U direction.</param>
        /// <param name="pvParam">[in] The parameter in V direction.</param>

        [DispId(3)]
        [Description("Gets the normal at the given parameters")]
        IADVector NormalAtParam(
            [In] double puParam,
            [In] double pvParam);

        /// <summary>
        /// Gets the normal at the given parameters
        /// </summary>
        /// <param name="pPoint">[in] A point on the surface.</param>

        [DispId(4)]
        [Description("Gets the normal at the given parameters")]
        IADVector NormalAtPoint(
            [In] IADPoint pPoint);

        /// <summary>
        /// Gets the point at the given parameter
        /// </summary>
        /// <param name="pParamU">[in] The U parameter.</param>
        /// <param name="pParamV">[in] The V parameter.</param>

        [DispId(5)]
        [Description("Gets the point at the given parameter")]
        IADPoint PointAtParam(
            [In] double pParamU,
            [In] double pParamV);

        /// <summary>
        /// Gets the parameter at the given point
        /// </summary>
        /// <param name="pPoint">[in] The point on the surface.</param>
        /// <param name="pParamU">[out] Returns the U parameter.</param>
        /// <param name="pParamV">[out] Returns the V parameter.</param>

        [DispId(6)]
        [Description("Gets the parameter at the given point")]
        void GetParamAtPoint(
            [In] IADPoint pPoint,
            out double pParamU,
            out double pParamV);

        /// <summary>
        /// Gets the parameter extents: Umin, Umax, Vmin, Vmax
        /// </summary>
        /// <param name="pUmin">[out] The minimum parameter in U direction.</param>
        /// <param name="pUmax">[out] The maximum parameter in U direction.</param>
        /// <param name="pVmin">[out] The minimum parameter in V direction.</param>
        /// <param name="pVmax">[out] The maximum parameter in V direction.</param>

        [DispId(7)]
        [Description("Gets the parameter extents: Umin, Umax, Vmin, Vmax")]
        void GetParameterExtents(
            out double pUmin,
            out double pUmax,
            out double pVmin,
            out double pVmax);

        /// <summary>
        /// Gets the first derivative for the given parameter
        /// </summary>
        /// <param name="paramU">[in] The parameter in U direction.</param>
        /// <param name="paramV">[in] The parameter in V direction.</param>
        /// <param name="ppVectorU">[out] Returns a vector along U direction.</param>
        /// <param name="ppVectorV">[out] Returns a vector along V direction.</param>

        [DispId(8)]
        [Description("Gets the first derivative for the given parameter")]
        void GetFirstDerivative(
            [In] double paramU,
            [In] double paramV,
            out ValreVo.IADVector ppVectorU,
            out ValreVo.IADVector ppVectorV);

        /// <summary>
        /// Gets the second derivative for the given parameter
        /// </summary>
        /// <param name="paramU">[in] The parameter in U direction.</param>
        /// <param name="paramV">[in] The parameter in V direction.</param>
        /// <param name="ppVectorUU">[out] Returns a vector in UU direction.</param>
        /// <param name="ppVectorUV">[out] Returns a vector in UV direction.</param>
        /// <param name="ppVectorVV">[out] Returns a vector in VV direction.</param>

        [DispId(9)]
        [Description("Gets the second derivative for the given parameter")]
        void GetSecondDerivative(
            [In] double paramU,
            [In] double paramV,
            out ValreVo.IADVector ppVectorUU,
            out ValreVo.IADVector ppVectorUV,
            out ValreVo.IADVector ppVectorVV);
    }
}
