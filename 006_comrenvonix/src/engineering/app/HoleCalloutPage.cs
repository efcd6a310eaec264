/*
 * Lets the user edit a hole callout note in a rich edit control. Hole-info tokens appear as red,
 * protected text followed by a hidden \v number that names the token offset, while free text stays
 * black. Key, mouse and combo-box handlers inspect a scratch copy of the editor to find protected
 * runs and hidden numbers, then widen selections and deletions so a token is never split from its
 * number. Key handling spans three events: KeyDown snapshots the RTF and adjusted selection,
 * KeyPress may restore that snapshot or queue a typed char, and KeyUp applies deletes, clipboard
 * actions and the queued char. On OK, parseHoleNote turns the editor contents back into a sequence
 * of token offsets and custom-string indices, which is handed to the mediator and committed; any
 * other result cancels the mediator.
 */
using System;

using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.ui;

using com.renvonix.ui;
using com.fenvovio.jgl;
using com.renvonix.utils;
using com.renvonix.engineering.client;
using com.renvonix.executive.locale;

using Math = java.lang.Math;
using Integer = java.lang.Integer;
using Character = java.lang.Character;
using StringTokenizer = java.util.StringTokenizer;

namespace com.renvonix.engineering.app
{
	/**
	 * Dialog page for editing the text of a hole callout annotation.
	 */
	public class HoleCalloutPage : com.renvonix.engineering.app.SymbolInsertionPage
	{
		/// <summary>
		/// Windows SystemParametersInfo action codes for reading and setting the system beep;
		/// onCreateHandle switches the beep off and dispose passes isBeeperOnBefore back with
		/// SPI_SETBEEP.
		/// </summary>
		private const int SPI_GETBEEP = 1;

		private const int SPI_SETBEEP = 2;

		/// <summary>
		/// Every control and collection is created before initForm lays them out and before
		/// initMediator, which needs leaderBox to exist. The symbol receiver can only be set once
		/// holeCalloutRichEdit exists.
		/// </summary>
		public HoleCalloutPage(EngineeringBrowser owner)
		{
			customStrings = new com.fenvovio.jgl.Array();
			holeCalloutStructure = new com.fenvovio.jgl.Array();
			protectedTokenIndex = new com.fenvovio.jgl.Array();
			insideChange = false;
			storedKeyDownRtfInfo = new StoredKeyDownRtfInfo();
			storedCharInfo = new StoredCharInfo();
			lastCursorPositon = 0;
			// Value handed to SPI_SETBEEP in dispose; it starts as 1.
			isBeeperOnBefore = 1;
			// Scratch editor shared by every getClonedHoleCalloutEdit call.
			clone = new FlatRichEdit();
			components = new com.ms.wfc.core.Container();
			holeCalloutLabel = new FlatLabel();
			holeCalloutRichEdit = new FlatRichEdit();
			holeInfoLabel = new FlatLabel();
			holeInfoComboBox = new FlatComboBox();
			leaderBox = new LeaderBox();
			locationLabel = new FlatLabel();
			locationSurfaceList = new FlatListBox();
			this.setLocalizationMode(2);
			this.owner = owner;
			initForm();
			initMediator();
			initUIScheme();
			// Set the receiver of inserted symbols as holeCalloutRichEdit
			setSymbolReceiver(holeCalloutRichEdit);
			this.setLayout(0);
		}

		/// <summary>
		/// Runs the page modally. The dialog is stored on the page before showDialog so the
		/// editor's Enter and Leave handlers can switch its Return handling. OK parses and commits
		/// through doApplyAction, any other result cancels the mediator, and the dialog is disposed
		/// either way.
		/// </summary>
		public static void show(EngineeringBrowser owner) {
			HoleCalloutPage page = new HoleCalloutPage(owner);
			StandardDialog dialog = new StandardDialog(owner, page, StandardDialog.OKCANCEL);
			page.dialog = dialog;
			if (dialog.showDialog() == DialogResult.OK) {
				page.doApplyAction();
			}
			else {
				page.doCancelAction();
			}
			dialog.dispose();
		}

		public override void dispose()
		{
			// Puts the system beep back to isBeeperOnBefore after onCreateHandle switched it off.
			com.ms.wfc.win32.Windows.SystemParametersInfo( SPI_SETBEEP, isBeeperOnBefore, null, 0);
			base.dispose();
			components.dispose();
		}

		public override void childGotFocus(Control child)
		{
			base.childGotFocus(child);
		}

		/// <summary>
		/// Fills the controls once the window handle exists: the leader box is repopulated,
		/// initResources rebuilds the callout text and the term list, the location list is reset to
		/// hold only the owner's target, and the OK state is checked. The beep is then read and
		/// switched off with a uiParam of 0 until dispose.
		/// </summary>
		public override void onCreateHandle(Event @event)
		{
			base.onCreateHandle(@event);
			leaderBox.populateBox(mediator);
			initResources();
			locationSurfaceList.removeAll();
			locationSurfaceList.addItem(owner.getTarget(mediator));
			helper.checkDialogOk();
			com.ms.wfc.win32.Windows.SystemParametersInfo( SPI_GETBEEP, isBeeperOnBefore, null, 0);
			com.ms.wfc.win32.Windows.SystemParametersInfo( SPI_SETBEEP, 0, null, 0  );
		}

		/// <summary>
		/// Widens the selection to the adjusted bounds before the base class inserts the symbol, so
		/// the symbol never lands inside a token or between a token and its hidden number. The
		/// position one after the adjusted start is remembered for when the editor regains focus.
		/// Example: a caret inside a token whose first char is at 4 gives a start of 4 and a
		/// lastCursorPositon of 5.
		/// </summary>
		public override void onInsertSymbolButtonClicked(object source, Event @event)
		{
			int[] selPosition = getAdjustedSelPosition();
			resetSelection(selPosition[0], selPosition[1]);
			base.onInsertSymbolButtonClicked(source, @event);
			base.setClearSelectionFirst(true, selPosition[0], selPosition[1]);
			this.lastCursorPositon = (selPosition[0] + 1);
		}

		/// <summary>
		/// Marks no char as pending; KeyUp re-inserts only when shouldRestore is set and charStored
		/// is not the null char.
		/// </summary>
		private void clearStoredCharInfo()
		{
			storedCharInfo.shouldRestore = false;
			storedCharInfo.charStored = '\u0000';
			storedCharInfo.charPosition = 0;
		}

		/// <summary>
		/// parseHoleNote must run first because it rebuilds holeCalloutStructure and customStrings
		/// from the editor text. The helper stops observing the mediator before commit.
		/// </summary>
		private void doApplyAction()
		{
			parseHoleNote();
			mediator.setCalloutStructure(holeCalloutStructure, true);
			mediator.setCustomStrings(customStrings, true);
			mediator.deleteObserver(helper);
			mediator.commit();
		}

		/// <summary>
		/// Removes the helper as an observer, then discards the mediator's pending changes.
		/// </summary>
		private void doCancelAction()
		{
			mediator.deleteObserver(helper);
			mediator.cancel();
		}

		/// <summary>
		/// Returns the current selection widened so that neither end sits inside protected text or
		/// between a protected run and its hidden number. The start moves left to the first char of
		/// the run it is in, or, outside a run, may move right via getValidEndPosition. The end
		/// moves right over the run and the hidden digits after it. Example: a caret at 6 in a run
		/// occupying positions 4 to 7, followed by the hidden number 12, yields [4, 10].
		/// </summary>
		private int[] getAdjustedSelPosition()
		{
			// Two more than the plain text length; serves as the upper end of selections that
			// reach to the end of the text.
			int totalLength = holeCalloutRichEdit.getText().Length + 2;
			int[] selPosition = new int[2];
			selPosition[0] = holeCalloutRichEdit.getSelectionStart();
			selPosition[1] = holeCalloutRichEdit.getSelectionEnd();
			// tmpEdit is the shared clone, so only calls that reload it may run while this method
			// still reads it.
			FlatRichEdit tmpEdit = getClonedHoleCalloutEdit(selPosition[0], selPosition[1]);
			int cursorStartPosition = selPosition[0];
			int cursorEndPosition = selPosition[1];
			if (cursorEndPosition >= cursorStartPosition && cursorStartPosition >= 0)
			{
				tmpEdit.select(cursorStartPosition, cursorEndPosition);
			}
			bool protectedEarlier = false;
			bool protectedCurr = false;
			bool charAtBegin = false;
			int currentPosition = cursorStartPosition;
			if (currentPosition > 0)
			{
				tmpEdit.select(currentPosition, currentPosition);
				// Protection at the caret decides the branch: if it is protected, the start walks
				// left while the char before it is protected.
				charAtBegin = tmpEdit.getSelProtected();
				if (charAtBegin)
				{
					if (currentPosition >= 1)
					{
						tmpEdit.select(currentPosition - 1, currentPosition);
					}
					protectedEarlier = tmpEdit.getSelProtected();
					while (protectedEarlier && currentPosition > 0)
					{
						if (currentPosition > 0)
						{
							tmpEdit.select(currentPosition - 1, currentPosition);
						}
						protectedEarlier = tmpEdit.getSelProtected();
						if(protectedEarlier)
						{
							currentPosition--;
						}
					}
				}
				else
				{
					// Outside a run, a protected char up to three positions back moves the start
					// to just past that run's hidden number, never to less than where it was.
					currentPosition = getValidEndPosition(currentPosition, totalLength, tmpEdit);
				}
			}
			selPosition[0] = currentPosition;
			currentPosition = cursorEndPosition;
			// The end is only examined while it lies before totalLength.
			if (currentPosition < totalLength)
			{
				if (currentPosition >= 0)
				{
					tmpEdit.select(currentPosition, currentPosition);
				}
				charAtBegin = tmpEdit.getSelProtected();
				if (charAtBegin)
				{
					protectedCurr = false;
					if (currentPosition > 0)
					{
						tmpEdit.select(currentPosition - 1, currentPosition);
						protectedCurr = tmpEdit.getSelProtected();
					}
					if (currentPosition >= 0)
					{
						tmpEdit.select(currentPosition, currentPosition + 1);
					}
					protectedEarlier = tmpEdit.getSelProtected();

					// The end is walked right only if the char before it is protected or the char
					// after it is not. A caret between a plain char and the first char of a run
					// keeps its place.
					if (protectedCurr || !protectedEarlier)
					{
						while (protectedEarlier && currentPosition < totalLength)
						{
							if (currentPosition >= 0)
							{
								tmpEdit.select(currentPosition, currentPosition + 1);
							}
							protectedEarlier = tmpEdit.getSelProtected();
							if (protectedEarlier)
							{
								currentPosition++;
							}
						}
						if (currentPosition >= 0 && totalLength >= currentPosition)
						{
							tmpEdit.select(currentPosition, totalLength);
						}
						// Adds the digit count of the first hidden number found from the end
						// onward, so the end lands after that number.
						currentPosition += getHiddenNumberLength(tmpEdit.getSelRTF());
					}
				}
				else
				{
					currentPosition = getValidEndPosition(currentPosition, totalLength, tmpEdit);
				}
			}
			// Keeps the end from falling before the adjusted start, for instance when the start
			// was pushed right past a hidden number.
			if(currentPosition < selPosition[0])
			{
				currentPosition = selPosition[0];
			}
			selPosition[1] = currentPosition;
			return selPosition;
		}

