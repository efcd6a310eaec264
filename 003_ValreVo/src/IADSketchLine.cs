using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
    /// <summary>
    /// IADSketchLine interface
    /// IADSketchLine provides access to members of a sketch line (obtained from IADSketchFigures collection).
    /// </summary>
    [ComVisible(true), Guid("17417E4B-F694-41f6-BDD1-5365A11BBE00"), InterfaceType(ComInterfaceType.InterfaceIsDual), Description("IADSketchLine interface")]
    public interface IADSketchLine : IADSketchFigure
    {
        /// <summary>
        /// Returns Start point
        /// </summary>

        [DispId(1)]
        IADSketchPoint Start { [Description("Returns Start point")] get; }

        /// <summary>
        /// Returns End point
        /// </summary>

        [DispId(2)]
        IADSketchPoint End { [Description("Returns End point")] get; }

        /// <summary>
        /// Returns the Length of the line
        /// </summary>

        [DispId(3)]
        double Length { [Description("Returns the Length of the line")] get; }
    }
}
