/*
 * Declares the Windows shell drag-source helper as a COM interface deriving from IUnknown. It can
 * set a drag image for a data object either from a bitmap description or from a window at a point.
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
	/// Summary description for IDragSourceHelper.
	/// </summary>
	public interface IDragSourceHelper : IUnknown
	{
		static readonly _Guid iid = new _Guid("BCBD95B3-A3E9-11d1-8AB8-00C04FB9FE56");

		void InitializeFromBitmap(SHDRAGIMAGE pshdi, IOleDataObject pDataObject);

		void InitializeFromWindow(Int32 hwnd, POINTL ppt, IOleDataObject pDataObject);
	}
}
