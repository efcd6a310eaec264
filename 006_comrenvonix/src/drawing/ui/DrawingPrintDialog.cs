/*
 * Shows the drawing's print dialog and hands its choices back to the caller. The constructor loads
 * the scale-to-fit, black-and-white, print-screen and collate options from a
 * DrawingPrintOptionsMediator. showDialog holds the drawing context only while it runs the hooked
 * print dialog. When the dialog returns 1, showDialog writes the options back through a new
 * mediator and commits them. The nested SheetPrintHook fills the custom controls when the dialog
 * initializes. On OK it copies the check boxes and the checked sheet indices into the owner's
 * fields, which the caller then reads through the get methods.
 */
using System;
using com.renvonix.printing;
using com.renvonix.ui.directX;
using com.ms.win32;
using com.renvonix.drawing.client;
using com.ms.com;
using com.renvonix.drawing.app;
using com.renvonix.geometry;
using com.ms.dll;
using com.ms.vjsharp.cor;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.ms.wfc.util;
using com.fenvovio.jgl;
using com.renvonix.executive.locale;
namespace com.renvonix.drawing.ui {
	
	
	[JavaInterfaces("2;com/renvonix/printing/IPrintDialogCallback;com/renvonix/printing/IObjectWithSite;")]
	public class DrawingPrintDialog : IPrintDialogCallback, IObjectWithSite {
		/*
		* HOOK CUSTOMIZATION CONTROL IDENTIFIERS
		*/
		private const  int IDC_SCALETOFITCHECK = 2015;
		private const  int IDC_SHEETLIST = 2016;
		private const  int IDC_PRINTBLACKANDWHITECHECK = 2018;
		private const  int IDC_PRINTSCREEN = 2020;
		private const  int IDC_DRAWING_OPTIONS = 2021;
		private const  int IDC_ALLSHEETS = 1056;
		private const  int IDC_SHEETRANGE = 1072;
		private const  int IDC_COPIES = 1073;
		private const  int IDC_DETAILS = 1075;
		private const  int IDC_NUMBEROFCOPIES = 1092;
		private const  int IDC_NAME = 1093;
		private const  int IDC_TYPE = 1094;
		private const  int IDC_STATUS = 1095;
		private const  int IDC_COMMENT = 1096;
		private const  int IDC_LOCATION = 1097;
		private const  int IDC_PROPERTIES = 1025;
		private const  int IDC_PRINTTOFILECHECK = 1040;
		private const  int IDC_COLLATECHECK = 1041;
		private const  int IDC_CURRENTSHEET = 1057;
		private const  int IDC_SELECTEDSHEETS = 1058;
		private const  int IDC_COLLATEIMAGE = 1086;
		private const  int IDC_HELP = 1038;
		private const  int IDC_COLLATECHECKEX = 1040;
		private const  int IDC_CURRENTSHEETEX = 1058;
		private const  int IDC_SELECTEDSHEETSEX = 1059;
		private const  int IDC_COLLATEIMAGEEX = 1084;
		
		/*
		* LARGE HOOK CUSTOMIZATION CONTROL IDENTIFIERS
		*/
		private const  int IDC_COPIESSPINNER = 9999;
		private const  int LVS_EX_LABELTIP = 0x4000;
		/*
		* object variables
		*/
		private int printerDC;
		/// <summary>
		/// Zero-based indices, in the drawing's sheet order, of the sheets checked when OK was
		/// pressed; null until the hook has handled OK.
		/// </summary>
		private int[] printedSheets;
		// hook customization options
		private bool collate;
		/// <summary>
		/// The four options start from the mediator's stored values and are shown in the dialog's
		/// check boxes at initialization. They are overwritten from those boxes only when OK is
		/// pressed.
		/// </summary>
		private bool scaleToFit;
		private bool printBlackAndWhite;
		private bool printScreen;
		
