#pragma warning disable 1591
namespace com.renvonix.audio
{
	using System;
	using System.ComponentModel;
	using System.Runtime.InteropServices;
	using com.ms.vjsharp.cor;

	using Object = System.Object;
	
	
	/// <summary>
	/// Static wrappers over the WINMM waveform functions. Every result is returned as the raw
	/// MMRESULT, where MMSYSERR_NOERROR (0) means success, and callers must check it themselves.
	/// </summary>
	public class Win32 
	{
		public Win32()
		{
		}

		/// <summary>PCM waveform format tag. </summary>
		public const int WAVE_FORMAT_PCM = 1;
		
		/// <summary>A special device ID that identifies the wave mapper. </summary>
		public const int WAVE_MAPPER = - 1;
		
		/// <summary>Queries the format of the specified input, output, or bidrectional device for support of the specified format. </summary>
		public const int WAVE_FORMAT_QUERY = 1;
		
		/// <summary>Error bases. </summary>
		public const int WAVERR_BASE = 32;
		
		/// <summary> Header not prepared. </summary>
		public const int WAVERR_UNPREPARED = 34;
		
		/// <summary>System errors. </summary>
		public const int MMSYSERR_NOERROR = 0; /* no error */
		/// <summary>
		/// The system error codes count up from this base. 0 doubles as MMSYSERR_NOERROR.
		/// </summary>
		public const int MMSYSERR_BASE = 0;
		
		public const int MMSYSERR_ERROR = (MMSYSERR_BASE + 1); /* unspecified error */
		
		public const int MMSYSERR_BADDEVICEID = (MMSYSERR_BASE + 2); /* device ID out of range */
		
		public const int MMSYSERR_NOTENABLED = (MMSYSERR_BASE + 3); /* driver failed enable */
		
		public const int MMSYSERR_ALLOCATED = (MMSYSERR_BASE + 4); /* already allocated */
		
		public const int MMSYSERR_INVALHANDLE = (MMSYSERR_BASE + 5); /* device handle is invalid */
		
		public const int MMSYSERR_NODRIVER = (MMSYSERR_BASE + 6); /* no device driver present */
		
		public const int MMSYSERR_NOMEM = (MMSYSERR_BASE + 7); /* memory allocation error */
		
		public const int MMSYSERR_NOTSUPPORTED = (MMSYSERR_BASE + 8); /* function isn't supported */
		
		public const int MMSYSERR_BADERRNUM = (MMSYSERR_BASE + 9); /* error value out of range */
		
		public const int MMSYSERR_INVALFLAG = (MMSYSERR_BASE + 10); /* invalid flag passed */
		
		public const int MMSYSERR_INVALPARAM = (MMSYSERR_BASE + 11); /* invalid parameter passed */
		
		public const int MMSYSERR_HANDLEBUSY = (MMSYSERR_BASE + 12); /* handle being used.
								   simultaneously on another
								   thread (eg callback) */
		
		public const int MMSYSERR_INVALIDALIAS = (MMSYSERR_BASE + 13); /* specified alias not found */
		
		public const int MMSYSERR_BADDB = (MMSYSERR_BASE + 14); /* bad registry database */
		
		public const int MMSYSERR_KEYNOTFOUND = (MMSYSERR_BASE + 15); /* registry key not found */
		
		public const int MMSYSERR_READERROR = (MMSYSERR_BASE + 16); /* registry read error */
		
		public const int MMSYSERR_WRITEERROR = (MMSYSERR_BASE + 17); /* registry write error */
		
		public const int MMSYSERR_DELETEERROR = (MMSYSERR_BASE + 18); /* registry delete error */
		
		public const int MMSYSERR_VALNOTFOUND = (MMSYSERR_BASE + 19); /* registry value not found */
		
		public const int MMSYSERR_NODRIVERCB = (MMSYSERR_BASE + 20); /* driver does not call DriverCallback */
		
