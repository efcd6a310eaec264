/*
 * Exposes a design plane to COM automation clients as a dual interface. It covers the plane's
 * identity, name, creation kind, owning session, corner geometry, normal, driving parameters and
 * source references, and lets the plane be deleted. Dispatch ids give late-bound access, while
 * early-bound callers depend on the order the members are declared here.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices; 

namespace ValreVo
{

	[ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), 
		 Guid("B2435CEA-AF54-47ac-AE75-4119BBECB4C5"),
		 Description("IADDesignPlane interface")
	]
	public interface IADDesignPlane
	{
		[DispId(1)]
		[Description("Returns a pre-defined constant that identifies the type of this object.")]
		ADObjectType Type { get; }

		[DispId(2)]
		[Description("Gets/sets this design plane's name")]
		String Name { get; set; }

		[DispId(3)]
		[Description("Returns a pre-defined constant that identifies how this design geometry was created")]
		ADDesignGeometryType PlaneType { get; }

		[DispId(4)]
		[Description("Returns the automation root")]
		IADRoot Root { get; }

		[DispId(5)]
		[Description("Returns the design session for the design plane")]
		IADDesignSession Session { get; }

		/// <summary>
		/// All three corners come back through out parameters in a single call; the plane's
		/// direction is read separately through Normal.
		/// </summary>
		[DispId(6)]
		[Description("Returns the lower, upper, and top left corner points for the plane")]
		void GetGeometry(out IADPoint ppPoint1, out IADPoint ppPoint2, out IADPoint ppPoint3);

		[DispId(7)]
		[Description("Returns the plane normal")]
		IADVector Normal { get; }


		[DispId(8)]
		[Description("Get a collection object containing IADParameter objects associated with this design geometry")]
		IObjectCollector Parameters { get; }
		
		[DispId(9)]
		[Description("Get a collection object containing IADTargetProxy objects")]
		IObjectCollector SourceObjects { get; }


		[DispId(10)]
		[Description("Deletes the design plane")]
		void Delete();

	}
}
