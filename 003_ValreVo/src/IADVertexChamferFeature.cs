/*
 * Describes a chamfer applied at selected vertices of a part, extending the general part-feature
 * interface with the vertex selection and three distance parameters, one per edge meeting at the
 * vertex.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
	/// <summary>
	/// IADVertexChamferFeature interface
	/// </summary>
	[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
	[System.Runtime.InteropServices.Guid("289dec28-bc19-4589-ab45-2e681e8c5ead")]
	[System.Runtime.InteropServices.ComVisible(true), Description("IADVertexChamferFeature interface")]
	public interface IADVertexChamferFeature : IADPartFeature
	{

		[DispId(1)]
		IObjectCollector Vertices
		{
			[Description("Returns the vertices selected for Chamfer. Note that any Vertex consumed by either this feature or any other subsequent feature will not be available.")]
			get;
		}

		/// <summary>
		/// Each distance is an IADParameter object rather than a plain double, so the value is read
		/// through that parameter; the three are numbered to match the first, second and third
		/// edges at the selected vertex.
		/// </summary>
		[DispId(2)]
		IADParameter Distance1
		{
			[Description("Returns the distance from selected vertex to first edge")]
			get;
		}

		[DispId(3)]
		IADParameter Distance2
		{
			[Description("Returns the distance from selected vertex to second edge")]
			get;
		}

		[DispId(4)]
		IADParameter Distance3
		{
			[Description("Returns the distance from selected vertex to third edge")]
			get;
		}


	}
}
