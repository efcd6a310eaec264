// Stand-in for the J# runtime (com.ms.win32), written for this project: the Kernel32 calls of the code,
// answered by the .NET runtime.
namespace com.ms.win32
{
	public class Kernel32
	{
		/// <summary>Writes the Windows directory (here the system's root folder) into the buffer, at most <paramref name="size"/> characters.</summary>
		public static int GetWindowsDirectory(java.lang.StringBuffer buffer, int size)
		{
			string dir = System.Environment.GetEnvironmentVariable("windir");
			if (string.IsNullOrEmpty(dir))
			{
				dir = System.IO.Path.GetPathRoot(System.Environment.SystemDirectory);
				if (string.IsNullOrEmpty(dir))
				{
					dir = "/";
				}
			}
			if (dir.Length >= size)
			{
				return dir.Length + 1;
			}
			buffer.setLength(0);
			buffer.append(dir);
			return dir.Length;
		}

		/// <summary>Writes the system directory (the runtime's, else the Windows directory) into the buffer, at most <paramref name="size"/> characters.</summary>
		public static int GetSystemDirectory(java.lang.StringBuffer buffer, int size)
		{
			string dir = System.Environment.SystemDirectory;
			if (string.IsNullOrEmpty(dir))
			{
				return GetWindowsDirectory(buffer, size);
			}
			if (dir.Length >= size)
			{
				return dir.Length + 1;
			}
			buffer.setLength(0);
			buffer.append(dir);
			return dir.Length;
		}

		[System.ThreadStatic]
		private static int lastError;

		/// <summary>The error code that the last failing call of these stand-ins left.</summary>
		public static int GetLastError()
		{
			return lastError;
		}

		public static void SetLastError(int error)
		{
			lastError = error;
		}

		internal static bool Fail(int error)
		{
			lastError = error;
			return false;
		}

		/// <summary>The NT family (high bit clear): major version in the low byte, minor in the next, build in the high word.</summary>
		public static int GetVersion()
		{
			System.Version v = System.Environment.OSVersion.Version;
			return ((v.Build & 0x7FFF) << 16) | ((v.Minor & 0xFF) << 8) | (v.Major & 0xFF);
		}

		public static bool GetVersionEx(OSVERSIONINFO info)
		{
			System.Version v = System.Environment.OSVersion.Version;
			info.dwMajorVersion = v.Major;
			info.dwMinorVersion = v.Minor;
			info.dwBuildNumber = v.Build;
			info.dwPlatformId = 2;
			info.szCSDVersion = "";
			return true;
		}

		public static bool SetCurrentDirectory(string path)
		{
			try
			{
				System.IO.Directory.SetCurrentDirectory(path);
				return true;
			}
			catch (System.Exception)
			{
				return Fail(3);
			}
		}

		/// <summary>Windows libraries can't be loaded here: 0, with "file not found" (2) or "bad format" (193).</summary>
		public static int LoadLibrary(string path)
		{
			Fail(System.IO.File.Exists(path) ? 193 : 2);
			return 0;
		}

		public static int GetProcAddress(int module, string name)
		{
			Fail(6);
			return 0;
		}

		public static bool FreeLibrary(int module)
		{
			return module == 0 ? Fail(6) : true;
		}

		public static bool DeleteFile(string path)
		{
			if (!System.IO.File.Exists(path))
			{
				return Fail(2);
			}
			System.IO.File.Delete(path);
			return true;
		}

		/// <summary>Free and total space of the drive holding the path, in 4096-byte clusters of 8 sectors.</summary>
		public static bool GetDiskFreeSpace(string root, int[] sectorsPerCluster, int[] bytesPerSector, int[] freeClusters, int[] totalClusters)
		{
			try
			{
				System.IO.DriveInfo drive = new System.IO.DriveInfo(System.IO.Path.GetPathRoot(System.IO.Path.GetFullPath(root)));
				sectorsPerCluster[0] = 8;
				bytesPerSector[0] = 512;
				freeClusters[0] = (int)System.Math.Min(drive.AvailableFreeSpace / 4096, int.MaxValue);
				totalClusters[0] = (int)System.Math.Min(drive.TotalSize / 4096, int.MaxValue);
				return true;
			}
			catch (System.Exception)
			{
				return Fail(3);
			}
		}

