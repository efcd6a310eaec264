/*
 * Presents part of an ellipse as a curve. It has the same center, plane normal, major axis and
 * minor-to-major ratio as a full ellipse, plus the start and end points that bound the arc.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("01EE5FAC-C570-4563-9C50-22A0EA76B96D")]
    [Description("IADEllipticalArc interface")]
    public interface IADEllipticalArc : IADCurve
    {
        #region  Properties

        [DispId(1)]
        IADPoint Center
        {
            [Description("Gets the center point of the Elliptical Arc")]
            get;
        }

        [DispId(2)]
        IADVector Axis
        {
            [Description("Outputs the unit vector perpendicular to the plane of the Elliptical Arc")]
            get;
        }

        [DispId(3)]
        double MajorAxis
        {
            [Description("Gets length of major axis")]
            get;
        }

        /// <summary>
        /// Multiply by MajorAxis to get the minor axis; a major axis of 8 with ratio 0.25 gives 2.
        /// </summary>
        [DispId(4)]
        double MinorMajorRatio
        {
            [Description("Gets the ratio of the minor axis to the major axis")]
            get;
        }

        /// <summary>
        /// Start and End are points, not angles or curve parameters.
        /// </summary>
        [DispId(5)]
        IADPoint Start
        {
            [Description("Returns start point")]
            get;
        }

        [DispId(6)]
        IADPoint End
        {
            [Description("Returns end point")]
            get;
        }

        #endregion
    }
}
