/*
 * Shows a context menu whose items are rebuilt from an array of MenuCommandAdapter entries each
 * time it pops up. Both onPopup and showAtCursor call initialize, which filters the adapters
 * through getRequiredAdapters. It then refills the menu with adapter items, using "-" separators
 * where the filtered array holds null. The show override keeps the menu from opening left of the
 * virtual screen, and Connector opens the menu when a route passes it a Context. MENUINFO mirrors
 * the Win32 MENUINFO structure so that setMenuProperties can give a menu handle, and its submenus,
 * a stock background brush through GetMenuInfo and SetMenuInfo.
 */
using System;
using System.Runtime.InteropServices;

using com.ms.win32;

using com.ms.dll;

using com.ms.vjsharp.cor;

using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.ui;

namespace com.renvonix.ui {

	/**
	 * A PopupMenu
	 */
	public class PopupMenu : ContextMenu {

		/// <summary>
		/// These are TrackPopupMenu alignment flags for the alignment argument of showAtCursor. A
		/// horizontal flag is ORed with a vertical one, for example RIGHTALIGN | BOTTOMALIGN =
		/// 0x0028; LEFTALIGN and TOPALIGN are 0, so they add nothing.
		/// </summary>
		public const int LEFTALIGN   = 0x0000;
		public const int RIGHTALIGN  = 0x0008;
		public const int CENTERALIGN = 0x0004;
	
		public const int BOTTOMALIGN = 0x0020;
		public const int TOPALIGN    = 0x0000;

		/// <summary>
		/// This is fixed to true, so setMenuProperties always takes its Win32 branch.
		/// </summary>
		private static readonly bool isWindows2000orLater = true;
		private bool initialized = false;
	
		/// <summary>
		/// This holds the full adapter list from the constructor, stored without a copy; null
		/// entries mark separator positions. displayedAdapters holds the filtered result of the
		/// last initialize.
		/// </summary>
		private MenuCommandAdapter[] originalAdapters;
		private MenuCommandAdapter[] displayedAdapters;

