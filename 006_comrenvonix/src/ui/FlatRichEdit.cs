/*
 * Provides a rich-edit control with a localizable control ID. It adds a localized cut, copy, paste
 * and select-all context menu, which is built once the window handle exists and refreshed each
 * time it pops up. It can set character formatting directly with CHARFORMAT messages. It can also
 * render a character range onto another Graphics: it fills a 48-byte formatting block in unmanaged
 * memory, converts the layout rectangle to twips and sends the block to the control. getText
 * passes the text through the current locale's ANSI code page. An optional caption label is bolded
 * while the edit has focus.
 */
using System;
using com.renvonix.executive.locale;
using com.renvonix.os;
using com.renvonix.utils;
using com.ms.com;
using com.ms.directX;
using com.ms.dll;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.data;
using com.ms.wfc.io;
using com.ms.wfc.ui;
using com.ms.win32;
using com.ms.wfc.win32;
using com.ms.wfc.util;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.util;
using EventHandler = com.ms.wfc.core.EventHandler;
namespace com.renvonix.ui
{

	[JavaInterfaces("1;com/renvonix/ui/ILocalizableControl;")]
public class FlatRichEdit : RichEdit, ILocalizableControl
{
		/// <summary>
		/// Byte offsets into the 48-byte block paintToGraphics builds: two device handles, then the
		/// render rectangle, then the page rectangle, then the character range, with each value
		/// four bytes wide.
		/// </summary>
		private const int SIZEOF_FORMATRANGE = 48;
		private const int HDC = 0;
		private const int HDCTARGET = 4;
		private const int RC_LEFT = 8;
		private const int RC_TOP = 12;
		private const int RC_RIGHT = 16;
		private const int RC_BOTTOM = 20;
		private const int RCPAGE_LEFT = 24;
		private const int RCPAGE_TOP = 28;
		private const int RCPAGE_RIGHT = 32;
		private const int RCPAGE_BOTTOM = 36;
		private const int CHARRANGE_MIN = 40;
		private const int CHARRANGE_MAX = 44;
		/// <summary>
		/// Twips convert as 20 per point and 1440 per inch; the formatting code uses these factors
		/// as literals.
		/// </summary>
		private const int TWIPS_PER_POINT = 20;
		private const int TWIPS_PER_INCH = 1440;
		private const  int SIZE_OF_CHARFORMAT_STRUCT = 60;
		private const float DEFAULT_FONTSIZE = 10f;
		private static readonly Font DEFAULT_FONT = new Font("Microsoft Sans Serif", 10f);
		private readonly LocalizableControlAggregate aggregate;
		private FlatLabel captionLabel;
		private MenuItem cutMenuItem;
		private MenuItem copyMenuItem;
		private MenuItem pasteMenuItem;
		private MenuItem selectAllMenuItem;
		private ContextMenu contextMenu;
		private bool wasOriginalRichText;
		private bool processInputKey;

		public FlatRichEdit()
		{
            wasOriginalRichText = true;
            processInputKey = false;
            aggregate = new LocalizableControlAggregate(this);
            this.setFont(DEFAULT_FONT);
            // The handler only updates the back colour once a handle exists; dispose removes it
            // again.
            Application.addOnSettingChange(new EventHandler(this, "refreshStyleSheetSettings"));
        }

    	[JavaFlags(41)] 
public class ClassInfo : RichEdit.ClassInfo
			{
					
					public override void getProperties(IProperties properties)
					{
							base.getProperties(properties);
							properties.add(LocalizableControlAggregate.PROPERTY_CONTROL_ID);
					}
			}

        public virtual int getAttributes()
        {
            return (1 + 1);
        }

        public virtual string getControlID()
        {
            return aggregate.getControlID();
        }
	
        public virtual void setBackgroundPainter(PaintEventHandler handler)
        {
        }

        public virtual void setControlID(string controlID)
        {
            aggregate.setControlID(controlID);
        }

