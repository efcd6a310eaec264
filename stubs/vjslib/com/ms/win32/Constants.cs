// Stand-in for the J# runtime (com.ms.win32), written for this project: Win32 constants, with the values of the
// Windows headers. Only the constants that callers use.
namespace com.ms.win32
{
	public sealed class Constants
	{
		public const int FALSE = 0;

		public const int TRUE = 1;

		public const int FILE_ATTRIBUTE_READONLY = 0x01;

		public const int FILE_ATTRIBUTE_HIDDEN = 0x02;

		public const int FILE_ATTRIBUTE_SYSTEM = 0x04;

		public const int FILE_ATTRIBUTE_ARCHIVE = 0x20;

		public const int S_OK = 0;

		public const int WM_PAINT = 0x000F;

		public const int WM_KEYDOWN = 0x0100;

		public const int WM_KEYUP = 0x0101;

		public const int WM_USER = 0x0400;

		public const int TTN_SHOW = -521;

		public const int DM_ORIENTATION = 0x00000001;

		public const int DM_PAPERSIZE = 0x00000002;

		public const int DM_PAPERLENGTH = 0x00000004;

		public const int DM_PAPERWIDTH = 0x00000008;

		public const int DM_COPIES = 0x00000100;

		public const int DM_COLLATE = 0x00008000;

		public const int DMORIENT_PORTRAIT = 1;

		public const int DMORIENT_LANDSCAPE = 2;

		public const int PD_ALLPAGES = 0x00000000;

		public const int PD_NOPAGENUMS = 0x00000008;

		public const int PD_COLLATE = 0x00000010;

		public const int PD_RETURNDC = 0x00000100;

		public const int PD_ENABLEPRINTTEMPLATEHANDLE = 0x00010000;

		public const int PD_USEDEVMODECOPIESANDCOLLATE = 0x00040000;
	}
}