		/// <summary>
		/// This shares the value 20 with MMSYSERR_NODRIVERCB. Any code added past NODRIVERCB must
		/// move this bound too.
		/// </summary>
		public const int MMSYSERR_LASTERROR = (MMSYSERR_BASE + 20); /* last error in range */
		
		
		/// <summary>constants used with waveInOpen and waveOutOpen </summary>
		public const int CALLBACK_TYPEMASK = 0x00070000; /* callback type mask */
		/// <summary>
		/// The callback kinds sit in bits 16 to 18 and can be picked out of fdwOpen with
		/// CALLBACK_TYPEMASK (0x00070000). For example, 0x00030000 &amp; mask gives
		/// CALLBACK_FUNCTION.
		/// </summary>
		public const int CALLBACK_NULL = 0x00000000; /* no callback */
		public const int CALLBACK_WINDOW = 0x00010000; /* dwCallback is a HWND */
		public const int CALLBACK_TASK = 0x00020000; /* dwCallback is a HTASK */
		public const int CALLBACK_FUNCTION = 0x00030000; /* dwCallback is a FARPROC */
		/// <summary>
		/// This has the same value as CALLBACK_TASK (0x00020000), so the two cannot be told apart
		/// once they are in a flag word.
		/// </summary>
		public const int CALLBACK_THREAD = (CALLBACK_TASK);
		
		/// <summary>
		/// The value 0x00050000 still lies inside CALLBACK_TYPEMASK.
		/// </summary>
		public const int CALLBACK_EVENT = 0x00050000; /* dwCallback is an EVENT Handle */
		
		
		/// <summary>flags for dwFlags field of WAVEHDR </summary>
		public const int WHDR_DONE = 0x00000001; /* done bit */
		/// <summary>
		/// The WHDR flags are single bits that are tested and combined with bitwise operators on
		/// the header's dwFlags.
		/// </summary>
		public const int WHDR_PREPARED = 0x00000002; /* set if this header has been prepared */
		public const int WHDR_BEGINLOOP = 0x00000004; /* loop start block */
		public const int WHDR_ENDLOOP = 0x00000008; /* loop end block */
		/// <summary>
		/// WINMM sets this bit while the buffer is queued, so the header must not be unprepared or
		/// reused while the bit is set.
		/// </summary>
		public const int WHDR_INQUEUE = 0x00000010; /* reserved for driver */
		
		
		/// <summary>WIM_CLOSE </summary>
		public const int WIM_CLOSE = 0x3bf; /* Waveform-audio input close */
		
		/// <summary>WIM_DATA </summary>
		public const int WIM_DATA = 0x3c0; /* Waveform-audio input data */
		
		/// <summary>WIM_OPEN </summary>
		public const int WIM_OPEN = 0x3be; /* Waveform-audio input open */
		
		
		/// <summary>constants used with waveInMessage and waveOutMessage </summary>
		public const int WOM_OPEN = 0x3bb; /* Waveform-audio output open */
		
		/// <summary>constants used with waveInMessage and waveOutMessage </summary>
		public const int WOM_CLOSE = 0x3bc; /* Waveform-audio output close */
		
		/// <summary>constants used with waveInMessage and waveOutMessage </summary>
		public const int WOM_DONE = 0x3bd; /* Waveform-audio output done */
		
		
		/// <summary>
		/// The native entry points stay private and hidden from the editor. Callers go through the
		/// public wrappers, which convert the J# structs.
		/// </summary>
		[JavaFlags(33034), DllImport("WINMM", EntryPoint = "waveInAddBuffer", CharSet = CharSet.Auto), EditorBrowsable(EditorBrowsableState.Never)]
		private static extern int waveInAddBufferNative(int hwi, [In, Out] com.ms.win32.WAVEHDR.WAVEHDRHelper pwh, int cbwh);
		
		[JavaFlags(33034), DllImport("WINMM", EntryPoint = "waveInGetDevCaps", CharSet = CharSet.Auto), EditorBrowsable(EditorBrowsableState.Never)]
		private static extern int waveInGetDevCapsNative(int uDeviceID, [In, Out] com.ms.win32.WAVEINCAPS.WAVEINCAPSHelper pwic, int cbwic);
		
		[JavaFlags(33034), DllImport("WINMM", EntryPoint = "waveInGetErrorText", CharSet = CharSet.Auto), EditorBrowsable(EditorBrowsableState.Never)]
		private static extern int waveInGetErrorTextNative(int mmrError, System.Text.StringBuilder pszText, int cchText);
		
