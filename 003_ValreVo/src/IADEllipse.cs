/*
 * Presents a full ellipse as a kind of curve, giving its center, the unit normal of its plane, the
 * major axis length and the minor-to-major ratio.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("A4D47C2E-5E16-403f-BA59-2F8245D6B151")]
    [Description("IADEllipse interface")]
    public interface IADEllipse : IADCurve
    {
        #region  Properties

        [DispId(1)]
        IADPoint Center
        {
            [Description("Gets center point of ellipse")]
            get;
        }

        [DispId(2)]
        IADVector Axis
        {
            [Description("Outputs the unit vector perpendicular to the plane of the ellipse")]
            get;
        }

        [DispId(3)]
        double MajorAxis
        {
            [Description("Gets length of major axis")]
            get;
        }

        /// <summary>
        /// The minor axis length is MajorAxis times this ratio; for example, a major axis of 10
        /// with ratio 0.5 gives a minor axis of 5.
        /// </summary>
        [DispId(4)]
        double MinorMajorRatio
        {
            [Description("Gets the ratio of minor axis ot the major axis")]
            get;
        }

        #endregion
    }
}