        public override void dispose()
        {
            // Unregisters the setting-change callback before the context menu and the base control
            // are released.
            Application.removeOnSettingChange(new EventHandler(this, "refreshStyleSheetSettings"));
            if (contextMenu != null)
            {
                contextMenu.dispose();
                contextMenu = null;
            }
            base.dispose();
        }

        /// <summary>
        /// Scales a pixel rectangle to twips as 1440 * pixels / device value. The horizontal and
        /// vertical values come from two GetDeviceCaps queries, the second of which is named pixels
        /// per inch. With 96 for both, x = 48 becomes 720. Integer division truncates the result.
        /// </summary>
        private Rectangle getBoundsInTWIPS(int hDC, Rectangle targetRect)
        {
            // A null target falls back to the control's own bounds.
            Rectangle rectangle = (targetRect != null) ? targetRect : this.getBounds();
            int deviceCaps = Windows.GetDeviceCaps(hDC, 88);
            int pixelsPerInchY = Windows.GetDeviceCaps(hDC, 90);
            int twipsX = ((0x5a0 * rectangle.x) / deviceCaps);
            int twipsY = ((0x5a0 * rectangle.y) / pixelsPerInchY);
            int twipsWidth = ((0x5a0 * rectangle.width) / deviceCaps);
            int twipsHeight = ((0x5a0 * rectangle.height) / pixelsPerInchY);
            return new Rectangle(twipsX, twipsY, twipsWidth, twipsHeight);
        }

        public virtual Rectangle getPageBounds(int hDC)
        {
            // Scales each of two device values by 1440 / 25.4, about 56.7, so a value of 210
            // becomes about 11905.
            int deviceCaps = Windows.GetDeviceCaps(hDC, 4);
            int height = Windows.GetDeviceCaps(hDC, 6);
            return new Rectangle(0, 0, Utilities.doubleToInt(deviceCaps / 25.4 * 1440.0), Utilities.doubleToInt(height / 25.4 * 1440.0));
        }

        public override string getText()
        {
            String text = base.getText();
            int ansiCodePage = Application.getCurrentLocale().getDefaultAnsiCodePage();
            // Re-encodes the base text through the current locale's default ANSI code page before
            // returning it.
            return CharacterEncoder.getUnicodeString(text, ansiCodePage);
        }

        public virtual void paintToGraphics(Graphics targetGraphics)
        {
            // The overloads without indices pass 0 and -1 as the character range, and those
            // without a rectangle pass null.
            this.paintToGraphics(targetGraphics, 0, -1);
        }

        public virtual void paintToGraphics(Graphics targetGraphics, Rectangle targetRectangle)
        {
            this.paintToGraphics(targetGraphics, 0, -1, targetRectangle);
        }

        public virtual void paintToGraphics(Graphics targetGraphics, int startCharIndex, int endCharIndex)
        {
            this.paintToGraphics(targetGraphics, startCharIndex, endCharIndex, null);
        }