		/// <summary>
		/// Loads the main editor's RTF into the shared clone and returns it, so positions in the
		/// clone match the main editor. Only a non-empty range is selected here; callers select
		/// what they need. Every caller gets the same instance, so a later call replaces the
		/// content and selection an earlier caller set.
		/// </summary>
		private FlatRichEdit getClonedHoleCalloutEdit(int cursorStartPosition, int cursorEndPosition)
		{
			clone.clear();
			clone.setRTF(holeCalloutRichEdit.getRTF());
			if (cursorEndPosition > cursorStartPosition && cursorStartPosition >= 0 &&
					cursorStartPosition >= 0 && cursorEndPosition >= cursorStartPosition)
			{
				clone.select(cursorStartPosition, cursorEndPosition);
			}
			return clone;
		}

		private int getClosestPosition(int oldPosition, int[] selection)
		{
			// Picks the end of the selection nearer to oldPosition, preferring the end on a tie.
			// Example: oldPosition 5 with [3, 7] gives 7, because both distances are 2.
			return (Math.abs(selection[0] - oldPosition) >= Math.abs(selection[1] - oldPosition)) ? selection[1] : selection[0];
		}

		/// <summary>
		/// Rebuilds an RTF fragment token by token, splitting at backslash, space and closing brace
		/// and keeping those as tokens. Each \v block is dropped: the backslash and v, the two
		/// tokens after them (normally a space and the number), and everything through the next
		/// \v0. Example: abc\v 12\v0 def} becomes abc def}. If no \v0 follows, the scanned tokens
		/// and the rest are kept. Any exception is logged and yields an empty string.
		/// </summary>
		private string getCustomStringWithoutLeadingHiddenNumber(string inputRtf, bool checkForNewLine)
		{
			StringTokenizer tokenizer = new StringTokenizer(inputRtf, "\\ }", true);
			string result = "";
			string token;
			string old = "";
			while(tokenizer.hasMoreTokens())
			{
				token = tokenizer.nextToken();
				if(token.Equals("v") && (old.Equals("\\")))
				{
					old = "";
					token = tokenizer.nextToken();
					token = tokenizer.nextToken();
					token = "";
					while(!token.Equals("v0") && tokenizer.hasMoreTokens())
					{
						result = result + old;
						old = token;
						token = tokenizer.nextToken();
					}
					if(!(old.Equals("\\") && token.Equals("v0")))
					{
						result = result + old;
						result = result + token;
						while (tokenizer.hasMoreTokens())
						{
							result = result + tokenizer.nextToken();
						}
					}
					old = "";
					token = "";
				}
				result = result + old;
				old = token;
			}
			result = result + old;
			try
			{
				// With checkForNewLine, a trailing CR LF NUL is cut off; parseHoleNote sets it for
				// runs that reach past the plain text.
				if (checkForNewLine)
				{
					bool hasNewLine = result.EndsWith("\r\n\0", StringComparison.Ordinal);
					if(hasNewLine)
					{

						int index = result.LastIndexOf("\r\n\0", StringComparison.Ordinal);
						if(index != -1)
						{
							result = result.Substring(0, index);
						}
					}
				}
				// A trailing \par, CR LF and closing brace is reduced to just the brace, so the
				// custom string carries no final paragraph break.
				bool hasParG = result.EndsWith( "\\par\r\n}", StringComparison.Ordinal);
				if(hasParG)
				{
					int index2 = result.LastIndexOf( "\\par\r\n}", StringComparison.Ordinal);
					if( index2 != -1)
					{
						result = result.Substring( 0, index2) + "}";
					}
				}
				return result;
			}catch (Exception e)
			{
				System.Console.Out.WriteLine("Exception in HoleCalloutPage.getCustomStringWithoutLeadingHiddenNumber () - " + e.Message);
				ApplicationContext.logException(e);
				return "";
			}
		}

		/// <summary>
		/// Returns the digit count of the first all-digit token that appears after a v token.
		/// Delimiters are dropped, so \v 12\v0 gives the tokens v, 12 and v0 and the result 2.
		/// Digits seen before any v are ignored, and 0 is returned when no such number exists.
		/// </summary>
		private int getHiddenNumberLength(string inputRtf)
		{		
			StringTokenizer tokenizer = new StringTokenizer(inputRtf, "\\ }");
			string number;
			bool isHidden = false;
			while(tokenizer.hasMoreTokens())
			{
				number = tokenizer.nextToken();
				if(number.Equals("v"))
				{
					isHidden = true;
				}
				else if(isHidden && this.isNumber(number))
				{
					return number.Length;
				}
			}	
			return 0;
		}

		/**
		 * Returns the hidden number that follows each protected string in the rtf.
		 * @param rtf rtf string containing the whole hole note( excluding the whole line leader box rtf)
		 */
		private Sequence getHiddenNumberOfProtectedText(string rtf)
		{
			// Each v token starts a scan up to v0, and the last all-digit token in between becomes
			// that block's number. It is added only if above zero. Example: \v 5\v0 x\v 12\v0
			// gives [5, 12]. parseHoleNote relies on this document order when it pops the numbers.
			Sequence hiddenNumbers = new com.fenvovio.jgl.Array();
			StringTokenizer tokenizer = new StringTokenizer(rtf, "\\ }", false);
			string currentToken;
			bool isProtectedText = false;
			int currentNumber;
			while(tokenizer.hasMoreTokens())
			{
				currentNumber = 0;
				currentToken = tokenizer.nextToken();
				if(currentToken.Equals("v"))
				{
					isProtectedText = true;
					while(tokenizer.hasMoreTokens())
					{
						currentToken = tokenizer.nextToken();
						if(currentToken.Equals("v0"))
						{
							break;
						}
						if(isNumber(currentToken))
						{
							currentNumber = Integer.valueOf(currentToken).intValue();
						}
					}
				}
				if(currentNumber > 0)
				{
					hiddenNumbers.add(new Integer(currentNumber));
				}
			}
			return hiddenNumbers;
		}

		private string getHoleInfoRTFStringWithHiddenCode(bool isProtected, bool isNewLine, string input, int index, bool terminateWithPar)
		{
			// An empty token text is returned unchanged, with no RTF wrapping or hidden code.
			if(input.Length == 0)
			{
				return input;
			}
			bool convertedFromPlainText = false;
			FlatRichEdit editor = new FlatRichEdit();
			if(!input.StartsWith( "{\\rtf", StringComparison.Ordinal))
			{
				// Plain text is wrapped as RTF in the annotation's font, and terminateWithPar is
				// passed through.
				input = RichTextHelper.simpleMakeRichText(input, mediator.getAnnotation().getFont(), terminateWithPar);
				convertedFromPlainText = true;
			}
			editor.setRTF(input);
			editor.setFontSize( com.renvonix.utils.TextConstants.DEFAULT_UI_FONTSIZE);
			editor.selectAll();
			// Protected tokens are shown red and marked protected; other text is black and
			// unprotected.
			editor.setSelColor( isProtected ? Color.RED : Color.BLACK );
			editor.setSelProtected( isProtected);
			// Only converted plain text that is not a new-line token gets the editor's coloured
			// RTF, cut before its last \par and carrying the hidden index. RTF input and new-line
			// tokens return the input string.
			string editorRTF = (!convertedFromPlainText || isNewLine) ? input :
				getRtfWithoutLastNewLine( editor.getRTF(), isProtected, index);
			editor.dispose();
			return editorRTF;
		}

		/// <summary>
		/// Counts protected chars rightward from the caret, then adds the digits of the hidden
		/// number that follows. Example: three protected chars followed by hidden number 7 give 3 +
		/// 1 = 4. processDELETE uses this to remove a whole token with one Delete.
		/// </summary>
		private int getLeadingProtectedTextLengthIncludingHidden(int currentCursorPosition, int totalLength)
		{
			int protectedTextLength = 0;
			FlatRichEdit tmp = getClonedHoleCalloutEdit(currentCursorPosition, currentCursorPosition);
			int currentPosition = currentCursorPosition;
			if (currentPosition >= 0)
			{
				tmp.select(currentPosition, currentPosition + 1);
			}
			bool charProtected = tmp.getSelProtected();
			while (charProtected && currentPosition < totalLength)
			{
				currentPosition++;
				protectedTextLength++;
				if (currentPosition >= 0)
				{
					tmp.select(currentPosition, currentPosition + 1);
				}
				charProtected = tmp.getSelProtected();
			}
			if (currentPosition >= 0 && totalLength >= currentPosition)
			{
				tmp.select(currentPosition, totalLength);
			}
			int hiddenNumberLength = getHiddenNumberLength(tmp.getSelRTF());
			return protectedTextLength + hiddenNumberLength;
		}

