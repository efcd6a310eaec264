// Stand-in for WFC (com.ms.wfc.win32), written for this project: the Win32 calls of the code, worked on a
// handle table. A handle names a WFC object here: a Control (window), Graphics (device context), Font or
// Region, and each call does its work through that object.
namespace com.ms.wfc.win32
{
	public class Windows
	{
		private static readonly System.Collections.Generic.Dictionary<int, object> handles = new System.Collections.Generic.Dictionary<int, object>();

		private static int nextHandle = 0x100;

		public static int register(object obj)
		{
			lock (handles)
			{
				int h = nextHandle++;
				handles[h] = obj;
				return h;
			}
		}

		public static void unregister(int handle)
		{
			lock (handles)
			{
				handles.Remove(handle);
			}
		}

		/// <summary>Win32 CreateFont: a font of the face, height in pixels (0: the default), weight and style; the other values are not told apart.</summary>
		public static int CreateFont(int height, int width, int escapement, int orientation, int weight, int italic, int underline, int strikeOut, int charSet, int outPrecision, int clipPrecision, int quality, int pitchAndFamily, string faceName)
		{
			System.Drawing.FontStyle style = (weight >= 700 ? System.Drawing.FontStyle.Bold : 0) | (italic != 0 ? System.Drawing.FontStyle.Italic : 0) | (underline != 0 ? System.Drawing.FontStyle.Underline : 0) | (strikeOut != 0 ? System.Drawing.FontStyle.Strikeout : 0);
			return register(new global::com.ms.wfc.ui.Font(new System.Drawing.Font(faceName, height == 0 ? 12 : System.Math.Abs(height), style, System.Drawing.GraphicsUnit.Pixel)));
		}

		/// <summary>Win32 DeleteObject: frees the object of the handle and takes the handle out of the table.</summary>
		public static bool DeleteObject(int handle)
		{
			global::com.ms.wfc.ui.Font font = fromHandle(handle) as global::com.ms.wfc.ui.Font;
			if (font != null)
			{
				font.toSystem().Dispose();
			}
			unregister(handle);
			return true;
		}

		/// <summary>OleCreatePictureIndirect: the OLE picture of the described bitmap (its image from the handle table).</summary>
		public static global::com.ms.com.IUnknown OleCreatePictureIndirect(global::com.ms.wfc.ole32.PICTDESC desc, global::com.ms.com._Guid riid, bool own)
		{
			return new OlePicture(fromHandle(desc.handle));
		}

		public static object fromHandle(int handle)
		{
			lock (handles)
			{
				object result;
				handles.TryGetValue(handle, out result);
				return result;
			}
		}

		/// <summary>Selects a font into a device context; returns the handle of the font it replaced.</summary>
		public static int SelectObject(int hdc, int hobj)
		{
			global::com.ms.wfc.ui.Graphics g = fromHandle(hdc) as global::com.ms.wfc.ui.Graphics;
			global::com.ms.wfc.ui.Font f = fromHandle(hobj) as global::com.ms.wfc.ui.Font;
			if (g == null || f == null)
			{
				return 0;
			}
			global::com.ms.wfc.ui.Font old = g.getFont();
			g.setFont(f);
			return old.getHandle(g);
		}

		public static bool GetTextExtentPoint32(int hdc, string text, int count, global::com.ms.win32.SIZE size)
		{
			global::com.ms.wfc.ui.Graphics g = fromHandle(hdc) as global::com.ms.wfc.ui.Graphics;
			if (g == null)
			{
				return false;
			}
			global::com.ms.wfc.ui.Point p = g.getTextSize(text.Substring(0, System.Math.Min(count, text.Length)));
			size.cx = p.x;
			size.cy = p.y;
			return true;
		}

		/// <summary>Draws text in the rectangle with the DT_ format flags; returns the text height.</summary>
		public static int DrawText(int hdc, string text, int count, global::com.ms.win32.RECT rect, int format)
		{
			global::com.ms.wfc.ui.Graphics g = fromHandle(hdc) as global::com.ms.wfc.ui.Graphics;
			if (g == null)
			{
				return 0;
			}
			if (count >= 0 && count < text.Length)
			{
				text = text.Substring(0, count);
			}
			g.drawString(text, new global::com.ms.wfc.ui.Rectangle(rect), format);
			return g.getTextSize(text).y;
		}