        public virtual void paintToGraphics(Graphics targetGraphics, int startCharIndex, int endCharIndex, Rectangle targetRect)
        {
            int handle = targetGraphics.getHandle();
            // The first 0x448 message passes the target handle and the last one passes zeros, so
            // the two bracket the rendering.
            this.sendMessage(0x448, targetGraphics.getHandle(), 0);
            CHARRANGE charrange = new CHARRANGE();
            charrange.cpMin = startCharIndex;
            charrange.cpMax = endCharIndex;
            int hdcTarget = targetGraphics.getHandle();
            // The device handle and the target handle are both the handle of targetGraphics, so
            // the twips conversion and the page size come from the same device.
            Rectangle boundsInTWIPS = this.getBoundsInTWIPS(hdcTarget, targetRect);
            Rectangle pageBounds = this.getPageBounds(hdcTarget);
            int hGlobal = DllLib.allocHGlobal(SIZEOF_FORMATRANGE);
            // Zeroes the whole block so no field is left holding leftover memory before the named
            // fields are written.
            for (int i = 0; i < SIZEOF_FORMATRANGE; i++)
            {
                DllLib.write1(hGlobal, i, 0);
            }
            DllLib.write4(hGlobal, 0, targetGraphics.getHandle());
            DllLib.write4(hGlobal, 4, hdcTarget);
            // The render rectangle is stored as left, top, right, bottom in twips, and the page
            // rectangle follows it in the same order.
            DllLib.write4(hGlobal, 8, boundsInTWIPS.x);
            DllLib.write4(hGlobal, 12, boundsInTWIPS.y);
            DllLib.write4(hGlobal, 0x10, boundsInTWIPS.getRight());
            DllLib.write4(hGlobal, 20, boundsInTWIPS.getBottom());
            DllLib.write4(hGlobal, 0x18, pageBounds.x);
            DllLib.write4(hGlobal, 0x1c, pageBounds.y);
            DllLib.write4(hGlobal, 0x20, pageBounds.getRight());
            DllLib.write4(hGlobal, 0x24, pageBounds.getBottom());
            DllLib.write4(hGlobal, CHARRANGE_MIN, startCharIndex);
            DllLib.write4(hGlobal, CHARRANGE_MAX, endCharIndex);
            // The block is sent with wParam 1, and then the same message is sent with 0 in place
            // of the block. The block is freed only after both messages and the closing 0x448
            // message.
            this.sendMessage(1081, 1, hGlobal);
            this.sendMessage(1081, 1, 0);
            this.sendMessage(0x448, 0, 0);
            DllLib.freeHGlobal(hGlobal);
        }

        public virtual void setCaptionLabel(FlatLabel captionLabel)
        {
            this.captionLabel = captionLabel;
        }

        public virtual void setCharacterFormat(float newSizeInPoints, bool bold, bool underline, bool strikeout, bool italics)
        {
            // Sizes below 1 point are raised to 1.
            if (newSizeInPoints < 1f)
            {
                newSizeInPoints = 1f;
            }
            CHARFORMATA pvObject = new CHARFORMATA();
            pvObject.cbSize = SIZE_OF_CHARFORMAT_STRUCT;
            pvObject.dwMask = -2147483633;
            // Height in twips: the point size goes through floatToInt and is multiplied by 20, so
            // 12 points gives 240.
            pvObject.yHeight = Utilities.floatToInt(newSizeInPoints) * 20;
            pvObject.dwEffects = 0;
            // Effect bits are set one per flag: bold 1, italics 2, underline 4, strikeout 8.
            if (bold)
            {
                pvObject.dwEffects |= 1;
            }
            if (underline)
            {
                pvObject.dwEffects |= 4;
            }
            if (strikeout)
            {
                pvObject.dwEffects |= 8;
            }
            if (italics)
            {
                pvObject.dwEffects |= 2;
            }
            // Message 0x444 with wParam 1 carries the CHARFORMATA structure, which has a 60-byte
            // cbSize and holds the given size and effects.
            this.sendMessage(0x444, 1, pvObject);
        }

        public virtual void setFontSize(float newSizeInPoints)
        {
            // Selects all the text first, so the size change covers every character; the selection
            // is left as all text afterwards.
            this.selectAll();
            this.setSelTextFontSize(newSizeInPoints);
        }

        public virtual void setProcessInputKey(bool processInputKey)
        {
            this.processInputKey = processInputKey;
        }

        public virtual void setSelTextFontSize(float newSizeInPoints)
        {
            if (newSizeInPoints < 1f)
            {
                newSizeInPoints = 1f;
            }
            // Same height rule as setCharacterFormat, but with a different mask and no effect bits
            // set, so only the size changes.
            CHARFORMATA pvObject = new CHARFORMATA();
            pvObject.cbSize = SIZE_OF_CHARFORMAT_STRUCT;
            pvObject.dwMask = -2147483648;
            pvObject.yHeight = Utilities.floatToInt(newSizeInPoints) * 20;
            this.sendMessage(0x444, 1, pvObject);
        }
    

        [JavaFlags(4)]
        public virtual string getContextMenuText(String resourceId)
        {
            // Cuts the localized text at the first '~', so "Cut~X" becomes "Cut". A null lookup is
            // returned unchanged.
            string s = LString.getLocalizedString(resourceId);
            if (s != null)
            {
                int tildeIndex = s.IndexOf('~');
                if (tildeIndex >= 0)
                {
                    s = s.Substring(0, tildeIndex);
                }
            }
            return s;
        }