		private string getRtfWithoutLastNewLine(string inputRTF, bool isProtected, int index)
		{
			// We don't want "\\v\\vo" prefix string if isProtected is false
			string prefix;
			// The hidden index is written only for a protected token with an index above zero, so
			// parseHoleNote's call with false and -1 just strips the last paragraph break.
			if (index > 0 && isProtected != false)
			{
				prefix = "\\v " + index.ToString() + "\\v0";
			}
			else
			{
				prefix = "";
			}
			// The text is cut at the last \par, or at the last closing brace if there is none.
			// Example: with index 5 and protection, ...DIA\par followed by a brace becomes
			// ...DIA\v 5\v0 and the brace. If neither is found, the input is returned unchanged.
			int rightBoundary = inputRTF.LastIndexOf("\\par");
			if(!isValidIndex(rightBoundary))
			{
				rightBoundary = inputRTF.LastIndexOf("}", StringComparison.Ordinal);
			}
			string result;
			if(isValidIndex(rightBoundary))
			{
				result = inputRTF.Substring(0, rightBoundary) + prefix + "}";
			}
			else
			{
				result = inputRTF;
			}

			return result;
		}

		/// <summary>
		/// Looks back at most three chars for a protected char. If one is found, the position moves
		/// to just past the hidden number that follows it, but never below the original. Example:
		/// from 6 with char 5 protected and hidden number 12 after it, the result is 8. With no
		/// protected char found, the original position is returned.
		/// </summary>
		private int getValidEndPosition(int currentPosition, int totalTextLength, FlatRichEdit tmpEdit)
		{
			int previousPosition = currentPosition;
			bool positionChanged = false;
			bool hasHiddenStart = false;
			int iterations;
			for (iterations = 0; currentPosition > 0 && !positionChanged && iterations < 3; iterations++)
			{
				if (currentPosition > 0)
				{
					tmpEdit.select(currentPosition - 1, currentPosition);
				}
				positionChanged = tmpEdit.getSelProtected();
				if (!positionChanged)
				{
					currentPosition--;
				}
				else
				{
					hasHiddenStart = true;
				}
			}

			if (hasHiddenStart)
			{
				if (currentPosition >= 0 && totalTextLength >= currentPosition)
				{
					tmpEdit.select(currentPosition, totalTextLength);
				}
				currentPosition += getHiddenNumberLength(tmpEdit.getSelRTF());
				if(currentPosition < previousPosition)
				{
					currentPosition = previousPosition;
				}
			}
			else
			{
				currentPosition = previousPosition;
			}
			return currentPosition;
		}

		private bool hasHiddenEnd(string rtf)
		{
			// True if the RTF contains \v0 followed by a space, a backslash or a closing brace,
			// which are the forms that end a hidden block.
			return ((isValidIndex(rtf.IndexOf("\\v0 ", StringComparison.Ordinal)) ||
						isValidIndex(rtf.IndexOf("\\v0\\", StringComparison.Ordinal)) ||
						isValidIndex(rtf.IndexOf("\\v0}", StringComparison.Ordinal))) ? true : false);
		}

		private bool hasHiddenStart(string rtf)
		{
			// True if the RTF contains \v followed by a space or a backslash; \v0 does not match
			// because a 0 follows the v.
			return ( (isValidIndex(rtf.IndexOf("\\v ", StringComparison.Ordinal)) || isValidIndex(rtf.IndexOf("\\v\\", StringComparison.Ordinal))) ? true : false);
		}

		private void initMediator()
		{
			// The mediator comes from the owner's engineering context. The text size is the
			// annotation font size rounded up to whole points, so 9.5 points becomes 10.
			mediator = owner.getEngineeringContext().getHoleCalloutMediator();
			mediator.setTextSize(  Math.ceil(mediator.getAnnotation().getFont().getSizeInPoints())  );
			leaderBox.setMediator(mediator);
			// The helper is created before populateDialog. noteChanges is called once the leader
			// box is filled.
			helper = new CalloutPageHelper(this, this, mediator);
			populateDialog();
			this.mediator.noteChanges();
		}

		private void initResources()
		{
			holeCalloutRichEdit.setBackColor(Color.WHITE);
			holeCalloutRichEdit.setForeColor(Color.BLACK);

			// Each offset in the callout structure is turned into RTF and inserted at the caret,
			// so tokens appear in structure order. Hole-info tokens become protected text carrying
			// their offset as a hidden number.
			Sequence calloutStructure = mediator.getCalloutStructure();
			HoleAnnotation note = (HoleAnnotation)mediator.getAnnotation();
			ForwardIterator iter;
			iter = calloutStructure.start();
			while(!iter.atEnd())
			{
				int offset = ((java.lang.Integer)iter.nextElement()).intValue();
				string txt = this.getHoleInfoRTFStringWithHiddenCode(note.isHoleInfoToken(offset),
																	note.isNewLineToken(offset),
																	note.getTextForToken(offset), offset, false);
				holeCalloutRichEdit.setSelRTF(txt);
			}

			// The combo lists the terms of the annotation's prepared structure, shown by the names
			// from getAllTerms and carrying the key as the helper object.
			Sequence termStructure = note.prepareCalloutStructure(true);
			HashMap termMap = HoleAnnotation.getAllTerms();
			holeInfoComboBox.removeAll();
			ForwardIterator iterator = termStructure.start();
			while(!iterator.atEnd())
			{
				object key = iterator.nextElement();
				holeInfoComboBox.addItem( new ComboBoxHelper((string)termMap.get(key), key));
			}
			setActiveControl(holeCalloutRichEdit);
		}

		private void initUIScheme()
		{
			// insideChange is set while captions and colours are applied.
			insideChange = true;
			this.setBackColor(com.renvonix.ui.StyleSheet.getSingleton().getDialogBackgroundColor());
			locationSurfaceList.setCaptionLabel(locationLabel);
			holeInfoComboBox.setCaptionLabel(holeInfoLabel);
			holeCalloutRichEdit.setCaptionLabel(holeCalloutLabel);
			insideChange = false;
		}

		private bool isBetweenProtectedAndHiddenNumber(string rtf)
		{
			// Returns true when a v token appears before any protect token. It returns false if
			// protect comes first or no v appears at all.
			StringTokenizer tokenizer = new StringTokenizer(rtf, "\\ }");
			bool protectedFound = false;
			string token;
			while(tokenizer.hasMoreTokens())
			{
				token = tokenizer.nextToken();
				if(token.Equals("protect"))
				{
					protectedFound = true;
				}
				else if( token.Equals("v") )
				{
					return !protectedFound;
				}
			}
			return false;
		}

		private bool isNewLineTokenizer(string text)
		{
			return text.Equals("\r\n");
		}

		private bool isNumber(string token)
		{
			// True only for a non-empty string whose every char is a digit; an empty string gives
			// false.
			bool result = false;
			int i;
			for(i = 0; i < token.Length; i ++)
			{
				if(Character.isDigit(token[i]))
				{
					result = true;
				}
				else{
					result = false;
					break;
				}
			}
			return result;
		}

		/**
		 * @param index integer
		 */
		private bool isValidIndex(int index)
		{
			// Only -1, the not-found result of IndexOf and LastIndexOf, counts as invalid.
			return (index == -1 ? false : true);
		}

		/**
		 * @param originalRtf String
		 */
		private string makeHiddenComplete(string originalRtf)
		{
			// Closes a hidden block that is left open. If the last \v start comes after every \v0,
			// or no \v0 exists, \v0 is inserted before the last closing brace, or at the end if
			// there is no brace. Example: x\v 12} becomes x\v 12\v0}. Text with no \v start, or
			// whose last \v0 follows the last \v, is returned unchanged.
			int vbsLocation = Math.max( originalRtf.LastIndexOf( "\\v\\", StringComparison.Ordinal), originalRtf.LastIndexOf( "\\v ", StringComparison.Ordinal) );
			int v0Location = Math.max( originalRtf.LastIndexOf( "\\v0 ", StringComparison.Ordinal), originalRtf.LastIndexOf( "\\v0\\", StringComparison.Ordinal) );
			v0Location = Math.max( v0Location, originalRtf.LastIndexOf( "\\v0}", StringComparison.Ordinal));
			int endLocation = originalRtf.LastIndexOf("}", StringComparison.Ordinal);
			int length = originalRtf.Length;
			if( !isValidIndex(vbsLocation))
			{
				return originalRtf;
			}
			if(isValidIndex(v0Location) && v0Location > vbsLocation)//has v0 but no number such as xxxxx\v0 xxxxx
			{
				return originalRtf;
			}
			if(!isValidIndex(endLocation))//is the rtf from Structure's plainText
			{
				endLocation = length;
			}
			return originalRtf.Substring(0,endLocation) + "\\v0" + originalRtf.Substring(endLocation);
		}

