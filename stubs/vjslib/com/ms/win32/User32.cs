// Stand-in for the J# runtime (com.ms.win32), written for this project: the window calls of the code.
// A window handle is the one that WFC hands out (com.ms.wfc.win32.Windows' table, found by name, as
// this library is below WFC); each call does its work through the System.Windows.Forms control.
namespace com.ms.win32
{
	public class User32
	{
		private static readonly System.Collections.Generic.Dictionary<long, int> menuStates = new System.Collections.Generic.Dictionary<long, int>();

		private static readonly System.Collections.Generic.Dictionary<int, System.Collections.Generic.Queue<MSG>> threadQueues = new System.Collections.Generic.Dictionary<int, System.Collections.Generic.Queue<MSG>>();

		private static readonly System.Collections.Generic.Dictionary<int, System.Action<int, int, int>> threadLoops = new System.Collections.Generic.Dictionary<int, System.Action<int, int, int>>();

		/// <summary>Marks the calling thread as one that runs a window message loop: messages posted to it go to <paramref name="deliver"/> (WFC's loop).</summary>
		public static void setThreadMessageLoop(System.Action<int, int, int> deliver)
		{
			lock (threadQueues)
			{
				threadLoops[Kernel32.GetCurrentThreadId()] = deliver;
			}
		}

		/// <summary>Queues a message for the thread (an id from Kernel32.GetCurrentThreadId); GetMessage on that thread takes it,
		/// or the thread's window message loop when it runs one.</summary>
		public static bool PostThreadMessage(int threadId, int msg, int wParam, int lParam)
		{
			lock (threadQueues)
			{
				System.Action<int, int, int> deliver;
				if (threadLoops.TryGetValue(threadId, out deliver))
				{
					deliver(msg, wParam, lParam);
					return true;
				}
				System.Collections.Generic.Queue<MSG> queue;
				if (!threadQueues.TryGetValue(threadId, out queue))
				{
					threadQueues[threadId] = queue = new System.Collections.Generic.Queue<MSG>();
				}
				queue.Enqueue(new MSG { message = msg, wParam = wParam, lParam = lParam, time = System.Environment.TickCount });
				System.Threading.Monitor.PulseAll(threadQueues);
			}
			return true;
		}

		/// <summary>Waits for the next message posted to the calling thread; false when it is WM_QUIT (0x12).</summary>
		public static bool GetMessage(MSG msg, int hwnd, int msgFilterMin, int msgFilterMax)
		{
			int threadId = Kernel32.GetCurrentThreadId();
			lock (threadQueues)
			{
				System.Collections.Generic.Queue<MSG> queue;
				while (!threadQueues.TryGetValue(threadId, out queue) || queue.Count == 0)
				{
					System.Threading.Monitor.Wait(threadQueues);
				}
				MSG next = queue.Dequeue();
				msg.hwnd = next.hwnd;
				msg.message = next.message;
				msg.wParam = next.wParam;
				msg.lParam = next.lParam;
				msg.time = next.time;
				return next.message != 0x12;
			}
		}

		private static System.Type findType(string name)
		{
			foreach (System.Reflection.Assembly assembly in System.AppDomain.CurrentDomain.GetAssemblies())
			{
				System.Type t = assembly.GetType(name, false);
				if (t != null)
				{
					return t;
				}
			}
			return null;
		}

		/// <summary>The WFC object of a handle (a com.ms.wfc.ui.Control for a window), or null.</summary>
		private static object fromHandle(int hwnd)
		{
			System.Type windows = findType("com.ms.wfc.win32.Windows");
			return windows?.GetMethod("fromHandle", new System.Type[] { typeof(int) }).Invoke(null, new object[] { hwnd });
		}

		private static System.Windows.Forms.Control controlOf(int hwnd)
		{
			object o = fromHandle(hwnd);
			return o?.GetType().GetMethod("getPeer", System.Type.EmptyTypes)?.Invoke(o, null) as System.Windows.Forms.Control;
		}

		/// <summary>The handle that WFC gives the window shown by <paramref name="control"/>, or 0 when WFC does not show it.</summary>
		private static int handleOf(System.Windows.Forms.Control control)
		{
			System.Type controlType = findType("com.ms.wfc.ui.Control");
			object owner = controlType?.GetMethod("fromPeer").Invoke(null, new object[] { control });
			return owner == null ? 0 : (int)controlType.GetMethod("getHandle").Invoke(owner, null);
		}

		/// <summary>Enables or disables a window; returns true when it was disabled before.</summary>
		public static bool EnableWindow(int hwnd, bool enable)
		{
			System.Windows.Forms.Control control = controlOf(hwnd);
			if (control == null)
			{
				return false;
			}
			bool wasDisabled = !control.Enabled;
			control.Enabled = enable;
			return wasDisabled;
		}