		/// <summary>Waits for a process started by CreateProcess (its id is the handle); -1 waits without end. 0 when it ended, 258 on time-out.</summary>
		public static int WaitForSingleObject(int handle, int milliseconds)
		{
			try
			{
				return System.Diagnostics.Process.GetProcessById(handle).WaitForExit(milliseconds) ? 0 : 258;
			}
			catch (System.ArgumentException)
			{
				return 0;
			}
		}

		/// <summary>
		/// Starts the command line's program (a .exe through mono); the process id stands for both
		/// handles.
		/// </summary>
		public static bool CreateProcess(string applicationName, string commandLine, SECURITY_ATTRIBUTES processAttributes, SECURITY_ATTRIBUTES threadAttributes, bool inheritHandles, int creationFlags, int environment, string currentDirectory, STARTUPINFO startupInfo, PROCESS_INFORMATION processInformation)
		{
			string line = (commandLine ?? applicationName).Trim();
			string file, arguments;
			if (line.StartsWith("\""))
			{
				int end = line.IndexOf('"', 1);
				file = line.Substring(1, end - 1);
				arguments = line.Substring(end + 1).Trim();
			}
			else
			{
				int end = line.IndexOf(' ');
				file = end < 0 ? line : line.Substring(0, end);
				arguments = end < 0 ? "" : line.Substring(end + 1).Trim();
			}
			if (applicationName != null)
			{
				file = applicationName;
			}
			// The whole path names the program when nothing else does: "C:\Program Files\x.exe" unquoted.
			if (!System.IO.File.Exists(file) && System.IO.File.Exists(line))
			{
				file = line;
				arguments = "";
			}
			System.Diagnostics.ProcessStartInfo start = new System.Diagnostics.ProcessStartInfo(file, arguments);
			if (file.EndsWith(".exe", System.StringComparison.OrdinalIgnoreCase) && System.Environment.OSVersion.Platform == System.PlatformID.Unix)
			{
				if (!System.IO.File.Exists(file))
				{
					return Fail(2);
				}
				start = new System.Diagnostics.ProcessStartInfo("mono", "\"" + file + "\" " + arguments);
			}
			start.UseShellExecute = false;
			if (currentDirectory != null)
			{
				start.WorkingDirectory = currentDirectory;
			}
			try
			{
				System.Diagnostics.Process process = System.Diagnostics.Process.Start(start);
				processInformation.hProcess = processInformation.hThread = process.Id;
				processInformation.dwProcessId = processInformation.dwThreadId = process.Id;
				return true;
			}
			catch (System.Exception)
			{
				return Fail(2);
			}
		}

		private static readonly System.Collections.Generic.Dictionary<int, System.IO.FileStream> files = new System.Collections.Generic.Dictionary<int, System.IO.FileStream>();

		private static int lastFileHandle = 0x1000;

		private static System.IO.FileStream fileOf(int handle)
		{
			lock (files)
			{
				System.IO.FileStream stream;
				files.TryGetValue(handle, out stream);
				return stream;
			}
		}

		/// <summary>
		/// Opens a file as a handle of this stand-in (INVALID_HANDLE_VALUE, -1, on failure). Access
		/// GENERIC_READ (0x80000000) and GENERIC_WRITE (0x40000000); share 1 read, 2 write;
		/// disposition 1 CREATE_NEW, 2 CREATE_ALWAYS, 3 OPEN_EXISTING, 4 OPEN_ALWAYS, 5 TRUNCATE_EXISTING.
		/// </summary>
		public static int CreateFile(string fileName, int desiredAccess, int shareMode, SECURITY_ATTRIBUTES securityAttributes, int creationDisposition, int flagsAndAttributes, int templateFile)
		{
			System.IO.FileAccess access = (desiredAccess & 0x40000000) != 0
				? ((desiredAccess & unchecked((int)0x80000000)) != 0 ? System.IO.FileAccess.ReadWrite : System.IO.FileAccess.Write)
				: System.IO.FileAccess.Read;
			System.IO.FileShare share = (System.IO.FileShare)(shareMode & 3);
			System.IO.FileMode mode;
			switch (creationDisposition)
			{
				case 1: mode = System.IO.FileMode.CreateNew; break;
				case 2: mode = System.IO.FileMode.Create; break;
				case 3: mode = System.IO.FileMode.Open; break;
				case 5: mode = System.IO.FileMode.Truncate; break;
				default: mode = access == System.IO.FileAccess.Read ? System.IO.FileMode.Open : System.IO.FileMode.OpenOrCreate; break;
			}
			try
			{
				System.IO.FileStream stream = new System.IO.FileStream(fileName, mode, access, share);
				lock (files)
				{
					files[++lastFileHandle] = stream;
					return lastFileHandle;
				}
			}
			catch (System.IO.FileNotFoundException)
			{
				Fail(2);
			}
			catch (System.IO.DirectoryNotFoundException)
			{
				Fail(3);
			}
			catch (System.UnauthorizedAccessException)
			{
				Fail(5);
			}
			catch (System.IO.IOException)
			{
				Fail(mode == System.IO.FileMode.CreateNew ? 80 : 32);
			}
			return -1;
		}