		private void onAvailableHoleInfoSelectionChanged(object source, Event @event)
		{
			Integer currentOffset = null;
			// currentOffset stays null unless the combo has an item selected that carries a helper
			// object.
			if (holeInfoComboBox.getSelectedItem() != null && holeInfoComboBox.getSelectedHelperObject() != null)
			{
				currentOffset = (Integer) holeInfoComboBox.getSelectedHelperObject();
			}
			int oldPosition = holeCalloutRichEdit.getSelectionStart();
			// The selection is first widened so the new token neither splits nor lands inside an
			// existing token.
			int[] adjustedSelection = getAdjustedSelPosition();
			int cursorStartPosition = adjustedSelection[0];
			int cursorEndPosition = adjustedSelection[1];
			int newPosition = getClosestPosition(oldPosition, adjustedSelection);
			resetSelection(cursorStartPosition, cursorEndPosition);
			int selectedTextLength = holeCalloutRichEdit.getSelectedText().Length;
			// A non-empty adjusted selection is replaced by the token. With nothing selected, the
			// insertion point snaps to the nearer adjusted boundary. The removal happens even if
			// no offset is selected.
			if (selectedTextLength > 0)
			{
				resetSelection(cursorStartPosition, cursorEndPosition);
				holeCalloutRichEdit.setSelectedText("");
			}
			else
			{
				cursorStartPosition = newPosition;
			}
			int totalLength = holeCalloutRichEdit.getText().Length + 2;
			cursorEndPosition = cursorStartPosition;
			HoleAnnotation mediatorAnnotation = (HoleAnnotation)mediator.getAnnotation();
			FlatRichEdit tmpEdit = getClonedHoleCalloutEdit(0, 0);
			if (cursorStartPosition >= 0)
			{
				tmpEdit.select(0, cursorStartPosition);
			}
			// The text is split at the insertion point, and both halves get any open hidden block
			// closed before they are joined again.
			string leader = makeHiddenComplete(tmpEdit.getSelRTF());
			if (cursorStartPosition >= 0 && totalLength >= cursorStartPosition)
			{
				tmpEdit.select(cursorStartPosition, totalLength);
			}
			string rightRTF = makeHiddenComplete(tmpEdit.getSelRTF());
			tmpEdit.clear();
			tmpEdit.setSelRTF(leader);
			cursorStartPosition = tmpEdit.getSelectionStart();
			// The scratch editor is rebuilt as left part, token RTF, right part and then copied
			// back. The new token ends up selected, and the caret is remembered at its end.
			if (currentOffset != null)
			{
				tmpEdit.setSelRTF(
					getHoleInfoRTFStringWithHiddenCode(mediatorAnnotation.isHoleInfoToken(currentOffset.intValue()),
														mediatorAnnotation.isNewLineToken(currentOffset.intValue()),
														mediatorAnnotation.getTextForToken(currentOffset.intValue()), currentOffset.intValue(), true));
				cursorEndPosition = tmpEdit.getSelectionStart();
				tmpEdit.setSelRTF(rightRTF);
				holeCalloutRichEdit.setRTF(tmpEdit.getRTF());
				resetSelection(cursorStartPosition, cursorEndPosition);
				lastCursorPositon = cursorEndPosition;
			}
		}

		private void onHoleCalloutEditMouseUp(object source, MouseEvent @event)
		{
			int selectedTextLength = holeCalloutRichEdit.getSelectedText().Length;
			// Midpoint of the raw selection, used to choose the nearer adjusted boundary for a
			// simple click.
			int oldPosition = (holeCalloutRichEdit.getSelectionStart() + holeCalloutRichEdit.getSelectionEnd()) / 2;
			int[] adjustedSelection = getAdjustedSelPosition();
			int cursorStartPosition = adjustedSelection[0];
			int cursorEndPosition = adjustedSelection[1];
			// A drag over more than one char is widened to the adjusted bounds. A click or
			// one-char selection becomes a caret at the nearer boundary, so the caret never rests
			// inside a token.
			if (selectedTextLength > 1)
			{
				resetSelection(cursorStartPosition, cursorEndPosition);
			}
			else
			{
				int newPosition = (Math.abs(cursorStartPosition - oldPosition) >= Math.abs(cursorEndPosition - oldPosition)) ? cursorEndPosition : cursorStartPosition;
				resetCursorPosition(newPosition);
			}
		}

		private void onHoleCalloutEditEnter(object source, Event @event)
		{
			if (dialog != null)
			{
				// While the editor has focus the dialog does not handle Return, so Enter reaches
				// the multiline editor. The caret returns to where it was when focus left.
				dialog.setHandleReturn(false);
			}
			resetCursorPosition(this.lastCursorPositon);
		}

		private void onHoleCalloutEditLeave(object source, Event @event)
		{
			if (dialog != null)
			{
				dialog.setHandleReturn(true);
			}
			// The end of the selection is remembered and restored by the Enter handler.
			this.lastCursorPositon = holeCalloutRichEdit.getSelectionEnd();
		}

		/**
		 * On Ctrl+C copies the adjusted selection without its leading hidden number.
		 * Otherwise stores the text and the adjusted selection, so that a following key press
		 * can be undone from storedKeyDownRtfInfo.
		 */
		private void onKeyDownInHoleCallout(System.Object source, com.ms.wfc.ui.KeyEvent e)
		{
			// 67 is the virtual key code of C. The copy goes through
			// getCustomStringWithoutLeadingHiddenNumber, so hidden numbers are left out of the
			// clipboard RTF.
			if (e.getControl() && (e.getKeyCode() == 67))
			{
				int[] keyDownAdjustedSel = getAdjustedSelPosition();
				if (keyDownAdjustedSel[1] > keyDownAdjustedSel[0])
				{
					resetSelection(keyDownAdjustedSel[0], keyDownAdjustedSel[1]);
					pasteToClipBoard(getCustomStringWithoutLeadingHiddenNumber(holeCalloutRichEdit.getSelRTF(), false));
				}
			}
			else
			{
				// This snapshot lets KeyPress and the Delete branch of KeyUp restore the editor to
				// its state before the key.
				string keyDownRTF = holeCalloutRichEdit.getRTF();
				int keyDownTextLength = holeCalloutRichEdit.getText().Length;
				int keyDownSelStart = holeCalloutRichEdit.getSelectionStart();
				int keyDownSelEnd = holeCalloutRichEdit.getSelectionEnd();
				int[] keyDownAdjustedSel = getAdjustedSelPosition();
				// With no text, both ends collapse to the boundary nearer the caret midpoint.
				if (keyDownTextLength == 0)
				{
					int selPosition = getClosestPosition((keyDownSelStart + keyDownSelEnd) / 2, keyDownAdjustedSel);
					keyDownAdjustedSel[0] = keyDownAdjustedSel[1] = selPosition;
				}
				resetSelection(keyDownAdjustedSel[0], keyDownAdjustedSel[1]);
				setStoredKeyDownRtfInfo(keyDownTextLength, keyDownAdjustedSel[0], keyDownAdjustedSel[1], keyDownRTF);
			}
		}

		private void onKeyPressInHoleCallout(object source, KeyPressEvent e)
		{
			//set the hole callout rich edit color as BLACK, as we need to use it to do editing operations
			holeCalloutRichEdit.setSelColor(Color.BLACK);

			// Letters, digits and spaces go through processKeyPosition, which may move the caret
			// or queue the char. Any other char except carriage return restores the KeyDown
			// snapshot.
			if(java.lang.Character.isLetterOrDigit(e.getKeyChar()) || java.lang.Character.isSpaceChar(e.getKeyChar()))
			{

				processKeyPosition(e);
			}
			else if( e.getKeyChar() != newLineChar)
			{
				recoverKeyDownRtfInfo();
			}
		}

		private void onKeyUpInHoleCallout(object source, com.ms.wfc.ui.KeyEvent e)
		{
			int cursorStartPosition = holeCalloutRichEdit.getSelectionStart();
			int cursorEndPosition = holeCalloutRichEdit.getSelectionEnd();
			int keyPressed = e.getKeyCode();
			switch (keyPressed)
			{
				// Virtual key codes: 8 Backspace, 46 Delete, 37 to 40 Left, Up, Right and Down.
				case 8://BACKSPACE
					processBACKSPACE(cursorStartPosition, cursorEndPosition);
					break;
				case 46:
					// The snapshot is restored first, so processDELETE works on the text and
					// adjusted selection as they were before the key.
					recoverKeyDownRtfInfo();
					processDELETE( storedKeyDownRtfInfo.selStart, storedKeyDownRtfInfo.selEnd);
					break;
				case 37:
				case 38:
				case 39:
				case 40:
					//deal with cursor motions and selection moves;
					if(e.getShift())
					{
						processCursorSelectionMove(keyPressed);
					}
					else
					{
						processCursorMove(keyPressed);
					}
					break;
				default:
					if (e.getControl())//control-key pressed
					{
						// 90 is Z and 86 is V. Clipboard text starting with an RTF header is
						// inserted as RTF, anything else as plain text. After Ctrl+Z the clipboard
						// is emptied.
						if (keyPressed == 90 || keyPressed == 86)
						{//either (Ctrl + Z) or (Ctrl + V)
							string pastedString = (string) Clipboard.getDataObject().getData(java.lang.Class.FromType(typeof(string)));
							// getData can return null when the clipboard holds no text; nothing
							// is inserted then.
							if (pastedString == null)
							{
								break;
							}
							if(pastedString.StartsWith("{\\rtf", StringComparison.Ordinal))
							{
								holeCalloutRichEdit.setSelRTF(pastedString);
							}
							else
							{
								holeCalloutRichEdit.setSelectedText(pastedString);
							}
							if (keyPressed == 90)
							{
								Clipboard.setDataObject("");
							}
							break;
						}
					}
					// 88 is X. The widened selection goes to the clipboard through
					// pasteToClipBoard and is then removed.
					if (e.getControl() && keyPressed == 88)//control + x
					{
						int[] keyDownAdjustedSel = getAdjustedSelPosition();
						if (keyDownAdjustedSel[1] > keyDownAdjustedSel[0])
						{
							resetSelection(keyDownAdjustedSel[0], keyDownAdjustedSel[1]);
							pasteToClipBoard(holeCalloutRichEdit.getSelRTF());
							holeCalloutRichEdit.setSelectedText("");
						}
					}
					else if (storedCharInfo.shouldRestore && storedCharInfo.charStored != '\u0000')
					{
						string rtf = holeCalloutRichEdit.getRTF();
						int rtflen = rtf.Length;
						int textLength = holeCalloutRichEdit.getText().Length + 2;
						if (storedCharInfo.charPosition == 0)
						{
							int hiddenStart = rtf.IndexOf("\\protect", StringComparison.Ordinal);
							int encoding = rtf.IndexOf("\\uc", StringComparison.Ordinal);
							int insertPlace = 0;
							if (isValidIndex(hiddenStart) && isValidIndex(encoding))
							{
								insertPlace = (hiddenStart >= encoding ? encoding : hiddenStart);
							}
							else if (isValidIndex(hiddenStart) && !isValidIndex(encoding))
							{
								insertPlace = hiddenStart;
							}
							else if (!isValidIndex(hiddenStart) && isValidIndex(encoding))
							{
								insertPlace = encoding;
							}
							string result = rtf.Substring(0, insertPlace) + " " + storedCharInfo.charStored + rtf.Substring(insertPlace, rtflen - insertPlace);
							holeCalloutRichEdit.setRTF(result);
						}
						else
						{
							// Elsewhere, the text is split at the stored position, each half has
							// its hidden block closed, and the char's RTF, taken from a one-char
							// placeholder editor, is placed between them.
							FlatRichEdit tmpEdit = getClonedHoleCalloutEdit(0, 0);
							if (storedCharInfo.charPosition >= 0)
							{
								tmpEdit.select(0, storedCharInfo.charPosition);
							}
							string leftPart = makeHiddenComplete(tmpEdit.getSelRTF());
							if (storedCharInfo.charPosition >= 0 && textLength >= storedCharInfo.charPosition)
							{
								tmpEdit.select(storedCharInfo.charPosition, textLength);
							}
							string rightPart = makeHiddenComplete(tmpEdit.getSelRTF());
							tmpEdit.clear();
							tmpEdit.setSelRTF(leftPart);
							FlatRichEdit placeHolder = new FlatRichEdit();
							placeHolder.setForeColor(Color.BLACK);
							placeHolder.setSelectedText("" + storedCharInfo.charStored + "");
							placeHolder.select(0, 1);
							string keyChar = placeHolder.getSelRTF();
							tmpEdit.setSelRTF(keyChar);
							tmpEdit.setSelRTF(rightPart);
							holeCalloutRichEdit.setRTF(tmpEdit.getRTF());
							placeHolder.dispose();
						}
						// The caret ends after the inserted char, and the queued char is cleared
						// so it is added only once.
						lastCursorPositon = storedCharInfo.charPosition + 1;
						resetCursorPosition(lastCursorPositon);
						clearStoredCharInfo();
					}
					break;
			}
		}