		/// <summary>Sets the back colour (a COLORREF) of a device context; returns the previous one.</summary>
		public static int SetBkColor(int hdc, int color)
		{
			global::com.ms.wfc.ui.Graphics g = fromHandle(hdc) as global::com.ms.wfc.ui.Graphics;
			if (g == null)
			{
				return 0;
			}
			int old = g.getBackColor().getRGB();
			g.setBackColor(new global::com.ms.wfc.ui.Color(color));
			return old;
		}

		private static bool beep = true;

		/// <summary>System settings: only the warning beeper (SPI_GETBEEP 1, SPI_SETBEEP 2) is kept, in this process;
		/// getting it gives no value back through an int passed by value, so the call only succeeds. Other settings fail.</summary>
		public static bool SystemParametersInfo(int action, int param, global::com.ms.win32.RECT pvParam, int winIni)
		{
			if (action == 2)
			{
				beep = param != 0;
				return true;
			}
			return action == 1;
		}

		/// <summary>Windows Forms keeps no update region to take a part out of, so the part stays to be painted.</summary>

		public static bool ValidateRect(int hwnd, global::com.ms.win32.RECT rect)
		{
			return fromHandle(hwnd) is global::com.ms.wfc.ui.Control;
		}

		/// <summary>Windows Forms does not expose the pending update region: the whole client area is taken as
		/// the region to paint, so everything that needs painting is painted.</summary>
		public static int GetUpdateRgn(int hwnd, int hrgn, bool erase)
		{
			global::com.ms.wfc.ui.Control c = fromHandle(hwnd) as global::com.ms.wfc.ui.Control;
			global::com.ms.wfc.ui.Region r = fromHandle(hrgn) as global::com.ms.wfc.ui.Region;
			if (c == null || r == null)
			{
				return 0;
			}
			r.setRect(c.getClientRect());
			return 2;
		}

		/// <summary>Scrolls a window's contents: here the clip area is painted again at its new place.</summary>
		public static int ScrollWindowEx(int hwnd, int dx, int dy, global::com.ms.win32.RECT scroll, global::com.ms.win32.RECT clip, int hrgnUpdate, global::com.ms.win32.RECT update, int flags)
		{
			global::com.ms.wfc.ui.Control c = fromHandle(hwnd) as global::com.ms.wfc.ui.Control;
			if (c == null)
			{
				return 0;
			}
			global::com.ms.win32.RECT area = clip ?? scroll;
			if (area != null)
			{
				c.invalidate(new global::com.ms.wfc.ui.Rectangle(area));
			}
			else
			{
				c.invalidate();
			}
			return 2;
		}

		/// <summary>Maps points from one window's client coordinates to another's.</summary>
		public static int MapWindowPoints(int hwndFrom, int hwndTo, global::com.ms.win32.POINT point, int count)
		{
			global::com.ms.wfc.ui.Control from = fromHandle(hwndFrom) as global::com.ms.wfc.ui.Control;
			global::com.ms.wfc.ui.Control to = fromHandle(hwndTo) as global::com.ms.wfc.ui.Control;
			global::com.ms.wfc.ui.Point p = new global::com.ms.wfc.ui.Point(point.x, point.y);
			if (from != null)
			{
				p = from.pointToScreen(p);
			}
			if (to != null)
			{
				p = to.pointToClient(p);
			}
			int dx = p.x - point.x;
			int dy = p.y - point.y;
			point.x = p.x;
			point.y = p.y;
			return (dx & 0xFFFF) | (dy << 16);
		}

		/// <summary>Moves a device context's origin by (x, y); the old origin goes into <paramref name="previous"/>.</summary>
		public static bool OffsetWindowOrgEx(int hdc, int x, int y, global::com.ms.win32.POINT previous)
		{
			global::com.ms.wfc.ui.Graphics g = fromHandle(hdc) as global::com.ms.wfc.ui.Graphics;
			if (g == null)
			{
				return false;
			}
			global::com.ms.wfc.ui.Point old = g.getOrigin();
			if (previous != null)
			{
				previous.x = old.x;
				previous.y = old.y;
			}
			g.setOrigin(old.x + x, old.y + y);
			return true;
		}