		/// <summary>Calls <paramref name="proc"/> with each open top-level window of this thread until it returns false.</summary>
		public static bool EnumThreadWindows(int threadId, WNDENUMPROC proc, int lparam)
		{
			System.Collections.Generic.List<System.Windows.Forms.Form> forms = new System.Collections.Generic.List<System.Windows.Forms.Form>();
			foreach (System.Windows.Forms.Form form in System.Windows.Forms.Application.OpenForms)
			{
				forms.Add(form);
			}
			foreach (System.Windows.Forms.Form form in forms)
			{
				int hwnd = handleOf(form);
				if (hwnd != 0 && !proc.wndenumproc(hwnd, lparam))
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>The window's system menu; here the window's handle stands for it.</summary>
		public static int GetSystemMenu(int hwnd, bool revert)
		{
			return hwnd;
		}

		/// <summary>Enables (0), greys (1) or disables (2) a menu item; returns its previous state.</summary>
		public static int EnableMenuItem(int hMenu, int item, int enable)
		{
			long key = ((long)hMenu << 32) | (uint)item;
			lock (menuStates)
			{
				int previous;
				if (!menuStates.TryGetValue(key, out previous))
				{
					previous = 0;
				}
				menuStates[key] = enable;
				return previous;
			}
		}

		/// <summary>The caret's place in the focused text box of the active window.</summary>
		public static bool GetCaretPos(POINT point)
		{
			System.Windows.Forms.Form form = System.Windows.Forms.Form.ActiveForm;
			System.Windows.Forms.Control focused = form?.ActiveControl;
			while (focused is System.Windows.Forms.ContainerControl container && container.ActiveControl != null)
			{
				focused = container.ActiveControl;
			}
			System.Windows.Forms.TextBoxBase box = focused as System.Windows.Forms.TextBoxBase;
			if (box == null)
			{
				return false;
			}
			System.Drawing.Point p = box.GetPositionFromCharIndex(System.Math.Max(0, box.SelectionStart - (box.SelectionStart == box.TextLength && box.TextLength > 0 ? 1 : 0)));
			if (box.SelectionStart == box.TextLength && box.TextLength > 0)
			{
				using (System.Drawing.Graphics g = box.CreateGraphics())
				{
					p.X += (int)g.MeasureString(box.Text.Substring(box.TextLength - 1), box.Font).Width;
				}
			}
			point.x = p.X;
			point.y = p.Y;
			return true;
		}
	
		private static readonly System.Collections.Generic.Dictionary<string, int> registeredMessages = new System.Collections.Generic.Dictionary<string, int>(System.StringComparer.OrdinalIgnoreCase);

		/// <summary>A message id unique to <paramref name="name"/> (0xC000 upwards); the same name gives the same id.</summary>
		public static int RegisterWindowMessage(string name)
		{
			lock (registeredMessages)
			{
				int id;
				if (!registeredMessages.TryGetValue(name, out id))
				{
					registeredMessages[name] = id = 0xC000 + registeredMessages.Count;
				}
				return id;
			}
		}

		/// <summary>Activates the window; returns the handle of the window that was active before (0 when none is known).</summary>
		public static int SetActiveWindow(int hwnd)
		{
			System.Windows.Forms.Form before = System.Windows.Forms.Form.ActiveForm;
			System.Windows.Forms.Control control = controlOf(hwnd);
			System.Windows.Forms.Form form = control as System.Windows.Forms.Form ?? control?.FindForm();
			form?.Activate();
			return before == null ? 0 : handleOf(before);
		}

		/// <summary>Plays the system sound of the beep type (0x10 hand, 0x20 question, 0x30 exclamation, 0x40 asterisk).</summary>
		public static bool MessageBeep(int type)
		{
			switch (type)
			{
				case 0x10: System.Media.SystemSounds.Hand.Play(); break;
				case 0x20: System.Media.SystemSounds.Question.Play(); break;
				case 0x30: System.Media.SystemSounds.Exclamation.Play(); break;
				case 0x40: System.Media.SystemSounds.Asterisk.Play(); break;
				default: System.Media.SystemSounds.Beep.Play(); break;
			}
			return true;
		}

		public const int SPI_GETWORKAREA = 0x30;

		public const int SPI_GETHIGHCONTRAST = 0x42;

		/// <summary>SPI_GETHIGHCONTRAST fills <paramref name="param"/> with whether the high contrast scheme is on.</summary>
		public static bool SystemParametersInfo(int action, int uiParam, HIGHCONTRAST param, int winIni)
		{
			if (action != SPI_GETHIGHCONTRAST || param == null)
			{
				return false;
			}
			param.dwFlags = System.Windows.Forms.SystemInformation.HighContrast ? HIGHCONTRAST.HCF_HIGHCONTRASTON : 0;
			return true;
		}

		/// <summary>SPI_GETWORKAREA fills <paramref name="param"/> (an int[4]) with the primary screen's work area: left, top, right, bottom.</summary>
		public static bool SystemParametersInfo(int action, int uiParam, int[] param, int winIni)
		{
			if (action != SPI_GETWORKAREA || param == null || param.Length < 4)
			{
				return false;
			}
			System.Drawing.Rectangle area = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea;
			param[0] = area.Left;
			param[1] = area.Top;
			param[2] = area.Right;
			param[3] = area.Bottom;
			return true;
		}

		public static bool IsIconic(int hwnd)
		{
			System.Windows.Forms.Form form = controlOf(hwnd) as System.Windows.Forms.Form;
			return form != null && form.WindowState == System.Windows.Forms.FormWindowState.Minimized;
		}

		/// <summary>Shows the window as the show command says (0 hide, 1/9 restore, 2/6 minimize, 3 maximize, 5 show); true when it was visible before.</summary>
		public static bool ShowWindowAsync(int hwnd, int cmdShow)
		{
			System.Windows.Forms.Control control = controlOf(hwnd);
			if (control == null)
			{
				return false;
			}
			bool wasVisible = control.Visible;
			System.Action show = () =>
			{
				System.Windows.Forms.Form form = control as System.Windows.Forms.Form;
				switch (cmdShow)
				{
					case 0: control.Visible = false; break;
					case 2:
					case 6: if (form != null) form.WindowState = System.Windows.Forms.FormWindowState.Minimized; break;
					case 3: if (form != null) form.WindowState = System.Windows.Forms.FormWindowState.Maximized; control.Visible = true; break;
					case 1:
					case 9: if (form != null) form.WindowState = System.Windows.Forms.FormWindowState.Normal; control.Visible = true; break;
					default: control.Visible = true; break;
				}
			};
			if (control.IsHandleCreated)
			{
				control.BeginInvoke(show);
			}
			else
			{
				show();
			}
			return wasVisible;
		}

		public static bool BringWindowToTop(int hwnd)
		{
			System.Windows.Forms.Control control = controlOf(hwnd);
			if (control == null)
			{
				return false;
			}
			control.BringToFront();
			(control as System.Windows.Forms.Form)?.Activate();
			return true;
		}

		/// <summary>Calls <paramref name="proc"/> with each open top-level window until it returns false.</summary>
		public static bool EnumWindows(WNDENUMPROC proc, int lparam)
		{
			System.Collections.Generic.List<System.Windows.Forms.Form> forms = new System.Collections.Generic.List<System.Windows.Forms.Form>();
			foreach (System.Windows.Forms.Form form in System.Windows.Forms.Application.OpenForms)
			{
				if (form.Owner == null)
				{
					forms.Add(form);
				}
			}
			foreach (System.Windows.Forms.Form form in forms)
			{
				int hwnd = handleOf(form);
				if (hwnd != 0 && !proc.wndenumproc(hwnd, lparam))
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>The top-level window of this program with the title <paramref name="windowName"/>. Windows here have no
		/// Win32 class names, so a search by class alone finds none (0).</summary>
		public static int FindWindow(string className, string windowName)
		{
			if (windowName != null)
			{
				foreach (System.Windows.Forms.Form form in System.Windows.Forms.Application.OpenForms)
				{
					if (form.Text == windowName)
					{
						return handleOf(form);
					}
				}
			}
			return 0;
		}

		/// <summary>There is no other desktop to open here (0, as when the desktop does not exist).</summary>
		public static int OpenDesktop(string desktop, int flags, bool inherit, int desiredAccess)
		{
			return 0;
		}

		/// <summary>The windows of this program are all on the one desktop: as EnumWindows.</summary>
		public static bool EnumDesktopWindows(int desktop, WNDENUMPROC proc, int lparam)
		{
			return EnumWindows(proc, lparam);
		}

		public static bool CloseDesktop(int desktop)
		{
			return true;
		}

		public static bool IsWindowVisible(int hwnd)
		{
			System.Windows.Forms.Control control = controlOf(hwnd);
			return control != null && control.Visible;
		}

		/// <summary>As ShowWindowAsync, done at once.</summary>
		public static bool ShowWindow(int hwnd, int cmdShow)
		{
			return ShowWindowAsync(hwnd, cmdShow);
		}

		private static readonly System.Collections.Generic.Dictionary<long, int> windowLongs = new System.Collections.Generic.Dictionary<long, int>();

		/// <summary>The value that SetWindowLong last stored at <paramref name="index"/> for the window, else what WFC gives
		/// (the styles of its CreateParams): a stored style is not applied to the System.Windows.Forms control.</summary>
		public static int GetWindowLong(int hwnd, int index)
		{
			int value;
			if (windowLongs.TryGetValue(((long)hwnd << 32) | (uint)index, out value))
			{
				return value;
			}
			System.Type windows = findType("com.ms.wfc.win32.Windows");
			return windows == null ? 0 : (int)windows.GetMethod("GetWindowLong").Invoke(null, new object[] { hwnd, index });
		}

		/// <summary>Stores the value, giving the previous one.</summary>
		public static int SetWindowLong(int hwnd, int index, int newLong)
		{
			int previous = GetWindowLong(hwnd, index);
			windowLongs[((long)hwnd << 32) | (uint)index] = newLong;
			return previous;
		}

		/// <summary>Calls <paramref name="proc"/> with each child window of the window that WFC shows, until it returns false.</summary>
		public static bool EnumChildWindows(int hwndParent, WNDENUMPROC proc, int lparam)
		{
			System.Windows.Forms.Control parent = controlOf(hwndParent);
			if (parent == null)
			{
				return false;
			}
			foreach (System.Windows.Forms.Control child in parent.Controls)
			{
				int hwnd = handleOf(child);
				if (hwnd != 0 && !proc.wndenumproc(hwnd, lparam))
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>Copies up to <paramref name="maxCount"/> - 1 characters of the window's text into the buffer; returns the count copied.</summary>
		public static int GetWindowText(int hwnd, java.lang.StringBuffer buffer, int maxCount)
		{
			System.Windows.Forms.Control control = controlOf(hwnd);
			string text = control == null ? "" : control.Text;
			if (text.Length > maxCount - 1)
			{
				text = text.Substring(0, System.Math.Max(0, maxCount - 1));
			}
			buffer.setLength(0);
			buffer.append(text);
			return text.Length;
		}

		/// <summary>Sends a message whose lParam is a structure or a string; WM_SETTEXT (0x0C) sets the window's text. Other messages are not handled and give 0.</summary>
		public static int SendMessage(int hwnd, int msg, int wParam, object lParam)
		{
			System.Windows.Forms.Control control = controlOf(hwnd);
			if (msg == 0x0C && control != null && lParam is string)
			{
				control.Text = (string)lParam;
				return 1;
			}
			return 0;
		}

		/// <summary>Sends a message to the window; WM_CLOSE (0x10) closes it. Other messages are not handled and give 0.</summary>
		public static int SendMessage(int hwnd, int msg, int wParam, int lParam)
		{
			System.Windows.Forms.Control control = controlOf(hwnd);
			if (msg == 0x10 && control != null)
			{
				System.Windows.Forms.Form form = control as System.Windows.Forms.Form ?? control.FindForm();
				form?.Close();
			}
			return 0;
		}

		public const int WM_NULL = 0x0000;

		/// <summary>The first message number a window class may use for its own messages.</summary>
		public const int WM_USER = 0x0400;

		public const int WM_NOTIFY = 0x004E;

		public const int WM_LBUTTONDOWN = 0x0201;

		public const int WM_LBUTTONUP = 0x0202;

		public const int WM_LBUTTONDBLCLK = 0x0203;

		public const int WM_RBUTTONUP = 0x0205;

		/// <summary>The window that has the focus of the user (the active form shown by WFC), or 0.</summary>
		public static int GetForegroundWindow()
		{
			System.Windows.Forms.Form form = System.Windows.Forms.Form.ActiveForm;
			return form == null ? 0 : handleOf(form);
		}

		/// <summary>
		/// The window in the given relation: GW_HWNDNEXT (2) is the next open form after the window's
		/// form (the forms in the order they were opened stand for the z-order), or 0.
		/// </summary>
		public static int GetWindow(int hwnd, int uCmd)
		{
			System.Windows.Forms.Control control = controlOf(hwnd);
			System.Windows.Forms.Form form = control as System.Windows.Forms.Form ?? control?.FindForm();
			if (uCmd != 2 || form == null)
			{
				return 0;
			}
			System.Windows.Forms.FormCollection forms = System.Windows.Forms.Application.OpenForms;
			for (int i = 0; i < forms.Count - 1; i++)
			{
				if (forms[i] == form)
				{
					return handleOf(forms[i + 1]);
				}
			}
			return 0;
		}

		/// <summary>The parent window (or owner of a top-level form), or 0.</summary>
		public static int GetParent(int hwnd)
		{
			System.Windows.Forms.Control control = controlOf(hwnd);
			if (control == null)
			{
				return 0;
			}
			System.Windows.Forms.Control parent = control.Parent ?? (control as System.Windows.Forms.Form)?.Owner;
			return parent == null ? 0 : handleOf(parent);
		}

		/// <summary>The mouse position in screen coordinates.</summary>
		public static bool GetCursorPos(POINT point)
		{
			System.Drawing.Point p = System.Windows.Forms.Cursor.Position;
			point.x = p.X;
			point.y = p.Y;
			return true;
		}

		/// <summary>Turns a point on the screen into the window's client coordinates.</summary>
		public static bool ScreenToClient(int hwnd, POINT point)
		{
			System.Windows.Forms.Control control = controlOf(hwnd);
			if (control == null)
			{
				return false;
			}
			System.Drawing.Point p = control.PointToClient(new System.Drawing.Point(point.x, point.y));
			point.x = p.X;
			point.y = p.Y;
			return true;
		}

		/// <summary>Turns a point in the window's client coordinates into screen coordinates.</summary>
		public static bool ClientToScreen(int hwnd, POINT point)
		{
			System.Windows.Forms.Control control = controlOf(hwnd);
			if (control == null)
			{
				return false;
			}
			System.Drawing.Point p = control.PointToScreen(new System.Drawing.Point(point.x, point.y));
			point.x = p.X;
			point.y = p.Y;
			return true;
		}

		public static bool PtInRect(RECT rect, POINT point)
		{
			return point.x >= rect.left && point.x < rect.right && point.y >= rect.top && point.y < rect.bottom;
		}

		/// <summary>The state of a virtual key: the high bit (negative) while it is down. Only the mouse buttons and Shift, Ctrl and Alt are known.</summary>
		public static short GetKeyState(int virtualKey)
		{
			System.Windows.Forms.Keys keys = System.Windows.Forms.Control.ModifierKeys;
			System.Windows.Forms.MouseButtons buttons = System.Windows.Forms.Control.MouseButtons;
			bool down;
			switch (virtualKey)
			{
				case 0x01: down = (buttons & System.Windows.Forms.MouseButtons.Left) != 0; break;
				case 0x02: down = (buttons & System.Windows.Forms.MouseButtons.Right) != 0; break;
				case 0x04: down = (buttons & System.Windows.Forms.MouseButtons.Middle) != 0; break;
				case 0x10: down = (keys & System.Windows.Forms.Keys.Shift) != 0; break;
				case 0x11: down = (keys & System.Windows.Forms.Keys.Control) != 0; break;
				case 0x12: down = (keys & System.Windows.Forms.Keys.Alt) != 0; break;
				default: down = false; break;
			}
			return down ? unchecked((short)0x8000) : (short)0;
		}

		/// <summary>Queues a message for the window's thread; the window's procedure gets it later.</summary>
		public static bool PostMessage(int hwnd, int msg, int wParam, int lParam)
		{
			System.Windows.Forms.Control control = controlOf(hwnd);
			if (control == null || !control.IsHandleCreated)
			{
				return false;
			}
			control.BeginInvoke((System.Action)(() => SendMessage(hwnd, msg, wParam, lParam)));
			return true;
		}

		/// <summary>Stops (a window handle) or resumes (0) the drawing of a window.</summary>
		public static bool LockWindowUpdate(int hwnd)
		{
			if (hwnd != 0)
			{
				System.Windows.Forms.Control control = controlOf(hwnd);
				if (control == null)
				{
					return false;
				}
				control.SuspendLayout();
				lockedWindow = control;
			}
			else if (lockedWindow != null)
			{
				lockedWindow.ResumeLayout();
				lockedWindow.Invalidate(true);
				lockedWindow = null;
			}
			return true;
		}

		private static System.Windows.Forms.Control lockedWindow;

		/// <summary>The child window of a dialog with the given control id (the WFC control id as a number), or 0.</summary>
		public static int GetDlgItem(int hDlg, int controlId)
		{
			System.Windows.Forms.Control control = controlOf(hDlg);
			if (control != null)
			{
				foreach (System.Windows.Forms.Control child in control.Controls)
				{
					if (child.Name == controlId.ToString())
					{
						return handleOf(child);
					}
				}
			}
			return 0;
		}

		/// <summary>Checks (1) or clears (0) the check box or radio button of a dialog with the given control id.</summary>
		public static bool CheckDlgButton(int hDlg, int controlId, int check)
		{
			System.Windows.Forms.Control button = controlOf(GetDlgItem(hDlg, controlId));
			if (button is System.Windows.Forms.CheckBox)
			{
				((System.Windows.Forms.CheckBox)button).Checked = check != 0;
			}
			else if (button is System.Windows.Forms.RadioButton)
			{
				((System.Windows.Forms.RadioButton)button).Checked = check != 0;
			}
			else
			{
				return false;
			}
			return true;
		}

		/// <summary>1 when the check box or radio button of a dialog with the given control id is checked, else 0.</summary>
		public static int IsDlgButtonChecked(int hDlg, int controlId)
		{
			System.Windows.Forms.Control button = controlOf(GetDlgItem(hDlg, controlId));
			bool check = button is System.Windows.Forms.CheckBox ? ((System.Windows.Forms.CheckBox)button).Checked : button is System.Windows.Forms.RadioButton && ((System.Windows.Forms.RadioButton)button).Checked;
			return check ? 1 : 0;
		}

		/// <summary>Moves and sizes a window; flags SWP_NOSIZE (1) and SWP_NOMOVE (2) keep the size or the place, the z-order is left as it is.</summary>
		public static bool SetWindowPos(int hwnd, int hwndInsertAfter, int x, int y, int cx, int cy, int flags)
		{
			System.Windows.Forms.Control control = controlOf(hwnd);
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
			return true;
		}

		/// <summary>Gives the window the keyboard focus; returns the handle that had it (0 when unknown).</summary>
		public static int SetFocus(int hwnd)
		{
			System.Windows.Forms.Form active = System.Windows.Forms.Form.ActiveForm;
			int previous = active == null ? 0 : handleOf(active.ActiveControl ?? active);
			System.Windows.Forms.Control control = controlOf(hwnd);
			if (control != null)
			{
				control.Focus();
			}
			return previous;
		}

		/// <summary>The innermost WFC window under a screen point, or 0.</summary>
		public static int WindowFromPoint(POINT point)
		{
			System.Drawing.Point p = new System.Drawing.Point(point.x, point.y);
			foreach (System.Windows.Forms.Form form in System.Windows.Forms.Application.OpenForms)
			{
				if (!form.Visible || !form.Bounds.Contains(p))
				{
					continue;
				}
				System.Windows.Forms.Control found = form;
				for (System.Windows.Forms.Control child = form.GetChildAtPoint(form.PointToClient(p)); child != null; child = child.GetChildAtPoint(child.PointToClient(p)))
				{
					found = child;
				}
				for (; found != null; found = found.Parent)
				{
					int handle = handleOf(found);
					if (handle != 0)
					{
						return handle;
					}
				}
			}
			return 0;
		}

		public static bool IsCharAlphaNumeric(char ch)
		{
			return char.IsLetterOrDigit(ch);
		}

		public const int IDOK = 1;

		public const int VK_CONTROL = 0x11;

		public const int VK_A = 0x41;

		public const int VK_D = 0x44;

		public const int VK_L = 0x4C;

		public const int VK_T = 0x54;

		public const int VK_V = 0x56;

		public const int VK_X = 0x58;

		public const int IDI_APPLICATION = 32512;

		/// <summary>Activates the window's form.</summary>
		public static bool SetForegroundWindow(int hwnd)
		{
			System.Windows.Forms.Control control = controlOf(hwnd);
			System.Windows.Forms.Form form = control as System.Windows.Forms.Form ?? control?.FindForm();
			if (form == null)
			{
				return false;
			}
			form.Activate();
			return true;
		}

		/// <summary>Hands a message to the window procedure of the WFC window (its defWndProc), as the system sends a window its notifications.</summary>
		internal static void dispatch(int hwnd, int msg, int wParam, int lParam)
		{
			object window = fromHandle(hwnd);
			System.Type messageType = findType("com.ms.wfc.app.Message");
			if (window == null || messageType == null)
			{
				return;
			}
			System.Windows.Forms.Message raw = System.Windows.Forms.Message.Create(System.IntPtr.Zero, msg, new System.IntPtr(wParam), new System.IntPtr(lParam));
			object message = System.Activator.CreateInstance(messageType, raw);
			window.GetType().GetMethod("defWndProc", new System.Type[] { messageType }).Invoke(window, new object[] { message });
		}

		/// <summary>The scroll bar (SB_HORZ 0, SB_VERT 1) of a scrolling window, or null.</summary>
		private static System.Windows.Forms.ScrollProperties scrollBarOf(int hwnd, int bar)
		{
			System.Windows.Forms.ScrollableControl control = controlOf(hwnd) as System.Windows.Forms.ScrollableControl;
			return control == null ? null : bar == 0 ? (System.Windows.Forms.ScrollProperties)control.HorizontalScroll : control.VerticalScroll;
		}

		public static bool GetScrollRange(int hwnd, int bar, int[] minPos, int[] maxPos)
		{
			System.Windows.Forms.ScrollProperties sb = scrollBarOf(hwnd, bar);
			minPos[0] = sb == null ? 0 : sb.Minimum;
			maxPos[0] = sb == null ? 0 : sb.Maximum;
			return sb != null;
		}

		/// <summary>Fills the parts of <paramref name="info"/> that its fMask asks for (SIF_RANGE 1, SIF_PAGE 2, SIF_POS 4).</summary>
		public static bool GetScrollInfo(int hwnd, int bar, SCROLLINFO info)
		{
			System.Windows.Forms.ScrollProperties sb = scrollBarOf(hwnd, bar);
			if (sb == null)
			{
				return false;
			}
			if ((info.fMask & 1) != 0) { info.nMin = sb.Minimum; info.nMax = sb.Maximum; }
			if ((info.fMask & 2) != 0) { info.nPage = sb.LargeChange; }
			if ((info.fMask & 4) != 0) { info.nPos = info.nTrackPos = sb.Value; }
			return true;
		}

		/// <summary>Sets the parts of the scroll bar that <paramref name="info"/>'s fMask names; returns the position.</summary>
		public static int SetScrollInfo(int hwnd, int bar, SCROLLINFO info, bool redraw)
		{
			System.Windows.Forms.ScrollProperties sb = scrollBarOf(hwnd, bar);
			if (sb == null)
			{
				return 0;
			}
			if ((info.fMask & 1) != 0) { sb.Minimum = info.nMin; sb.Maximum = info.nMax; }
			if ((info.fMask & 2) != 0) { sb.LargeChange = info.nPage; }
			if ((info.fMask & 4) != 0) { sb.Value = System.Math.Max(sb.Minimum, System.Math.Min(sb.Maximum, info.nPos)); }
			return sb.Value;
		}

		/// <summary>
		/// Shows a popup menu (a WFC context menu's handle) at the screen point, over the window, and
		/// returns at once; the menu's items run their own click handlers. The alignment flags are not
		/// told apart: the menu opens at the point.
		/// </summary>
		public static bool TrackPopupMenu(int hMenu, int flags, int x, int y, int reserved, int hwnd, RECT rect)
		{
			object menu = fromHandle(hMenu);
			object window = fromHandle(hwnd);
			System.Windows.Forms.Control control = controlOf(hwnd);
			System.Reflection.MethodInfo show = menu?.GetType().GetMethod("show", new System.Type[] { findType("com.ms.wfc.ui.Control"), findType("com.ms.wfc.ui.Point") });
			if (show == null || control == null)
			{
				return false;
			}
			System.Drawing.Point p = control.PointToClient(new System.Drawing.Point(x, y));
			show.Invoke(menu, new object[] { window, System.Activator.CreateInstance(findType("com.ms.wfc.ui.Point"), p.X, p.Y) });
			return true;
		}

		/// <summary>The desktop has no window of WFC's: 0 stands for it (SetParent, ScreenToClient).</summary>
		public static int GetDesktopWindow()
		{
			return 0;
		}

		/// <summary>Puts the window into another; into the desktop (0) makes it a window of its own on the screen.</summary>
		public static int SetParent(int hwnd, int hwndParent)
		{
			System.Windows.Forms.Control control = controlOf(hwnd);
			if (control == null)
			{
				return 0;
			}
			int old = control.Parent == null ? 0 : handleOf(control.Parent);
			System.Windows.Forms.Form form = control as System.Windows.Forms.Form;
			if (hwndParent == 0)
			{
				control.Parent = null;
				if (form != null)
				{
					form.TopLevel = true;
				}
			}
			else
			{
				if (form != null)
				{
					form.TopLevel = false;
				}
				control.Parent = controlOf(hwndParent);
			}
			return old;
		}

		/// <summary>The thread of the windows: all of them run on the UI thread of this process.</summary>
		public static int GetWindowThreadProcessId(int hwnd, int[] processId)
		{
			if (processId != null && processId.Length > 0)
			{
				processId[0] = System.Diagnostics.Process.GetCurrentProcess().Id;
			}
			return controlOf(hwnd) == null ? 0 : Kernel32.GetCurrentThreadId();
		}

		/// <summary>Icons here are managed objects that the collector frees; nothing is left to destroy.</summary>
		public static bool DestroyIcon(int hIcon)
		{
			return hIcon != 0;
		}

		public static bool MoveWindow(int hwnd, int x, int y, int width, int height, bool repaint)
		{
			System.Windows.Forms.Control control = controlOf(hwnd);
			if (control == null)
			{
				return false;
			}
			control.Bounds = new System.Drawing.Rectangle(x, y, width, height);
			return true;
		}

		public const int SWP_NOSIZE = 0x1;

		public const int SWP_NOMOVE = 0x2;

		public const int SWP_NOZORDER = 0x4;

		public const int SWP_NOACTIVATE = 0x10;

		public const int VK_DELETE = 0x2E;

		/// <summary>
		/// Looks for a message in the range (both 0: any) posted to the calling thread
		/// (PostThreadMessage) for the window (0: any), and takes it when PM_REMOVE (1) is set.
		/// Input goes to the controls' own events here, so only posted messages are found.
		/// </summary>
		public static bool PeekMessage(MSG msg, int hwnd, int msgFilterMin, int msgFilterMax, int remove)
		{
			int threadId = Kernel32.GetCurrentThreadId();
			lock (threadQueues)
			{
				System.Collections.Generic.Queue<MSG> queue;
				if (!threadQueues.TryGetValue(threadId, out queue))
				{
					return false;
				}
				foreach (MSG next in queue)
				{
					bool inRange = (msgFilterMin == 0 && msgFilterMax == 0) || (next.message >= msgFilterMin && next.message <= msgFilterMax);
					if (inRange && (hwnd == 0 || next.hwnd == hwnd))
					{
						msg.hwnd = next.hwnd;
						msg.message = next.message;
						msg.wParam = next.wParam;
						msg.lParam = next.lParam;
						msg.time = next.time;
						if ((remove & 1) != 0)
						{
							System.Collections.Generic.List<MSG> rest = new System.Collections.Generic.List<MSG>(queue);
							rest.Remove(next);
							threadQueues[threadId] = new System.Collections.Generic.Queue<MSG>(rest);
						}
						return true;
					}
				}
				return false;
			}
		}

		/// <summary>There is no taskbar button to flash here; the window is left as it is (false: it was not active).</summary>
		public static bool FlashWindow(int hwnd, bool invert)
		{
			return false;
		}

		/// <summary>The part of the window that waits to be painted; here the whole client area once it is invalid.</summary>
		public static bool GetUpdateRect(int hwnd, RECT rect, bool erase)
		{
			System.Windows.Forms.Control control = controlOf(hwnd);
			if (control == null)
			{
				return false;
			}
			System.Drawing.Rectangle r = control.ClientRectangle;
			rect.left = r.Left;
			rect.top = r.Top;
			rect.right = r.Right;
			rect.bottom = r.Bottom;
			return !r.IsEmpty;
		}

		/// <summary>The System.Drawing icon under a handle of WFC's table (a WFC icon or a system icon from LoadIcon), or null.</summary>
		internal static System.Drawing.Icon iconOf(int handle)
		{
			object o = fromHandle(handle);
			if (o is System.Drawing.Icon)
			{
				return (System.Drawing.Icon)o;
			}
			return o?.GetType().GetMethod("toSystemIcon", System.Type.EmptyTypes)?.Invoke(o, null) as System.Drawing.Icon;
		}

		private static readonly System.Collections.Generic.Dictionary<int, KeyboardHook> hooks = new System.Collections.Generic.Dictionary<int, KeyboardHook>();

		private static int lastHook;

		/// <summary>
		/// A WH_KEYBOARD hook of one thread, as a message filter of that thread's window loop: each key message the
		/// loop takes goes to the hook procedure as Windows gives it (HC_ACTION 0, the virtual key, the key flags with
		/// bit 31 set on release); a procedure that answers non-zero keeps the key from its window.
		/// </summary>
		private sealed class KeyboardHook : System.Windows.Forms.IMessageFilter
		{
			internal readonly System.Delegate proc;

			internal KeyboardHook(System.Delegate proc)
			{
				this.proc = proc;
			}

			public bool PreFilterMessage(ref System.Windows.Forms.Message m)
			{
				if (m.Msg < 0x100 || m.Msg > 0x105 || m.Msg == 0x102 || m.Msg == 0x103)
				{
					return false;
				}
				int flags = (int)m.LParam.ToInt64();
				if (m.Msg == 0x101 || m.Msg == 0x105)
				{
					flags |= unchecked((int)0xC0000000);
				}
				return (int)proc.DynamicInvoke(0, (int)m.WParam.ToInt64(), flags) != 0;
			}
		}

		/// <summary>
		/// Installs a hook procedure (the delegate handed to native code) for a thread. WH_KEYBOARD (2) on the calling
		/// thread is the kind worked here, through its window loop (KeyboardHook); for the other kinds and threads
		/// there is no such hook here, and 0 is returned as Windows does when it cannot install one.
		/// </summary>
		public static int SetWindowsHookEx(int hookType, System.Delegate hookProc, int module, int threadId)
		{
			if (hookType != 2 || hookProc == null || threadId != Kernel32.GetCurrentThreadId())
			{
				return 0;
			}
			KeyboardHook hook = new KeyboardHook(hookProc);
			System.Windows.Forms.Application.AddMessageFilter(hook);
			lock (hooks)
			{
				hooks[++lastHook] = hook;
				return lastHook;
			}
		}

		/// <summary>Removes a hook that SetWindowsHookEx installed; false for a handle that is not (or no longer) one.</summary>
		public static bool UnhookWindowsHookEx(int hook)
		{
			KeyboardHook keyboardHook;
			lock (hooks)
			{
				if (!hooks.TryGetValue(hook, out keyboardHook))
				{
					return false;
				}
				hooks.Remove(hook);
			}
			System.Windows.Forms.Application.RemoveMessageFilter(keyboardHook);
			return true;
		}

		/// <summary>Each hook here is called on its own, with no hook after it in a chain: 0, the key goes on to its window.</summary>
		public static int CallNextHookEx(int hook, int code, int wParam, int lParam)
		{
			return 0;
		}
	}
}