		public static bool CloseHandle(int handle)
		{
			System.IO.FileStream stream;
			lock (files)
			{
				if (!files.TryGetValue(handle, out stream))
				{
					return Fail(6);
				}
				files.Remove(handle);
			}
			stream.Dispose();
			return true;
		}

		public static bool FlushFileBuffers(int handle)
		{
			System.IO.FileStream stream = fileOf(handle);
			if (stream == null)
			{
				return Fail(6);
			}
			stream.Flush(true);
			return true;
		}

		/// <summary>The low 32 bits of the size; the high ones go to sizeHigh[0] when it is given.</summary>
		public static int GetFileSize(int handle, int[] sizeHigh)
		{
			System.IO.FileStream stream = fileOf(handle);
			if (stream == null)
			{
				Fail(6);
				return -1;
			}
			long length = stream.Length;
			if (sizeHigh != null)
			{
				sizeHigh[0] = (int)(length >> 32);
			}
			return (int)length;
		}

		/// <summary>Moves the file pointer (method 0 from the start, 1 from the current place, 2 from the end); returns the low 32 bits of the new place.</summary>
		public static int SetFilePointer(int handle, int distanceToMove, int[] distanceToMoveHigh, int moveMethod)
		{
			System.IO.FileStream stream = fileOf(handle);
			if (stream == null)
			{
				Fail(6);
				return -1;
			}
			long distance = distanceToMoveHigh != null ? ((long)distanceToMoveHigh[0] << 32) | (uint)distanceToMove : distanceToMove;
			long position = stream.Seek(distance, moveMethod == 2 ? System.IO.SeekOrigin.End : (moveMethod == 1 ? System.IO.SeekOrigin.Current : System.IO.SeekOrigin.Begin));
			if (distanceToMoveHigh != null)
			{
				distanceToMoveHigh[0] = (int)(position >> 32);
			}
			return (int)position;
		}

		/// <summary>Cuts or extends the file at the file pointer.</summary>
		public static bool SetEndOfFile(int handle)
		{
			System.IO.FileStream stream = fileOf(handle);
			if (stream == null)
			{
				return Fail(6);
			}
			stream.SetLength(stream.Position);
			return true;
		}

		/// <summary>Reads into a block of com.ms.dll.DllLib; bytesRead[0] gets the count (0 at the end).</summary>
		public static bool ReadFile(int handle, int buffer, int bytesToRead, int[] bytesRead, OVERLAPPED overlapped)
		{
			System.IO.FileStream stream = fileOf(handle);
			if (stream == null)
			{
				return Fail(6);
			}
			byte[] bytes = new byte[bytesToRead];
			int done = 0;
			int n;
			while (done < bytesToRead && (n = stream.Read(bytes, done, bytesToRead - done)) > 0)
			{
				done += n;
			}
			System.Runtime.InteropServices.Marshal.Copy(bytes, 0, global::com.ms.dll.DllLib.toIntPtr(buffer), done);
			if (bytesRead != null)
			{
				bytesRead[0] = done;
			}
			return true;
		}

