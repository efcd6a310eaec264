/*
 * Lets COM clients read how a chamfer feature was defined: the edges and faces it acts on, its
 * driving parameters and its tangent-propagation choice. It extends IADPartFeature.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
[ComVisible(true)]
[Guid("2BA59E06-69C9-4d02-A616-0563470506C7")]
[InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
[DescriptionAttribute("IADChamferFeature interface")]
public interface IADChamferFeature : IADPartFeature
{
	[DispId(1)]
	IObjectCollector EdgesAndFaces { [DescriptionAttribute("Returns the collection of Chamfered Edges and Faces. Note that any Edge/Face consumed by either this feature or any other subsequent feature operation will not be available.")]get ; }
	/// <summary>
	/// The sizes come back as IADParameter objects rather than raw numbers. Angle exists only for
	/// some chamfers, so callers must be ready for it to be absent.
	/// </summary>
	[DispId(2)]
	IADParameter Distance1 { [DescriptionAttribute("Returns the parameter driving the chamfer distance 1")]get ; }
	[DispId(3)]
	IADParameter Distance2 { [DescriptionAttribute("Returns the parameter driving the chamfer distance 2")]get ; }
	[DispId(4)]
	IADParameter Angle { [DescriptionAttribute("Returns the parameter driving the chamfer angle if it exists")]get ; }
	[DispId(5)]
	bool TangentPropagate { [DescriptionAttribute("Returns whether Tangent Propagate was chosen")]get ; }
}
}
