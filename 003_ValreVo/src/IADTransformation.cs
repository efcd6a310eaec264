using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
    /// <summary>
    /// IADTransformation interface
    /// IADTransformation provides access to members of a transformation obtained from ValreVo.IFactory.Transformation.
    /// </summary>
    [ComVisible(true), Guid("C0B68540-C0AA-4568-8430-16638C886548"), InterfaceType(ComInterfaceType.InterfaceIsDual), Description("IADTransformation interface")]
    public interface IADTransformation
    {
        /// <summary>
        /// Returns the elements of the transform as a zero-based array of 16 doubles.
        /// </summary>

        [DispId(1)]
        [Description("Returns the elements of the transform as a zero-based array of 16 doubles.")]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_R8)]
        System.Array Array();

        /// <summary>
        /// Applies this transform on the given transform and returns the resultant transform</summary>
        /// <param name="pTransform">[in] The input transform.</param>

        [DispId(2)]
        [Description("Applies this transform on the given transform and returns the resultant transform")]
        IADTransformation Apply(
            [In] IADTransformation pTransform);

        /// <summary>
        /// Returns the inverse transform of this transform. This transform remains unchanged
        /// </summary>

        [DispId(3)]
        [Description("Returns the inverse transform of this transform. This transform remains unchanged")]
        IADTransformation Inverse();

        /// <summary>
        /// Returns whether this transfrom is equal to the given transform</summary>
        /// <param name="pTransform">[in] The transform to be compared against.</param>

        [DispId(4)]
        [Description("Returns whether this transfrom is equal to the given transform")]
        bool IsEqualTo(
            [In] IADTransformation pTransform);

        /// <summary>
        /// Returns the decomposed transform data for this transform
        /// </summary>

        [DispId(5)]
        [Description("Returns the decomposed transform data for this transform")]
        IDecomposedTransformData Decompose();

        /// <summary>
        /// Returns the transform data as String
        /// </summary>

        [DispId(6)]
        [Description("Returns the transform data as String")]
        new string ToString();
    }
}