		[JavaFlags(33034), DllImport("WINMM", EntryPoint = "waveInOpen", CharSet = CharSet.Auto), EditorBrowsable(EditorBrowsableState.Never)]
		private static extern int waveInOpenNative([In, Out] int[] phwi, int uDeviceID, [In, Out] com.ms.win32.WAVEFORMATEX.WAVEFORMATEXHelper pwfx, int dwCallback, int dwInstance, int fdwOpen);
		
		[JavaFlags(33034), DllImport("WINMM", EntryPoint = "waveInPrepareHeader", CharSet = CharSet.Auto), EditorBrowsable(EditorBrowsableState.Never)]
		private static extern int waveInPrepareHeaderNative(int hwi, [In, Out] com.ms.win32.WAVEHDR.WAVEHDRHelper pwh, int cbwh);
		
		[JavaFlags(33034), DllImport("WINMM", EntryPoint = "waveInUnprepareHeader", CharSet = CharSet.Auto), EditorBrowsable(EditorBrowsableState.Never)]
		private static extern int waveInUnprepareHeaderNative(int hwi, [In, Out] com.ms.win32.WAVEHDR.WAVEHDRHelper pwh, int cbwh);
		
		[JavaFlags(33034), DllImport("WINMM", EntryPoint = "waveOutGetDevCaps", CharSet = CharSet.Auto), EditorBrowsable(EditorBrowsableState.Never)]
		private static extern int waveOutGetDevCapsNative(int uDeviceID, [In, Out] com.ms.win32.WAVEOUTCAPS.WAVEOUTCAPSHelper pwoc, int cbwoc);
		
		[JavaFlags(33034), DllImport("WINMM", EntryPoint = "waveOutGetErrorText", CharSet = CharSet.Auto), EditorBrowsable(EditorBrowsableState.Never)]
		private static extern int waveOutGetErrorTextNative(int mmrError, System.Text.StringBuilder pszText, int cchText);
		
		[JavaFlags(33034), DllImport("WINMM", EntryPoint = "waveOutOpen", CharSet = CharSet.Auto), EditorBrowsable(EditorBrowsableState.Never)]
		private static extern int waveOutOpenNative([In, Out] int[] phwo, int uDeviceID, [In, Out] com.ms.win32.WAVEFORMATEX.WAVEFORMATEXHelper pwfx, int dwCallback, int dwInstance, int fdwOpen);
		
		[JavaFlags(33034), DllImport("WINMM", EntryPoint = "waveOutPrepareHeader", CharSet = CharSet.Auto), EditorBrowsable(EditorBrowsableState.Never)]
		private static extern int waveOutPrepareHeaderNative(int hwo, [In, Out] com.ms.win32.WAVEHDR.WAVEHDRHelper pwh, int cbwh);
		
		[JavaFlags(33034), DllImport("WINMM", EntryPoint = "waveOutUnprepareHeader", CharSet = CharSet.Auto), EditorBrowsable(EditorBrowsableState.Never)]
		private static extern int waveOutUnprepareHeaderNative(int hwo, [In, Out] com.ms.win32.WAVEHDR.WAVEHDRHelper pwh, int cbwh);
		
		[JavaFlags(33034), DllImport("WINMM", EntryPoint = "waveOutWrite", CharSet = CharSet.Auto), EditorBrowsable(EditorBrowsableState.Never)]
		private static extern int waveOutWriteNative(int hwo, [In, Out] com.ms.win32.WAVEHDR.WAVEHDRHelper pwh, int cbwh);
		
		/// <summary>DWORD GetLastError() */
		[DllImport("KERNEL32", EntryPoint = "GetLastError", CharSet = CharSet.Auto), JavaFlags(265)]
		public static extern int GetLastError();
		
		/// <summary>MMRESULT waveInClose( * HWAVEIN hwi */
		[DllImport("WINMM", EntryPoint = "waveInClose", CharSet = CharSet.Auto), JavaFlags(265)]
		public static extern int waveInClose(int hwi);
		