		public static bool SetWindowOrgEx(int hdc, int x, int y, global::com.ms.win32.POINT previous)
		{
			global::com.ms.wfc.ui.Graphics g = fromHandle(hdc) as global::com.ms.wfc.ui.Graphics;
			if (g == null)
			{
				return false;
			}
			global::com.ms.wfc.ui.Point old = g.getOrigin();
			if (previous != null)
			{
				previous.x = old.x;
				previous.y = old.y;
			}
			g.setOrigin(x, y);
			return true;
		}

		/// <summary>Puts another object under a handle (a Graphics made over an existing device context takes its place).</summary>
		public static void rebind(int handle, object obj)
		{
			lock (handles)
			{
				handles[handle] = obj;
			}
		}

		/// <summary>The system's ANSI code page.</summary>
		public static int GetACP()
		{
			return System.Text.Encoding.Default.CodePage;
		}

		/// <summary>Decodes <paramref name="count"/> bytes (-1: up to a zero byte) of a code page (0: the ANSI one) into
		/// <paramref name="output"/>; returns the count of chars, the count needed when the output size is 0, 0 when it is too small.</summary>
		public static int MultiByteToWideChar(int codePage, int flags, sbyte[] input, int count, char[] output, int outputSize)
		{
			if (count < 0)
			{
				count = System.Array.IndexOf(input, (sbyte)0);
				count = count < 0 ? input.Length : count + 1;
			}
			byte[] bytes = new byte[count];
			System.Buffer.BlockCopy(input, 0, bytes, 0, count);
			char[] chars = System.Text.Encoding.GetEncoding(codePage == 0 ? GetACP() : codePage).GetChars(bytes);
			if (outputSize == 0)
			{
				return chars.Length;
			}
			if (chars.Length > outputSize)
			{
				return 0;
			}
			System.Array.Copy(chars, output, chars.Length);
			return chars.Length;
		}

		/// <summary>The error code that the last failing Win32 stand-in call left.</summary>
		public static int GetLastError()
		{
			return global::com.ms.win32.Kernel32.GetLastError();
		}

		/// <summary>A device's measures: HORZSIZE (4) and VERTSIZE (6) in millimetres, HORZRES (8) and VERTRES (10) in pixels,
		/// LOGPIXELSX (88) and LOGPIXELSY (90) in dots per inch; 0 for others.</summary>
		public static int GetDeviceCaps(int hdc, int index)
		{
			global::com.ms.wfc.ui.Graphics g = fromHandle(hdc) as global::com.ms.wfc.ui.Graphics;
			if (g == null)
			{
				return 0;
			}
			System.Drawing.Graphics s = g.toSystem();
			switch (index)
			{
				case 4: return (int)System.Math.Round(g.deviceWidth() * 25.4 / s.DpiX);
				case 6: return (int)System.Math.Round(g.deviceHeight() * 25.4 / s.DpiY);
				case 8: return g.deviceWidth();
				case 10: return g.deviceHeight();
				case 88: return (int)s.DpiX;
				case 90: return (int)s.DpiY;
				default: return 0;
			}
		}

		/// <summary>A memory device context: a Graphics over a bitmap of one pixel, with the resolution of the screen.</summary>
		public static int CreateCompatibleDC(int hdc)
		{
			return global::com.ms.wfc.ui.Graphics.createScreenGraphics().getHandle();
		}

		public static bool DeleteDC(int hdc)
		{
			global::com.ms.wfc.ui.Graphics g = fromHandle(hdc) as global::com.ms.wfc.ui.Graphics;
			if (g == null)
			{
				return false;
			}
			g.dispose();
			return true;
		}

		/// <summary>Sets the TA_ flags of later text; returns the previous ones.</summary>
		public static int SetTextAlign(int hdc, int align)
		{
			global::com.ms.wfc.ui.Graphics g = fromHandle(hdc) as global::com.ms.wfc.ui.Graphics;
			if (g == null)
			{
				return 0;
			}
			int old = g.getTextAlign();
			g.setTextAlign(align);
			return old;
		}