		/// <summary>
		/// Set only while showDialog runs. showPrintDialog and showPrintDialogEx read it to count
		/// sheets, and the hook reads it to fill the sheet list, so it must be set before either
		/// dialog is shown.
		/// </summary>
		private com.renvonix.drawing.client.DrawingContext drawingContext;
		/// <summary>
		/// Handle of the open dialog, recorded by the hook when the dialog initializes.
		/// </summary>
		private int hDlg;
		private ImageList sheetImageList;
		/// <summary>
		/// Site services handed to SetSite; released and cleared when SetSite receives null.
		/// </summary>
		private IPrintDialogServices printDialogServices;
		// CTOR
		public DrawingPrintDialog() {
			// Each dialog starts from the options last committed through the mediator.
			DrawingPrintOptionsMediator mediator = new DrawingPrintOptionsMediator();
			scaleToFit = mediator.getScaleToFit();
			printBlackAndWhite = mediator.getPrintBlackAndWhite();
			printScreen = mediator.getPrintScreen();
			collate = mediator.getCollate();
		}
		// -----------------------
		// --IOBJECTWITHSITE METHODS
		// -----------------------
		public virtual void SetSite(Object pUnkSite) {
			// A null site ends the current one, so the held COM reference is released before the
			// field is cleared.
			if (pUnkSite == null) {
				System.Runtime.InteropServices.Marshal.ReleaseComObject(printDialogServices);
				printDialogServices = null;
			}
			else {
				printDialogServices = (IPrintDialogServices) pUnkSite;
			}
		}
		public virtual Object GetSite(System.Guid riid) {
			// Site lookup is not supported: every call throws a COMException carrying that
			// HRESULT.
			throw new System.Runtime.InteropServices.COMException("", unchecked((int) 0x80004001));
		}
		// -----------------------------
		// --IPRINTDIALOGCALLBACK METHODS
		// -----------------------------
		public virtual void InitDone() {
		}
		/// <summary>
		/// Like InitDone, selection changes need no handling here.
		/// </summary>
		public virtual void SelectionChange() {
		}
		// -----
		// ACCESSOR METHODS
		// -----
		public virtual int[] getPrintedSheets() {
			// Null until OK has been pressed in a hooked dialog.
			return printedSheets;
		}
		public virtual int getPrinterDC() {
			// Zero until a dialog returns 1; after that it keeps the value from the last dialog
			// that returned 1.
			return printerDC;
		}
		public virtual bool getScaleToFit() {
			return scaleToFit;
		}
		
		public virtual bool getCollate() {
			return collate;
		}
		
		public virtual bool getPrintBlackAndWhite() {
			return printBlackAndWhite;
		}
		
		public virtual bool getPrintScreen() {
			return printScreen;
		}
		
		public virtual int showDialog(Form parent, DrawingContext drawingContext) {
			this.drawingContext = drawingContext;
			// get the active sheet
			IDrawingSheet activeSheet = drawingContext.getActiveDrawingSheet();
			// Only the active sheet's extents are passed to the print dialog, whichever sheets are
			// checked.
			ExtentUV extents = activeSheet.getExtents(false);
			int result = 0;
			result = showPrintDialog(parent, extents);
			// Options are committed only when the dialog returns 1; any other result leaves the
			// mediator's stored values untouched.
			if (result == 1) {
				// store current print settings into the Mediator
				DrawingPrintOptionsMediator mediator =
					new DrawingPrintOptionsMediator();
				mediator.setCollate(getCollate());
				mediator.setScaleToFit(getScaleToFit());
				mediator.setPrintBlackAndWhite(getPrintBlackAndWhite());
				mediator.setPrintScreen(getPrintScreen());
				mediator.commit();
			}
			// release the drawing context
			this.drawingContext = null;
			return result;
		}
		