		/// <summary>
		/// Managed mirror of the Win32 MENUINFO structure. The public fields are what code reads
		/// and writes, while MENUINFOHelper is the sequential-layout copy that is marshalled.
		/// copyToJavaStruct moves values from a helper into the fields, and getUrtStruct moves the
		/// fields into the helper. _status_field is 1 only while such a copy runs, so a nested call
		/// leaves the data untouched.
		/// </summary>
		[System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.LinkDemand, Name="FullTrust")]
		[JavaStruct("com.renvonix.ui.PopupMenu+MENUINFO+MENUINFOHelper")]
		[JavaFlags(32)]
		[JavaInterfaces("1;com/ms/vjsharp/struct/IJavaStruct;")]
		[InnerAttribute()]
		public class MENUINFO : com.ms.vjsharp.@struct.IJavaStruct {
			/// <summary>
			/// Holds seven 4-byte integers, 28 bytes in all, in the field order of Win32 MENUINFO,
			/// with Pack=8 and sequential layout for marshalling.
			/// </summary>
			[StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=8)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[JavaFlags(32808)]
			public class MENUINFOHelper {
				[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
				[JavaFlags(32769)]
				[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
				public int cbSize;
				[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
				[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
				[JavaFlags(32769)]
				public int fMask;
				[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
				[JavaFlags(32769)]
				[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
				public int dwStyle;
				[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
				[JavaFlags(32769)]
				[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
				public int cyMax;
				[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
				[JavaFlags(32769)]
				[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
				public int hbrBack;
				[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
				[JavaFlags(32769)]
				[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
				public int dwContextHelpID;
				[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
				[JavaFlags(32769)]
				[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
				public int dwMenuData;
	
				public MENUINFOHelper() {
				} // end of constructor MENUINFOHelper.MENUINFOHelper()
	
			}  // MENUINFOHelper

			public int cbSize;
			public int fMask;
			public int dwStyle;
			public int cyMax;
			public int hbrBack;
			public int dwContextHelpID;
			public int dwMenuData;

			[NonSerialized]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private MENUINFOHelper _helper_struct;
			[NonSerialized]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private int _status_field;
			[NonSerialized]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private System.IntPtr _addr_of_struct_fld;
			[NonSerialized]
			[JavaFlags(32898)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private  System.Runtime.InteropServices.GCHandle _gc_handle_fld;
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private PopupMenu owner;
		
			/// <summary>
			/// Starts with a fresh, zeroed helper owned by this instance and with _status_field
			/// cleared.
			/// </summary>
			[JavaFlags(0)]
			public MENUINFO(PopupMenu popupMenu) {
				this.owner = popupMenu;
				com.ms.vjsharp.lang.ObjectImpl.getClass(popupMenu);
				_helper_struct = new MENUINFO.MENUINFOHelper();
				_status_field = 0;
				initStructHelper(_helper_struct);
			} // end of constructor MENUINFO.MENUINFO(PopupMenu)
	
			/// <summary>
			/// Wraps an existing helper without copying its values into the public fields and
			/// without setting owner; toJavaStruct follows this with copyToJavaStruct to fill them.
			/// </summary>
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[JavaFlags(32772)]
			public MENUINFO(PopupMenu popupMenu, MENUINFO.MENUINFOHelper _obj) {
				_helper_struct = _obj;
			} // end of constructor MENUINFO.MENUINFO(PopupMenu, MENUINFO.MENUINFOHelper)
		
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[JavaFlags(32769)]
			public virtual void copyToJavaStruct(System.Object _new_data) {
				if (_new_data is MENUINFO.MENUINFOHelper) {
					if (_status_field == 0) {
						_status_field = 1;
						MENUINFO.MENUINFOHelper data = (MENUINFO.MENUINFOHelper)_new_data;
						_helper_struct.cbSize = data.cbSize;
						_helper_struct.cyMax = data.cyMax;
						_helper_struct.dwContextHelpID = data.dwContextHelpID;
						_helper_struct.dwMenuData = data.dwMenuData;
						_helper_struct.dwStyle = data.dwStyle;
						_helper_struct.fMask = data.fMask;
						_helper_struct.hbrBack = data.hbrBack;
						cbSize = _helper_struct.cbSize;
						cyMax = _helper_struct.cyMax;
						dwContextHelpID = _helper_struct.dwContextHelpID;
						dwMenuData = _helper_struct.dwMenuData;
						dwStyle = _helper_struct.dwStyle;
						fMask = _helper_struct.fMask;
						hbrBack = _helper_struct.hbrBack;
						_status_field = 0;
					}
				}					
				else {
					throw new java.lang.IllegalArgumentException("_new_data doesn't match with com.renvonix.ui.PopupMenu+MENUINFO+MENUINFOHelper");
				}
			} // end of method MENUINFO.copyToJavaStruct(Object)
		
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[JavaFlags(32769)]
			public virtual System.IntPtr getAddr() {
				if (_addr_of_struct_fld.Equals(System.IntPtr.Zero)) {
					_gc_handle_fld = System.Runtime.InteropServices.GCHandle.Alloc(_helper_struct, System.Runtime.InteropServices.GCHandleType.Pinned);
					_addr_of_struct_fld = _gc_handle_fld.AddrOfPinnedObject();
				}
				System.Runtime.InteropServices.Marshal.StructureToPtr(_helper_struct, _addr_of_struct_fld, false);
				return _addr_of_struct_fld;
			} // end of method MENUINFO.getAddr()
		
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[JavaFlags(32769)]
			public virtual System.Object getUrtStruct() {
				if (_status_field == 0) {
					_status_field = 1;
					_helper_struct.cbSize = cbSize;
					_helper_struct.cyMax = cyMax;
					_helper_struct.dwContextHelpID = dwContextHelpID;
					_helper_struct.dwMenuData = dwMenuData;
					_helper_struct.dwStyle = dwStyle;
					_helper_struct.fMask = fMask;
					_helper_struct.hbrBack = hbrBack;
					MENUINFOHelper temp = _helper_struct;
					_status_field = 0;
					return temp;
				}					
				else {
					return _helper_struct;
				}
			} // end of method MENUINFO.getUrtStruct()
		
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[JavaFlags(32772)]
			public virtual void initStructHelper(System.Object _struct_helper) {
				_helper_struct = (MENUINFO.MENUINFOHelper)_struct_helper;
			} // end of method MENUINFO.initStructHelper(Object)
		
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[JavaFlags(32777)]
			public static System.Object toJavaStruct(System.Object _obj) {
				if (_obj == null) {
					return null;
				}
				else {
					PopupMenu.MENUINFO temp = new MENUINFO(null, (MENUINFO.MENUINFOHelper)((_obj is System.IntPtr) ? com.ms.vjsharp.@struct.JavaStructMarshalHelper.ptrToStruct(java.lang.Class.FromType(typeof(PopupMenu.MENUINFO)), (System.IntPtr)_obj) : _obj));
					temp.copyToJavaStruct(temp._helper_struct);
					return temp;
				}
			} // end of method MENUINFO.toJavaStruct(Object)
		
		}  // MENUINFO
		
		/// <summary>
		/// Opens a PopupMenu built once from the given adapters. execute ignores instance and acts
		/// only when argument is a Context; any other argument does nothing.
		/// </summary>
		[JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
		[JavaFlags(41)]
		public class Connector : com.renvonix.utils.IRouteConnector {
			[JavaFlags(0)]
			public PopupMenu popup;
		
			public Connector(MenuCommandAdapter[] commands) {
				this.popup = new PopupMenu(commands);
			} // end of constructor Connector.Connector(MenuCommandAdapter[])
		
			public virtual void execute(System.Object instance, System.Object argument) {
				if (argument is PopupMenu.Context) {
					PopupMenu.Context context = (PopupMenu.Context)argument;
					popup.show(context.control, context.point);
				}
			} // end of method Connector.execute(Object, Object)
		
		}  // Connector
		
		/// <summary>
		/// Pairs the control a menu is shown on with a point in that control's client coordinates,
		/// for Connector.execute.
		/// </summary>
		[JavaFlags(41)]
		public class Context {
			public readonly Control control;
			public readonly Point point;
		
			public Context(Control control, Point point) {
				this.control = control;
				this.point = point;
			} // end of constructor Context.Context(Control, Point)
		
		}  // Context
		
		/// <summary>
		/// No items are built here; initialize creates them on each popup from the current adapter
		/// state.
		/// </summary>
		public PopupMenu(MenuCommandAdapter[] adapters) : base() {
			this.originalAdapters = adapters;
		} // end of constructor PopupMenu.PopupMenu(MenuCommandAdapter[])
	
		[DllImport("user32", CharSet=CharSet.Ansi, EntryPoint="GetMenuInfo")]
		[JavaFlags(265)]
		public extern static bool GetMenuInfo(int HMENU, int pMENUINFO);
	
		[DllImport("user32", CharSet=CharSet.Ansi, EntryPoint="SetMenuInfo")]
		[JavaFlags(265)]
		public extern static bool SetMenuInfo(int HMENU, int pMENUINFO);
	
		/// <summary>
		/// Works through one unmanaged block of MENUINFO size. The steps are: read it into a
		/// struct, set cbSize and write it back, let GetMenuInfo fill it, read it again, set the
		/// mask and brush, write it, call SetMenuInfo, then free the block. Any exception only
		/// prints the last Win32 error.
		/// </summary>
		public static void setMenuProperties(Menu menu) { 
			if (isWindows2000orLater) { 
				try { 
					int hMENU1 = menu.getHandle();
					int _alloc_pMI1 = DllLib.allocHGlobal(DllLib.sizeOf(java.lang.Class.FromType(typeof(MENUINFO))));
					MENUINFO mi = (MENUINFO)DllLib.ptrToStruct(java.lang.Class.FromType(typeof(MENUINFO)), _alloc_pMI1);
					// GetMenuInfo needs cbSize set to the structure size before the call, so it is
					// written into the block first.
					mi.cbSize = DllLib.sizeOf(java.lang.Class.FromType(typeof(MENUINFO)));
					DllLib.copy(mi, 0, _alloc_pMI1, DllLib.sizeOf(mi));
					GetMenuInfo(hMENU1, _alloc_pMI1);
					// Re-reads the block so the struct holds what GetMenuInfo wrote before the
					// mask and brush are changed.
					mi = (MENUINFO)DllLib.ptrToStruct(java.lang.Class.FromType(typeof(MENUINFO)), _alloc_pMI1);
					mi.fMask = unchecked((int)0x80000002); // MIM_APPLYTOSUBMENUS | MIM_BACKGROUND
					mi.hbrBack = Gdi32.GetStockObject(0); // WHITE_BRUSH
					DllLib.copy(mi, 0, _alloc_pMI1, DllLib.sizeOf(mi));
					SetMenuInfo(hMENU1, _alloc_pMI1);
					DllLib.freeHGlobal(_alloc_pMI1);
				}
				catch (System.Exception) {
					Console.Out.WriteLine("failed on error = " + DllLib.getLastWin32Error());
				}
			}
		} // end of method PopupMenu.setMenuProperties(Menu)
	
		/// <summary>
		/// If the point's screen x lies left of the virtual screen's left edge, x becomes that edge
		/// in client coordinates, while y is kept. For example, with the virtual screen starting at
		/// x = -1280 and the point at screen x = -1300, x is moved to the client equivalent of
		/// -1280.
		/// </summary>
		public override void show(Control control, Point position) {
			Rectangle virtualScreen = SystemInformation.getVirtualScreen();
			if (control.pointToScreen(position).x < virtualScreen.x) {
				position.x = control.pointToClient(new Point(virtualScreen.x, virtualScreen.y)).x;
			}
			base.show(control, position);
		} // end of method PopupMenu.show(Control, Point)
	
		/// <summary>
		/// Rebuilds the items, then opens the menu at the cursor's screen position with the given
		/// alignment flags. The 0 and null fill TrackPopupMenu's reserved and rectangle parameters,
		/// and control's window receives the menu's commands.
		/// </summary>
		public virtual void showAtCursor(Control control, int alignment) {
		    this.initialize();
			POINT p = new POINT();
			User32.GetCursorPos(p);
			User32.TrackPopupMenu(getHandle(), alignment, p.x, p.y, 0, control.getHandle(), null);
		} // end of method PopupMenu.showAtCursor(Control, int)
	
		/// <summary>
		/// Items are rebuilt before the base handler runs, so the shown menu reflects each
		/// adapter's state at popup time.
		/// </summary>
		public override void onPopup(Event @event) {
		    this.initialize();
			base.onPopup(@event);
		} // end of method PopupMenu.onPopup(Event)

		/// <summary>
		/// Calls update on each non-null adapter. An adapter is kept if isRequired is true, if it
		/// has a non-empty sub-adapter array, or if it has neither a command nor a sub-adapter
		/// array; an empty array with a null command is dropped. A null after a non-null sets a
		/// pending separator, which is emitted only before the next kept adapter and only if
		/// something is already queued. Leading, trailing and repeated separators therefore vanish.
		/// Example: [null, A, null, null, B dropped, null, C] gives [A, null, C].
		/// </summary>
		private MenuCommandAdapter[] getRequiredAdapters(MenuCommandAdapter[] candidateAdapters) {
			com.fenvovio.jgl.Array queue = new com.fenvovio.jgl.Array();
			bool firstTime = true;
			bool separate = false;
			for (int i = 0; i < candidateAdapters.Length; i ++) {
				MenuCommandAdapter adapter = candidateAdapters[i];
				if (adapter == null) {
					if (!firstTime) separate = true;
					firstTime = true;
				} else {
					adapter.update();
					MenuCommand                  command  = adapter.getCommand();
					MenuCommandAdapter[] subAdapters = adapter.getSubAdapters();
					if (adapter.isRequired() || (subAdapters != null && subAdapters.Length > 0) || (command == null && subAdapters == null)) {
						if (separate) {
							if (queue.size() > 0) queue.add(null);
							separate = false;
						}
						queue.add(adapter);
					}
					firstTime = false;
				}
			}
			MenuCommandAdapter[] requiredAdapters = new MenuCommandAdapter[queue.size()];
			queue.copyTo(requiredAdapters);
			return requiredAdapters;
		} // end of method PopupMenu.getRequiredAdapters(MenuCommandAdapter[])
	
		/// <summary>
		/// removeAll empties this menu first. Each displayed entry then becomes its adapter's menu
		/// item, or a new "-" item for null. Before being added here, each item is detached from
		/// any menu that currently holds it.
		/// </summary>
		private void initialize() {
			this.displayedAdapters = getRequiredAdapters(originalAdapters);
			this.removeAll();
			MenuItem[] newItems = new MenuItem[displayedAdapters.Length];
			for (int adapter_loop1 = 0; adapter_loop1 < displayedAdapters.Length; adapter_loop1++) {
				newItems[adapter_loop1] = displayedAdapters[adapter_loop1] == null ? new MenuItem("-") : displayedAdapters[adapter_loop1].getMenuItem();
				Menu parent = newItems[adapter_loop1].getParent();
				if (parent != null) {
					parent.remove(newItems[adapter_loop1]);
				}
				this.add(newItems[adapter_loop1]);
			}
		} // end of method PopupMenu.initialize()
	
	}  // PopupMenu

}  // com.renvonix.ui
