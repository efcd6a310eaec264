// Stand-in for the J# runtime (com.ms.win32), written for this project: the Win32 WAVEFORMATEX structure (a wave audio format).
namespace com.ms.win32
{
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
	public class WAVEFORMATEX
	{
		public short wFormatTag;
		public short nChannels;
		public int nSamplesPerSec;
		public int nAvgBytesPerSec;
		public short nBlockAlign;
		public short wBitsPerSample;
		public short cbSize;

		/// <summary>The blittable copy that J#'s platform-invoke wrappers pass to native code.</summary>
		[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
		public class WAVEFORMATEXHelper
		{
			public short wFormatTag;
			public short nChannels;
			public int nSamplesPerSec;
			public int nAvgBytesPerSec;
			public short nBlockAlign;
			public short wBitsPerSample;
			public short cbSize;
		}

		/// <summary>A helper holding this structure's values, for a platform-invoke call.</summary>
		public object getUrtStruct()
		{
			WAVEFORMATEXHelper helper = new WAVEFORMATEXHelper();
			helper.wFormatTag = wFormatTag;
			helper.nChannels = nChannels;
			helper.nSamplesPerSec = nSamplesPerSec;
			helper.nAvgBytesPerSec = nAvgBytesPerSec;
			helper.nBlockAlign = nBlockAlign;
			helper.wBitsPerSample = wBitsPerSample;
			helper.cbSize = cbSize;
			return helper;
		}

		/// <summary>Takes back the values that a platform-invoke call left in the helper.</summary>
		public void copyToJavaStruct(object urtStruct)
		{
			WAVEFORMATEXHelper helper = (WAVEFORMATEXHelper)urtStruct;
			wFormatTag = helper.wFormatTag;
			nChannels = helper.nChannels;
			nSamplesPerSec = helper.nSamplesPerSec;
			nAvgBytesPerSec = helper.nAvgBytesPerSec;
			nBlockAlign = helper.nBlockAlign;
			wBitsPerSample = helper.wBitsPerSample;
			cbSize = helper.cbSize;
		}
	}
}
