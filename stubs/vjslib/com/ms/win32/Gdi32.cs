// Stand-in for the J# runtime (com.ms.win32), written for this project: the Gdi32 calls of the code.
// No font table is kept here: a font file counts as loaded while it exists.
namespace com.ms.win32
{
	public class Gdi32
	{
		/// <summary>A stock brush (WHITE_BRUSH 0, LTGRAY_BRUSH 1, GRAY_BRUSH 2, DKGRAY_BRUSH 3, BLACK_BRUSH 4) as a handle of WFC's table; 0 for other objects.</summary>
		public static int GetStockObject(int index)
		{
			System.Drawing.Brush[] brushes = { System.Drawing.Brushes.White, System.Drawing.Brushes.LightGray, System.Drawing.Brushes.Gray, System.Drawing.Brushes.DimGray, System.Drawing.Brushes.Black };
			if (index < 0 || index >= brushes.Length)
			{
				return 0;
			}
			System.Type windows = null;
			foreach (System.Reflection.Assembly assembly in System.AppDomain.CurrentDomain.GetAssemblies())
			{
				windows = windows ?? assembly.GetType("com.ms.wfc.win32.Windows", false);
			}
			return windows == null ? 0 : (int)windows.GetMethod("register").Invoke(null, new object[] { brushes[index] });
		}

		/// <summary>The number of fonts added: 1 for an existing file, else 0.</summary>
		public static int AddFontResource(string fileName)
		{
			return System.IO.File.Exists(fileName) ? 1 : 0;
		}

		public static bool RemoveFontResource(string fileName)
		{
			return System.IO.File.Exists(fileName);
		}

		public const int HORZSIZE = 4;

		public const int VERTSIZE = 6;

		public const int LOGPIXELSY = 90;

		// The device-context calls below work on WFC's Graphics objects, whose handles WFC hands out
		// (com.ms.wfc.win32.Windows, found by name, as this library is below WFC): each call is passed on
		// to the call of the same name and form there.
		private static object forward(string name, System.Type[] types, object[] args)
		{
			foreach (System.Reflection.Assembly assembly in System.AppDomain.CurrentDomain.GetAssemblies())
			{
				System.Type windows = assembly.GetType("com.ms.wfc.win32.Windows", false);
				if (windows != null)
				{
					try
					{
						return windows.GetMethod(name, types).Invoke(null, args);
					}
					catch (System.Reflection.TargetInvocationException e)
					{
						throw e.InnerException;
					}
				}
			}
			return null;
		}

		public static int GetDeviceCaps(int hdc, int index)
		{
			return (int)(forward("GetDeviceCaps", new System.Type[] { typeof(int), typeof(int) }, new object[] { hdc, index }) ?? 0);
		}

		public static int CreateCompatibleDC(int hdc)
		{
			return (int)(forward("CreateCompatibleDC", new System.Type[] { typeof(int) }, new object[] { hdc }) ?? 0);
		}

		public static bool DeleteDC(int hdc)
		{
			return (bool)(forward("DeleteDC", new System.Type[] { typeof(int) }, new object[] { hdc }) ?? false);
		}

		public static int SetTextAlign(int hdc, int align)
		{
			return (int)(forward("SetTextAlign", new System.Type[] { typeof(int), typeof(int) }, new object[] { hdc, align }) ?? 0);
		}

		public static bool GetTextExtentPoint32(int hdc, string text, int count, SIZE size)
		{
			return (bool)(forward("GetTextExtentPoint32", new System.Type[] { typeof(int), typeof(string), typeof(int), typeof(SIZE) }, new object[] { hdc, text, count, size }) ?? false);
		}

		public static bool ExtTextOut(int hdc, int x, int y, int options, RECT rect, string text, int count, int[] dx)
		{
			return (bool)(forward("ExtTextOut", new System.Type[] { typeof(int), typeof(int), typeof(int), typeof(int), typeof(RECT), typeof(string), typeof(int), typeof(int[]) }, new object[] { hdc, x, y, options, rect, text, count, dx }) ?? false);
		}

		public static bool GetCharABCWidths(int hdc, int firstChar, int lastChar, ABC abc)
		{
			return (bool)(forward("GetCharABCWidths", new System.Type[] { typeof(int), typeof(int), typeof(int), typeof(ABC) }, new object[] { hdc, firstChar, lastChar, abc }) ?? false);
		}

		public static int GetCharacterPlacement(int hdc, string text, int count, int maxExtent, GCP_RESULTS results, int flags)
		{
			return (int)(forward("GetCharacterPlacement", new System.Type[] { typeof(int), typeof(string), typeof(int), typeof(int), typeof(GCP_RESULTS), typeof(int) }, new object[] { hdc, text, count, maxExtent, results, flags }) ?? 0);
		}

		// No enhanced-metafile device here (libgdiplus cannot record one): creating one fails with
		// 0 and ERROR_NOT_SUPPORTED (50), and there is never a metafile handle to close or delete.
		public static int CreateEnhMetaFile(int hdcRef, string fileName, RECT frame, string description)
		{
			Kernel32.Fail(50);
			return 0;
		}

		public static int CloseEnhMetaFile(int hdc)
		{
			Kernel32.Fail(6);
			return 0;
		}

		public static bool DeleteEnhMetaFile(int hemf)
		{
			return Kernel32.Fail(6);
		}
	}
}
