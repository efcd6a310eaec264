/*
 * Marks a sketch figure built from other figures. CompositeFigure exposes those figures and links
 * back here through its own SketchFigure property.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
[ComVisible(true)]
[Guid("E159E8B5-53F9-4fa5-8D14-C097F27758D4")]
[InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
[DescriptionAttribute("IADComplexSketchFigure interface")]
public interface IADComplexSketchFigure : IADSketchFigure
{
	[DispId(1)]
	IADCompositeFigure CompositeFigure { [DescriptionAttribute("Returns the IADCompositeFigure containing the collection of sketch figures in the shape.")]get ; }
}
}