		[JavaFlags(0x4)] 
		public virtual void initializeSheetList(int hDlg, int controlID, DrawingContext drawingContext) {
			int hControl = com.ms.win32.User32.GetDlgItem(hDlg, controlID);
			if (hControl == 0) {
				new WFCWin32Exception(com.ms.wfc.win32.Windows.GetLastError()).printStackTrace();
			}
			// enable label tips and check boxes on the list view
			User32.SendMessage(hControl, 0x1036, LVS_EX_LABELTIP | 0x4, LVS_EX_LABELTIP | 0x4);
			// load the image list icons used in the drawing viewer
			ImageList imageList = LImageList.getLocalizedImageList("DRAWING_VIEWER_ICONS");
			// then set the list view to use those icons
			User32.SendMessage(hControl, 0x1003, 1, imageList.getHandle());
			// One LVITEM-sized buffer is allocated once, rewritten for every sheet and freed after
			// the loop.
			int itemsSize = DllLib.sizeOf(java.lang.Class.FromType(typeof(LVITEM)));
			// temporary item carrier
			int itemsData = DllLib.allocHGlobal(itemsSize);
			Sequence drawingSheets = drawingContext.getDrawing().getSheets();
			// element numbers the items in iteration order, so list row i is sheet i. The OK
			// handler relies on this when it turns checked rows into sheet indices.
			int element = 0;
			for (ForwardIterator iterator = drawingSheets.start(); !iterator.atEnd(); iterator.advance()) {
				IDrawingSheet drawingSheet = (IDrawingSheet) iterator.get();
				String sheetName = drawingSheet.getName();
				DllLib.write4(itemsData, DllLib.offsetOf(java.lang.Class.FromType(typeof(LVITEM)), "iItem"), element);
				DllLib.write4(itemsData, DllLib.offsetOf(java.lang.Class.FromType(typeof(LVITEM)), "iSubItem"), 0);
				DllLib.write4(itemsData, DllLib.offsetOf(java.lang.Class.FromType(typeof(LVITEM)), "mask"), 1);
				// Each name gets its own unmanaged copy, freed right after its item is sent, so no
				// copy outlives its send.
				int sheetNameText = DllLib.stringToHGlobalUni(sheetName);
				DllLib.write4(itemsData, DllLib.offsetOf(java.lang.Class.FromType(typeof(LVITEM)), "pszText"), sheetNameText);
				// The extra 1 counts the terminating null of the wide string.
				DllLib.write4(itemsData, DllLib.offsetOf(java.lang.Class.FromType(typeof(LVITEM)), "cchTextMax"), sheetName.Length + 1);
				User32.SendMessage(hControl, 0x104D, 0, itemsData);
				DllLib.freeHGlobal(sheetNameText);
				element++;
			}
			// free the item data memory
			DllLib.freeHGlobal(itemsData);
		}
		
		[JavaFlags(0x4)] 
		public virtual void initializeCollateImageEx(int hDlg, int controlID) {
			// process the default operation first
			initializeCollateImage(hDlg, controlID);
			// now load the custom image
			// Get the handle to the static control
			int hControl = com.ms.win32.User32.GetDlgItem(hDlg, controlID);
			// The localized icon replaces the picture in the static control that the default
			// operation has just resized.
			Icon icon = (Icon) LImage.getLocalizedImage("PRINT_COLLATE");
			User32.SendMessage(hControl, 0x170, icon.getHandle(), 0);
		}
		
		[JavaFlags(0x4)] 
		public virtual void initializeCollateImage(int hDlg, int controlID) {
			// Resize the image control correctly
			int flags = 0x16; // SWP_NOMOVE | SWP_NOZORDER | SWP_NOACTIVATE
			int hControl = com.ms.win32.User32.GetDlgItem(hDlg, controlID);
			// Only the size changes, to 101 by 59, because the flags keep the position, Z order
			// and activation.
			if (!com.ms.win32.User32.SetWindowPos(hControl, 0, 0, 0, 101, 59, flags)) {
				new WFCWin32Exception(com.ms.wfc.win32.Windows.GetLastError()).printStackTrace();
			}
		}
		
		[JavaFlags(0x4)] 
		public virtual int showPrintDialogEx(Form parent, ExtentUV extents) {
			int result;
			PrintDialogEx dlg = new PrintDialogEx();
			int sheetCount = drawingContext.getDrawing().getSheets().size();
			result = dlg.showDialog(parent, "DRAWINGPRINTDLGEXLARGE", true, extents, sheetCount, collate, this);
			// The printer DC is kept only for a result of 1.
			if (result == 1) {
				printerDC = dlg.getPrinterDC();
			}
			return result;
		}
		[JavaFlags(0x4)] 
		public virtual int showPrintDialog(Form parent, ExtentUV extents) {
			// The sheet count sizes the hook's selection array and bounds its loop over list rows,
			// so it must match the rows that initializeSheetList inserts.
			int sheetCount = drawingContext.getDrawing().getSheets().size();
			PrintDialog dlg = new PrintDialog();
			PrintHookProc hook = new SheetPrintHook(this, dlg, sheetCount);
			// The remembered collate option is also passed to the dialog, besides being checked by
			// the hook.
			int result = dlg.showDialog(parent, "DRAWINGPRINT", extents, sheetCount, collate, hook, null);
			if (result == 1) {
				printerDC = dlg.getPrinterDC();
			}
			return result;
		}
		
