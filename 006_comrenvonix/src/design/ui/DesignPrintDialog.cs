/*
 * Shows a print dialog whose hook keeps a white-background checkbox in step with a stored print
 * option. The constructor loads that option through DesignPrintOptionsMediator. While the dialog
 * is open, the hook writes the option into the checkbox and reads it back on OK. When the dialog
 * returns 1, showPrintDialog keeps the printer device context and showDialog saves the choice
 * through a new mediator. Until a dialog has been accepted, getPrinterDC returns the field's
 * default of zero.
 */
using com.renvonix.design.app;
using com.renvonix.geometry;
using com.renvonix.printing;
using com.renvonix.utils;
using com.ms.vjsharp.lang;
using com.ms.wfc.ui;
using PrintDialog = com.renvonix.printing.PrintDialog;
namespace com.renvonix.design.ui
{
    public class DesignPrintDialog
    {
        /// <summary>
        /// Hook handed to the print dialog. It reads and writes the owner's printWhiteBackground
        /// field directly, so the choice stays on the owner after the dialog closes.
        /// </summary>
        public class DesignPrintHookProc : PrintHookProc
        {
            private DesignPrintDialog owner;
            public readonly PrintDialog printDialog;
            public DesignPrintHookProc(DesignPrintDialog designPrintDialog, PrintDialog printDialog0)
            {
                owner = designPrintDialog;
                if (designPrintDialog == null)
                {
                    ObjectImpl.getClass(designPrintDialog);
                }
                printDialog = printDialog0;
            }

            /// <summary>
            /// On WM_INITDIALOG the white background box shows the kept choice; on OK the box is
            /// read back. The dialog's own processing goes on.
            /// </summary>
            public override int callback(int hDlg, int uiMsg, int wParam, int lParam)
            {
                if (uiMsg == 0x110)
                {
                    com.ms.win32.User32.CheckDlgButton(hDlg, IDC_USE_WHITE_BG_CHECK, owner.printWhiteBackground ? 1 : 0);
                }
                else if (uiMsg == 0x111 && (wParam & 0xffff) == 1)
                {
                    owner.printWhiteBackground = com.ms.win32.User32.IsDlgButtonChecked(hDlg, IDC_USE_WHITE_BG_CHECK) != 0;
                }
                return 0;
            }
        }
        private const int IDC_USE_WHITE_BG_CHECK = 2019;
        private const int IDC_DESIGN_OPTIONS = 1072;
        private const int IDC_COPIES = 1073;
        private const int IDC_DETAILS = 1075;
        private const int IDC_NUMBEROFCOPIES = 1092;
        private const int IDC_NAME = 1093;
        private const int IDC_TYPE = 1094;
        private const int IDC_STATUS = 1095;
        private const int IDC_COMMENT = 1096;
        private const int IDC_LOCATION = 1097;
        private const int IDC_PROPERTIES = 1025;
        private const int IDC_PRINTTOFILECHECK = 1040;
        private int printerDC;
        /// <summary>
        /// Set from the stored option by the constructor and changed only by the hook when OK is
        /// pressed.
        /// </summary>
        private bool printWhiteBackground;

        public DesignPrintDialog()
        {
            DesignPrintOptionsMediator designPrintOptionsMediator = new DesignPrintOptionsMediator();
            printWhiteBackground = designPrintOptionsMediator.getPrintWhiteBackground();
        }

        public virtual int getPrinterDC()
        {
            return printerDC;
        }

        public virtual bool getPrintWhiteBackground()
        {
            return printWhiteBackground;
        }

        public virtual int showDialog(Form parent)
        {
            ExtentUV extentUV = null;
            int dialogResult = showPrintDialog(parent, extentUV);
            DesignPrintOptionsMediator designPrintOptionsMediator;
            // A result of 1 means the dialog was accepted. Only then is the choice saved, so a
            // cancel leaves the stored option as it was.
            if (dialogResult == 1)
            {
                designPrintOptionsMediator = new DesignPrintOptionsMediator();
                designPrintOptionsMediator.setPrintWhiteBackground(printWhiteBackground);
                designPrintOptionsMediator.commit();
            }
            return dialogResult;
        }

        public virtual int showPrintDialog(Form parent, ExtentUV extents)
        {
            PrintDialog printDialog = new PrintDialog();
            PrintHookProc printHookProc = new DesignPrintDialog.DesignPrintHookProc(this, printDialog);
            // The hook is passed in here, so printWhiteBackground can change during this call.
            int dialogResult = printDialog.showDialog(parent, "DESIGNPRINT", extents, 1, false, printHookProc, null);
            if (dialogResult == 1)
            {
                printerDC = printDialog.getPrinterDC();
            }
            return dialogResult;
        }
    }
}
