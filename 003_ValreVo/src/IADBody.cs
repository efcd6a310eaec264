/*
 * Describes one body as a COM dual interface: its type constants, its owning part session, and
 * collections of its topology from lumps down to vertices.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
[ComVisible(true)]
[Guid("D0D4354C-F6C5-4d57-B389-FFD07F46ADC2")]
[InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
[DescriptionAttribute("IADBody interface")]
public interface IADBody
{
	/// <summary>
	/// Type and TopologyType are the same pair of constants that IADCoedge exposes, so callers can
	/// tell topology objects apart in one generic way.
	/// </summary>
	[DispId(1)]
	ADObjectType Type { [DescriptionAttribute("Returns a pre-defined constant that identifies the type of this object")]get ; }
	[DispId(2)]
	ADTopologyType TopologyType { [DescriptionAttribute("Returns a pre-defined constant that identifies the topology type of this object")]get ; }
	[DispId(4)]
	IADPartSession Part { [DescriptionAttribute("Get the part session owning the body")]get ; }
	/// <summary>
	/// Each topology property returns its own collection interface, so a walk through lumps,
	/// shells, faces, edges and vertices can start from a body.
	/// </summary>
	[DispId(5)]
	IADLumps Lumps { [DescriptionAttribute("Get all Lumps in a body")]get ; }
	[DispId(6)]
	IADShells Shells { [DescriptionAttribute("Get all Shells in a body")]get ; }
	[DispId(7)]
	IADFaces Faces { [DescriptionAttribute("Get all Faces in a body")]get ; }
	[DispId(8)]
	IADEdges Edges { [DescriptionAttribute("Get all Edges in a body")]get ; }
	[DispId(9)]
	IADVertices Vertices { [DescriptionAttribute("Get all Vertices in a body")]get ; }
	/// <summary>
	/// TimeStamp lets a caller detect change cheaply: keep the value, read it again later, and
	/// treat a different number as a modified body whose cached topology should be fetched again.
	/// </summary>
	[DispId(10)]
	int TimeStamp { [DescriptionAttribute("Returns time stamp of this body; time stamp changes when body has been modified")]get ; }
}
}
