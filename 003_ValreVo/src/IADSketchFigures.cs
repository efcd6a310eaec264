using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
    /// <summary>
    /// IADSketchFigures interface
    /// IADSketchFigures provides access to add and get a collection of sketch figures that comprise this sketch - OR - that comprise this shape pattern. If the collection is from a shape pattern, you cannot use any of the AddXXX methods to add a new sketch figure to the shape pattern.
    /// </summary>
    [ComVisible(true), Guid("4E8BF3EC-781F-496c-ADE9-65B6B1892361"), InterfaceType(ComInterfaceType.InterfaceIsDual), Description("IADSketchFigures interface")]
    public interface IADSketchFigures
    {
		/// <summary>
		/// Returns an enumerator for the collection
		/// </summary>

		[DispId(-4)]
		[Description("Returns an enumerator for the collection")]
		IEnumerator GetEnumerator();
		
        /// <summary>
        /// Given a numerical index into the collection, returns the corresponding sketch figure
        /// </summary>

        [DispId(0)]
        [Description("Given a numerical index into the collection, returns the corresponding sketch figure")]
        IADSketchFigure Item(
            object index);

        /// <summary>
        /// Returns the number of figures in this collection
        /// </summary>

        [DispId(1)]
        int Count { [Description("Returns the number of figures in this collection")] get; }

        /// <summary>
        /// Returns an enumerator for the collection
        /// </summary>

        [DispId(2)]
        ValreVo.DIEnum Enum { [Description("Returns an enumerator for the collection")] get; }

        /// <summary>
        /// Returns the parent sketch for the collection
        /// </summary>

        [DispId(3)]
        IADSketch Sketch { [Description("Returns the parent sketch for the collection")] get; }

        /// <summary>
        /// Adds a sketch point</summary>
        /// <param name="XCoord">[in] The xcoord of point.</param>
        /// <param name="YCoord">[in] The ycoord of point.</param>

        [DispId(4)]
        [Description("Adds a sketch point")]
        IADSketchPoint AddSketchPoint(
            [In] double XCoord,
            [In] double YCoord);

        /// <summary>
        /// Adds a line to sketch</summary>
        /// <param name="X1">[in] The firs xcoord of the line.</param>
        /// <param name="Y1">[in] The first ycoord of the line.</param>
        /// <param name="X2">[in] The second xcoord of the line.</param>
        /// <param name="Y2">[in] The second ycoord of the line.</param>

        [DispId(5)]
        [Description("Adds a line to sketch")]
        IADSketchLine AddLine(
            [In] double X1,
            [In] double Y1,
            [In] double X2,
            [In] double Y2);

        /// <summary>
        /// Adds a circle to sketch given circle's center point and radius</summary>
        /// <param name="XCenter">[in] x coordinate of the circle's center.</param>
        /// <param name="YCenter">[in] y coordinate of the circle's center.</param>
        /// <param name="Radius">[in] The radius of the circle.</param>

        [DispId(6)]
        [Description("Adds a circle to sketch given circle's center point and radius")]
        IADSketchCircle AddCircle(
            [In] double XCenter,
            [In] double YCenter,
            [In] object Radius);

        /// <summary>
        /// Adds a circular arc to sketch given arc center point, arc start point and an arc angle which follows right hand rule</summary>
        /// <param name="XCenter">[in] x coordinate of the arc's center.</param>
        /// <param name="YCenter">[in] y coordinate of the arc's center.</param>
        /// <param name="XStartPt">[in] x coordinate of the arc's start point.</param>
        /// <param name="YStartPt">[in] y coordinate of the arc's start point.</param>
        /// <param name="ArcAngle">[in] The angle of the arc in radians.</param>

        [DispId(7)]
        [Description("Adds a circular arc to sketch given arc center point, arc start point and an arc angle which follows right hand rule")]
        IADSketchCircularArc AddCircularArcByCenterStartAngle(
            [In] double XCenter,
            [In] double YCenter,
            [In] double XStartPt,
            [In] double YStartPt,
            [In] double ArcAngle);

        /// <summary>
        /// Adds a circular arc to sketch given arc center point, start point and end point</summary>
        /// <param name="XCenter">[in] x coordinate of the arc's center.</param>
        /// <param name="YCenter">[in] y coordinate of the arc's center.</param>
        /// <param name="XStartPt">[in] x coordinate of the arc's start point.</param>
        /// <param name="YStartPt">[in] y coordinate of the arc's start point.</param>
        /// <param name="XEndPt">[in] x coordinate of the arc's end point.</param>
        /// <param name="YEndPt">[in] y coordinate of the arc's end point.</param>

        [DispId(8)]
        [Description("Adds a circular arc to sketch given arc center point, start point and end point")]
        IADSketchCircularArc AddCircularArcByCenterStartEnd(
            [In] double XCenter,
            [In] double YCenter,
            [In] double XStartPt,
            [In] double YStartPt,
            [In] double XEndPt,
            [In] double YEndPt);

        /// <summary>
        /// Adds four sketch lines that form a rectangle with horizontal and vertical sides</summary>
        /// <param name="Xlow">[in] The xcoord of point.</param>
        /// <param name="Ylow">[in] The ycoord of point.</param>
        /// <param name="Xhigh">[in] The x2coord of point.</param>
        /// <param name="Yhigh">[in] The y2coord of point.</param>

        [DispId(9)]
        [Description("Adds four sketch lines that form a rectangle with horizontal and vertical sides")]
        IObjectCollector AddRectangle(
            [In] double Xlow,
            [In] double Ylow,
            [In] double Xhigh,
            [In] double Yhigh);

        /// <summary>
        /// Adds a Bspline to sketch given array of control points, knot vector and weights</summary>
        /// <param name="order">[in] The order of the Bspline.</param>
        /// <param name="numCtlPoints">[in] number of control points.</param>
        /// <param name="pCtlPoints">[in] A zero-based one dimensional array of doubles containing control points.</param>
        /// <param name="pKnotVector">[in] A zero-based one dimensional array of doubles containing knot vector.</param>
        /// <param name="pWeights">[in] A zero-based one dimensional array of doubles containing weights.</param>

        [DispId(10)]
        [Description("Adds a Bspline to sketch given array of control points, knot vector and weights")]
        IADSketchBspline AddBspline(
            [In] int order,
            [In] int numCtlPoints,
            [In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_R8)] ref System.Array pCtlPoints,
            [In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_R8)] ref System.Array pKnotVector,
            [In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_R8)] ref System.Array pWeights);

        /// <summary>
        /// Adds a circular arc to sketch given arc center point, start point and end point</summary>
        /// <param name="XCenter">[in] x coordinate of the arc's center.</param>
        /// <param name="YCenter">[in] y coordinate of the arc's center.</param>
        /// <param name="XStartPt">[in] x coordinate of the arc's start point.</param>
        /// <param name="YStartPt">[in] y coordinate of the arc's start point.</param>
        /// <param name="XEndPt">[in] x coordinate of the arc's end point.</param>
        /// <param name="YEndPt">[in] y coordinate of the arc's end point.</param>

        [DispId(11)]
        [Description("Adds a circular arc to sketch given arc center point, start point and end point")]
        IADSketchCircularArc AddCircularArcBy3Points(
            [In] double XCenter,
            [In] double YCenter,
            [In] double XStartPt,
            [In] double YStartPt,
            [In] double XEndPt,
            [In] double YEndPt);

        /// <summary>
        /// Adds a circular arc to sketch given arc center point, arc start point and an arc angle which follows right hand rule</summary>
        /// <param name="XCenter">[in] x coordinate of the arc's center.</param>
        /// <param name="YCenter">[in] y coordinate of the arc's center.</param>
        /// <param name="XStartPt">[in] x coordinate of the arc's start point.</param>
        /// <param name="YStartPt">[in] y coordinate of the arc's start point.</param>
        /// <param name="ArcAngle">[in] The clockwise angle of the arc in radians.</param>

        [DispId(12)]
        [Description("Adds a circular arc to sketch given arc center point, arc start point and an arc angle which follows right hand rule")]
        IADSketchCircularArc AddCircularArc(
            [In] double XCenter,
            [In] double YCenter,
            [In] double XStartPt,
            [In] double YStartPt,
            [In] double ArcAngle);
    }
}