		[JavaFlags(0x4)] 
		public virtual void initializeSpinner(int hDlg, int spinnerID) {
			// set the range and position of the copies spinner
			int hSpinner = com.ms.win32.User32.GetDlgItem(hDlg, spinnerID);
			// The number of copies can range from 1 to 32767.
			com.ms.win32.User32.SendMessage(hSpinner, 0x46f, 1, 32767);
			// The spinner starts at one copy.
			com.ms.win32.User32.SendMessage(hSpinner, 0x467, 0, 1);
		}
		
		/// <summary>
		/// Reads and writes the owner's private fields directly, which the nesting allows.
		/// </summary>
		public class SheetPrintHook: PrintHookProc {
			private DrawingPrintDialog owner;
			[JavaFlags(0x10)] public readonly PrintDialog printDialog;
			[JavaFlags(0x10)] public readonly int sheetCount;
			public SheetPrintHook(DrawingPrintDialog owner,
				PrintDialog printDialog, int sheetCount) {
				this.owner = owner;
				this.printDialog = printDialog;
				this.sheetCount = sheetCount;
			}
			/// <summary>
			/// On WM_INITDIALOG the drawing's controls are filled from the remembered options; on
			/// OK the options and the checked sheets are kept. The dialog's own processing goes on.
			/// </summary>
			public override int callback(int hDlg, int uiMsg, int wParam, int lParam) {
				// The dialog handle is recorded first. Then the sheet list is filled, which needs
				// owner.drawingContext to be set. The collate image is resized and the spinner set
				// before the check boxes mirror the remembered options.
				if (uiMsg == 0x110) {
					owner.hDlg = hDlg;
					owner.initializeSheetList(hDlg, IDC_SHEETLIST, owner.drawingContext);
					owner.initializeCollateImage(hDlg, IDC_COLLATEIMAGE);
					owner.initializeSpinner(hDlg, IDC_COPIESSPINNER);
					User32.CheckDlgButton(hDlg, IDC_SCALETOFITCHECK, owner.scaleToFit ? 1 : 0);
					User32.CheckDlgButton(hDlg, IDC_PRINTBLACKANDWHITECHECK, owner.printBlackAndWhite ? 1 : 0);
					User32.CheckDlgButton(hDlg, IDC_PRINTSCREEN, owner.printScreen ? 1 : 0);
					User32.CheckDlgButton(hDlg, IDC_COLLATECHECK, owner.collate ? 1 : 0);
				}
				else if (uiMsg == 0x111 && (wParam & 0xffff) == 1) {
					// The low word of wParam selects the OK button. The options are read from
					// their boxes before the sheet list is scanned.
					owner.scaleToFit = User32.IsDlgButtonChecked(hDlg, IDC_SCALETOFITCHECK) != 0;
					owner.printBlackAndWhite = User32.IsDlgButtonChecked(hDlg, IDC_PRINTBLACKANDWHITECHECK) != 0;
					owner.printScreen = User32.IsDlgButtonChecked(hDlg, IDC_PRINTSCREEN) != 0;
					owner.collate = User32.IsDlgButtonChecked(hDlg, IDC_COLLATECHECK) != 0;
					// A sheet is printed when its list item's state image is the checked box (2).
					int hList = User32.GetDlgItem(hDlg, IDC_SHEETLIST);
					// Checked indices are packed from the front of a sheetCount-sized array, then
					// copied into an exactly sized one. For example, with four sheets and rows 0
					// and 2 checked, sheets is {0, 2, 0, 0}, count is 2 and printedSheets becomes
					// {0, 2}.
					int[] sheets = new int[sheetCount];
					int count = 0;
					for (int i = 0; i < sheetCount; i++) {
						// The 0xF000 mask asks for the state-image bits, and shifting right by 12
						// leaves the state-image index.
						if (((User32.SendMessage(hList, 0x102C, i, 0xF000) >> 12) & 0xF) == 2) {
							sheets[count++] = i;
						}
					}
					// With no rows checked the result is an empty array, not null.
					owner.printedSheets = new int[count];
					System.Array.Copy(sheets, owner.printedSheets, count);
				}
				return 0;
			}
		}
	}
}
