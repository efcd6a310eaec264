/*
 * Offers two print commands for the BOM editor: one prints directly to a printer the user picks,
 * and the other opens a modal preview dialog. The preview pane reads the default printer's
 * printable size once its control is created and converts it to a page size in its own units. It
 * then fits that page to the pane on every resize, and the mouse wheel zooms from that fit.
 * Painting draws a white page outline and hands the editor's table to PrintCommand.print with the
 * current origin and scale, then restores the caller's pen, brush and font.
 */
namespace com.renvonix.BOM.app
{
using System;


using com.renvonix.ui;
using com.renvonix.BOM;
using com.renvonix.executive.locale;
using com.renvonix.utils;
using com.ms.win32;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.fenvovio.jgl;
public partial class BOMCommandFactory
{
	[com.ms.vjsharp.cor.InnerAttribute, com.ms.vjsharp.cor.JavaFlags(32)]
	public partial class PrintBOMCommand : BOMCommandFactory.PrintCommand
	{
		public override void  execute()
{
			com.ms.win32.PRINTDLG printDlg = new com.ms.win32.PRINTDLG();
			printDlg.hwndOwner = this._enclosing.getHandle();
			// PD_RETURNDC makes the dialog return a device context for the chosen printer in hDC;
			// the page-range and selection options are hidden, so the user can choose neither.
			printDlg.Flags = com.ms.win32.Comdlg32.PD_RETURNDC | com.ms.win32.Comdlg32.PD_COLLATE | com.ms.win32.Comdlg32.PD_NOPAGENUMS | com.ms.win32.Comdlg32.PD_NOSELECTION;
			
			// PrintDlg returns false when the user cancels, and then nothing is printed.
			if (com.ms.win32.Comdlg32.PrintDlg(printDlg))
{
				BOMCommandFactory.printBOM(_enclosing, printDlg.hDC, printDlg.nCopies, 1,1, null);
			}
			
		}
		public PrintBOMCommand(BOMEditor _enclosing)
		{
			this._enclosing = _enclosing;
		}
	}
	[com.ms.vjsharp.cor.InnerAttribute, com.ms.vjsharp.cor.JavaFlags(32)]
	public partial class PrintPreviewCommand : BOMCommandFactory.PrintCommand
	{
		public override void  execute()
{
			// The pane keeps this command so it can reach the editor's window handle and table.
			Control newwer = new PrintPreviewCommand.PrintPreviewPane(this);
			newwer.setBackColor(StyleSheet.getSingleton().getDialogBackgroundColor());
			newwer.setDock(com.ms.wfc.ui.DockStyle.FILL);
			Form newDialog = new PlacedDialog();
			newDialog.setText(com.renvonix.executive.locale.LString.getLocalizedString("Print_Preview"));
			newDialog.setShowInTaskbar(false);
			_enclosing.addOwnedForm(newDialog);
			newDialog.setNewControls(new Control[] { newwer });
			
			// showDialog is modal, so execute returns only once the preview is closed.
			newDialog.showDialog();
		}
		public override bool isRequired()
{
			return false;
		}
		public PrintPreviewCommand(BOMEditor _enclosing)
		{
			this._enclosing = _enclosing;
		}
		[com.ms.vjsharp.cor.InnerAttribute, com.ms.vjsharp.cor.JavaFlags(32)]
		public partial class PrintPreviewPane : TraceableUserControl
		{
			[com.ms.vjsharp.cor.JavaFlags(4)]
			public override void  onCreateControl()
{
				com.ms.win32.PRINTDLG printDlg = new com.ms.win32.PRINTDLG();
				printDlg.hwndOwner = this._enclosing._enclosing.getHandle();
				// PD_RETURNDEFAULT fetches the default printer without showing the dialog, so the
				// preview uses that printer's size rather than one the user picks.
				printDlg.Flags = com.ms.win32.Comdlg32.PD_RETURNDEFAULT | com.ms.win32.Comdlg32.PD_RETURNDC | com.ms.win32.Comdlg32.PD_COLLATE | com.ms.win32.Comdlg32.PD_NOPAGENUMS | com.ms.win32.Comdlg32.PD_NOSELECTION;
				
				if (com.ms.win32.Comdlg32.PrintDlg(printDlg))
{
					java.lang.System.@out.println(printDlg.hDevMode);
				}
                // HORZSIZE and VERTSIZE give the printable area in millimetres.
                int PhysicalWidth =com.ms.wfc.win32.Windows.GetDeviceCaps(printDlg.hDC,com.ms.win32.Gdi32.HORZSIZE);
                int PhysicalHeight = com.ms.wfc.win32.Windows.GetDeviceCaps(printDlg.hDC, com.ms.win32.Gdi32.VERTSIZE);
				
				base.onCreateControl();
				Graphics graphics = createGraphics();
				// Millimetres divided by 25.4 give inches, which are scaled by the graphics'
				// logical size for 1; a 200 mm width with a factor of 96 gives 200 × 96 / 25.4 ≈
				// 755.
				pageWidth = (int)(graphics.getLogicalSizeX(1) * PhysicalWidth / 25.4);
				pageHeight = (int)(graphics.getLogicalSizeX(1) * PhysicalHeight / 25.4);
				// Recomputes the fit scale now that the real page size has replaced the 1×1
				// starting size.
				onResize(Event.EMPTY);
			}
			[com.ms.vjsharp.cor.JavaFlags(4)]
			public override void  onPaint(PaintEvent event_2)
{
				Point point = getSize();
				com.ms.wfc.ui.Pen pen = event_2.graphics.getPen();
				com.ms.wfc.ui.Brush brush = event_2.graphics.getBrush();
				com.ms.wfc.ui.Font font = event_2.graphics.getFont();
				event_2.graphics.setBrush(new Brush(Color.WHITE));
				// Centres the scaled page horizontally at the top: a pane 500 wide and a page 800
				// wide at scale 0.5 give x = (500 − 400) / 2 = 50.
				Point point2 = new Point((int)((point.x - pageWidth * scale) / 2), 0);
				event_2.graphics.drawRect(point2.x, point2.y, (int)(pageWidth * scale), (int)(pageHeight * scale));
				event_2.graphics.setOpaque(false);
				BOMCommandFactory.PrintCommand.print(event_2.graphics, this._enclosing._enclosing.getTable(), false, point2, scale, pageHeight, pageWidth, 1d);
				// Restores the caller's font, brush and pen in case print changed them.
				event_2.graphics.setFont(font);
				event_2.graphics.setBrush(brush);
				event_2.graphics.setPen(pen);
			}
			[com.ms.vjsharp.cor.JavaFlags(4)]
			public override void  onMouseWheel(MouseEvent event_3)
{
				// A standard wheel notch of 120 changes the scale by 0.12, and the result is
				// clamped to 0.001–100; the next resize replaces this zoom with the fit scale.
				scale += event_3.delta / 1000d;
				if (scale < 0.001)
					scale = 0.001;
				if (scale > 100)
					scale = 100;
				invalidate();
				base.onMouseWheel(event_3);
			}
			[com.ms.vjsharp.cor.JavaFlags(4)]
			public override void  onResize(Event event_4)
{
				base.onResize(event_4);
				Point point = getSize();
				double xScale = (double)point.x / pageWidth;
				double yScale = (double)point.y / pageHeight;
				// The smaller ratio makes the whole page fit: a 400×600 pane and an 800×1000 page
				// give 0.5 and 0.6, so the scale is 0.5.
				scale = System.Math.Min(xScale, yScale);
				invalidate(new Rectangle(0, 0, getWidth(), getHeight()));
			}
			private PrintPreviewCommand _enclosing;

			/// <summary>The page size in the pane's units, and the scale that fits the page in the pane.</summary>
			private int pageWidth;

			private int pageHeight;

			/// <summary>
			/// Set to the fit value by onResize, changed by onMouseWheel, and read by onPaint.
			/// </summary>
			private double scale;

			public PrintPreviewPane(PrintPreviewCommand _enclosing)
{
				this._enclosing = _enclosing;
				// Starting at 1 keeps the ratios in onResize finite if it runs before
				// onCreateControl sets the real size.
				pageWidth = 1;
				pageHeight = 1;
				scale = 1;
			}
		}
	}
}
}
