/*
 * Describes a named 3D sketch to COM automation clients through a dual interface. Besides identity
 * members (object type, name, automation root, owning design session), it reports whether a part
 * feature has consumed the sketch and which feature that is. It also gives access to the sketch's
 * figure collection, exposes a persistent key and brackets edits with BeginChange and EndChange.
 * Late-bound callers reach each member by the DispId on it.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
	/// <summary>
	/// Summary description for IAD3DSketch.
	/// </summary>
	[
	  ComVisible(true),
	  Description("IAD3DSketch interface"),
	  InterfaceType(ComInterfaceType.InterfaceIsDual),
	  GuidAttribute("AEA88A0F-A6F2-4D6E-9F1C-B2D55005B19A")
	]
	public interface IAD3DSketch
	{
		[DispId(1)]
		ADObjectType Type { [Description("Returns a pre-defined constant that identifies the type of this object")] get; }

		[DispId(2)]
		string Name { [Description("Gets/sets the name of this 3D design sketch")] get; set;}

		[DispId(3)]
		IADRoot Root { [Description("Returns the automation root")] get; }

		[DispId(4)]
		IADDesignSession Session { [Description("Returns the design session for the 3D sketch")] get; }
        
		[DispId(5)]
		bool IsConsumed { [Description("Returns true if sketch has been consumed by a part feature")] get; }

		[DispId(6)]
		IADPartFeature ConsumingFeature { [Description("Returns part feature consuming this sketch")] get; }

		/// <summary>
		/// The description limits deletion to sketches that no feature consumes, which IsConsumed
		/// reports beforehand.
		/// </summary>
		[DispId(7), Description("Removes sketch from design if it is not consumed by a feature")]
		void Delete();

		[DispId(8)]
		IAD3DSketchFigures Figures { [Description("Returns the collection of primitive figures in this 3D sketch")] get; }
  
		/// <summary>
		/// The key crosses the COM boundary as a SAFEARRAY of unsigned bytes (VT_UI1), so managed
		/// callers receive it as a System.Array of byte elements.
		/// </summary>
		[DispId(9)]
		System.Array Key
		{
			[Description("Gets the Persistent Key property of this 3D sketch.")]
			[return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_UI1)]
			get;
		}

		/// <summary>
		/// BeginChange and EndChange form a pair around edits: the first enters edit mode, and the
		/// second commits the changes and leaves it.
		/// </summary>
		[DispId(10), Description("Method to signal that the sketch is to enter 'edit' mode.")]
		void BeginChange();

		[DispId(11), Description("Method to signal that changes to sketch are to be committed and the sketch is to exit 'edit' mode.")]
		void EndChange();

		[DispId(12)]
		bool IsSuppressed { [Description("Gets the suppression state of this 3D sketch.")] get; }
  }
}