		// Text is measured in logical units: the font's size is taken as logical units of the device context
		// it is selected into, and measured on a surface without scale.
		private static readonly System.Drawing.Graphics measure = System.Drawing.Graphics.FromImage(new System.Drawing.Bitmap(1, 1));

		private static int textWidth(System.Drawing.Font font, string text)
		{
			if (text.Length == 0)
			{
				return 0;
			}
			lock (measure)
			{
				return global::com.ms.wfc.ui.Font.measureText(measure, text, font, System.Drawing.Size.Empty, System.Windows.Forms.TextFormatFlags.NoPadding | System.Windows.Forms.TextFormatFlags.NoPrefix).Width;
			}
		}

		/// <summary>The advance of each character of the text in the device context's font; lpDx of <paramref name="results"/> gets
		/// them (4 bytes each, as DllLib writes them). Returns the text's width in the low word and its height in the high word.</summary>
		public static int GetCharacterPlacement(int hdc, string text, int count, int maxExtent, global::com.ms.win32.GCP_RESULTS results, int flags)
		{
			global::com.ms.wfc.ui.Graphics g = fromHandle(hdc) as global::com.ms.wfc.ui.Graphics;
			if (g == null || text == null)
			{
				return 0;
			}
			count = System.Math.Min(count, text.Length);
			System.Drawing.Font font = g.getFont().toSystem();
			int previous = 0;
			for (int i = 0; i < count; i++)
			{
				int width = textWidth(font, text.Substring(0, i + 1));
				if (results != null && results.lpDx != 0 && i < results.nGlyphs)
				{
					global::com.ms.dll.DllLib.write4(results.lpDx, i * 4, width - previous);
				}
				previous = width;
			}
			if (results != null)
			{
				results.nGlyphs = count;
				results.nMaxFit = count;
			}
			return (previous & 0xFFFF) | (g.getFont().getFontMetrics().height << 16);
		}

		/// <summary>The A, B and C widths of a character in the device context's font. System.Drawing gives no side bearings,
		/// so A and C are 0 and B is the character's advance.</summary>
		public static bool GetCharABCWidths(int hdc, int firstChar, int lastChar, global::com.ms.win32.ABC abc)
		{
			global::com.ms.wfc.ui.Graphics g = fromHandle(hdc) as global::com.ms.wfc.ui.Graphics;
			if (g == null || abc == null)
			{
				return false;
			}
			abc.abcA = 0;
			abc.abcB = textWidth(g.getFont().toSystem(), ((char)firstChar).ToString());
			abc.abcC = 0;
			return true;
		}

