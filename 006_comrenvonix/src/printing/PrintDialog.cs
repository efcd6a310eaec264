/*
 * Shows the Win32 common print dialog for a drawing and keeps the printer device context the user
 * picked. showDialog fills a PRINTDLG from the DEVMODE that getDEVMODE returns, a page range, an
 * optional template and optional hook delegates, then calls PrintDlg and stores pd.hDC in
 * printerDC on success. initializeCollateImage resizes one control of a dialog, given the dialog
 * handle and the control ID.
 */
using System;
using com.renvonix.executive.locale;
using com.ms.dll;
using com.ms.win32;
using com.ms.wfc.core;
using com.ms.wfc.data;
using com.ms.wfc.ui;

namespace com.renvonix.printing {

  public class PrintDialog : PrintDialogBase {

    public const int IDC_COLLATECHECK = 1041;
    public const int IDC_HELP = 1038;
    public const int IDC_COLLATEIMAGE = 1086;

    private const int PD_ALLPAGES = 0x00000000;
    private const int PD_SELECTION = 0x00000001;
    private const int PD_COLLATE = 0x00000010;
    private const int PD_RETURNDC = 0x00000100;
    private const int PD_SHOWHELP = 0x00000800;
    private const int PD_ENABLEPRINTHOOK = 0x00001000;
    private const int PD_ENABLESETUPHOOK = 0x00002000;
    private const int PD_ENABLEPRINTTEMPLATEHANDLE = 0x00010000;
    private const int PD_USEDEVMODECOPIES = 0x00040000;

    private const int SWP_NOMOVE = 0x0002;
    private const int SWP_NOZORDER = 0x0004;
    private const int SWP_NOACTIVATE = 0x0010;

    public virtual int showDialog(Form parent, String templateName, com.renvonix.geometry.ExtentUV drawingSize, int pageCount, bool collate, PrintHookProc printHook, PrintSetupHookProc printSetupHook) {
      int lpInitData = 0;
      int pPrintHook = 0;
      int pSetupHook = 0;
      try {
        int result = DialogResult.CANCEL;
        
        int pDevMode = getDEVMODE(drawingSize, collate);

        PRINTDLG pd = new PRINTDLG();
        pd.lStructSize = DllLib.sizeOf(java.lang.Class.FromType(typeof(PRINTDLG)));
        pd.hwndOwner = parent.getHandle();
        pd.hDevMode = pDevMode;
        // PD_RETURNDC makes PrintDlg return a printer device context in hDC, which the success
        // branch keeps.
        pd.Flags |= 
            PD_COLLATE |
            PD_RETURNDC |
            PD_SHOWHELP |
            PD_USEDEVMODECOPIES;
        // A count of 0 gives a 0 to 0 page range, 1 page preselects the selection option, and more
        // than 1 selects all pages. nMaxPage is cast to short, so counts above 32767 wrap.
        if (pageCount == 0) {
          pd.nMinPage = 0;
        } else {
          pd.nMinPage = 1;
          if (pageCount == 1) {
            pd.Flags |= PD_SELECTION;
          } else if (pageCount > 1) {
            pd.Flags |= PD_ALLPAGES;
          }
        }
        pd.nMaxPage = (short) pageCount;
        
        if (templateName != null) {
          int hInst = GetTemplate(templateName);
          pd.hPrintTemplate = hInst;
          pd.Flags |= PD_ENABLEPRINTTEMPLATEHANDLE;
        }
        
        // Root.alloc keeps the delegate reachable while native code holds its address; the finally
        // block frees it after PrintDlg returns.
        if (printHook != null) {
          pPrintHook = Root.alloc(printHook);
          pd.lpfnPrintHook = DllLib.addrOf(pPrintHook);
          pd.Flags |= PD_ENABLEPRINTHOOK;
        }
        
        if (printSetupHook != null) {
          pSetupHook = Root.alloc(printSetupHook);
          pd.lpfnSetupHook = DllLib.addrOf(pSetupHook);
          pd.Flags |= PD_ENABLESETUPHOOK;
        }
        
        bool rtn = Comdlg32.PrintDlg(pd);

        // On cancel or error the result stays CANCEL and printerDC is left unchanged.
        if (rtn) {
          printerDC = pd.hDC;

          result = DialogResult.OK;
        } else {
          int error = Comdlg32.CommDlgExtendedError(); 
        }
        return result;
      } finally {
        DllLib.freeHGlobal(lpInitData);
        
        if (pPrintHook != 0) {
          Root.free(pPrintHook);
        }
        
        if (pSetupHook != 0) {
          Root.free(pSetupHook);
        }
      }
    }
    
    public virtual void initializeCollateImage(int hDlg, int controlID) {
      int flags = (SWP_NOZORDER | SWP_NOMOVE | SWP_NOACTIVATE);

      int hCollateCheck = User32.GetDlgItem(hDlg, controlID);

      // Resizes the control to 101 by 59 without moving it; a failure is only printed, not thrown.
      if (!User32.SetWindowPos(hCollateCheck, 0, 0, 0, 101, 59, flags)) {
        new com.ms.wfc.core.WFCWin32Exception(com.ms.wfc.win32.Windows.GetLastError()).printStackTrace();
      }
    }
  } // end of class PrintDialog
} // end of namespace com.renvonix.printing
