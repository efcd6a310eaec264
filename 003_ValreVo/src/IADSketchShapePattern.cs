using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
    /// <summary>
    /// IADSketchShapePattern interface
    /// IADSketchShapePattern provides access to the members of a sketch figure (obtained from ValreVo.IADSketchFigures) that is a shape pattern.
    /// </summary>
    [ComVisible(true), Guid("C261D69B-2F6A-42fc-A48A-0625C3041C8A"), InterfaceType(ComInterfaceType.InterfaceIsDual), Description("IADSketchShapePattern interface")]
    public interface IADSketchShapePattern : IADComplexSketchFigure, IADSketchFigure
    {
        /// <summary>
        /// Returns the IADCompositeFigure containing the collection of sketch figures in the shape.
        /// </summary>

        [DispId(1)]
        ValreVo.IADCompositeFigure CompositeFigure { [Description("Returns the IADCompositeFigure containing the collection of sketch figures in the shape.")] get; }
    }

}
