/*
 * Extends IADPartFeature with the faces being offset and the parameter that drives the offset,
 * both read-only.
 */
#pragma warning disable 1591

namespace ValreVo
{
	using System;
	using System.ComponentModel;
	using System.Runtime.InteropServices;

	[Guid("C85B34EC-E715-4fd9-9E8D-0B4905E698CB"), InterfaceType(ComInterfaceType.InterfaceIsDual), ComVisible(true), Description("IADOffsetFaceFeature interface")]
	public interface IADOffsetFaceFeature : IADPartFeature
	{
		// Properties:
		[DispId(1)]
		IObjectCollector OffsetFaces { [Description("Returns the faces selected to offset if available")] get; }
		
		[DispId(2)]
		IADParameter OffsetParameter { [Description("Returns the offset parameter")] get; }
	}
}

#pragma warning restore
