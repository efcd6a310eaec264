/*
 * Declares the Windows shell drop-target helper as a COM interface deriving from IUnknown. Its
 * callbacks are enter, over, leave and drop, which pass the point, data object and effect where
 * needed, and Show turns the drag image on or off.
 */
using System;
using com.renvonix.utils;
using com.renvonix.ui;
using com.ms.com;
using com.ms.win32;
using com.ms.wfc.ole32;
using com.ms.wfc.core;
using Int32 = System.Int32;

namespace com.renvonix.ui
{
	/// <summary>
	/// Summary description for IDropTargetHelper.
	/// </summary>
	public interface IDropTargetHelper : IUnknown
	{
		static readonly _Guid iid = new _Guid("4657278B-411B-11d2-839A-00C04FD918D0");

		void DragEnter(Int32 hwndTarget, IOleDataObject pDataObject, POINTL ppt, Int32 dwEffect);

		void DragLeave();

		void DragOver(POINTL ppt, Int32 dwEffect);

		void Drop(IOleDataObject pDataObject, POINTL ppt, Int32 dwEffect);

		void Show(Int32 fShow);
	}
}
