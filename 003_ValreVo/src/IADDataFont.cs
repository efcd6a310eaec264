/*
 * Gives read-only access to a font's name, size and style flags; IADBOMTableSession hands it out
 * for its header and data text.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
[ComVisible(true)]
[Guid("D6395B93-E317-4637-9451-C5FFA61D3509")]
[InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
[DescriptionAttribute("IADDataFont interface")]
public interface IADDataFont
{
	/// <summary>
	/// Colour is not part of this interface; IADBOMTableSession returns header and data colours as
	/// separate int properties.
	/// </summary>
	[DispId(1)]
	ADObjectType Type { [DescriptionAttribute("Gets the type of this object")]get ; }
	[DispId(2)]
	string Name { [DescriptionAttribute("Gets the name of the font")]get ; }
	[DispId(3)]
	double Size { [DescriptionAttribute("Gets the size of the font")]get ; }
	[DispId(4)]
	bool IsItalic { [DescriptionAttribute("Returns true if text is in Italics")]get ; }
	[DispId(5)]
	bool IsUnderline { [DescriptionAttribute("Returns true if text is Underline")]get ; }
	[DispId(6)]
	bool IsStrikeThrough { [DescriptionAttribute("Returns true if text is StrikeThrough")]get ; }
}
}
