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
	}
}
