// Stand-in for the J# runtime (com.ms.win32), written for this project: the shell calls, handing on to
// System.Diagnostics.Process, and the tray icons, handing on to System.Windows.Forms.NotifyIcon.
namespace com.ms.win32
{
	public class Shell32
	{
		/// <summary>Opens a file or program with its verb and parameters; false when it could not be started.</summary>
		public static bool ShellExecuteEx(SHELLEXECUTEINFO info)
		{
			try
			{
				System.Diagnostics.ProcessStartInfo start = new System.Diagnostics.ProcessStartInfo(info.lpFile, info.lpParameters ?? "");
				start.UseShellExecute = true;
				if (info.lpVerb != null && info.lpVerb != "open")
				{
					start.Verb = info.lpVerb;
				}
				if (info.lpDirectory != null)
				{
					start.WorkingDirectory = info.lpDirectory;
				}
				System.Diagnostics.Process process = System.Diagnostics.Process.Start(start);
				info.hInstApp = 33;
				info.hProcess = process == null ? 0 : Kernel32.handleOf(process);
				return true;
			}
			catch (System.Exception)
			{
				info.hInstApp = 2;
				return false;
			}
		}

		/// <summary>
		/// The shell's description of a file: its display name and type name (SHGFI_TYPENAME 0x400,
		/// SHGFI_DISPLAYNAME 0x200), the type taken from the extension as the shell names unregistered
		/// types ("TXT File"). There are no shell icons here: asking for one (SHGFI_ICON 0x100) fails (0).
		/// </summary>
		public static int SHGetFileInfo(string path, int fileAttributes, SHFILEINFO info, int size, int flags)
		{
			if ((flags & 0x100) != 0)
			{
				return 0;
			}
			string extension = System.IO.Path.GetExtension(path ?? "");
			info.szDisplayName = System.IO.Path.GetFileName(path ?? "");
			info.szTypeName = extension.Length > 1 ? extension.Substring(1).ToUpperInvariant() + " File" : "File";
			return 1;
		}

		/// <summary>Opens a file or program with its verb and parameters; above 32 when started, else 2 (file not found).</summary>
		public static int ShellExecute(int hwnd, string verb, string file, string parameters, string directory, int showCmd)
		{
			SHELLEXECUTEINFO info = new SHELLEXECUTEINFO();
			info.lpVerb = verb;
			info.lpFile = file;
			info.lpParameters = parameters;
			info.lpDirectory = directory;
			ShellExecuteEx(info);
			return info.hInstApp;
		}

		public const int NIM_ADD = 0;

		public const int NIM_MODIFY = 1;

		public const int NIM_DELETE = 2;

		public const int NIF_MESSAGE = 1;

		public const int NIF_ICON = 2;

		public const int NIF_TIP = 4;

		private static readonly System.Collections.Generic.Dictionary<long, System.Windows.Forms.NotifyIcon> trayIcons = new System.Collections.Generic.Dictionary<long, System.Windows.Forms.NotifyIcon>();

		/// <summary>
		/// Adds, changes or removes an icon in the tray (a System.Windows.Forms.NotifyIcon); a left press and a
		/// right release on it reach the window's procedure as the callback message, with the mouse message in
		/// lParam. NIM_MODIFY of an icon not in the tray fails, as does NIM_ADD of one already there.
		/// </summary>
		public static bool Shell_NotifyIcon(int message, NOTIFYICONDATA data)
		{
			long key = ((long)data.hWnd << 32) | (uint)data.uID;
			lock (trayIcons)
			{
				System.Windows.Forms.NotifyIcon icon;
				bool present = trayIcons.TryGetValue(key, out icon);
				if (message == NIM_DELETE)
				{
					if (present)
					{
						icon.Visible = false;
						icon.Dispose();
						trayIcons.Remove(key);
					}
					return present;
				}
				if ((message == NIM_ADD) == present)
				{
					return false;
				}
				if (!present)
				{
					icon = new System.Windows.Forms.NotifyIcon();
					int hwnd = data.hWnd;
					int callback = data.uCallbackMessage;
					int id = data.uID;
					icon.MouseDown += (s, e) => { if (e.Button == System.Windows.Forms.MouseButtons.Left) User32.dispatch(hwnd, callback, id, 0x0201); };
					icon.MouseUp += (s, e) => { if (e.Button == System.Windows.Forms.MouseButtons.Right) User32.dispatch(hwnd, callback, id, 0x0205); };
					trayIcons[key] = icon;
				}
				if ((data.uFlags & NIF_TIP) != 0)
				{
					string tip = data.szTip ?? "";
					icon.Text = tip.Length > 63 ? tip.Substring(0, 63) : tip;
				}
				if ((data.uFlags & NIF_ICON) != 0)
				{
					icon.Icon = User32.iconOf(data.hIcon);
				}
				icon.Visible = true;
				return true;
			}
		}
	}
}