		[JavaFlags(4)]
		public override bool isInputKey(int keyData){
			
			// While enabled, only the exact key values 9, 27 and 0xd are claimed as input keys;
			// every other key goes to the base rule.
			if (processInputKey)
			{
					switch (keyData)
					{
							default:
									return base.isInputKey(keyData);

							case 9:
							case 27:
							case 0xd:
									break;
					}
					return true;
			}
			return base.isInputKey(keyData);
		}

        /// <summary>
        /// Runs on each popup. Cut and paste are enabled only when the control is not read-only,
        /// copy only when the selection is non-empty, and select all stays enabled.
        /// </summary>
        [JavaFlags(4)]
        public virtual void onContextMenu(object source, Event _event)
        {
            bool yes = true;
            bool readOnly = this.getReadOnly();
            cutMenuItem.setEnabled(readOnly^yes);
            pasteMenuItem.setEnabled(readOnly^yes);
            string selectedText = this.getSelectedText();
            copyMenuItem.setEnabled(((selectedText != null) && (selectedText.Length > 0)));
        }

        [JavaFlags(4)]
        public virtual void onCopy(object source, Event _event)
        {
            this.copy();
        }

        [JavaFlags(4)]
        public override void onCreateHandle(Event _event)
        {
            // The menu items are created only here, after the handle exists. onContextMenu and
            // onMouseUp use them, so they rely on this having run first.
            base.onCreateHandle(_event);
            cutMenuItem = new MenuItem(getContextMenuText("CUT"), new EventHandler(this, "onCut"));
            copyMenuItem = new MenuItem(getContextMenuText("COPY"), new EventHandler(this, "onCopy"));
            pasteMenuItem = new MenuItem(getContextMenuText("PASTE"), new EventHandler(this, "onPaste"));
            selectAllMenuItem = new MenuItem(getContextMenuText("SELECT_ALL"), new EventHandler(this, "onSelectAll"));
            contextMenu = new ContextMenu();
            contextMenu.add(cutMenuItem);
            contextMenu.add(copyMenuItem);
            contextMenu.add(pasteMenuItem);
            contextMenu.add(new MenuItem("-"));
            contextMenu.add(selectAllMenuItem);
            this.setContextMenu(contextMenu);
            contextMenu.addOnPopup(new EventHandler(this, "onContextMenu"));
        }

        [JavaFlags(4)]
        public virtual void onCut(object source, Event _event)
        {
            this.cut();
        }

        [JavaFlags(4)]
        public override void onGotFocus(Event _event)
        {
            base.onGotFocus(_event);
            if (captionLabel != null)
            {
                captionLabel.setBold(true);
            }
        }

        [JavaFlags(4)]
        public override void onLostFocus(Event _event)
        {
            base.onLostFocus(_event);
            if (captionLabel != null)
            {
                captionLabel.setBold(false);
            }
        }

        [JavaFlags(4)]
        public override void onMouseUp(MouseEvent mevent)
        {
            base.onMouseUp(mevent);
            // On Windows 9x, a mouse-up with button value 0x200000 opens the context menu at the
            // mouse position by hand.
            if (OSAdapter.getSingleton().isWindows9x() && (mevent.button == 0x200000))
            {
                contextMenu.show(this, new Point(mevent.x, mevent.y));
            }
        }

        [JavaFlags(4)]
        public virtual void onPaste(object source, Event _event)
        {
            this.paste();
        }

        [JavaFlags(4)]
        public virtual void onSelectAll(object source, Event _event)
        {
            this.selectAll();
        }

        [JavaFlags(4)]
        public virtual void refreshStyleSheetSettings(object source, Event _event)
        {
            // Without a handle the call is skipped, so no colour is applied to an edit whose
            // window does not exist yet.
            if (this.getHandleCreated())
            {
                setBackColor(StyleSheet.getSingleton().getWindowColor());
            }
        }
    
}
}