		/// <summary>MMRESULT waveInAddBuffer( * HWAVEIN hwi, * WAVEHDR* pwh, * UINT cbwh */
		[PInvokeHelperName("waveInAddBuffer<PInvokeHelper>WINMM"), JavaFlags(265)]
		[System.Diagnostics.DebuggerHidden()]
		public static int waveInAddBuffer(int hwi, com.ms.win32.WAVEHDR pwh, int cbwh)
		{
			// These locals are plain aliases of the parameters, and every header wrapper below
			// follows the same steps: convert, call, copy back.
			int handle = hwi;
			com.ms.win32.WAVEHDR header = pwh;
			// A null header passes a null pointer to WINMM. Otherwise the call works on the
			// runtime struct taken from the header, not on the header object itself.
			com.ms.win32.WAVEHDR.WAVEHDRHelper urtHeader = (null == header)?(com.ms.win32.WAVEHDR.WAVEHDRHelper) (Object)null:(com.ms.win32.WAVEHDR.WAVEHDRHelper)header.getUrtStruct();
			com.ms.win32.WAVEHDR.WAVEHDRHelper helper = urtHeader;
			// The native call fills the helper, and fields written by WINMM, such as dwFlags, only
			// reach the caller through the copy below.
			int result = waveInAddBufferNative(handle, helper, cbwh);
			// The copy back is skipped when no header was given, so a null argument returns only
			// the result code.
			if (pwh != null)
				pwh.copyToJavaStruct(helper);
			return result;
		}
		
		/// <summary>MMRESULT waveInGetDevCaps( * UINT uDeviceID, * WAVEINCAPS* pwic, * UINT cbwic */
		[PInvokeHelperName("waveInGetDevCaps<PInvokeHelper>WINMM"), JavaFlags(265)]
		[System.Diagnostics.DebuggerHidden()]
		public static int waveInGetDevCaps(int uDeviceID, com.ms.win32.WAVEINCAPS pwic, int cbwic)
		{
			int deviceId = uDeviceID;
			com.ms.win32.WAVEINCAPS caps = pwic;
			// A null caps object reaches WINMM as a null pointer, which makes the native call fail
			// rather than throw here.
			com.ms.win32.WAVEINCAPS.WAVEINCAPSHelper urtCaps = (null == caps)?(com.ms.win32.WAVEINCAPS.WAVEINCAPSHelper) (Object)null:(com.ms.win32.WAVEINCAPS.WAVEINCAPSHelper)caps.getUrtStruct();
			com.ms.win32.WAVEINCAPS.WAVEINCAPSHelper helper = urtCaps;
			// The capabilities are written into the helper, so the caller's object holds them only
			// after the copy that follows.
			int result = waveInGetDevCapsNative(deviceId, helper, cbwic);
			if (pwic != null)
				pwic.copyToJavaStruct(helper);
			return result;
		}
		
		/// <summary>MMRESULT waveInGetErrorText( * MMRESULT mmrError, * LPTSTR pszText, * UINT cchText */
		[PInvokeHelperName("waveInGetErrorText<PInvokeHelper>WINMM"), JavaFlags(265)]
		[System.Diagnostics.DebuggerHidden()]
		public static int waveInGetErrorText(int mmrError, java.lang.StringBuffer pszText, int cchText)
		{
			// The text is written into the StringBuilder that the marshal helper returns, and
			// cchText bounds how many characters WINMM may write.
			return waveInGetErrorTextNative(mmrError, com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemStringBuilder(pszText), cchText);
		}
		
		/// <summary>UINT waveInGetID( * HWAVEIN hwi, * UINT* puDeviceID */
		[DllImport("WINMM", EntryPoint = "waveInGetID", CharSet = CharSet.Auto), JavaFlags(265)]
		public static extern int waveInGetID(int hwi, [System.Runtime.InteropServices.Out][In] int[] puDeviceID);
		
		/// <summary>UINT waveInGetNumDevs() */
		[DllImport("WINMM", EntryPoint = "waveInGetNumDevs", CharSet = CharSet.Auto), JavaFlags(265)]
		public static extern int waveInGetNumDevs();
		
		/// <summary>MMRESULT waveInMessage( * HWAVEIN hwi, * UINT uMsg, * DWORD dw1, * DWORD dw2 */
		[DllImport("WINMM", EntryPoint = "waveInMessage", CharSet = CharSet.Auto), JavaFlags(265)]
		public static extern int waveInMessage(int hwi, int uMsg, int dw1, int dw2);
		