		/// <summary>Writes from a block of com.ms.dll.DllLib; bytesWritten[0] gets the count.</summary>
		public static bool WriteFile(int handle, int buffer, int bytesToWrite, int[] bytesWritten, OVERLAPPED overlapped)
		{
			System.IO.FileStream stream = fileOf(handle);
			if (stream == null)
			{
				return Fail(6);
			}
			byte[] bytes = new byte[bytesToWrite];
			System.Runtime.InteropServices.Marshal.Copy(global::com.ms.dll.DllLib.toIntPtr(buffer), bytes, 0, bytesToWrite);
			stream.Write(bytes, 0, bytesToWrite);
			if (bytesWritten != null)
			{
				bytesWritten[0] = bytesToWrite;
			}
			return true;
		}

		/// <summary>The command line as a com.ms.dll.DllLib block of a UTF-16 string.</summary>
		public static int GetCommandLine()
		{
			return global::com.ms.dll.DllLib.stringToHGlobalUni(System.Environment.CommandLine);
		}

		public static int GetCurrentProcessId()
		{
			return System.Diagnostics.Process.GetCurrentProcess().Id;
		}

		/// <summary>The processors of this machine: their count, the page size and, for x86 machines, type 586
		/// (PROCESSOR_INTEL_PENTIUM) with architecture 0, else architecture 9 (AMD64) and type 8664.</summary>
		public static void GetSystemInfo(SYSTEM_INFO info)
		{
			bool x86 = System.Runtime.InteropServices.RuntimeInformation.OSArchitecture == System.Runtime.InteropServices.Architecture.X86;
			info.wProcessorArchitecture = (short)(x86 ? 0 : 9);
			info.dwProcessorType = x86 ? 586 : 8664;
			info.dwNumberOfProcessors = System.Environment.ProcessorCount;
			info.dwPageSize = System.Environment.SystemPageSize;
			info.dwAllocationGranularity = 65536;
			info.dwActiveProcessorMask = info.dwNumberOfProcessors >= 32 ? -1 : (1 << info.dwNumberOfProcessors) - 1;
		}


		/// <summary>Memory figures of this machine as far as the runtime knows them; sizes are clamped to int.</summary>
		public static void GlobalMemoryStatus(MEMORYSTATUS status)
		{
			System.Diagnostics.Process process = System.Diagnostics.Process.GetCurrentProcess();
			long used = process.WorkingSet64;
			long total = System.Math.Max(used, System.GC.GetTotalMemory(false) + used);
			status.dwLength = 32;
			status.dwTotalPhys = (int)System.Math.Min(int.MaxValue, total);
			status.dwAvailPhys = (int)System.Math.Min(int.MaxValue, total - used);
			status.dwMemoryLoad = total == 0 ? 0 : (int)(100 * used / total);
			status.dwTotalVirtual = (int)System.Math.Min(int.MaxValue, process.VirtualMemorySize64);
			status.dwAvailVirtual = 0;
			status.dwTotalPageFile = status.dwTotalPhys;
			status.dwAvailPageFile = status.dwAvailPhys;
		}

		/// <summary>The roots of the drives, each ended by a NUL, the list by another; returns the length, or the size needed when the buffer is too small.</summary>
		public static int GetLogicalDriveStrings(int bufferLength, char[] buffer)
		{
			System.Text.StringBuilder text = new System.Text.StringBuilder();
			foreach (string drive in System.IO.Directory.GetLogicalDrives())
			{
				text.Append(drive).Append('\0');
			}
			if (text.Length + 1 > bufferLength)
			{
				return text.Length + 1;
			}
			text.CopyTo(0, buffer, 0, text.Length);
			buffer[text.Length] = '\0';
			return text.Length;
		}

		/// <summary>2 removable, 3 fixed, 4 network, 5 CD-ROM, 6 RAM disk, 1 when the root does not exist.</summary>
		public static int GetDriveType(string rootPathName)
		{
			try
			{
				switch (new System.IO.DriveInfo(rootPathName).DriveType)
				{
					case System.IO.DriveType.Removable: return 2;
					case System.IO.DriveType.Fixed: return 3;
					case System.IO.DriveType.Network: return 4;
					case System.IO.DriveType.CDRom: return 5;
					case System.IO.DriveType.Ram: return 6;
					default: return 0;
				}
			}
			catch (System.Exception)
			{
				return 1;
			}
		}