		/**
		 * Puts the rtf on the clip board, closing a hidden block that is left open.
		 * @param rtf the original string from holeCalloutRichEdit
		 */
		private void pasteToClipBoard(string rtf)
		{
			// If the last \v start comes after every \v0, or no \v0 exists, everything from the
			// last closing brace on is replaced by \v0 and a brace, so the clipboard never holds
			// an open hidden block. Cut and delete also send the removed RTF here.
			int v0 = Math.max( rtf.LastIndexOf( "\\v0 ", StringComparison.Ordinal), rtf.LastIndexOf( "\\v0\\", StringComparison.Ordinal ));
			int vbs = Math.max( rtf.LastIndexOf( "\\v\\", StringComparison.Ordinal), rtf.LastIndexOf( "\\v ", StringComparison.Ordinal));
			v0 = Math.max(v0, rtf.LastIndexOf( "\\v0}", StringComparison.Ordinal));
			string result = rtf;
			if(v0 < vbs)
			{
				result = rtf.Substring(0, rtf.LastIndexOf( "}", StringComparison.Ordinal)) + "\\v0}";
			}
			Clipboard.setDataObject(result, true);
		}

		private void processBACKSPACE(int cursorStartPosition, int cursorEndPosition)
		{
			// The caret state is read after the key has been handled; cursorEndPosition of 0 means
			// there is nothing left of the caret to remove.
			bool oldSelProtected = holeCalloutRichEdit.getSelProtected();
			int totalLength = holeCalloutRichEdit.getText().Length + 2;
			FlatRichEdit tmpEdit = getClonedHoleCalloutEdit(cursorStartPosition, cursorEndPosition);
			//cannot backspace when the cursor is at the beginning
			if (cursorEndPosition == 0)
			{
				return;
			}

			// protectedEarlier refers to the char before the selection; it falls back to the
			// caret's own protection when the selection starts at 0. protectedCurr refers to the
			// char after the end.
			bool protectedEarlier = oldSelProtected;
			bool protectedCurr = false;
			if (cursorStartPosition > 0)
			{
				if (cursorStartPosition > 0)
				{
					tmpEdit.select(cursorStartPosition - 1, cursorStartPosition);
				}
				protectedEarlier = tmpEdit.getSelProtected();
			}
			if (cursorEndPosition >= 0)
			{
				tmpEdit.select(cursorEndPosition, cursorEndPosition + 1);
			}
			protectedCurr = tmpEdit.getSelProtected();
			if (cursorStartPosition >= 0 && cursorEndPosition >= cursorStartPosition)
			{
				tmpEdit.select(cursorStartPosition, cursorEndPosition);
			}
			// When both neighbours are protected, this method removes nothing further.
			if (protectedEarlier && protectedCurr != false)// previous textBeforeCurrentOffset gray and current char gray
			{
				//let backspace do its work
			}
			else if (protectedEarlier && !protectedCurr)//previous char gray, current char black
			{
				// Caret just after a token: rightBoundary walks left to the run's first char, and
				// leftBoundary moves right over the hidden number. The whole token then goes to
				// the clipboard and is removed.
				int rightBoundary = cursorStartPosition;
				int leftBoundary = cursorEndPosition;
				if (rightBoundary > 0)
				{
					while (rightBoundary > 0)
					{
						if (rightBoundary > 0)
						{
							tmpEdit.select(rightBoundary - 1, rightBoundary);
						}
						protectedEarlier = tmpEdit.getSelProtected();
						if (protectedEarlier)
						{
							rightBoundary--;
						}
						else
						{
							break;
						}
					}
					if (leftBoundary >= 0 && totalLength >= leftBoundary)
					{
						tmpEdit.select(leftBoundary, totalLength);
					}
					leftBoundary += getHiddenNumberLength(tmpEdit.getSelRTF());
					resetSelection(rightBoundary, leftBoundary);
					pasteToClipBoard(holeCalloutRichEdit.getSelRTF());
					holeCalloutRichEdit.setSelectedText("");
				}
				else
				{
					// the first char is deleted, our parser will deal with it
					holeCalloutRichEdit.setRTF(removeLeadingHiddenNumber(tmpEdit.getRTF()));
					resetCursorPosition(rightBoundary);
				}
			}
			else if (!protectedEarlier && !protectedCurr)//both normal
			{
				int rightBoundary = cursorStartPosition;
				int leftBoundary = cursorEndPosition;
				bool hasHiddenStart = false;
				// Between plain chars, a protected char up to three positions back marks a nearby
				// token; leftBoundary is then moved to that spot.
				for (int iterations = 0; rightBoundary > 0 && iterations < 3; iterations++)
				{
					if (rightBoundary > 0)
					{
						tmpEdit.select(rightBoundary - 1, rightBoundary);
					}
					protectedEarlier = tmpEdit.getSelProtected();
					if (!protectedEarlier)
					{
						rightBoundary--;
					}
					else
					{
						leftBoundary = rightBoundary;
						break;
					}
				}

				if (protectedEarlier)
				{
					while (rightBoundary > 0)
					{
						if (rightBoundary > 0)
						{
							tmpEdit.select(rightBoundary - 1, rightBoundary);
						}
						protectedEarlier = tmpEdit.getSelProtected();
						if (protectedEarlier)
						{
							rightBoundary--;
						}
						else
						{
							break;
						}
					}
					if (leftBoundary >= 0 && totalLength >= leftBoundary)
					{
						tmpEdit.select(leftBoundary, totalLength);
					}
					leftBoundary += getHiddenNumberLength(tmpEdit.getSelRTF());
					// The token and its hidden number are removed only if the caret was within
					// them, at or before the end of the hidden number. Otherwise one char before
					// the caret is removed.
					if (cursorEndPosition <= leftBoundary)
					{
						resetSelection(rightBoundary, leftBoundary);
						pasteToClipBoard(holeCalloutRichEdit.getSelRTF());
						holeCalloutRichEdit.setSelectedText("");
						hasHiddenStart = true;
					}
				}
				if (!hasHiddenStart)
				{
					resetSelection(cursorEndPosition - 1, cursorEndPosition);
					pasteToClipBoard(holeCalloutRichEdit.getSelRTF());
					holeCalloutRichEdit.setSelectedText("");
				}
			}
		}

		private void processCursorMove(int keyCode)
		{
			// The selection start is added to itself, so cursorPosition equals the selection
			// start.
			int cursorPosition = (holeCalloutRichEdit.getSelectionStart() + holeCalloutRichEdit.getSelectionStart()) / 2;
			int[] selPosition = getAdjustedSelPosition();
			int cursorStartPosition = selPosition[0];
			int cursorEndPosition = selPosition[1];
			int closestPosition = (Math.abs(cursorStartPosition - cursorPosition) >= Math.abs(cursorEndPosition - cursorPosition)) ? cursorEndPosition : cursorStartPosition;
			switch (keyCode)
			{
				// Left goes to the adjusted start, Right to the adjusted end, and Up or Down to
				// whichever is nearer.
				case 37:
					resetCursorPosition(cursorStartPosition);
					break;
				case 38:
				case 40:
					resetCursorPosition(closestPosition);
					break;
				case 39:
					resetCursorPosition(cursorEndPosition);
					break;
			}
		}

		private void processCursorSelectionMove(int keyCode)
		{
			// Shift+Left or Shift+Up extends the start to its adjusted value and keeps the raw
			// end; Shift+Right or Shift+Down keeps the raw start and extends the end.
			int cursorStartPosition = holeCalloutRichEdit.getSelectionStart();
			int cursorEndPosition = holeCalloutRichEdit.getSelectionEnd();
			int[] selPosition = getAdjustedSelPosition();
			switch(keyCode)
			{
				case 37:
				case 38:
					resetSelection(selPosition[0], cursorEndPosition);
					break;
				case 39:
				case 40:
					resetSelection(cursorStartPosition, selPosition[1]);
					break;
			}
		}