		/// <summary>MMRESULT waveInOpen( * LPHWAVEIN phwi, * UINT uDeviceID, * LPWAVEFORMATEX pwfx, * DWORD dwCallback, * DWORD dwInstance, * DWORD fdwOpen */
		[PInvokeHelperName("waveInOpen<PInvokeHelper>WINMM"), JavaFlags(265)]
		[System.Diagnostics.DebuggerHidden()]
		public static int waveInOpen([In][Out] int[] phwi, int uDeviceID, com.ms.win32.WAVEFORMATEX pwfx, int dwCallback, int dwInstance, int fdwOpen)
		{
			int[] handles = phwi;
			int deviceId = uDeviceID;
			com.ms.win32.WAVEFORMATEX format = pwfx;
			// The format is converted only when it is present. With WAVE_FORMAT_QUERY in fdwOpen,
			// the call only tests the format and opens nothing.
			com.ms.win32.WAVEFORMATEX.WAVEFORMATEXHelper urtFormat = (null == format)?(com.ms.win32.WAVEFORMATEX.WAVEFORMATEXHelper) (Object)null:(com.ms.win32.WAVEFORMATEX.WAVEFORMATEXHelper)format.getUrtStruct();
			com.ms.win32.WAVEFORMATEX.WAVEFORMATEXHelper helper = urtFormat;
			// On success the new device handle is stored in handles[0], so the array needs at
			// least one element.
			int result = waveInOpenNative(handles, deviceId, helper, dwCallback, dwInstance, fdwOpen);
			// The format is copied back as well because it is marshalled in both directions.
			if (pwfx != null)
				pwfx.copyToJavaStruct(helper);
			return result;
		}
		
		/// <summary>MMRESULT waveInPrepareHeader( * HWAVEIN hwi, * WAVEHDR* pwh, * UINT cbwh */
		[PInvokeHelperName("waveInPrepareHeader<PInvokeHelper>WINMM"), JavaFlags(265)]
		[System.Diagnostics.DebuggerHidden()]
		public static int waveInPrepareHeader(int hwi, com.ms.win32.WAVEHDR pwh, int cbwh)
		{
			int handle = hwi;
			com.ms.win32.WAVEHDR header = pwh;
			com.ms.win32.WAVEHDR.WAVEHDRHelper urtHeader = (null == header)?(com.ms.win32.WAVEHDR.WAVEHDRHelper) (Object)null:(com.ms.win32.WAVEHDR.WAVEHDRHelper)header.getUrtStruct();
			com.ms.win32.WAVEHDR.WAVEHDRHelper helper = urtHeader;
			// Preparing sets WHDR_PREPARED in the helper's flags. Copying it back keeps the header
			// object's flags matching what WINMM holds.
			int result = waveInPrepareHeaderNative(handle, helper, cbwh);
			if (pwh != null)
				pwh.copyToJavaStruct(helper);
			return result;
		}
		
		/// <summary>MMRESULT waveInReset( * HWAVEIN hwi */
		[DllImport("WINMM", EntryPoint = "waveInReset", CharSet = CharSet.Auto), JavaFlags(265)]
		public static extern int waveInReset(int hwi);
		
		/// <summary>MMRESULT waveInStart( * HWAVEIN hwi */
		[DllImport("WINMM", EntryPoint = "waveInStart", CharSet = CharSet.Auto), JavaFlags(265)]
		public static extern int waveInStart(int hwi);
		
		/// <summary>MMRESULT waveInStop( * HWAVEIN hwi */
		[DllImport("WINMM", EntryPoint = "waveInStop", CharSet = CharSet.Auto), JavaFlags(265)]
		public static extern int waveInStop(int hwi);
		