		/// <summary>Draws the text at (x, y) in logical units, placed by the TA_ flags of the device context (TA_BASELINE 24,
		/// TA_RIGHT 2, TA_CENTER 6), in its font, text colour and (when opaque) back colour, turned by the font's orientation.
		/// <paramref name="dx"/>, when given, spaces the characters.</summary>
		public static bool ExtTextOut(int hdc, int x, int y, int options, global::com.ms.win32.RECT rect, string text, int count, int[] dx)
		{
			global::com.ms.wfc.ui.Graphics g = fromHandle(hdc) as global::com.ms.wfc.ui.Graphics;
			if (g == null || text == null)
			{
				return false;
			}
			text = text.Substring(0, System.Math.Min(count, text.Length));
			System.Drawing.Graphics s = g.toSystem();
			global::com.ms.wfc.ui.Font font = g.getFont();
			System.Drawing.Font logicalFont = font.toSystem();
			global::com.ms.wfc.ui.FontMetrics metrics = font.getFontMetrics();
			int width = textWidth(logicalFont, text);
			int align = g.getTextAlign();
			// The text's top left corner in logical units of a y axis that grows downward on the page.
			float left = (align & 6) == 6 ? x - width / 2f : (align & 6) == 2 ? x - width : x;
			float top = (align & 24) == 24 ? -metrics.ascent : (align & 8) == 8 ? -metrics.height : 0;
			System.Drawing.PointF[] anchor = { new System.Drawing.PointF(x, y) };
			float[] m;
			using (System.Drawing.Drawing2D.Matrix transform = s.Transform)
			{
				transform.TransformPoints(anchor);
				m = transform.Elements;
			}
			float scaleX = System.Math.Abs(m[0]);
			float scaleY = System.Math.Abs(m[3]);
			float size = logicalFont.Size * scaleY;
			if (size <= 0.01f || scaleX <= 0)
			{
				return true;
			}
			global::com.ms.wfc.ui.Metafile.recordDrawing(s, new System.Drawing.RectangleF(anchor[0].X + (left - x) * scaleX, anchor[0].Y + top * scaleY, width * scaleX, metrics.height * scaleY));
			// Text whose em passes Font.MaxEmPixels, the widest surface here, is left undrawn: at most a piece of one of its
			// glyphs would fall on the surface.
			if (global::com.ms.wfc.ui.Font.emPixels(s, logicalFont) > global::com.ms.wfc.ui.Font.MaxEmPixels)
			{
				return true;
			}
			System.Drawing.Drawing2D.GraphicsState state = s.Save();
			try
			{
				s.ResetTransform();
				s.PageUnit = System.Drawing.GraphicsUnit.Pixel;
				s.TranslateTransform(anchor[0].X, anchor[0].Y);
				s.RotateTransform(-font.getOrientation() / 10f);
				s.ScaleTransform(scaleX, scaleY);
				s.TranslateTransform(left - x, top);
				using (System.Drawing.SolidBrush textBrush = new System.Drawing.SolidBrush(g.getTextColor().toSystem()))
				{
					if (g.getOpaque())
					{
						using (System.Drawing.SolidBrush back = new System.Drawing.SolidBrush(g.getBackColor().toSystem()))
						{
							s.FillRectangle(back, 0, 0, width, metrics.height);
						}
					}
					if (dx == null)
					{
						s.DrawString(text, logicalFont, textBrush, 0, 0, System.Drawing.StringFormat.GenericTypographic);
					}
					else
					{
						float cx = 0;
						for (int i = 0; i < text.Length; i++)
						{
							s.DrawString(text[i].ToString(), logicalFont, textBrush, cx, 0, System.Drawing.StringFormat.GenericTypographic);
							cx += i < dx.Length ? dx[i] : textWidth(logicalFont, text[i].ToString());
						}
					}
				}
			}
			finally
			{
				s.Restore(state);
			}
			return true;
		}
	
		/// <summary>Moves, sizes and orders a window; flag 1 keeps the size, 2 the position, 4 the z-order, 0x80 hides, 0x40 shows. An after-handle of -1 (top-most) or 0 (top) brings it to the front, 1 (bottom) sends it back.</summary>
		public static bool SetWindowPos(int hwnd, int hwndInsertAfter, int x, int y, int cx, int cy, int flags)
		{
			global::com.ms.wfc.ui.Control owner = fromHandle(hwnd) as global::com.ms.wfc.ui.Control;
			System.Windows.Forms.Control control = owner?.getPeer();
			if (control == null)
			{
				return false;
			}
			if ((flags & 2) == 0)
			{
				control.Location = new System.Drawing.Point(x, y);
			}
			if ((flags & 1) == 0)
			{
				control.Size = new System.Drawing.Size(cx, cy);
			}
			if ((flags & 4) == 0)
			{
				if (hwndInsertAfter == 1)
				{
					control.SendToBack();
				}
				else if (hwndInsertAfter == 0 || hwndInsertAfter == -1)
				{
					control.BringToFront();
				}
			}
			if ((flags & 0x80) != 0)
			{
				control.Visible = false;
			}
			else if ((flags & 0x40) != 0)
			{
				control.Visible = true;
			}
			return true;
		}

		public const int SWP_NOSIZE = 1;

		public const int SWP_NOMOVE = 2;

		public const int SWP_NOZORDER = 4;

		public const int COLOR_ACTIVEBORDER = 10;

		public const int COLOR_ACTIVECAPTION = 2;

		public const int COLOR_APPWORKSPACE = 12;