		/**
		 * Deletes the selected text so that protected text and the hidden numbers next to it stay consistent.
		 * If "$" represents protected (or hidden) text, and "X" the normal text:
		 * (1) both the char before the selection and the char after it are $: nothing is deleted.
		 * (2) nothing is selected: the next char is deleted, or, when it is a $, the whole $ sequence with its hidden number.
		 * (3) both neighbours are X: the selection is deleted together with an adjacent hidden number on the right.
		 * (4) X before and $ after: the X text up to the next $ is deleted.
		 * (5) $ before and X after: the text after the $ sequence and its hidden number is deleted.
		 */
		private void processDELETE(int cursorStartPosition, int cursorEndPosition)
		{
			// The caller passes the stored KeyDown selection after restoring the KeyDown snapshot.
			int totalLength = holeCalloutRichEdit.getText().Length + 2;
			int textDeleted = cursorEndPosition - cursorStartPosition;
			// selection status of position to the left of cursorStartPosition
			bool protectedEarlier = false;
			// selection status of cursorEndPosition
			bool protectedCurr = false;
			FlatRichEdit tmpEdit = getClonedHoleCalloutEdit(cursorStartPosition, cursorEndPosition);
			if (cursorStartPosition > 0)
			{
				tmpEdit.select(cursorStartPosition - 1, cursorStartPosition);
				protectedEarlier = tmpEdit.getSelProtected();
			}
			if (cursorEndPosition < totalLength)
			{
				if (cursorEndPosition >= 0)
				{
					tmpEdit.select(cursorEndPosition, cursorEndPosition + 1);
				}
				protectedCurr = tmpEdit.getSelProtected();
			}
			if (cursorStartPosition >= 0 && cursorEndPosition >= cursorStartPosition)
			{
				tmpEdit.select(cursorStartPosition, cursorEndPosition);
			}
			//Senario 1
			if (protectedEarlier && protectedCurr != false)// previous char in gray and current char in gray
			{
				return;
			}
			else if (textDeleted == 0)
			{
				//scenario 2
				if (!protectedEarlier && protectedCurr != false)
				{
					//merge the protected character to the right sequence of protected text
					if (tmpEdit.getText().Length < storedKeyDownRtfInfo.textLength)
					{
						return;
					}
					// Deleting in front of a token removes the whole run and its hidden number in
					// one step.
					int endOfProtected = getLeadingProtectedTextLengthIncludingHidden(cursorStartPosition, totalLength);
					resetSelection( cursorStartPosition, cursorStartPosition + endOfProtected);
				}
				else
				{
					//set Selection to be only the next character and delete it
					resetSelection(cursorStartPosition, cursorStartPosition + 1);
				}
				// As with cut, the removed RTF goes to the clipboard before the selection is
				// cleared.
				pasteToClipBoard(holeCalloutRichEdit.getSelRTF());
				holeCalloutRichEdit.setSelectedText("");
				resetCursorPosition(cursorStartPosition);
				return;
			}
			else if (!protectedEarlier && !protectedCurr)//both normal
			{
				//senario 3
				//check if the last character's next char is protected,
				if (cursorEndPosition >= 0)
				{
					tmpEdit.select(cursorEndPosition, cursorEndPosition + 1);
				}
				int rightPosition = cursorEndPosition;
				// If the char after the selection opens a hidden block, that hidden number's
				// digits are deleted as well.
				if (hasHiddenStart(tmpEdit.getSelRTF()))
				{
					if (cursorEndPosition >= 0 && totalLength >= cursorEndPosition)
					{
						tmpEdit.select(cursorEndPosition, totalLength);
					}
					rightPosition = rightPosition + getHiddenNumberLength(tmpEdit.getSelRTF());
				}
				resetSelection(cursorStartPosition, rightPosition);
				//the original one plus the hidden number
				pasteToClipBoard(holeCalloutRichEdit.getSelRTF());
				holeCalloutRichEdit.setSelectedText("");
				resetCursorPosition(cursorStartPosition);
				return;
			}
			else if (!protectedEarlier && protectedCurr != false)//(scenario 4) current: one's being deleted; protected char directly after it
			{
				int rightPosition = cursorStartPosition;
				if (rightPosition >= 0)
				{
					tmpEdit.select(rightPosition, rightPosition + 1);
				}
				protectedCurr = tmpEdit.getSelProtected();
				// Extends the deletion rightward until the next protected char or totalLength.
				while (!protectedCurr)
				{
					rightPosition++;
					if (rightPosition >= totalLength)
					{
						break;
					}
					if (rightPosition >= 0)
					{
						tmpEdit.select(rightPosition, rightPosition + 1);
					}
					protectedCurr = tmpEdit.getSelProtected();
				}

				resetSelection(cursorStartPosition, rightPosition);
				pasteToClipBoard(holeCalloutRichEdit.getSelRTF());
				holeCalloutRichEdit.setSelectedText("");
				resetCursorPosition(cursorStartPosition);
				return;
			}
			else if (protectedEarlier && !protectedCurr)//(scenario 5) previous char gray, current char normal
			{
				int leftPosition = cursorEndPosition;
				protectedEarlier = false;
				if(leftPosition > 0)
				{
					tmpEdit.select(leftPosition - 1, leftPosition);
				}
				protectedEarlier = tmpEdit.getSelProtected();
				// leftPosition walks left to the end of the protected run, stopping at 0. The
				// hidden number after the run is then skipped, so only text after it is removed.
				while (!protectedEarlier)
				{
					leftPosition--;
					if (leftPosition <= 0)
					{
						break;
					}
					else
					{
						tmpEdit.select(leftPosition - 1, leftPosition);
						protectedEarlier = tmpEdit.getSelProtected();
					}
				}
				//include hidden number next to left bracket in the following deletion
				if (leftPosition >= 0 && totalLength >= leftPosition)
				{
					tmpEdit.select(leftPosition, totalLength);
				}
				leftPosition += getHiddenNumberLength(tmpEdit.getSelRTF());
				resetSelection(leftPosition, cursorEndPosition);
				pasteToClipBoard(holeCalloutRichEdit.getSelRTF());
				holeCalloutRichEdit.setSelectedText("");
				resetCursorPosition(leftPosition);
				return;
			}
			pasteToClipBoard(holeCalloutRichEdit.getSelRTF());
			holeCalloutRichEdit.setSelectedText("");
			resetCursorPosition(cursorStartPosition);
			return;
		}

		private void parseHoleNote()
		{
			// The final paragraph break is stripped, then every hidden number is collected in
			// document order into protectedTokenIndex, which the loop below consumes front first.
			string holeInfoRTFWithoutLeaderBox = getRtfWithoutLastNewLine(holeCalloutRichEdit.getRTF(), false, -1);
			this.protectedTokenIndex = getHiddenNumberOfProtectedText(holeInfoRTFWithoutLeaderBox);
			customStrings.clear();
			holeCalloutStructure.clear();
			//from index one to the last
			int currentPosition = 0;
			int totalLength = holeCalloutRichEdit.getText().Length + 2;
			int realTotalLength = holeCalloutRichEdit.getText().Length;
			bool hasHidden = false;
			int targetStart, targetEnd;
			// Custom strings get indices from 3000 upward, one per non-empty run of free text,
			// kept apart from token offsets.
			int index = 3000;//temp index;
			while(currentPosition < totalLength)
			{
				// currentPosition is incremented inside the call, so the selection covers the one
				// char at the old position.
				resetSelection(currentPosition, currentPosition += 1);
				hasHidden = holeCalloutRichEdit.getSelProtected();
				// A protected run is walked to its end and extended over its hidden number. One
				// popped number is added to the structure for each \v found in the run's RTF.
				// Example: a run with hidden 5 followed by free text THRU gives [5, 3000].
				if(hasHidden)
				{
					targetStart = holeCalloutRichEdit.getSelectionStart();
					while(hasHidden)
					{
						resetSelection(currentPosition, currentPosition + 1);
						hasHidden = holeCalloutRichEdit.getSelProtected();
						if(hasHidden)
						{
							currentPosition++;
						}
					}
					resetSelection(currentPosition, totalLength);
					currentPosition += getHiddenNumberLength(holeCalloutRichEdit.getSelRTF());

					targetEnd = currentPosition;
					resetSelection(targetStart, targetEnd);
					StringTokenizer tokenizer = new StringTokenizer(holeCalloutRichEdit.getSelRTF(), "\\ }", true);
					string previousString = "";
					while(tokenizer.hasMoreTokens())
					{
						string token = tokenizer.nextToken();
						if(token.Equals("v") && (previousString.Equals("\\")))
						{
							//get the hidden number
							object tempHold = protectedTokenIndex.popFront();
							holeCalloutStructure.add(tempHold);
						}
						previousString = token;
					}
				}
				else
				{
					targetStart = holeCalloutRichEdit.getSelectionStart();
					targetEnd = currentPosition;
					// A free-text run extends up to the next protected char or totalLength.
					while(!hasHidden && currentPosition < totalLength)
					{
						resetSelection(currentPosition, currentPosition + 1);
						hasHidden = holeCalloutRichEdit.getSelProtected();
						if(!hasHidden)
						{
							currentPosition++;
						}
					}
					targetEnd = currentPosition;
					resetSelection(targetStart, targetEnd);
					//if the text is the ending \par symbol, skip it
					bool isNewLine = false;
					try
					{
						// A run that reaches past the plain text and consists only of CR LF is the
						// closing line break and is skipped. Exceptions here also skip the run.
						if(targetEnd > realTotalLength)
						{
							isNewLine = true;
							string holeCalloutVal = holeCalloutRichEdit.getSelText();
							if(isNewLineTokenizer(holeCalloutVal))
								continue;
						}
					}
					catch (Exception)
					{
						continue;
					}
					// The stored custom string is the run's RTF with hidden blocks removed; empty
					// results are not stored.
					string selectedString = getCustomStringWithoutLeadingHiddenNumber(holeCalloutRichEdit.getSelRTF(), isNewLine);
					if (selectedString.Length > 0)
					{
						customStrings.add(selectedString);
						holeCalloutStructure.add(new Integer(index ++));
					}
				}
			}
		}

