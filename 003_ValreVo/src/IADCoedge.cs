/*
 * Exposes one coedge to COM clients, that is, a directed use of an edge inside a loop. Links lead
 * up to its loop, body and part and across to its edge and partner coedge.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
[ComVisible(true)]
[Guid("20F4B817-8B15-4b2c-85B5-02ED227A2A30")]
[InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
[DescriptionAttribute("IADCoedge interface")]
public interface IADCoedge
{
	[DispId(1)]
	ADObjectType Type { [DescriptionAttribute("Returns a pre-defined constant that identifies the type of this object")]get ; }
	[DispId(2)]
	ADTopologyType TopologyType { [DescriptionAttribute("Returns a pre-defined constant that identifies the topology type of this object")]get ; }
	[DispId(4)]
	IADPartSession Part { [DescriptionAttribute("Get the part session owning the body")]get ; }
	[DispId(5)]
	IADBody Body { [DescriptionAttribute("Get owning body")]get ; }
	[DispId(6)]
	IADLoop Loop { [DescriptionAttribute("Gets Loop of the coedge")]get ; }
	[DispId(7)]
	IADEdge Edge { [DescriptionAttribute("Get Edge of coedge")]get ; }
	/// <summary>
	/// PartnerCoedge leads to another coedge linked to this one. IsSenseReversed tells whether this
	/// coedge runs against its edge's direction, which matters when walking a loop's coedges in
	/// order.
	/// </summary>
	[DispId(8)]
	IADCoedge PartnerCoedge { [DescriptionAttribute("Get Partner coedge")]get ; }
	[DispId(9)]
	bool IsSenseReversed { [DescriptionAttribute("Returns true if the direction of the Coedge is not in the direction of the Edge.")]get ; }
}
}
