/*
 * Declares the COM dual interfaces through which automation clients reach a design session and the
 * collection of sessions. IADSession exposes identity, the automation root, parameters, the
 * geometry factory and selection state. It also offers a family of save operations (SaveAs, Save,
 * SaveNew, SaveAll, and Close with an optional save) and canvas actions such as highlighting and
 * snapshots. IADSessions is a read-only indexed collection that scripting clients can enumerate
 * and index through its default member. Each Guid and DispId is part of the binary contract that
 * compiled and late-bound callers depend on.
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

	/// <summary>
	/// Interface definition for Interface IADSession ()
	/// </summary>
	[ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("6AFF3B68-FA68-458a-BF05-FD5A5101F6EC")]
	[Description("IADSession interface")]
	public interface IADSession
	{
		/// <summary>
		/// The interface is InterfaceIsDual, so early-bound callers use a vtable laid out in
		/// declaration order while late-bound callers use these DispIds; reordering members or
		/// renumbering an id breaks clients built against the current layout.
		/// </summary>
		[DispId(1)]
		ADObjectType Type
		{ 
			[Description("Returns a pre-defined constant that identifies the type of this object")]
			get;
		}

		[DispId(2)]
		string Name
		{ 
			[Description("Returns this session's name")]
			get;
		}

		[DispId(3)]
		ADObjectSubType SessionType
		{ 
			[Description("Returns a pre-defined constant that identifies whether this session is a part or assembly or drawing session")]
			get;
		}

		[DispId(4)]
		IADRoot Root
		{ 
			[Description("Returns the automation root")]
			get;
		}

		/// <summary>
		/// pDestination is a VARIANT passed by reference, so one parameter can carry either a
		/// folder path string or a repository folder dispatch object.
		/// </summary>
		[DispId(5)]
		[Description("Saves the session creating a new item with the given name; the destination can be a windows folder-path string or a dispatch interface to a repository folder")]
		void SaveAs([In] ref object pDestination, string itemName);

		[DispId(6)]
		[Description("Saves modified session and sub-sessions, if any, to their original folder locations. Any sub-sessions that are being saved for the first time will get saved to this session’s folder location. Use SaveNew if this session is being saved for the first time")]
		void Save();

		/// <summary>
		/// The C# default of false is exported as an optional parameter, so a caller that omits it
		/// closes without saving.
		/// </summary>
		[DispId(7)]
		[Description("Closes the session and saves the modified session and sub-sessions, if any, to their original folder locations, if the saveSession flag is set to true. Use SaveNew or SaveAs if this session is being saved for the first time")]
		void Close(bool saveSession = false);

		[DispId(8)]
		string Identifier
		{ 
			[Description("Returns the session's unique identifier")]
			get;
		}

		[DispId(9)]
		IADParameters Parameters
		{ 
			[Description("Returns a collection of parameters for this session")]
			get;
		}

		[DispId(10)]
		IADGeometryFactory GeometryFactory
		{ 
			[Description("Returns the Geometry Factory.")]
			get;
		}

		/// <summary>
		/// The key arrives as a SAFEARRAY of unsigned bytes, the same marshalling the Key property
		/// of IADSketch uses, so a key read there can be handed back here with the matching
		/// objectType. The result is marshalled as IDispatch so late-bound callers can invoke on
		/// whichever element type comes back.
		/// </summary>
		[DispId(11)]
		[Description("Given a Persistent Key, returns the corresponding Occurrence/Topology element")]
		[return:MarshalAs(UnmanagedType.IDispatch)]
		object BindKeyToItem([In][MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_UI1)]ref Array pKey, ADObjectType objectType);

		[DispId(12)]
		IObjectCollector SelectedObjects
		{ 
			[Description("Returns all selected entities in the session's browser as a collection of target proxies; applies only when session is being edited in GUI")]
			get;
		}

		[DispId(13)]
		bool IsGUIVisible
		{ 
			[Description("Returns True if the GUI for this session is visible")]
			get;
		}

		[DispId(14)]
		[Description("Saves modified session and any sub-sessions, if any, to their original folder locations. The input pDestination (IADFolder or windows folder path string) is used if session and/or any of its sub-sessions are being saved for the first time")]
		void SaveNew([In] ref object pDestination);

		/// <summary>
		/// Returned as a bare IUnknown rather than a typed interface, so callers query it for the
		/// picture interface they need.
		/// </summary>
		[DispId(15)]
		object PreviewSnapshot
		{ 
			[Description("Returns a OLE picture object containing the preview snapshot bitmap for the session")]
			[return:MarshalAs(UnmanagedType.IUnknown)]
			get;
		}

		[DispId(16)]
		[Description("Selects all objects passed in pEntities. Supported object types are IADOccurrence, IADTargetProxy, IADAssemblyConstraint, IADSketch, IAD3DSketch and all topological and design geometry objects. To deselect pass an empty IObjectCollector or NULL.")]
		void Select( IObjectCollector pEntities);

		[DispId(17)]
		[Description("Creates a new TargetProxy for the given target and the occurrence")]
		IADTargetProxy NewTargetProxy(IADOccurrence poccurrence, [MarshalAs(UnmanagedType.IDispatch)]object ptarget);

		[DispId(18)]
		[Description("Highlights the object in the canvas. Supported object types are IADOccurrence, IADTargetProxy, IADAssemblyConstraint, IADSketch, IAD3DSketch and all topological objects and design geometry objects. To deselect pass a null value for pTarget.")]
		void Highlight([MarshalAs(UnmanagedType.IDispatch)]object pTarget);

		/// <summary>
		/// Both flags have C# defaults exported as optional parameters, so callers may pass only
		/// the path, width and height.
		/// </summary>
		[DispId(19)]
		[Description("Saves the snapshot of the graphic canvas for current view in the session, at the given location and of the given size.")]
		void SaveCurrentViewSnapshot(string fullImagePath, int width, int height, bool bUseCanvasAspectRatio = true, bool bUseCanvasWidthAndHeight = false);

		/// <summary>
		/// lastSelectedPoint is passed by reference in both directions, so the call can hand back a
		/// point object alongside the returned collection.
		/// </summary>
		[DispId(20)]
		[Description("Returns all selected entities in the session's browser as a collection of target proxies and last selected point; applies only when session is being edited in GUI")]
		IObjectCollector SelectedObjectsEx([In, Out] ref IADPoint lastSelectedPoint);

		[DispId(21)]
		[Description("Saves a copy of the session and all sub-sessions to the directory indicated by the destination parameter.")]
		void SaveAll(string destination);
	}

	/// <summary>
	/// Interface definition for IADSessions
	/// </summary>
	[ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("A48FDDED-77AB-433f-9764-16EAF0B88FEE")]
	[Description("IADSessions Interface")]
	public interface IADSessions
	{
		/// <summary>
		/// DispId -4 is the standard DISPID_NEWENUM, which lets For Each loops in VB and script
		/// clients enumerate the collection.
		/// </summary>
		[DispId(-4)]
		[Description("Returns an enumerator for the collection")]
		System.Collections.IEnumerator GetEnumerator();

		/// <summary>
		/// DispId 0 makes Item the default member, so script callers can write sessions(1); the
		/// index is an object (a VARIANT) so it can hold either a number or a name.
		/// </summary>
		[DispId(0)]
		[Description("Given a numerical name or index, into the collection, returns the corresponding session")]
		IADSession Item(object index);

		[DispId(1)]
		int Count
		{ 
			[Description("Returns the number of sessions in this collection")]
			get;
		}

		[DispId(2)]
		DIEnum Enum
		{ 
			[Description("Returns an enumerator for the collection")]
			get;
		}
	}
}