		/// <summary>MMRESULT waveInUnprepareHeader( * HWAVEIN hwi, * WAVEHDR* pwh, * UINT cbwh */
		[PInvokeHelperName("waveInUnprepareHeader<PInvokeHelper>WINMM"), JavaFlags(265)]
		[System.Diagnostics.DebuggerHidden()]
		public static int waveInUnprepareHeader(int hwi, com.ms.win32.WAVEHDR pwh, int cbwh)
		{
			int handle = hwi;
			com.ms.win32.WAVEHDR header = pwh;
			com.ms.win32.WAVEHDR.WAVEHDRHelper urtHeader = (null == header)?(com.ms.win32.WAVEHDR.WAVEHDRHelper) (Object)null:(com.ms.win32.WAVEHDR.WAVEHDRHelper)header.getUrtStruct();
			com.ms.win32.WAVEHDR.WAVEHDRHelper helper = urtHeader;
			// After the copy back, WHDR_PREPARED is cleared in the header object only if WINMM
			// cleared it in the helper.
			int result = waveInUnprepareHeaderNative(handle, helper, cbwh);
			if (pwh != null)
				pwh.copyToJavaStruct(helper);
			return result;
		}
		
		/// <summary>MMRESULT waveOutBreakLoop( * HWAVEOUT hwo */
		[DllImport("WINMM", EntryPoint = "waveOutBreakLoop", CharSet = CharSet.Auto), JavaFlags(265)]
		public static extern int waveOutBreakLoop(int hwo);
		
		/// <summary>MMRESULT waveOutClose( * HWAVEOUT hwo */
		[DllImport("WINMM", EntryPoint = "waveOutClose", CharSet = CharSet.Auto), JavaFlags(265)]
		public static extern int waveOutClose(int hwo);
		
		/// <summary>MMRESULT waveOutGetDevCaps( * UINT uDeviceID, * WAVEOUTCAPS* pwoc, * UINT cbwoc */
		[PInvokeHelperName("waveOutGetDevCaps<PInvokeHelper>WINMM"), JavaFlags(265)]
		[System.Diagnostics.DebuggerHidden()]
		public static int waveOutGetDevCaps(int uDeviceID, com.ms.win32.WAVEOUTCAPS pwoc, int cbwoc)
		{
			int deviceId = uDeviceID;
			com.ms.win32.WAVEOUTCAPS caps = pwoc;
			// This does the same null handling and copy back as the input capabilities wrapper,
			// but for an output device.
			com.ms.win32.WAVEOUTCAPS.WAVEOUTCAPSHelper urtCaps = (null == caps)?(com.ms.win32.WAVEOUTCAPS.WAVEOUTCAPSHelper) (Object)null:(com.ms.win32.WAVEOUTCAPS.WAVEOUTCAPSHelper)caps.getUrtStruct();
			com.ms.win32.WAVEOUTCAPS.WAVEOUTCAPSHelper helper = urtCaps;
			int result = waveOutGetDevCapsNative(deviceId, helper, cbwoc);
			if (pwoc != null)
				pwoc.copyToJavaStruct(helper);
			return result;
		}
		
		/// <summary>MMRESULT waveOutGetErrorText( * MMRESULT mmrError, * LPTSTR pszText, * UINT cchText */
		[PInvokeHelperName("waveOutGetErrorText<PInvokeHelper>WINMM"), JavaFlags(265)]
		[System.Diagnostics.DebuggerHidden()]
		public static int waveOutGetErrorText(int mmrError, java.lang.StringBuffer pszText, int cchText)
		{
			// The text lands in the StringBuilder made from pszText, as in the input variant.
			return waveOutGetErrorTextNative(mmrError, com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemStringBuilder(pszText), cchText);
		}
		
		/// <summary>UINT waveOutGetID( * HWAVEOUT hwo, * UINT* puDeviceID */
		[DllImport("WINMM", EntryPoint = "waveOutGetID", CharSet = CharSet.Auto), JavaFlags(265)]
		public static extern int waveOutGetID(int hwo, [In][Out] int[] puDeviceID);
		
		/// <summary>UINT waveOutGetNumDevs( */
		[DllImport("WINMM", EntryPoint = "waveOutGetNumDevs", CharSet = CharSet.Auto), JavaFlags(265)]
		public static extern int waveOutGetNumDevs();
		
		/// <summary>MMRESULT waveOutGetPitch( * HWAVEOUT hwo, * DWORD* pdwPitch */
		[DllImport("WINMM", EntryPoint = "waveOutGetPitch", CharSet = CharSet.Auto), JavaFlags(265)]
		public static extern int waveOutGetPitch(int hwo, [In][Out] int[] pdwPitch);
		