		public const int COLOR_BTNFACE = 15;

		public const int COLOR_BTNTEXT = 18;

		public const int COLOR_CAPTIONTEXT = 9;

		public const int COLOR_GRAYTEXT = 17;

		public const int COLOR_HIGHLIGHT = 13;

		public const int COLOR_HIGHLIGHTTEXT = 14;

		public const int COLOR_INACTIVEBORDER = 11;

		public const int COLOR_MENU = 4;

		public const int COLOR_MENUTEXT = 7;

		public const int COLOR_WINDOW = 5;

		public const int COLOR_WINDOWFRAME = 6;

		public const int COLOR_WINDOWTEXT = 8;

		/// <summary>A system colour (a COLOR_ index) as a Win32 COLORREF (0x00BBGGRR); black for an unknown index.</summary>
		public static int GetSysColor(int index)
		{
			System.Drawing.Color c;
			switch (index)
			{
				case COLOR_ACTIVECAPTION: c = System.Drawing.SystemColors.ActiveCaption; break;
				case COLOR_MENU: c = System.Drawing.SystemColors.Menu; break;
				case COLOR_WINDOW: c = System.Drawing.SystemColors.Window; break;
				case COLOR_WINDOWFRAME: c = System.Drawing.SystemColors.WindowFrame; break;
				case COLOR_MENUTEXT: c = System.Drawing.SystemColors.MenuText; break;
				case COLOR_WINDOWTEXT: c = System.Drawing.SystemColors.WindowText; break;
				case COLOR_CAPTIONTEXT: c = System.Drawing.SystemColors.ActiveCaptionText; break;
				case COLOR_ACTIVEBORDER: c = System.Drawing.SystemColors.ActiveBorder; break;
				case COLOR_INACTIVEBORDER: c = System.Drawing.SystemColors.InactiveBorder; break;
				case COLOR_APPWORKSPACE: c = System.Drawing.SystemColors.AppWorkspace; break;
				case COLOR_HIGHLIGHT: c = System.Drawing.SystemColors.Highlight; break;
				case COLOR_HIGHLIGHTTEXT: c = System.Drawing.SystemColors.HighlightText; break;
				case COLOR_BTNFACE: c = System.Drawing.SystemColors.Control; break;
				case COLOR_GRAYTEXT: c = System.Drawing.SystemColors.GrayText; break;
				case COLOR_BTNTEXT: c = System.Drawing.SystemColors.ControlText; break;
				default: c = System.Drawing.Color.Black; break;
			}
			return c.R | (c.G << 8) | (c.B << 16);
		}

		/// <summary>The active form shown by WFC (its handle), or 0.</summary>
		public static int GetForegroundWindow()
		{
			global::com.ms.wfc.ui.Control form = global::com.ms.wfc.ui.Control.fromPeer(System.Windows.Forms.Form.ActiveForm);
			return form == null ? 0 : form.getHandle();
		}

		/// <summary>A system measure: the screen's work area width (SM_CXMAXIMIZED 61) and the scroll bar width (SM_CXHSCROLL 21, SM_CXVSCROLL 2, and 45, SM_CXEDGE doubled); 0 for others.</summary>
		public static int GetSystemMetrics(int index)
		{
			switch (index)
			{
				case 0: return System.Windows.Forms.SystemInformation.PrimaryMonitorSize.Width;
				case 1: return System.Windows.Forms.SystemInformation.PrimaryMonitorSize.Height;
				case 2: return System.Windows.Forms.SystemInformation.VerticalScrollBarWidth;
				case 21: return System.Windows.Forms.SystemInformation.HorizontalScrollBarArrowWidth;
				case 45: return System.Windows.Forms.SystemInformation.Border3DSize.Width;
				case 61: return System.Windows.Forms.SystemInformation.WorkingArea.Width;
				case 62: return System.Windows.Forms.SystemInformation.WorkingArea.Height;
				default: return 0;
			}
		}

		public const int GWL_STYLE = -16;

		public const int GWL_EXSTYLE = -20;

		public const int WS_EX_TOPMOST = 0x8;

		public const int WS_EX_TRANSPARENT = 0x20;

