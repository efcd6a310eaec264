using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
    /// <summary>
    /// IADSketchPoint interface
    /// IADSketchPoint provides access to members of a sketch point (obtained from IADSketchFigures collection) such as X, Y coordinates and IsNode.
    /// </summary>
    [ComVisible(true), Guid("90BAFDFC-23D7-471b-A5A9-4781D11709E4"), InterfaceType(ComInterfaceType.InterfaceIsDual), Description("IADSketchPoint interface")]
    public interface IADSketchPoint : IADSketchFigure
    {
        /// <summary>
        /// Returns X coordinate of the point.
        /// </summary>

        [DispId(1)]
        double X { [Description("Returns X coordinate of the point.")] get; }

        /// <summary>
        /// Returns Y coordinate of the point.
        /// </summary>

        [DispId(2)]
        double Y { [Description("Returns Y coordinate of the point.")] get; }

        /// <summary>
        /// Returns True if this figure is a sketch node
        /// </summary>

        [DispId(3)]
        bool IsSketchNode { [Description("Returns True if this figure is a sketch node")] get; }
    }
}
