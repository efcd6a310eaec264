/*
 * Wraps the Windows PrintDlgEx common dialog. showDialog fills a PRINTDLGEX from the page extents,
 * page count, template and callback, runs the dialog, and maps the outcome to one of three result
 * codes. Each call frees the DEVMODE block left by the previous call, and dispose frees the last
 * one, so the instance owns that block from showDialog until dispose. The constructor throws
 * unless the OS adapter reports Windows 2000 or later.
 */
using System;
using System.Runtime.InteropServices;
using c = com.ms.win32.Constants;
using com.renvonix.geometry;
using com.renvonix.os;
using com.ms.vjsharp.cor;

namespace com.renvonix.printing
{
	public class PrintDialogEx : PrintDialogBase
	{
		public const int START_PAGE_GENERAL = -1;

		public const int PD_CURRENTPAGE = 0x400000;

		public const int PD_USELARGETEMPLATE = 0x10000000;

		public const int PD_RESULT_CANCEL = 0;

		public const int PD_RESULT_PRINT = 1;

		public const int PD_RESULT_APPLY = 2;

		/// <summary>
		/// Unmanaged DEVMODE handle from the latest showDialog, or 0 before the first call or when
		/// no extents were given.
		/// </summary>
		private int pDeviceMode = 0;

		[DllImport("ComDlg32", CharSet=CharSet.Unicode, EntryPoint="PrintDlgEx"), JavaFlags(265)]
		public static extern int PrintDlgEx([In, Out] PRINTDLGEX printdlgex);

		public PrintDialogEx()
		{
			if (!OSAdapter.getSingleton().isWindows2000orLater())
			{
				throw new java.lang.RuntimeException("PrintDialogEx is supported only on Windows 2000 or later.");
			}
		}

		/// <summary>
		/// Shows the dialog and returns PD_RESULT_PRINT when the user prints; on print it also
		/// stores the printer DC. Cancel is reported as PD_RESULT_CANCEL, and any other action
		/// as PD_RESULT_APPLY. A failing HRESULT throws.
		/// </summary>
		public virtual int showDialog(com.ms.wfc.ui.Form parent, string templateName, bool largeTemplate, ExtentUV printExtents, int pageCount, bool collate, IPrintDialogCallback callback)
		{
			if (pDeviceMode != 0)
			{
				com.ms.dll.DllLib.freeHGlobal(pDeviceMode);
			}

			pDeviceMode = getDEVMODE(printExtents, collate);
			PRINTDLGEX pdex = new PRINTDLGEX();
			pdex.lStructSize = Marshal.SizeOf(pdex.GetType());
			pdex.hwndOwner = new IntPtr(parent.getHandle());
			pdex.hDevMode = new IntPtr(pDeviceMode);
			pdex.Flags |= c.PD_USEDEVMODECOPIESANDCOLLATE | c.PD_RETURNDC | c.PD_COLLATE | c.PD_NOPAGENUMS;
			// Example: a pageCount of 0 gives min 0 and max 0 with no page flag. A count of 1
			// gives min 1, max 1 and PD_CURRENTPAGE, and 5 gives min 1, max 5 and PD_ALLPAGES. A
			// negative count takes the else branch but adds neither flag.
			if (pageCount == 0)
			{
				pdex.nMinPage = 0;
			}
			else
			{
				pdex.nMinPage = 1;
				if (pageCount == 1)
				{
					pdex.Flags |= PD_CURRENTPAGE;
				}
				else if (pageCount > 1)
				{
					pdex.Flags |= c.PD_ALLPAGES;
				}
			}

			pdex.nMaxPage = (short)pageCount;
			pdex.nCopies = 1;
			int hinst = GetTemplate(templateName);
			// A 0 handle means no template module. The template flag is then left off and
			// largeTemplate has no effect.
			if (hinst != 0)
			{
				pdex.Flags |= c.PD_ENABLEPRINTTEMPLATEHANDLE;
				if (largeTemplate)
				{
					pdex.Flags |= PD_USELARGETEMPLATE;
				}

				pdex.hInstance = new IntPtr(hinst);
			}

			pdex.nStartPage = START_PAGE_GENERAL;
			if (callback != null)
			{
				// The callback is passed as a COM IUnknown pointer. Without a callback, lpCallback
				// keeps its default.
				pdex.lpCallback = Marshal.GetIUnknownForObject(callback);
			}

			int result = PrintDlgEx(pdex);
			if (result != c.S_OK)
			{
				throw new com.ms.wfc.core.WFCWin32Exception(result);
			}

			switch (pdex.dwResultAction)
			{
				case PD_RESULT_PRINT:
					// printerDC is set only on this branch, so cancel and apply leave the previous
					// value in place.
					com.ms.dll.DllLib.propagateStructFields(pdex, true);
					printerDC = pdex.hDC.ToInt32();
					return PD_RESULT_PRINT;
				case PD_RESULT_CANCEL:
					return PD_RESULT_CANCEL;
				default:
					return PD_RESULT_APPLY;
			}
		}

		public virtual void dispose()
		{
			com.ms.dll.DllLib.freeHGlobal(pDeviceMode);
		}
	}
}
