/*
 * Extends the part feature interface with the draft data a COM client can read: the angle
 * parameter, the draft direction, the neutral plane reference and the drafted faces.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace ValreVo
{
	/// <summary>
	/// Summary description for IADDraftFeature.
	/// </summary>
	[ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), 
		 Guid("E1032973-2D79-4ff9-8865-802671F47FB8"),
		 Description("IADDraftFeature interface")
	]
	public interface IADDraftFeature
		: IADPartFeature
	{
		[DispId(1)]
		[Description("Returns the angle parameter of how much a given face or faces must be drafted")]
		IADParameter DraftAngleParameter { get; }

		[DispId(2)]
		[Description("Returns True if the draft is to be outward")]
		Boolean IsOutwardDraft { get; }

		[DispId(3)]
		[Description("Returns the draft neutral plane")]
		IADTargetProxy DraftNeutralPlane { get; }

		/// <summary>
		/// The faces come back in a generic object collector rather than in a typed face
		/// collection.
		/// </summary>
		[DispId(4)]
		[Description("Returns the faces used for drafting")]
		IObjectCollector DraftFaces { get; }
	}
}