		public static bool GetDiskFreeSpaceEx(string directoryName, long[] freeBytesAvailable, long[] totalNumberOfBytes, long[] totalNumberOfFreeBytes)
		{
			try
			{
				System.IO.DriveInfo drive = new System.IO.DriveInfo(System.IO.Path.GetPathRoot(System.IO.Path.GetFullPath(directoryName)));
				freeBytesAvailable[0] = drive.AvailableFreeSpace;
				totalNumberOfBytes[0] = drive.TotalSize;
				totalNumberOfFreeBytes[0] = drive.TotalFreeSpace;
				return true;
			}
			catch (System.Exception)
			{
				return Fail(3);
			}
		}

		private static readonly System.Collections.Generic.Dictionary<int, System.Diagnostics.Process> processes = new System.Collections.Generic.Dictionary<int, System.Diagnostics.Process>();

		/// <summary>A handle of this stand-in for the running process, 0 when there is none.</summary>
		public static int OpenProcess(int desiredAccess, bool inheritHandle, int processId)
		{
			try
			{
				return handleOf(System.Diagnostics.Process.GetProcessById(processId));
			}
			catch (System.ArgumentException)
			{
				Fail(87);
				return 0;
			}
		}

		/// <summary>This stand-in's handle for a process (its id), known to the process calls from then on.</summary>
		internal static int handleOf(System.Diagnostics.Process process)
		{
			lock (processes)
			{
				processes[process.Id] = process;
			}
			return process.Id;
		}

		/// <summary>exitCode[0] gets the exit code, or STILL_ACTIVE (0x103) while the process runs.</summary>
		public static bool GetExitCodeProcess(int processHandle, int[] exitCode)
		{
			System.Diagnostics.Process process;
			lock (processes)
			{
				if (!processes.TryGetValue(processHandle, out process))
				{
					return Fail(6);
				}
			}
			exitCode[0] = process.HasExited ? process.ExitCode : 0x103;
			return true;
		}

		/// <summary>Turns a file time (100-nanosecond units since 1601, UTC) into its date and time parts.</summary>
		public static bool FileTimeToSystemTime(FILETIME fileTime, SYSTEMTIME systemTime)
		{
			long ticks = ((long)fileTime.dwHighDateTime << 32) | (uint)fileTime.dwLowDateTime;
			System.DateTime time = System.DateTime.FromFileTimeUtc(ticks);
			systemTime.wYear = (short)time.Year;
			systemTime.wMonth = (short)time.Month;
			systemTime.wDayOfWeek = (short)time.DayOfWeek;
			systemTime.wDay = (short)time.Day;
			systemTime.wHour = (short)time.Hour;
			systemTime.wMinute = (short)time.Minute;
			systemTime.wSecond = (short)time.Second;
			systemTime.wMilliseconds = (short)time.Millisecond;
			return true;
		}

		/// <summary>The temporary folder, ending with a separator; returns its length, or the size needed when the buffer is too small.</summary>
		public static int GetTempPath(int bufferLength, java.lang.StringBuffer buffer)
		{
			string path = System.IO.Path.GetTempPath();
			if (path.Length + 1 > bufferLength)
			{
				return path.Length + 1;
			}
			buffer.setLength(0);
			buffer.append(path);
			return path.Length;
		}

		/// <summary>The pseudo handle of the calling process, as Windows gives it.</summary>
		public static int GetCurrentProcess()
		{
			return -1;
		}

		/// <summary>A handle of a loaded module: for null the program itself, as Windows gives it; 0 when the module is not loaded.</summary>
		public static int GetModuleHandle(string moduleName)
		{
			if (moduleName == null)
			{
				return 0x400000;
			}
			foreach (System.Diagnostics.ProcessModule module in System.Diagnostics.Process.GetCurrentProcess().Modules)
			{
				if (string.Equals(module.ModuleName, moduleName, System.StringComparison.OrdinalIgnoreCase))
				{
					return module.BaseAddress.ToInt32();
				}
			}
			Fail(126);
			return 0;
		}

