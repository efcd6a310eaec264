/*
 * Gives COM automation clients a dual interface to a single design point: its type, name, creation
 * kind, root, session, coordinates, driving parameters and source references, and a way to delete
 * it.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices; 

namespace ValreVo
{

	[ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), 
		 Guid("4930ED59-E3ED-4c13-B5D5-38DDB76A5763"),
		 Description("IADDesignPoint interface")
	]
	public interface IADDesignPoint
	{
		[DispId(1)]
		[Description("Returns a pre-defined constant that identifies the type of this object")]
		ADObjectType Type { get; }

		[DispId(2)]
		[Description("Gets/sets this design point's name")]
		String Name { get; set; }

		[DispId(3)]
		[Description("Returns a pre-defined constant that identifies how this design geometry was created")]
		ADDesignGeometryType PointType { get; }

		[DispId(4)]
		[Description("Returns the automation root")]
		IADRoot Root { get; }

		[DispId(5)]
		[Description("Returns the design session for the design point")]
		IADDesignSession Session { get; }

		/// <summary>
		/// Unlike axes and planes, a point exposes its geometry as a read-only property rather than
		/// as a method with out parameters.
		/// </summary>
		[DispId(6)]
		[Description("Returns the point definition")]
		IADPoint Geometry { get; }


		[DispId(7)]
		[Description("Get a collection object containing IADParameter objects associated with this design geometry")]
		IObjectCollector Parameters { get; }

		[DispId(8)]
		[Description("Get a collection object containing IADTargetProxy objects")]
		IObjectCollector SourceObjects { get; }

		/// <summary>
		/// Dispatch ids and member order must stay unchanged, because late-bound clients call
		/// members by id and early-bound clients call them by vtable slot.
		/// </summary>
		[DispId(9)]
		[Description("Deletes current design point")]
		void Delete();


	}
}
