/*
 * Holds the printer state a print dialog hands back (device context, copy count and collate flag)
 * and supplies static helpers that reach dialog controls through Win32 messages. The helpers keep
 * no state: each looks the control up by dialog handle and control ID on every call. Subclasses
 * such as PrintDialogEx call getDEVMODE to build the starting DEVMODE block in unmanaged memory
 * from the page extents, and GetTemplate to load a dialog template module. getDEVMODE allocates
 * but never frees its block, so the caller owns it and must release it with freeHGlobal.
 */
using java.lang;
using java.util;
using com.renvonix.geometry;
using System;
using System.Runtime.InteropServices;
using c = com.ms.win32.Constants;
using com.ms.vjsharp.cor;

namespace com.renvonix.printing
{
	public abstract partial class PrintDialogBase
	{
		/// <summary>
		/// Printer device context handle. It stays 0 until a subclass stores one, and PrintDialogEx
		/// stores it only when the user chooses print.
		/// </summary>
		[JavaFlags(4)]
		public int printerDC;

		[JavaFlags(4)]
		public int copyCount;

		[JavaFlags(4)]
		public bool collateCopies;

		public virtual int getPrinterDC()
		{
			int printerDC;
			printerDC = this.printerDC;
			return printerDC;
		}

		public virtual int getCopyCount()
		{
			int copyCount;
			copyCount = this.copyCount;
			return copyCount;
		}

		public virtual bool collate()
		{
			bool collateCopies;
			collateCopies = this.collateCopies;
			return collateCopies;
		}

		private const int STATE_UNCHECKED = 1;

		private const int STATE_CHECKED = 2;

		/// <summary>
		/// Ansi marshalling passes templateName as a single-byte string. Callers treat the returned
		/// int as a module handle, with 0 meaning no template.
		/// </summary>
		[DllImport("Templates.dll", CharSet=CharSet.Ansi, EntryPoint="GetTemplate"), JavaFlags(265)]
		private static extern int GetTemplateNative(string templateName);

		// Where the native library is absent (Mono), its stand-in (stubs/Templates) answers.
		public static int GetTemplate(string templateName)
		{
			// Only DllNotFoundException switches to the managed library. Any other failure of the
			// native call reaches the caller.
			try
			{
				return GetTemplateNative(templateName);
			}
			catch (DllNotFoundException)
			{
				return global::Templates.TemplateLibrary.GetTemplate(templateName);
			}
		}

		/// <summary>
		/// Sends message 240 to the control and treats a reply of exactly 1 as checked, so 0, 2 or
		/// any other reply reads as unchecked.
		/// </summary>
		public static bool getChecked(int hDlg, int controlID)
		{
			int hwnd;
			int state;
			bool @checked;
			hwnd = com.ms.win32.User32.GetDlgItem(hDlg, controlID);
			state = com.ms.win32.User32.SendMessage(hwnd, 240, 0, 0);
			@checked = state == 1;
			return @checked;
		}

		public static void setChecked(int hDlg, int controlID, bool @checked)
		{
			int hwnd;
			int state;
			hwnd = com.ms.win32.User32.GetDlgItem(hDlg, controlID);
			// The 0 and 1 sent as wParam of message 241 match the value getChecked compares
			// against.
			state = 0;
			if (@checked)
			{
				state = 1;
			}

			com.ms.win32.User32.SendMessage(hwnd, 241, state, 0);
		}

		public static void setEnabled(int hDlg, int controlID, bool enabled)
		{
			int hwnd;
			hwnd = com.ms.win32.User32.GetDlgItem(hDlg, controlID);
			com.ms.wfc.win32.Windows.EnableWindow(hwnd, enabled);
		}

		public static void setVisible(int hDlg, int controlID, bool visible)
		{
			int hwnd;
			hwnd = com.ms.win32.User32.GetDlgItem(hDlg, controlID);
			// ShowWindow is given 0 when hiding and 5 when showing.
			com.ms.win32.User32.ShowWindow(hwnd, !visible ? 0 : 5);
		}