		public const int WS_EX_TOOLWINDOW = 0x80;

		public const int WS_EX_APPWINDOW = 0x40000;

		public const int BM_SETSTATE = 0xF3;

		public const int SRCCOPY = 0x00CC0020;

		/// <summary>The thread of the window: all windows here run on the UI thread of this process.</summary>
		public static int GetWindowThreadProcessId(int hwnd, int[] processId)
		{
			return global::com.ms.win32.User32.GetWindowThreadProcessId(hwnd, processId);
		}

		/// <summary>The program's own module (a null name); other modules are not loaded as Win32 modules here (0).</summary>
		public static int GetModuleHandle(string moduleName)
		{
			return moduleName == null ? System.Diagnostics.Process.GetCurrentProcess().Handle.ToInt32() : 0;
		}

		/// <summary>
		/// Installs a hook; WH_GETMESSAGE (3) is the one kind here, worked through a message filter of
		/// the application (GetMessageHook). Returns the hook's handle, or 0.
		/// </summary>
		public static int SetWindowsHookEx(int hookType, int hookProc, int module, int threadId)
		{
			if (hookType != 3)
			{
				return 0;
			}
			GetMessageHook hook = new GetMessageHook(hookProc);
			System.Windows.Forms.Application.AddMessageFilter(hook);
			return register(hook);
		}

		public static bool UnhookWindowsHookEx(int hook)
		{
			GetMessageHook messageHook = fromHandle(hook) as GetMessageHook;
			if (messageHook == null)
			{
				return false;
			}
			System.Windows.Forms.Application.RemoveMessageFilter(messageHook);
			unregister(hook);
			return true;
		}

		/// <summary>Each hook here is called on its own, with no chain after it: nothing more to call.</summary>
		public static int CallNextHookEx(int hook, int code, int wParam, int lParam)
		{
			return 0;
		}

		/// <summary>Marks the window's client area (all of it here) to be painted again.</summary>
		public static bool InvalidateRect(int hwnd, global::com.ms.win32.RECT rect, bool erase)
		{
			global::com.ms.wfc.ui.Control control = fromHandle(hwnd) as global::com.ms.wfc.ui.Control;
			if (control == null)
			{
				return false;
			}
			control.getPeer().Invalidate();
			return true;
		}

		/// <summary>Paints what is marked to be painted now.</summary>
		public static bool UpdateWindow(int hwnd)
		{
			global::com.ms.wfc.ui.Control control = fromHandle(hwnd) as global::com.ms.wfc.ui.Control;
			if (control == null)
			{
				return false;
			}
			control.getPeer().Update();
			return true;
		}

		/// <summary>The window's style (GWL_STYLE) or extended style (GWL_EXSTYLE), as its CreateParams give them.</summary>
		public static int GetWindowLong(int hwnd, int index)
		{
			global::com.ms.wfc.ui.Control control = fromHandle(hwnd) as global::com.ms.wfc.ui.Control;
			if (control == null)
			{
				return 0;
			}
			global::com.ms.wfc.ui.CreateParams cp = control.getCreateParams();
			return index == GWL_EXSTYLE ? cp.exStyle : index == GWL_STYLE ? cp.style : 0;
		}

		/// <summary>The window's place on the screen.</summary>
		public static bool GetWindowRect(int hwnd, global::com.ms.win32.RECT rect)
		{
			global::com.ms.wfc.ui.Control control = fromHandle(hwnd) as global::com.ms.wfc.ui.Control;
			if (control == null)
			{
				return false;
			}
			System.Drawing.Rectangle r = control.getPeer().Parent == null ? control.getPeer().Bounds : control.getPeer().Parent.RectangleToScreen(control.getPeer().Bounds);
			rect.left = r.Left;
			rect.top = r.Top;
			rect.right = r.Right;
			rect.bottom = r.Bottom;
			return true;
		}

		/// <summary>The windows whose device context GetDC handed out, by the context's handle.</summary>
		private static readonly System.Collections.Generic.Dictionary<int, int> windowOfDC = new System.Collections.Generic.Dictionary<int, int>();

