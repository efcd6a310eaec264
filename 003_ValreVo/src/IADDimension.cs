/*
 * Describes a single sketch dimension for COM clients. It links the dimension to the parameter
 * that carries its value and reports its object type, dimension kind, root and part session.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Runtime.InteropServices; 

#endregion

namespace ValreVo
{

	[ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), 
		 Guid("FE5C1BBB-3725-422e-9F10-DFBB03D72334"),
		 Description("IADDimension interface")
	]
	public interface IADDimension
	{
		/// <summary>
		/// The dimension's value is read and changed through this parameter rather than through a
		/// property on the dimension itself.
		/// </summary>
		[DispId(1)]
		[Description("Returns parameter associated with this dimension")]
		IADParameter Parameter { get; }

		[DispId(2)]
		[Description("Get the object type")]
		ADObjectType Type { get; }

		[DispId(3)]
		[Description("Returns the dimension type (Radial/Linear/Diametric)")]
		ADDimensionType DimensionType { get; }

		[DispId(4)]
		[Description("Returns the automation root")]
		IADRoot Root { get; }

		[DispId(5)]
		[Description("Returns the part session for the collection")]
		IADPartSession Session { get; }
	}
}
