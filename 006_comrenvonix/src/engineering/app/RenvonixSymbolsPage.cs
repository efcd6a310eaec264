/*
 * Builds a grid of 32 buttons whose captions are single characters drawn in the Renvonix Symbols
 * font, and inserts a clicked button's character into a FlatRichEdit receiver. A click first
 * prepares the receiver's selection: on the first click after setClearSelectionFirst the given
 * range is deleted, otherwise the selection is collapsed to its end. The character is then
 * inserted with the selection font switched to the symbol font at the current size, unless that
 * font is already in use.
 */
using System;
using com.ms.wfc.ui;
using com.renvonix.utils;
using com.renvonix.executive.locale;

namespace com.renvonix.engineering.app
{
	/// <summary>
	/// The insert symbols page.
	/// </summary>
	public class RenvonixSymbolsPage: com.renvonix.ui.StandardPage
	{
		private com.renvonix.ui.FlatGroupBox groupBox = new com.renvonix.ui.FlatGroupBox();
		private const int NUMBER_OF_SYMBOLS = 32;
		private const int NO_OF_SYMBOLS_IN_FIRST_SET = 2; // ^ and _ are not along with the others
		private const char ASCIICIRCUM = '^';
		private const char DEGREE = '_';
		private const char PLUSMINUS = '`';
		private const char PERIOD = '.';
		private const char QUOTEDBLBASE = '„';
		private const char QUOTESINGLBASE = '‚';
		private char[] specialChar = new char[] { '^', '_', '`', '‚', '„', '.' };
		private Font symbolButtonFont = new Font("Renvonix Symbols", com.renvonix.ui.StandardPage.TEXTNOTE_DISPLAY_FONTSIZE, 8, 400, false, false, false, 1, 0);
        private Font symbolButtonFontBold = new Font("Renvonix Symbols", com.renvonix.ui.StandardPage.TEXTNOTE_DISPLAY_FONTSIZE * 2f, 8, 900, false, false, false, 1, 0);
        private Font symbolFont = new Font("Renvonix Symbols", com.renvonix.ui.StandardPage.TEXTNOTE_DISPLAY_FONTSIZE, 8, 400, false, false, false, 1, 0);
		/// <summary>
		/// With hasSelectionCleared, makes preProcessSelection delete selStart..selEnd only on the
		/// first click after each setClearSelectionFirst call.
		/// </summary>
		private bool clearSelectionFirst = false;
		private int selStart = 0;
		private int selEnd = 0;
		private bool hasSelectionCleared = false;
		private com.renvonix.ui.FlatRichEdit symbolReceiver;

		/// <summary>
		/// Initializes a new instance of RenvonixSymbolsPage().
		/// </summary>
		public RenvonixSymbolsPage(com.renvonix.ui.FlatRichEdit symbolReceiver)
		{
			//{{REGION Localization.Designer.Generated.Constructor}}
            setLocalizationMode(2);
			//}}Localization converter, removed extra code

			this.symbolReceiver = symbolReceiver;
			// The receiver must not be null here, since setControlID is called on it at once.
			symbolReceiver.setControlID("symbolReceiver");

			initForm();
			setLayout(0);

			setHelpID("Insert_Symbols");
		}

        public virtual void setClearSelectionFirst(bool clearSelectionFirst, int selStart, int selEnd) {
			this.clearSelectionFirst = clearSelectionFirst;
			this.selStart = selStart;
			this.selEnd = selEnd;
			hasSelectionCleared = false;
        }

        public virtual void setSymbolReceiver(com.renvonix.ui.FlatRichEdit symbolReceiver) {
			this.symbolReceiver = symbolReceiver;
			symbolReceiver.setControlID("symbolReceiver");
        }

		private void insertStringInSymbolReceiver(String insertString) {
			if (symbolReceiver != null) {
				selFont = symbolReceiver.getSelFont();
				if (selFont != null) {
					// Keeps the symbol face but takes the size and units of the text at the caret;
					// the field keeps this size between clicks.
					symbolFont = new Font(symbolFont, selFont.getSize(), selFont.getUnits());
					// Compared case-insensitively; if getSelFont returned null, the font is left
					// as is.
					if (selFont.getName() == null || ! String.Equals(selFont.getName(), symbolButtonFont.getName(), StringComparison.OrdinalIgnoreCase)) {
						symbolReceiver.setSelFont(symbolFont);
					}
				}
				symbolReceiver.setSelText(insertString);
				symbolReceiver.focus();
			}
		}

		private void onSymbolButtonClicked(Object source, com.ms.wfc.core.Event e)
		{
		    // Get caption on symbol button
		    com.renvonix.ui.FlatButton symbolButton = (com.renvonix.ui.FlatButton)source;
			// Runs before the insert so the symbol lands in the prepared selection.
			preProcessSelection();
			insertStringInSymbolReceiver(symbolButton.getText());
		}

