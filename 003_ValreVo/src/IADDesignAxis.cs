/*
 * Describes, as a dual COM interface, a design axis that automation clients can read and edit. It
 * covers the axis's kind, name, owning root and session, geometry, driving parameters and source
 * references, and lets the axis be deleted. Clients may bind late through the dispatch ids or
 * early through the vtable, and the vtable follows the order the members are declared in.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices; 

namespace ValreVo
{

	[ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), 
		 Guid("B4190F49-05D2-413a-BC68-6864B2437798"),
		 Description("IADDesignAxis interface")
	]
	public interface IADDesignAxis
	{
		[DispId(1)]
		[Description("Returns a pre-defined constant that identifies the type of this object.")]
		ADObjectType Type { get; }

		[DispId(2)]
		[Description("Gets/sets this design axis's name.")]
		String Name { get; set; }

		[DispId(3)]
		[Description("Returns a pre-defined constant that identifies how this design geometry was created.")]
		ADDesignGeometryType AxisType { get; }

		[DispId(4)]
		[Description("Returns the automation root")]
		IADRoot Root { get; }

		[DispId(5)]
		[Description("Returns the design session for the design axis.")]
		IADDesignSession Session { get; }

		/// <summary>
		/// Both values come back through out parameters, so a caller gets the point and the vector
		/// in one call instead of two property reads.
		/// </summary>
		[DispId(6)]
		[Description("Outputs a point on the axis and a direction vector.")]
		void GetGeometry(out IADPoint ppPoint1, out IADPoint ppVector);

		[DispId(7)]
		[Description("Get a collection object containing IADParameter objects associated with this design geometry.")]
		IObjectCollector Parameters { get; }

		[DispId(8)]
		[Description("Get a collection object containing IADTargetProxy objects.")]
		IObjectCollector SourceObjects { get; }

		[DispId(9)]
		[Description("Deletes the design axis.")]
		void Delete();


		[DispId(10)]
		[Description("Returns the direction of the axis.")]
		IADVector Direction { get; }
	}
}