		/// <summary>
		/// Decides, before a letter, digit or space is inserted, whether the caret must move out of
		/// a token. Cases where the char must land somewhere the editor would not put it are queued
		/// through setStoredCharInfo for KeyUp. A non-empty selection is only widened to the
		/// adjusted bounds. A caret is first snapped to the nearer adjusted boundary and then
		/// handled by whether it is at the head, the tail or inside the text.
		/// </summary>
		private void processKeyPosition(KeyPressEvent e)
		{
			int totalLength = holeCalloutRichEdit.getText().Length + 2;
			int cursorStartPosition = holeCalloutRichEdit.getSelectionStart();
			int cursorEndPosition = holeCalloutRichEdit.getSelectionEnd();
			bool oldSelProtected = holeCalloutRichEdit.getSelProtected();

			bool cursorInTextHead = (cursorStartPosition == 0 && cursorStartPosition == cursorEndPosition ? true : false);
			// The tail means the caret sits right after the last plain-text char.
			bool cursorInTextTail = (cursorStartPosition == totalLength - 2 ? true : false);
			bool nextCharProtected = false;
			clearStoredCharInfo();
			int[] selPosition = getAdjustedSelPosition();
			if(holeCalloutRichEdit.getSelectedText().Length > 0)
			{
				resetSelection(selPosition[0], selPosition[1]);
			}
			else
			{
				resetCursorPosition(getClosestPosition(cursorStartPosition, selPosition) );
				cursorStartPosition = holeCalloutRichEdit.getSelectionStart();
				cursorEndPosition = holeCalloutRichEdit.getSelectionEnd();
				FlatRichEdit tmpEdit = getClonedHoleCalloutEdit(cursorStartPosition, cursorEndPosition);
				// totalLength - 3 is the last plain-text char; its protection tells whether the
				// text ends in a token.
				if (totalLength > 2)
				{
					tmpEdit.select(totalLength - 3, totalLength - 2);
				}
				nextCharProtected = tmpEdit.getSelProtected();

				if (cursorInTextHead || cursorInTextTail)
				{
					// At the head of text that starts protected, the char is queued for position 0
					// so KeyUp places it before the token.
					if (cursorInTextHead && oldSelProtected != false)//the insertion point is at the beginning of text in the callout editing window
					{
						setStoredCharInfo(e.getKeyChar(), cursorStartPosition);
						return;
					}
					else if (cursorInTextTail)//if we are putting a new char at the end of the callout text
					{
						// At the tail after plain text, the caret walks left to the last protected
						// char. If the end of that token's hidden number lies at or past the
						// caret, the editor is reloaded with only the text up to there, its hidden
						// block closed, and the char is queued at that spot.
						if (oldSelProtected == false)//scenario 2
						{
							//find the valid (non-hidden) position before this one
							int currentPosition = cursorStartPosition;
							bool charProtected = false;
							while (currentPosition > 0 && !charProtected)
							{
								tmpEdit.select(currentPosition - 1, currentPosition);
								charProtected = tmpEdit.getSelProtected();
								if(!charProtected)
								{
									currentPosition--;
								}
							}
							if (charProtected)
							{
								if (currentPosition >= 0 && totalLength >= currentPosition)
								{
									tmpEdit.select(currentPosition, totalLength);
								}
								currentPosition += getHiddenNumberLength(tmpEdit.getSelRTF());
								if(currentPosition >= cursorStartPosition)
								{
									if(currentPosition >= 0)
									{
										tmpEdit.select(0, currentPosition);
									}
									string leftPart = makeHiddenComplete(tmpEdit.getSelRTF());
									holeCalloutRichEdit.clear();
									holeCalloutRichEdit.setSelRTF(leftPart);
									//reset the cursor position for processkey
									resetCursorPosition(currentPosition);
									//store char info;
									setStoredCharInfo(e.getKeyChar(), currentPosition);
								}
								else
								{
									resetCursorPosition(cursorStartPosition);
								}
							}
							else
							{
								resetCursorPosition(cursorStartPosition);
							}

							return;
						}
						else     //need to cursorStartPosition to include variables in this case
						{
							// At the tail after a token, the caret moves past the remaining
							// protected chars and the hidden number, and the char is queued there.
							bool charProtected = nextCharProtected;
							while (charProtected && cursorStartPosition < totalLength)
							{
								if (cursorStartPosition >= 0)
								{
									tmpEdit.select(cursorStartPosition, cursorStartPosition + 1);
								}
								charProtected = tmpEdit.getSelProtected();
								if (charProtected)
								{
									cursorStartPosition++;
								}
							}
							if (cursorStartPosition >= 0 && totalLength >= cursorStartPosition)
							{
								tmpEdit.select(cursorStartPosition, totalLength);
							}
							cursorStartPosition += getHiddenNumberLength(tmpEdit.getSelRTF());//might be zero
							resetCursorPosition(cursorStartPosition);
							//store char info;
							setStoredCharInfo(e.getKeyChar(), cursorStartPosition);
							return;
						}
					}
					else if(cursorInTextHead && oldSelProtected == false)//scenario 4
					{
						//if we are typing in the begining, that's ok, no intersection with hidden
						return;
					}
				}
				else//scenario 5: not at the beginning nor at the end of text
				{
					// Inside the text, five flags are read: whether the previous char opens a
					// hidden block, whether the previous char, the next char and the caret itself
					// are protected, and whether the next char opens a hidden block.
					int currentPosition = cursorStartPosition;
					bool previousCharProtected = false;
					bool previousCharSelProtected = false;
					bool currentCharProtected = false;
					bool typedPositionProtected = false;
					if (cursorStartPosition > 0)
					{
						tmpEdit.select(cursorStartPosition - 1, cursorStartPosition);
					}
					else if (cursorStartPosition == 0)
					{
						tmpEdit.select(cursorStartPosition, cursorStartPosition);
					}
					previousCharProtected = hasHiddenStart(tmpEdit.getSelRTF());
					previousCharSelProtected = tmpEdit.getSelProtected();
					if (cursorStartPosition >= 0)
					{
						tmpEdit.select(cursorStartPosition, cursorStartPosition + 1);
					}
					currentCharProtected = tmpEdit.getSelProtected();
					bool tmpCharProtected = hasHiddenStart(tmpEdit.getSelRTF());
					if (cursorStartPosition >= 0)
					{
						tmpEdit.select(cursorStartPosition, cursorStartPosition);
					}
					typedPositionProtected = tmpEdit.getSelProtected();
					// With protected text on both sides, this method does nothing more.
					if (previousCharSelProtected && currentCharProtected != false)
					{
						return;
					}
					// At a protected caret between a plain char and a token, the char is queued at
					// the caret.
					if (typedPositionProtected && (!previousCharSelProtected) && currentCharProtected != false)
					{
						setStoredCharInfo(e.getKeyChar(), cursorStartPosition);
					}
					else if (previousCharProtected)
					{
						while (currentPosition > 0 && !previousCharSelProtected)
						{
							tmpEdit.select(currentPosition - 1, currentPosition);
							previousCharSelProtected = tmpEdit.getSelProtected();
							if (!previousCharSelProtected)
							{
								currentPosition--;
							}
						}

						if (currentPosition >= 0 && totalLength >= currentPosition)
						{
							tmpEdit.select(currentPosition, totalLength);
						}
						currentPosition += getHiddenNumberLength(tmpEdit.getSelRTF());
						resetCursorPosition(currentPosition);
						setStoredCharInfo(e.getKeyChar(), currentPosition);
					}
					else if (previousCharSelProtected && tmpCharProtected != false)
					{
						//merge this with cursorStartPosition
						if (cursorStartPosition >= 0 && totalLength >= cursorStartPosition)
						{
							tmpEdit.select(cursorStartPosition, totalLength);
						}
						int hiddenStart = getHiddenNumberLength(tmpEdit.getSelRTF());//might be zero
						cursorStartPosition += hiddenStart;
						resetCursorPosition(cursorStartPosition);
						setStoredCharInfo(e.getKeyChar(), cursorStartPosition);
					}
					else
					{
						if (cursorStartPosition > 0)
						{
							tmpEdit.select(cursorStartPosition - 1, cursorStartPosition);
						}
						else if (cursorStartPosition == 0)
						{
							tmpEdit.select(cursorStartPosition, cursorStartPosition);
						}
						//for some reason, when we hit \\par (by enter key), the selectedText
						//becomes a \\ sign (an escape own by java), need to handle this situation
						bool isTypedNewLine = false;
						if (tmpEdit.getSelectedText().Length > 0)
						{
							// getNumericValue is -1 for chars with no numeric value, such as
							// spaces and punctuation; letters and digits return a value. A -1 at a
							// protected caret queues the char.
							isTypedNewLine = (Character.getNumericValue(tmpEdit.getSelectedText()[0]) == -1 ? true : false);
						}
						if (typedPositionProtected && isTypedNewLine != false)
						{
							resetCursorPosition(cursorStartPosition);
							setStoredCharInfo(e.getKeyChar(), cursorStartPosition);
						}
						else
						{
							resetCursorPosition(cursorStartPosition);
						}
					}
				}
			}
		}

		/// <summary>
		/// insideChange is set while the leader box is refilled from the mediator; the helper calls
		/// this on mediator updates.
		/// </summary>
		private void populateDialog()
		{
			insideChange = true;
			leaderBox.populateBox(mediator);
			insideChange = false;
		}

		private void recoverKeyDownRtfInfo()
		{
			// Replaces the editor content and selection with the KeyDown snapshot.
			holeCalloutRichEdit.clear();
			holeCalloutRichEdit.setRTF(storedKeyDownRtfInfo.rtfText);
			resetSelection(storedKeyDownRtfInfo.selStart, storedKeyDownRtfInfo.selEnd);
		}

		/// <summary>
		/// Removes only the first hidden block. The backslash before the first v token, the block's
		/// first number after a space and the \v0 are dropped, other tokens inside the block are
		/// kept, and everything after it is copied unchanged. A space is added after the block
		/// unless one already follows. Example: X\v 12\v0 Y} becomes X Y}.
		/// </summary>
		private string removeLeadingHiddenNumber(string inputRtf)
		{
			StringTokenizer tokenizer = new StringTokenizer(inputRtf, "\\ }", true);
			string result = "";
			string token;
			string oldToken = "";
			bool numberfound = false;
			while(tokenizer.hasMoreTokens())
			{
				token = tokenizer.nextToken();
				//if this is the start of hidden place holder
				if(token.Equals("v"))
				{
					//ignore this one and the "\\"
					oldToken = "";
					token = tokenizer.nextToken();

					while(!token.Equals("v0") && tokenizer.hasMoreTokens())
					{
						if(token.Equals(" ") && numberfound==false)
						{
							token = tokenizer.nextToken();
							if(isNumber(token))
							{
								token = "";
								numberfound = true;
							}
							else
							{
								result += " " + token;
							}
						}
						else
						{
							result += oldToken;
							oldToken = token;
							token = tokenizer.nextToken();
						}
					}
					//ignore the "\\" that before v0 and ignore the v0 too
					oldToken = "";
					if (tokenizer.hasMoreTokens())
					{
						token = tokenizer.nextToken();
						if (!token.Equals(" "))
						{
							result += (" ");
						}
						result += token;
					}
					while (tokenizer.hasMoreTokens())
					{
						result += tokenizer.nextToken();
					}
					oldToken = "";
					token = "";
				}

				result += oldToken;
				oldToken = token;
			}
			result += oldToken;
			return result;
		}