		private void preProcessSelection() {
			if (symbolReceiver != null) {
				if (clearSelectionFirst && ! hasSelectionCleared) {
				
					// An invalid range, such as selStart of -1 or selEnd below selStart, skips
					// select and the current selection is deleted instead.
					if (selStart >= 0 && selEnd >= selStart) {
						symbolReceiver.select(selStart, selEnd);
					}
                    symbolReceiver.setSelectedText("");
					symbolReceiver.setSelProtected(false);
					symbolReceiver.setForeColor(Color.BLACK);
					hasSelectionCleared = true;
				} else {
					if (symbolReceiver.getSelectionEnd() >= 0) {
						// Collapses the selection to its end so setSelText adds the symbol after
						// any selected text rather than overwriting it.
						symbolReceiver.setSelectionStart(symbolReceiver.getSelectionEnd());
					}
				}
			}
		}

		//{{REGION Localization.Fields}} (diables JBuilder's localization code formatting)
		#region Fields

		//==========================================================================
		// Renvonix Design Xpress .NET code generator--generated code follows.
		//==========================================================================
		//
		// Font
		//
		private Font selFont;

		#endregion
		//}}Localization converter, removed extra code

		//{{REGION Localization.ResourceManagement}} (diables JBuilder's localization code formatting)
		#region Resource Management

		//==========================================================================
		// Renvonix Design Xpress .NET code generator--generated code follows.
		//==========================================================================
		private void initForm()
		{
			//	---------------------
			//	Localize the Controls
			//	---------------------
			//
			// Localize the ResourceControl
			//
			setSize(new com.ms.wfc.ui.Point(336, 213));
			setText(LString.getLocalizedString("Insert_Symbols"));
			//
			// Localize Child Controls
			//

			int newX = -35;
			int newY = 24;

			int btnWidth = 45;
			int btnHeight = 25;
			int gap = 4;

			int startOfASAC = 65;
			int startOfASALowerCase = 97;
			int symbolASCII;
			bool boldFont = false;

			int endOfASALowerCase = 123;
            
			//
			// GroupBox
			//
			groupBox.setControlID("groupBox");
			groupBox.setText(LString.getLocalizedString("RENVONIX_DESIGN_SYMBOLS"));
			groupBox.setLocation(8, 2);
			groupBox.setSize(323, 203);
			groupBox.setVisible(true);
			for (int symbolCount = 0; symbolCount < NUMBER_OF_SYMBOLS; symbolCount++) {
				newX = newX + gap + btnWidth;
				// The first step from -35 lands at x = 14, then 63, 112, 161, 210 and 259; the
				// next, 308, wraps to a new row 29 pixels lower, so 32 buttons fill five rows of
				// six and two on a sixth row at y = 169.
				if (newX > 290) { // limiting no. of btns in a row
					newX = 14;
					newY = newY + btnHeight + gap;
				}
			
				// Counts 0 and 1 give 'A' and 'B'; 2 to 28 are shifted by 30 to 'a' through 'z'
				// and then '{' (123); from 29 the shifted code passes 123 and its excess picks
				// from specialChar, so 29, 30 and 31 give '^', '_' and '`'.
				symbolASCII = (startOfASAC + symbolCount);
				if (
					(symbolASCII > startOfASAC + NO_OF_SYMBOLS_IN_FIRST_SET - 1) &&
					(symbolASCII <= endOfASALowerCase)
				   ) {
					symbolASCII = startOfASAC + (symbolCount + (startOfASALowerCase - startOfASAC - NO_OF_SYMBOLS_IN_FIRST_SET));
				}

				if (symbolASCII > endOfASALowerCase)
				{
					// Only count 30 ('_', specialChar[1]) gets the bold, double-size font; the
					// flag is recalculated for each later special button, so count 31 is normal
					// again. A NUMBER_OF_SYMBOLS above 35 would index past the end of specialChar.
					boldFont = ((startOfASAC + (symbolCount + (startOfASALowerCase - startOfASAC - NO_OF_SYMBOLS_IN_FIRST_SET)) - (endOfASALowerCase + 1)) == 1);
					symbolASCII = specialChar[((startOfASAC + (symbolCount + (startOfASALowerCase - startOfASAC - NO_OF_SYMBOLS_IN_FIRST_SET))) - (endOfASALowerCase + 1))];
				}

				com.renvonix.ui.FlatButton btn = new com.renvonix.ui.FlatButton();
				btn.setFont(boldFont ? symbolButtonFontBold : symbolButtonFont);
				btn.setLocation(new com.ms.wfc.ui.Point(newX, newY));
				btn.setSize(new com.ms.wfc.ui.Point(btnWidth, btnHeight));
				btn.setTabStop(false);
				// The caption is the inserted text, since onSymbolButtonClicked passes getText()
				// straight to the receiver.
				btn.setText(((char)symbolASCII).ToString());
				btn.addOnClick(new com.ms.wfc.core.EventHandler(this, "onSymbolButtonClicked"));
				groupBox.add(btn);
			}

			setNewControls(new com.ms.wfc.ui.Control[] {groupBox});
		}
		#endregion
		//}}Localization converter, removed extra code
	}
}
