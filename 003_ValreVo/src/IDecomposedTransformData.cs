/*
 * Presents a transform broken into separate scale, shear, translation and rotation components,
 * each read as a plain double per axis, so callers can inspect a transform without handling the
 * matrix themselves.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{

	/// <summary>
	/// IDecomposedTransformData interface
	/// </summary>
	[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
	[System.Runtime.InteropServices.Guid("2ed34425-032b-4708-b5fc-409faeafc5a5")]
	[System.Runtime.InteropServices.ComVisible(true), Description("IDecomposedTransformData interface")]
	public interface IDecomposedTransformData
	{
		[DispId(1)]
		double ScaleX
		{
			[Description("Returns the scale component of the decomposed transform in X direction")]
			get;
		}
		
		[DispId(2)]
		double ScaleY
		{
			[Description("Returns the scale component of the decomposed transform in Y direction")]
			get;
		}

		[DispId(3)]
		double ScaleZ
		{
			[Description("Returns the scale component of the decomposed transform in Z direction")]
			get;
		}

		/// <summary>
		/// The three shear values pair the axes cyclically (XY, YZ, ZX), one coefficient per plane.
		/// </summary>
		[DispId(4)]
		double ShearXY
		{
			[Description("Returns the shearXY component of the decomposed transform")]
			get;
		}

		[DispId(5)]
		double ShearYZ
		{
			[Description("Returns the shearYZ component of the decomposed transform")]
			get;
		}

		[DispId(6)]
		double ShearZX
		{
			[Description("Returns the shearZX component of the decomposed transform")]
			get;
		}

		[DispId(7)]
		double TranslateX
		{
			[Description("Returns the translate component of the decomposed transform in the X direction")]
			get;
		}

		[DispId(8)]
		double TranslateY
		{
			[Description("Returns the translate component of the decomposed transform in the Y direction")]
			get;
		}
		
		[DispId(9)]
		double TranslateZ
		{
			[Description("Returns the translate component of the decomposed transform in the Z direction")]
			get;
		}

		/// <summary>
		/// Rotation is given two ways: as three angles about the X, Y and Z axes, and as a single
		/// angle about RotateVector. All angles are in radians, so 90 degrees reads as about
		/// 1.5708.
		/// </summary>
		[DispId(10)]
		double RotateX
		{
			[Description("Returns the rotation angle component in radians about the X-axis for the decomposed transform")]
			get;
		}

		[DispId(11)]
		double RotateY
		{
			[Description("Returns the rotation angle component in radians about the Y-axis for the decomposed transform")]
			get;
		}

		[DispId(12)]
		double RotateZ
		{
			[Description("Returns the rotation angle component in radians about the Z-axis for the decomposed transform")]
			get;
		}

		/// <summary>
		/// RotateVector and RotateAngle belong together: the rotation is RotateAngle radians about
		/// the axis RotateVector points along. For example, a vector (0, 0, 1) with angle 3.1416
		/// describes a half turn about Z.
		/// </summary>
		[DispId(13)]
		IADVector RotateVector
		{
			[Description("Returns the vector around which the rotation component was decomposed for the transform")]
			get;
		}

		[DispId(14)]
		double RotateAngle
		{
			[Description("Returns the rotation angle component in radians about the rotation vector for the decomposed transform")]
			get;
		}
	}
}