		/// <summary>Whether the byte starts a two-byte character in a Far East code page (932, 936, 949, 950).</summary>
		public static bool IsDBCSLeadByteEx(int codePage, sbyte testChar)
		{
			int b = testChar & 0xff;
			switch (codePage)
			{
				case 932: return (b >= 0x81 && b <= 0x9f) || (b >= 0xe0 && b <= 0xfc);
				case 936:
				case 949:
				case 950: return b >= 0x81 && b <= 0xfe;
				default: return false;
			}
		}

		/// <summary>Compares in the locale's order: 1 less, 2 equal, 3 greater (flag 1 ignores case).</summary>
		public static int CompareString(int locale, int flags, string first, int firstLength, string second, int secondLength)
		{
			System.Globalization.CultureInfo culture = cultureOf(locale);
			string a = firstLength < 0 ? first : first.Substring(0, firstLength);
			string b = secondLength < 0 ? second : second.Substring(0, secondLength);
			int result = string.Compare(a, b, culture, (flags & 1) != 0 ? System.Globalization.CompareOptions.IgnoreCase : System.Globalization.CompareOptions.None);
			return result < 0 ? 1 : (result == 0 ? 2 : 3);
		}

		/// <summary>The date in the picture (d, dd, ddd, dddd, M, MM, MMM, MMMM, yy, yyyy), or the locale's short date when it is null; returns the length.</summary>
		public static int GetDateFormat(int locale, int flags, SYSTEMTIME date, string format, java.lang.StringBuffer buffer, int bufferLength)
		{
			System.DateTime time = new System.DateTime(date.wYear, date.wMonth, date.wDay);
			return putFormatted(time.ToString(format ?? "d", cultureOf(locale)), buffer, bufferLength);
		}

		/// <summary>The time in the picture (h, hh, H, HH, m, mm, s, ss, t, tt), or the locale's long time when it is null; returns the length.</summary>
		public static int GetTimeFormat(int locale, int flags, SYSTEMTIME time, string format, java.lang.StringBuffer buffer, int bufferLength)
		{
			System.DateTime value = new System.DateTime(2000, 1, 1, time.wHour, time.wMinute, time.wSecond, time.wMilliseconds);
			return putFormatted(value.ToString(format ?? "T", cultureOf(locale)), buffer, bufferLength);
		}

		private static int putFormatted(string text, java.lang.StringBuffer buffer, int bufferLength)
		{
			if (text.Length + 1 > bufferLength)
			{
				Fail(122);
				return 0;
			}
			buffer.setLength(0);
			buffer.append(text);
			return text.Length + 1;
		}

		private static System.Globalization.CultureInfo cultureOf(int locale)
		{
			try
			{
				return locale == 0 || locale == 0x400 || locale == 0x800 ? System.Globalization.CultureInfo.CurrentCulture : new System.Globalization.CultureInfo(locale);
			}
			catch (System.ArgumentException)
			{
				return System.Globalization.CultureInfo.CurrentCulture;
			}
		}

		/// <summary>A locale's information as text; only LOCALE_IDEFAULTANSICODEPAGE (4100), LOCALE_IDEFAULTCODEPAGE (11), LOCALE_IDEFAULTLANGUAGE (9, the LCID in hex) and LOCALE_IDEFAULTCOUNTRY (10) are known. 0 for an unknown locale.
		/// .NET keeps no telephone country codes: 10 answers 1, the code of the en-US data that the invariant culture carries (its code pages are 1252 and 437).</summary>
		public static int GetLocaleInfo(int locale, int type, java.lang.StringBuffer buffer, int bufferLength)
		{
			System.Globalization.CultureInfo culture;
			try
			{
				culture = locale == 0 || locale == 0x400 || locale == 0x800 ? System.Globalization.CultureInfo.CurrentCulture : new System.Globalization.CultureInfo(locale);
			}
			catch (System.ArgumentException)
			{
				Fail(87);
				return 0;
			}
			switch (type & 0xFFFF)
			{
				case 4100: return putFormatted(culture.TextInfo.ANSICodePage.ToString(), buffer, bufferLength);
				case 11: return putFormatted(culture.TextInfo.OEMCodePage.ToString(), buffer, bufferLength);
				case 9: return putFormatted(culture.LCID.ToString("x4"), buffer, bufferLength);
				case 10: return putFormatted("1", buffer, bufferLength);
				default: Fail(1004); return 0;
			}
		}