		/// <summary>A device context drawing on the window's client area.</summary>
		public static int GetDC(int hwnd)
		{
			global::com.ms.wfc.ui.Control control = fromHandle(hwnd) as global::com.ms.wfc.ui.Control;
			if (control == null)
			{
				return 0;
			}
			int hdc = control.createGraphics().getHandle();
			lock (windowOfDC)
			{
				windowOfDC[hdc] = hwnd;
			}
			return hdc;
		}

		public static int ReleaseDC(int hwnd, int hdc)
		{
			lock (windowOfDC)
			{
				windowOfDC.Remove(hdc);
			}
			return DeleteDC(hdc) ? 1 : 0;
		}

		/// <summary>
		/// Copies pixels onto the target context (SRCCOPY). A window's context (from GetDC) gives what the
		/// window shows on the screen; another context has no pixels to read, and nothing is copied.
		/// </summary>
		public static bool BitBlt(int hdcDest, int x, int y, int width, int height, int hdcSrc, int xSrc, int ySrc, int rop)
		{
			global::com.ms.wfc.ui.Graphics dest = fromHandle(hdcDest) as global::com.ms.wfc.ui.Graphics;
			int hwnd;
			lock (windowOfDC)
			{
				if (dest == null || !windowOfDC.TryGetValue(hdcSrc, out hwnd))
				{
					return false;
				}
			}
			global::com.ms.wfc.ui.Control source = fromHandle(hwnd) as global::com.ms.wfc.ui.Control;
			System.Drawing.Point origin = source.getPeer().PointToScreen(new System.Drawing.Point(xSrc, ySrc));
			dest.toSystem().CopyFromScreen(origin, new System.Drawing.Point(x, y), new System.Drawing.Size(width, height));
			return true;
		}

		/// <summary>No print spooler here: a print job can't start on any device context (SP_ERROR, -1, with
		/// ERROR_NOT_SUPPORTED).</summary>
		public static int StartDoc(int hdc, global::com.ms.win32.DOCINFO docInfo)
		{
			global::com.ms.win32.Kernel32.SetLastError(50);
			return -1;
		}

		/// <summary>No print job can start here (see StartDoc), so no page either.</summary>
		public static int StartPage(int hdc)
		{
			global::com.ms.win32.Kernel32.SetLastError(50);
			return -1;
		}

		public static int EndPage(int hdc)
		{
			global::com.ms.win32.Kernel32.SetLastError(50);
			return -1;
		}

		public static int EndDoc(int hdc)
		{
			global::com.ms.win32.Kernel32.SetLastError(50);
			return -1;
		}

		public static int LoadLibrary(string path)
		{
			return global::com.ms.win32.Kernel32.LoadLibrary(path);
		}

		/// <summary>The file of a loaded module (the program's own for its handle, GetModuleHandle(null)); 0 when unknown.</summary>
		public static int GetModuleFileName(int module, global::java.lang.StringBuffer fileName, int size)
		{
			string path = module == global::com.ms.win32.Kernel32.GetModuleHandle(null) ? System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName : null;
			if (path == null)
			{
				return 0;
			}
			if (path.Length > size)
			{
				path = path.Substring(0, size);
			}
			fileName.setLength(0);
			fileName.append(path);
			return path.Length;
		}

		public static bool EnableWindow(int hwnd, bool enable)
		{
			return global::com.ms.win32.User32.EnableWindow(hwnd, enable);
		}

		/// <summary>A system icon (IDI_HAND 32513, IDI_QUESTION 32514, IDI_WARNING 32515, IDI_ASTERISK 32516, IDI_APPLICATION 32512) as a handle of this table.</summary>
		public static int LoadIcon(int instance, int id)
		{
			System.Drawing.Icon icon;
			switch (id)
			{
				case 32513: icon = System.Drawing.SystemIcons.Hand; break;
				case 32514: icon = System.Drawing.SystemIcons.Question; break;
				case 32515: icon = System.Drawing.SystemIcons.Warning; break;
				case 32516: icon = System.Drawing.SystemIcons.Asterisk; break;
				default: icon = System.Drawing.SystemIcons.Application; break;
			}
			return register(icon);
		}
	}
}
