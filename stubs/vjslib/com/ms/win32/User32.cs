// Stand-in for the J# runtime (com.ms.win32), written for this project: the window calls of the code.
// A window handle is the one that WFC hands out (com.ms.wfc.win32.Windows' table, found by name, as
// this library is below WFC); each call does its work through the System.Windows.Forms control.
namespace com.ms.win32
{
	public class User32
	{
		private static readonly System.Collections.Generic.Dictionary<long, int> menuStates = new System.Collections.Generic.Dictionary<long, int>();

		private static readonly System.Collections.Generic.Dictionary<int, System.Collections.Generic.Queue<MSG>> threadQueues = new System.Collections.Generic.Dictionary<int, System.Collections.Generic.Queue<MSG>>();

		/// <summary>Queues a message for the thread (an id from Kernel32.GetCurrentThreadId); GetMessage on that thread takes it.</summary>
		public static bool PostThreadMessage(int threadId, int msg, int wParam, int lParam)
		{
			lock (threadQueues)
			{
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

		public static bool IsWindowEnabled(int hwnd)
		{
			System.Windows.Forms.Control control = controlOf(hwnd);
			return control != null && control.Enabled;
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
}
}