		/// <summary>
		/// A plain number ("-1234.5") in the locale's form, or in the given format's: digits after the
		/// separator (rounded half away from zero), leading zero, grouping (3, 32, 0 as Windows writes
		/// them), separators and negative order 0–4. Returns the length with the terminator, 0 on failure.
		/// </summary>
		public static int GetNumberFormat(int locale, int flags, string value, NUMBERFMT format, java.lang.StringBuffer buffer, int bufferLength)
		{
			decimal number;
			if (value == null || !decimal.TryParse(value, System.Globalization.NumberStyles.AllowLeadingSign | System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out number))
			{
				Fail(87);
				return 0;
			}
			System.Globalization.NumberFormatInfo info = (System.Globalization.NumberFormatInfo) cultureOf(locale).NumberFormat.Clone();
			int digits = info.NumberDecimalDigits;
			bool leadingZero = true;
			int negativeOrder = info.NumberNegativePattern;
			if (format != null)
			{
				digits = format.NumDigits;
				leadingZero = format.LeadingZero != 0;
				negativeOrder = format.NegativeOrder;
				info.NumberDecimalSeparator = format.lpDecimalSep;
				info.NumberGroupSeparator = format.lpThousandSep;
				string groups = format.Grouping.ToString();
				info.NumberGroupSizes = System.Array.ConvertAll(groups.ToCharArray(), c => c - '0');
			}
			number = System.Math.Round(number, digits, System.MidpointRounding.AwayFromZero);
			string text = System.Math.Abs(number).ToString("N" + digits, info);
			if (!leadingZero && text.StartsWith("0" + info.NumberDecimalSeparator))
			{
				text = text.Substring(1);
			}
			if (number < 0)
			{
				switch (negativeOrder)
				{
					case 0: text = "(" + text + ")"; break;
					case 2: text = info.NegativeSign + " " + text; break;
					case 3: text = text + info.NegativeSign; break;
					case 4: text = text + " " + info.NegativeSign; break;
					default: text = info.NegativeSign + text; break;
				}
			}
			return bufferLength == 0 ? text.Length + 1 : putFormatted(text, buffer, bufferLength);
		}

		/// <summary>The id of the calling thread.</summary>
		public static int GetCurrentThreadId()
		{
			return System.Threading.Thread.CurrentThread.ManagedThreadId;
		}
	
		private static readonly System.Collections.Generic.List<PHANDLER_ROUTINE> consoleHandlers = new System.Collections.Generic.List<PHANDLER_ROUTINE>();

		/// <summary>Adds or removes a console control handler; Ctrl+C (type 0) and the process ending (type 2) reach the handlers, last added first.</summary>
		public static bool SetConsoleCtrlHandler(PHANDLER_ROUTINE handler, bool add)
		{
			lock (consoleHandlers)
			{
				if (consoleHandlers.Count == 0)
				{
					System.Console.CancelKeyPress += (sender, e) => e.Cancel = callConsoleHandlers(0);
					System.AppDomain.CurrentDomain.ProcessExit += (sender, e) => callConsoleHandlers(2);
				}
				if (add)
				{
					consoleHandlers.Add(handler);
				}
				else
				{
					consoleHandlers.Remove(handler);
				}
			}
			return true;
		}

		private static bool callConsoleHandlers(int ctrlType)
		{
			PHANDLER_ROUTINE[] handlers;
			lock (consoleHandlers)
			{
				handlers = consoleHandlers.ToArray();
			}
			for (int i = handlers.Length - 1; i >= 0; i--)
			{
				if (handlers[i].phandler_routine(ctrlType))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>Ends the process with the exit code; only this process's own handle (GetCurrentProcess) or one from OpenProcess is known.</summary>
		public static bool TerminateProcess(int processHandle, int exitCode)
		{
			if (processHandle == GetCurrentProcess())
			{
				System.Environment.Exit(exitCode);
			}
			System.Diagnostics.Process process;
			try
			{
				process = System.Diagnostics.Process.GetProcessById(processHandle);
			}
			catch (System.ArgumentException)
			{
				return false;
			}
			process.Kill();
			return true;
		}
}
}