		private void resetCursorPosition( int newPosition)
		{
			// Negative positions are ignored, leaving the caret where it is.
			if (newPosition >= 0)
			{
				holeCalloutRichEdit.select(newPosition, newPosition);
			}
		}

		private void resetSelection(int startPosition, int endPosition)
		{
			// Reversed ranges and negative starts are ignored, so callers may pass unchecked
			// positions.
			if (endPosition >= startPosition && startPosition >= 0)
			{
				holeCalloutRichEdit.select(startPosition, endPosition);
			}
		}

		private void setStoredCharInfo( char keyChar, int currentStartPosition)
		{
			storedCharInfo.shouldRestore = true;
			storedCharInfo.charStored = keyChar;
			storedCharInfo.charPosition = currentStartPosition;
		}

		private void setStoredKeyDownRtfInfo(int textLength, int selStart, int selEnd, string rtfText)
		{
			storedKeyDownRtfInfo.textLength = textLength;
			storedKeyDownRtfInfo.selStart = selStart;
			storedKeyDownRtfInfo.selEnd = selEnd;
			storedKeyDownRtfInfo.rtfText = rtfText;
		}

		private void initForm ()
		{
			// Lays out the controls and wires the editor's key, focus and mouse handlers and the
			// combo's selection handler.
			setText (LString.getLocalizedString ("HOLE_CALLOUT_PAGE"));
			setAutoScaleBaseSize (new Point (5, 13));
			setClientSize (new Point (436, 200));

			holeCalloutLabel.setControlID ("holeCalloutLabel");
			holeCalloutLabel.setLocation (new Point (8, 8));
			holeCalloutLabel.setSize (new Point (100, 16));
			holeCalloutLabel.setTabIndex (0);
			holeCalloutLabel.setTabStop (false);
			holeCalloutLabel.setText (LString.getLocalizedString ("CALLOUT_NOTE_LABEL"));

			holeCalloutRichEdit.setControlID ("holeCalloutRichEdit");
			holeCalloutRichEdit.setLocation (new Point (8, 25));
			holeCalloutRichEdit.setSize (new Point (248, 116));
			holeCalloutRichEdit.setTabIndex (1);
			holeCalloutRichEdit.setText ("");
			holeCalloutRichEdit.setMultiline (true);
			holeCalloutRichEdit.setHideSelection (false);
			holeCalloutRichEdit.setScrollBars (ScrollBars.HORIZONTAL);
			holeCalloutRichEdit.setAcceptsReturn (true);
			holeCalloutRichEdit.addOnKeyUp (new com.ms.wfc.ui.KeyEventHandler (this.onKeyUpInHoleCallout));
			holeCalloutRichEdit.addOnKeyDown (new com.ms.wfc.ui.KeyEventHandler (this.onKeyDownInHoleCallout));
			holeCalloutRichEdit.addOnKeyPress (new com.ms.wfc.ui.KeyPressEventHandler (this.onKeyPressInHoleCallout));
			holeCalloutRichEdit.addOnEnter (new com.ms.wfc.core.EventHandler (this.onHoleCalloutEditEnter));
			holeCalloutRichEdit.addOnLeave (new com.ms.wfc.core.EventHandler (this.onHoleCalloutEditLeave));
			holeCalloutRichEdit.addOnMouseUp (new com.ms.wfc.ui.MouseEventHandler (this.onHoleCalloutEditMouseUp));

			holeInfoLabel.setControlID ("holeInfoLabel");
			holeInfoLabel.setLocation (new Point (8, 158));
			holeInfoLabel.setSize (new Point (75, 16));
			holeInfoLabel.setTabIndex (2);
			holeInfoLabel.setTabStop (false);
			holeInfoLabel.setText (LString.getLocalizedString ("HOLE_INFO_LABEL"));

			holeInfoComboBox.setControlID ("holeInfoComboBox");
			holeInfoComboBox.setLocation (new Point (86, 151));
			holeInfoComboBox.setSize (new Point (110, 23));
			holeInfoComboBox.setTabIndex (3);
			holeInfoComboBox.setTabStop (true);
			holeInfoComboBox.setStyle (ComboBoxStyle.DROPDOWNLIST);
			holeInfoComboBox.addOnSelectedIndexChanged (new com.ms.wfc.core.EventHandler (this.onAvailableHoleInfoSelectionChanged));

			// insertSymbolButton comes from the base page and starts disabled.
			insertSymbolButton.setLocation (new Point (196, 151));
			insertSymbolButton.setSize (60, 23);
			insertSymbolButton.setTabIndex (4);
			insertSymbolButton.setTabStop (false);
			insertSymbolButton.setEnabled (false);
			insertSymbolButton.addOnClick (new com.ms.wfc.core.EventHandler (this.onInsertSymbolButtonClicked));

			locationLabel.setControlID ("locationLabel");
			locationLabel.setLocation (new Point (274, 8));
			locationLabel.setSize (new Point (100, 16));
			locationLabel.setTabIndex (5);
			locationLabel.setTabStop (false);
			locationLabel.setText (LString.getLocalizedString("DLG_TextNotePage_1120"));
			locationLabel.setTextAlign (17);

			locationSurfaceList.setControlID ("locationSurfaceList");
			locationSurfaceList.setLocation (new Point (274, 26));
			locationSurfaceList.setSize (new Point (156, 23));
			locationSurfaceList.setTabIndex (6);
			locationSurfaceList.setTabStop (true);
			locationSurfaceList.setText ("");
			locationSurfaceList.setItemHeight(21);

			leaderBox.setLocation (new Point (266, 52));
			leaderBox.setSize (new Point (164, 122));
			leaderBox.setTabIndex (7);
			leaderBox.setTabStop (true);
			leaderBox.setText (LString.getLocalizedString("DLG_AnnotationFinishPage_864"));

			setNewControls (new Control[] {holeCalloutLabel, holeCalloutRichEdit, insertSymbolButton, holeInfoLabel, leaderBox, locationLabel, locationSurfaceList, holeInfoComboBox});
		} //-- end of method initForm():void

		/// <summary>
		/// Snapshot taken at KeyDown: text length, adjusted selection and full RTF, used to restore
		/// the editor or check the length later.
		/// </summary>
		private  class StoredKeyDownRtfInfo : System.ICloneable
		{
			public int textLength;

			public int selStart;

			public int selEnd;

			public string rtfText;

			public StoredKeyDownRtfInfo()
			{
				textLength = 0;
				selStart = 0;
				selEnd = 0;
				rtfText = "";
			}

			public override string ToString()
			{
				return base.ToString();
			}

			public virtual object Clone()
			{
				return MemberwiseClone();
			}
		} //-- end of inner class StoredKeyDownRtfInfo

		/// <summary>
		/// A char held back at KeyPress and written by KeyUp at charPosition.
		/// </summary>
		private  class StoredCharInfo : System.ICloneable
		{
			public bool shouldRestore;

			public char charStored;

			public int charPosition;

			public StoredCharInfo()
			{
				shouldRestore = false;
				// A freshly built instance holds a space, while clearStoredCharInfo sets the null
				// char; both leave shouldRestore false.
				charStored = ' ';
				charPosition =  0;
			}

			public override string ToString()
			{
				return base.ToString();
			}

			public virtual object Clone()
			{
				return MemberwiseClone();
			}
		} //-- end of inner class StoredCharInfo

		/// <summary>
		/// Reacts to mediator updates for the page; the page removes it as an observer before
		/// commit or cancel.
		/// </summary>
		public class CalloutPageHelper : com.renvonix.ui.PageHelper
		{
			private HoleCalloutPage page;

			public CalloutPageHelper(HoleCalloutPage page, UserControl control, com.renvonix.utils.Mediator mediator) : base(control, mediator)
			{
				this.page = page;
			}

			public override void updatePageHelper (object argument)
			{
				// An inactive mediator cancels the dialog; otherwise the leader box is refilled
				// and the OK state rechecked.
				if (!page.mediator.isActive())
					processCancel(getDialog());
				else
				{
					page.populateDialog();
					page.helper.checkDialogOk();
				}
			}
		}

		public com.ms.wfc.core.Container components;

		private FlatLabel holeCalloutLabel;

		private FlatRichEdit holeCalloutRichEdit;

		private FlatLabel holeInfoLabel;

		private FlatComboBox holeInfoComboBox;

		private LeaderBox leaderBox;

		private FlatLabel locationLabel;

		private FlatListBox locationSurfaceList;

		private EngineeringBrowser owner;

		private PageHelper helper;

		private StandardDialog dialog;

		/// <summary>
		/// Custom-string RTF filled by parseHoleNote, in the order its 3000-based indices appear in
		/// holeCalloutStructure.
		/// </summary>
		private Sequence customStrings;

		/// <summary>
		/// Token offsets and custom-string indices in document order, handed to the mediator on OK.
		/// </summary>
		private Sequence holeCalloutStructure;

		/// <summary>
		/// Hidden numbers waiting to be consumed front first by parseHoleNote.
		/// </summary>
		private Sequence protectedTokenIndex;

		/// <summary>
		/// Carriage return; KeyPress does not restore the KeyDown snapshot for it.
		/// </summary>
		private static char newLineChar = '\r';

		private bool insideChange;

		private StoredKeyDownRtfInfo storedKeyDownRtfInfo;

		private StoredCharInfo storedCharInfo;

		/// <summary>
		/// Caret position restored when the editor regains focus and updated after insertions.
		/// </summary>
		private int lastCursorPositon;

		private int isBeeperOnBefore;

		private HoleCalloutMediator mediator;

		private FlatRichEdit clone;

	}
}