		public static void setItemChecked(int hDlg, int listID, int itemIndex, bool @checked)
		{
			int hwnd;
			com.ms.win32.LVITEM item;
			hwnd = com.ms.win32.User32.GetDlgItem(hDlg, listID);
			item = new com.ms.win32.LVITEM();
			// Only the bits under the 0xF000 mask change, so the item's other state bits are kept.
			// The state image index sits at bit 12: 8192 is image 2, which getItemChecked reads as
			// checked, and 4096 is image 1, which it reads as unchecked.
			item.stateMask = 61440;
			if (@checked)
			{
				item.state = 8192;
			}
			else
			{
				item.state = 4096;
			}

			com.ms.win32.User32.SendMessage(hwnd, 4139, itemIndex, item);
		}

		public static void setText(int hDlg, int controlID, string text)
		{
			int hwnd;
			hwnd = com.ms.win32.User32.GetDlgItem(hDlg, controlID);
			com.ms.win32.User32.SendMessage(hwnd, 12, 0, text);
		}

		/// <summary>
		/// Returns the indices of the checked list-view items in ascending order, taking the count
		/// from LVM_GETITEMCOUNT (4100). An empty list gives a zero-length array.
		/// </summary>
		/// <summary>
		/// Whether the item of the dialog's check-box list view is checked: its state image (LVM_GETITEMSTATE, 4140,
		/// under LVIS_STATEIMAGEMASK, 0xF000) is the second, the checked box.
		/// </summary>
		public static bool getItemChecked(int hDlg, int listID, int index)
		{
			int hwnd = com.ms.win32.User32.GetDlgItem(hDlg, listID);
			// Example: a reply of 0x2000 gives (0x2000 & 0xF000) >> 12 = 2, so the item is
			// checked. A reply of 0x1000 gives 1, and an item with no state image gives 0; both
			// read as unchecked.
			int state = com.ms.win32.User32.SendMessage(hwnd, 4140, index, 0xF000);
			return ((state & 0xF000) >> 12) == 2;
		}

		public static int[] getSelectedItems(int hDlg, int listID)
		{
			int hwnd;
			int count;
			com.fenvovio.jgl.Array list;
			int i;
			int[] selectedItems;
			int j;
			Integer index;
			hwnd = com.ms.win32.User32.GetDlgItem(hDlg, listID);
			count = com.ms.win32.User32.SendMessage(hwnd, 4100, 0, 0);
			list = new com.fenvovio.jgl.Array();
			// Each index is tested through getItemChecked, which looks the list up again for every
			// item. Checked indices are collected as boxed Integers in ascending order.
			for (i = 0; i < count; i++)
			{
				if (getItemChecked(hDlg, listID, i))
				{
					list.@add(new Integer(i));
				}
			}

			// The boxed indices are copied into a plain int array sized exactly to the number
			// collected.
			selectedItems = new int[list.size()];
			for (j = 0; j < selectedItems.Length; j++)
			{
				index = (Integer)list.at(j);
				selectedItems[j] = index.intValue();
			}

			return selectedItems;
		}

		public static void setSpinnerRange(int hDlg, int spinnerID, int min, int max)
		{
			int hwnd;
			hwnd = com.ms.win32.User32.GetDlgItem(hDlg, spinnerID);
			com.ms.win32.User32.SendMessage(hwnd, 1135, min, max);
			com.ms.win32.User32.SendMessage(hwnd, 1127, 0, 1);
		}

