/*
 * Declares the COM interfaces for the curve figures a sketch can contain (B-spline, circle,
 * circular arc, ellipse and elliptic arc), each extending IADSketchFigure. Every member is a
 * read-only query. Centres and endpoints are returned as IADSketchPoint, except on the B-spline,
 * which returns plain IAD2DPoint start and end points. A B-spline is read in two calls:
 * GetDefinition for its scalar counts and flags, then GetBsplineData for the control point, knot
 * and weight arrays.
 */
namespace ValreVo
{
    using System;
    using System.Security.Permissions;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.Expando;
    using IStream = System.Runtime.InteropServices.ComTypes.IStream;

	[Guid("7D12D336-7092-43b2-AD7E-61D8E9ED7DE8")]
	[ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[Description("IADSketchBspline interface")]
	public interface IADSketchBspline : IADSketchFigure
	{
		[DispId(1)]
		[Description("Get Bspline Definition")]
		void GetDefinition(out int pOrder, out int pNumCtlPoints, out int pNumKnots, out bool pIsRational, out bool pIsClosed, out bool pIsPeriodic);

		/// <summary>
		/// All three arrays are SAFEARRAYs of doubles passed by reference in both directions, so
		/// the implementation can return arrays in place of the ones the caller supplied.
		/// </summary>
		[DispId(2)]
		[Description("Get Bspline Data")]
		void GetBsplineData([In, Out][MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_R8)]ref Array pCtlPoints, [In, Out][MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_R8)]ref Array pKnotVector, [In, Out][MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_R8)]ref Array pWeights);

		[DispId(3)]
		IAD2DPoint StartPoint
		{ 
			[Description("Returns the start point of the BSpline sketch")]
			get;
		}

		[DispId(4)]
		IAD2DPoint EndPoint
		{ 
			[Description("Returns the end point of the BSpline sketch")]
			get;
		}
	}

	/// <summary>
	/// Interface definition for IADSketchCircle
	/// </summary>
	[ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("9F2D35E0-7ACF-4027-89F2-FAF884AB0B39")]
	[Description("IADSketchCircle interface")]
	public interface IADSketchCircle : IADSketchFigure
	{
		[DispId(1)]
		IADSketchPoint Center
		{ 
			[Description("Returns the Center of the circle")]
			get;
		}

		[DispId(2)]
		double Radius
		{ 
			[Description("Returns the Radius of the circle")]
			get;
		}
	}

	[Guid("105281A4-8C1D-454a-80B7-31E1457ACBB6")]
	[ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[Description("IADSketchCircularArc interface")]
	public interface IADSketchCircularArc : IADSketchFigure
	{
		[DispId(1)]
		IADSketchPoint Center
		{ 
			[Description("Returns the Center of the arc")]
			get;
		}

		[DispId(2)]
		double Radius
		{ 
			[Description("Returns the Radius of the arc")]
			get;
		}

		/// <summary>
		/// The DispIds jump from 2 to 5 here; callers bind by these numbers, so they must keep
		/// their current values.
		/// </summary>
		[DispId(5)]
		IADSketchPoint Start
		{ 
			[Description("Returns the Start point of the arc")]
			get;
		}

		[DispId(6)]
		IADSketchPoint End
		{ 
			[Description("Returns the End point of the arc")]
			get;
		}

		/// <summary>
		/// The value is in radians, matching the angles reported by the ellipse interfaces below.
		/// </summary>
		[DispId(7)]
		double IncludedAngle
		{ 
			[Description("Returns the included angle in radians")]
			get;
		}
	}

	[Guid("8000FD15-E7A5-4f81-A086-2D04F47F3DC0")]
	[ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[Description("IADSketchEllipse interface")]
	public interface IADSketchEllipse : IADSketchFigure
	{
		[DispId(1)]
		IADSketchPoint Center
		{ 
			[Description("Returns the Center of the ellipse")]
			get;
		}

		[DispId(2)]
		double MajorAxis
		{ 
			[Description("Gets length of major axis")]
			get;
		}

		/// <summary>
		/// Only the major axis length is exposed directly; the minor axis follows as MajorAxis
		/// times MinorMajorRatio, so values of 10 and 0.5 give a minor axis of 5.
		/// </summary>
		[DispId(3)]
		double MinorMajorRatio
		{ 
			[Description("Gets the ratio of minor axis to the major axis")]
			get;
		}

		[DispId(4)]
		double MajorAxisAngle
		{ 
			[Description("Gets the angle in radians, made by major axis with x-axis")]
			get;
		}
	}

	[Guid("CC1FD288-BDBD-41dc-A552-066A3E38B046")]
	[ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[Description("IADSketchEllipticArc interface")]
	public interface IADSketchEllipticArc : IADSketchFigure
	{
		[DispId(1)]
		IADSketchPoint Center
		{ 
			[Description("Gets center point of Elliptical Arc")]
			get;
		}

		[DispId(2)]
		double MajorAxis
		{ 
			[Description("Gets length of major axis")]
			get;
		}

		[DispId(3)]
		double MinorMajorRatio
		{ 
			[Description("Gets the ratio of minor axis ot the major axis")]
			get;
		}

		[DispId(4)]
		IADSketchPoint Start
		{ 
			[Description("Returns start point")]
			get;
		}

		[DispId(5)]
		IADSketchPoint End
		{ 
			[Description("Returns end point")]
			get;
		}

		/// <summary>
		/// Here MajorAxisAngle comes after the endpoints, so its DispId is 6 rather than 4 as on
		/// IADSketchEllipse; code that invokes it by id must use the right number for each
		/// interface.
		/// </summary>
		[DispId(6)]
		double MajorAxisAngle
		{ 
			[Description("Gets the angle in radians, made by major axis with x-axis")]
			get;
		}
	}
}