		/// <summary>DWORD* pdwRate */
		[DllImport("WINMM", EntryPoint = "waveOutGetPlaybackRate", CharSet = CharSet.Auto), JavaFlags(265)]
		public static extern int waveOutGetPlaybackRate(int hwo, [In][Out] int[] pdwRate);
		
		/// <summary>DWORD* pdwVolume */
		[DllImport("WINMM", EntryPoint = "waveOutGetVolume", CharSet = CharSet.Auto), JavaFlags(265)]
		public static extern int waveOutGetVolume(int hwo, [In][Out] int[] pdwVolume);
		
		/// <summary>MMRESULT waveOutMessage( * HWAVEOUT hwo, * UINT uMsg, * DWORD dw1, * DWORD dw2 */
		[DllImport("WINMM", EntryPoint = "waveOutMessage", CharSet = CharSet.Auto), JavaFlags(265)]
		public static extern int waveOutMessage(int hwo, int uMsg, int dw1, int dw2);
		
		/// <summary>MMRESULT waveOutOpen( * LPHWAVEOUT phwo, * UINT uDeviceID, * LPWAVEFORMATEX pwfx, * DWORD dwCallback, * DWORD dwInstance, * DWORD fdwOpen */
		[PInvokeHelperName("waveOutOpen<PInvokeHelper>WINMM"), JavaFlags(265)]
		[System.Diagnostics.DebuggerHidden()]
		public static int waveOutOpen([In][Out] int[] phwo, int uDeviceID, com.ms.win32.WAVEFORMATEX pwfx, int dwCallback, int dwInstance, int fdwOpen)
		{
			int[] handles = phwo;
			int deviceId = uDeviceID;
			com.ms.win32.WAVEFORMATEX format = pwfx;
			// The conversion and copy back match waveInOpen, and on success the output handle is
			// stored in handles[0].
			com.ms.win32.WAVEFORMATEX.WAVEFORMATEXHelper urtFormat = (null == format)?(com.ms.win32.WAVEFORMATEX.WAVEFORMATEXHelper) (Object)null:(com.ms.win32.WAVEFORMATEX.WAVEFORMATEXHelper)format.getUrtStruct();
			com.ms.win32.WAVEFORMATEX.WAVEFORMATEXHelper helper = urtFormat;
			int result = waveOutOpenNative(handles, deviceId, helper, dwCallback, dwInstance, fdwOpen);
			if (pwfx != null)
				pwfx.copyToJavaStruct(helper);
			return result;
		}
		
		/// <summary>MMRESULT waveOutPause( * HWAVEOUT hwo */
		[DllImport("WINMM", EntryPoint = "waveOutPause", CharSet = CharSet.Auto), JavaFlags(265)]
		public static extern int waveOutPause(int hwo);
		
		/// <summary>MMRESULT waveOutPrepareHeader( * HWAVEOUT hwo, * LPWAVEHEADER pwh, * UINT cbwh */
		[PInvokeHelperName("waveOutPrepareHeader<PInvokeHelper>WINMM"), JavaFlags(265)]
		[System.Diagnostics.DebuggerHidden()]
		public static int waveOutPrepareHeader(int hwo, com.ms.win32.WAVEHDR pwh, int cbwh)
		{
			int handle = hwo;
			com.ms.win32.WAVEHDR header = pwh;
			com.ms.win32.WAVEHDR.WAVEHDRHelper urtHeader = (null == header)?(com.ms.win32.WAVEHDR.WAVEHDRHelper) (Object)null:(com.ms.win32.WAVEHDR.WAVEHDRHelper)header.getUrtStruct();
			com.ms.win32.WAVEHDR.WAVEHDRHelper helper = urtHeader;
			// The header must be prepared before waveOutWrite will accept it, and the copy back
			// carries WHDR_PREPARED to the caller's object.
			int result = waveOutPrepareHeaderNative(handle, helper, cbwh);
			if (pwh != null)
				pwh.copyToJavaStruct(helper);
			return result;
		}
		
		/// <summary>MMRESULT waveOutReset( * HWAVEOUT hwo */
		[DllImport("WINMM", EntryPoint = "waveOutReset", CharSet = CharSet.Auto), JavaFlags(265)]
		public static extern int waveOutReset(int hwo);
		
