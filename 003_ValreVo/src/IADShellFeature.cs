/*
 * Declares the COM interface for a shell feature. It extends the part-feature contract with the
 * removed faces, per-face thickness data, the standard thickness and the shell direction. The file
 * also declares IADShells, an indexed collection of IADShell topology objects tied to a part
 * session.
 */
namespace ValreVo
{
    using System;
    using System.Collections;
    using System.Security.Permissions;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.Expando;
    using IStream = System.Runtime.InteropServices.ComTypes.IStream;

	[Guid("0E02476D-4E21-44d1-BB2C-3487AB2FF4EE")]
	[ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[Description("IADShellFeature interface")]
	public interface IADShellFeature : IADPartFeature
	{
		[DispId(1)]
		IObjectCollector RemovedFaces
		{ 
			[Description("Returns the faces selected for removal if available")]
			get;
		}

		/// <summary>
		/// The faces and the values from MultiThicknesses are exposed separately: the faces as a
		/// collector and the thicknesses as a SAFEARRAY of doubles (VT_R8).
		/// </summary>
		[DispId(2)]
		IObjectCollector MultiThicknessFaces
		{ 
			[Description("Returns the faces with multiple thickness values")]
			get;
		}

		[DispId(3)]
		IADParameter StandardThickness
		{ 
			[Description("Returns the Standard thickness of this shell feature")]
			get;
		}

		/// <summary>
		/// Marshalled as a SAFEARRAY of VT_R8, so COM callers receive a double array rather than a
		/// managed array.
		/// </summary>
		[DispId(4)]
		Array MultiThicknesses
		{ 
			[Description("Returns the thicknesses of Multi-Thickness faces")]
			[return:MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_R8)]
			get;
		}

		[DispId(5)]
		bool IsShellOutward
		{ 
			[Description("Returns true if shell is outward")]
			get;
		}
	}

	/// <summary>
	/// Interface definition for IADShells
	/// </summary>
	[ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("1BD659D3-B286-48a3-9563-FD5476415345")]
	[Description("IADShells interface")]
	public interface IADShells
	{
		[DispId(-4)]
		[Description("Returns an enumerator for the collection")]
		System.Collections.IEnumerator GetEnumerator();

		/// <summary>
		/// Unlike IADSessions.Item, the index is typed int, so only numeric positions are accepted
		/// here; DispId 0 still makes it the default member.
		/// </summary>
		[DispId(0)]
		[Description("Given a numerical index into the collection, returns the corresponding Shell")]
		IADShell Item(int index);

		[DispId(1)]
		int Count
		{ 
			[Description("Returns the number of Shells in this collection")]
			get;
		}

		[DispId(2)]
		DIEnum Enum
		{ 
			[Description("Returns an enumerator for the collection")]
			get;
		}

		[DispId(3)]
		IADPartSession Session
		{ 
			[Description("Returns the part session for the collection")]
			get;
		}
	}
}