		/// <summary>
		/// Returns 0 without allocating when printExtents is null, so the dialog then gets no
		/// DEVMODE. Otherwise it returns an unmanaged block that the caller must free.
		/// </summary>
		[JavaFlags(4)]
		public virtual int getDEVMODE(ExtentUV printExtents, bool collate)
		{
			int pDevMode;
			int len;
			int k;
			int fields;
			PaperSize ps;
			int orientation;
			pDevMode = 0;
			if (printExtents != null)
			{
				len = com.ms.dll.DllLib.sizeOf(Class.FromType(typeof(com.ms.win32.DEVMODE)));
				pDevMode = com.ms.dll.DllLib.allocHGlobal(len);
				// Every byte is cleared so that any member not written below reads as 0.
				for (k = 0; k < len; k++)
				{
					com.ms.dll.DllLib.write1(pDevMode, k, 0);
				}

				// The field mask grows below, adding paper flags that depend on whether a standard
				// size matched. It is written to dmFields last, after all the members it names.
				fields = c.DM_ORIENTATION | c.DM_COPIES | c.DM_COLLATE;
				com.ms.dll.DllLib.write4(pDevMode, com.ms.dll.DllLib.offsetOf(Class.FromType(typeof(com.ms.win32.DEVMODE)), "dmSize"), len);
				com.ms.dll.DllLib.write2(pDevMode, com.ms.dll.DllLib.offsetOf(Class.FromType(typeof(com.ms.win32.DEVMODE)), "dmCopies"), 1);
				com.ms.dll.DllLib.write2(pDevMode, com.ms.dll.DllLib.offsetOf(Class.FromType(typeof(com.ms.win32.DEVMODE)), "dmCollate"), (short)(!collate ? 0 : 1));
				// getClosestSize may return null, which selects the custom-size branch below.
				ps = PaperSize.getClosestSize(printExtents.getWidth(), printExtents.getHeight());
				// Landscape is the default, so a square extent stays landscape. Only a strictly
				// taller extent becomes portrait.
				orientation = c.DMORIENT_LANDSCAPE;
				if (printExtents.getHeight() > printExtents.getWidth())
				{
					orientation = c.DMORIENT_PORTRAIT;
				}

				com.ms.dll.DllLib.write2(pDevMode, com.ms.dll.DllLib.offsetOf(Class.FromType(typeof(com.ms.win32.DEVMODE)), "dmOrientation"), (short)orientation);
				if (ps == null)
				{
					fields |= c.DM_PAPERWIDTH | c.DM_PAPERLENGTH;
					// Custom size puts the shorter side in dmPaperWidth and the longer side in
					// dmPaperLength, each multiplied by 10 and converted to int, whatever the
					// orientation. Example: extents 300 by 200 give a width of 2000 and a length
					// of 3000.
					com.ms.dll.DllLib.write2(pDevMode, com.ms.dll.DllLib.offsetOf(Class.FromType(typeof(com.ms.win32.DEVMODE)), "dmPaperWidth"), (short)com.ms.vjsharp.util.Utilities.doubleToInt(System.Math.Min(printExtents.getWidth(), printExtents.getHeight()) * 10.0));
					com.ms.dll.DllLib.write2(pDevMode, com.ms.dll.DllLib.offsetOf(Class.FromType(typeof(com.ms.win32.DEVMODE)), "dmPaperLength"), (short)com.ms.vjsharp.util.Utilities.doubleToInt(System.Math.Max(printExtents.getWidth(), printExtents.getHeight()) * 10.0));
				}
				else
				{
					// A matched size is sent only as its Windows paper code, with no explicit
					// dimensions.
					fields |= c.DM_PAPERSIZE;
					com.ms.dll.DllLib.write2(pDevMode, com.ms.dll.DllLib.offsetOf(Class.FromType(typeof(com.ms.win32.DEVMODE)), "dmPaperSize"), (short)ps.getWindowsCode());
				}

				com.ms.dll.DllLib.write4(pDevMode, com.ms.dll.DllLib.offsetOf(Class.FromType(typeof(com.ms.win32.DEVMODE)), "dmFields"), fields);
			}

			return pDevMode;
		}

		public PrintDialogBase()
		{
		}

		/// <summary>
		/// ObjectImpl.clone runs first and its result is discarded. The attribute declares
		/// CloneNotSupportedException, and the object returned is the shallow copy from
		/// base.MemberwiseClone.
		/// </summary>
		[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone()
		{
			object retValue;
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			retValue = base.MemberwiseClone();
			return retValue;
		}

		/// <summary>
		/// The text comes from ObjectImpl.jloToString, not from Object.ToString.
		/// </summary>
		[JavaFlags(4227073)]
		public override string ToString()
		{
			string retValue;
			retValue = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			return retValue;
		}
	}
}
