/*
 * Presents a part session's design surfaces as an enumerable, indexable COM collection. Surfaces
 * are added by importing them from a file, and the imported objects are returned in a collector.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices; 

namespace ValreVo
{
	[ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), 
		 Guid("0B7191E7-2B8F-4f34-8B9E-4F483DB8A8FC"),
		 Description("IADDesignSurfaces interface")
	]
	public interface IADDesignSurfaces
	{
		[DispId(-4)]
		[Description("Returns an enumerator for the collection")]
		System.Collections.IEnumerator GetEnumerator();
		
		[DispId(0)]
		[Description("Given a numerical index into the collection, returns the corresponding design surface")]
		IADDesignSurface Item(Object index);
		
		[DispId(1)]
		[Description("Returns the number of design surfaces in this collection")]
		int Count{get;}
	
		[DispId(2)]
		[Description("Returns an enumerator for the collection")]
		DIEnum Enum{get;}

		[DispId(3)]
		[Description("Returns the part session for the collection")]
		IADPartSession Session { get; }

		/// <summary>
		/// The unit argument defaults to AD_UNITLESS, so COM callers may omit it. The other
		/// arguments choose the face processing and whether to heal the imported geometry and make
		/// it tolerant.
		/// </summary>
		[DispId(4)]
		[Description("Insert Surface(s) from the given file")]
		IObjectCollector InsertFromFile
		(
			[In] String fileName, 
			[In] ADFaceProcessingType faceProcessingType,
			[In] Boolean healOption,
			[In] Boolean makeTolerantOption,
			[In,DefaultParameterValue(ADUnits.AD_UNITLESS)] ADUnits overridingUnit
			);



	}
}