		/// <summary>MMRESULT waveOutRestart( * HWAVEOUT hwo */
		[DllImport("WINMM", EntryPoint = "waveOutRestart", CharSet = CharSet.Auto), JavaFlags(265)]
		public static extern int waveOutRestart(int hwo);
		
		/// <summary>DWORD dwPitch */
		[DllImport("WINMM", EntryPoint = "waveOutSetPitch", CharSet = CharSet.Auto), JavaFlags(265)]
		public static extern int waveOutSetPitch(int hwo, int dwPitch);
		
		/// <summary>DWORD dwRate */
		[DllImport("WINMM", EntryPoint = "waveOutSetPlaybackRate", CharSet = CharSet.Auto), JavaFlags(265)]
		public static extern int waveOutSetPlaybackRate(int hwo, int dwRate);
		
		/// <summary>DWORD dwVolume */
		[DllImport("WINMM", EntryPoint = "waveOutSetVolume", CharSet = CharSet.Auto), JavaFlags(265)]
		public static extern int waveOutSetVolume(int hwo, int dwVolume);
		
		/// <summary>MMRESULT waveOutUnprepareHeader( * HWAVEOUT hwo, * LPWAVEHEADER pwh, * UINT cbwh */
		[PInvokeHelperName("waveOutUnprepareHeader<PInvokeHelper>WINMM"), JavaFlags(265)]
		[System.Diagnostics.DebuggerHidden()]
		public static int waveOutUnprepareHeader(int hwo, com.ms.win32.WAVEHDR pwh, int cbwh)
		{
			int handle = hwo;
			com.ms.win32.WAVEHDR header = pwh;
			com.ms.win32.WAVEHDR.WAVEHDRHelper urtHeader = (null == header)?(com.ms.win32.WAVEHDR.WAVEHDRHelper) (Object)null:(com.ms.win32.WAVEHDR.WAVEHDRHelper)header.getUrtStruct();
			com.ms.win32.WAVEHDR.WAVEHDRHelper helper = urtHeader;
			// Copying the result back lets the caller see the cleared prepared flag, so the header
			// object can be prepared again later.
			int result = waveOutUnprepareHeaderNative(handle, helper, cbwh);
			if (pwh != null)
				pwh.copyToJavaStruct(helper);
			return result;
		}
		
		/// <summary>MMRESULT waveOutWrite( * HWAVEOUT hwo, * WAVEHDR* pwh, * UINT cbwh */
		[PInvokeHelperName("waveOutWrite<PInvokeHelper>WINMM"), JavaFlags(265)]
		[System.Diagnostics.DebuggerHidden()]
		public static int waveOutWrite(int hwo, com.ms.win32.WAVEHDR pwh, int cbwh)
		{
			int handle = hwo;
			com.ms.win32.WAVEHDR header = pwh;
			com.ms.win32.WAVEHDR.WAVEHDRHelper urtHeader = (null == header)?(com.ms.win32.WAVEHDR.WAVEHDRHelper) (Object)null:(com.ms.win32.WAVEHDR.WAVEHDRHelper)header.getUrtStruct();
			com.ms.win32.WAVEHDR.WAVEHDRHelper helper = urtHeader;
			// WINMM sets WHDR_INQUEUE and, later, WHDR_DONE on the header it holds. The copy here
			// shows only the flags as they stood when this call returned.
			int result = waveOutWriteNative(handle, helper, cbwh);
			if (pwh != null)
				pwh.copyToJavaStruct(helper);
			return result;
		}
		
		/// <summary>
		/// The runtime's clone hook runs before the shallow copy, so a failing clone check raises
		/// CloneNotSupportedException before any copy is made.
		/// </summary>
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227077)]
		public virtual System.Object MemberwiseClone()
		{
			// This call's return value is discarded. It is made only for its check.
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			Object shallowCopy;
			shallowCopy = base.MemberwiseClone();
			return shallowCopy;
		}
		
		/// <summary>
		/// This produces the Java-style text for the object through the J# runtime, not the .NET
		/// default type name.
		/// </summary>
		[JavaFlags(4227073)]
		public override System.String ToString()
		{
			System.String description;
			description = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			return description;
		}
	}
}
