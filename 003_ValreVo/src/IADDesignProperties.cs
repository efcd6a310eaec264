/*
 * Lets COM automation clients read a design's unit settings. Clients can also read or write its
 * density, number and description, and reach extended properties keyed by an enumerated
 * identifier.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices; 

namespace ValreVo
{

	[ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), 
		 Guid("0098B123-ABE9-45b3-B9A7-A94838579F9D"),
		 Description("IADDesignProperties interface")
	]
	public interface IADDesignProperties
	{
		[DispId(1)]
		[Description("Returns the model units of design")]
		ADUnits ModelUnits { get; }

		[DispId(2)]
		[Description("Returns the mass units of the design")]
		ADUnits MassUnits { get; }
		
		[DispId(3)]
		[Description("Sets/Returns the Density of the design")]
		double Density { get; set; }

		[DispId(4)]
		[Description("Sets/Returns Part/Assembly Number")]
		String Number { get; set; }

		[DispId(5)]
		[Description("Sets/Returns Part/Assembly Description")]
		String Description { get; set; }

		[DispId(6)]
		[Description("Returns the Length units of design")]
		ADUnits LengthDisplayUnits { get; }

		[DispId(7)]
		[Description("Returns the Angle units of design")]
		ADUnits AngleDisplayUnits { get; }

		[DispId(8)]
		[Description("Returns the design property for the input property identifier")]
		object ExtendedDesignProperty
		(
			[In] ADExtendedDesignProperty propertyID
		);
		
		/// <summary>
		/// COM has no method overloading, so type-library export gives this setter overload a
		/// different name from the getter above. The value goes in as a VARIANT, which lets one
		/// method store properties of any automation type.
		/// </summary>
		[Description("Sets the design property for the input property identifier")]
		void ExtendedDesignProperty
		(
			[In] ADExtendedDesignProperty  propertyID,
			[In] object propertyValue
		);

	}
}
