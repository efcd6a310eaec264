namespace com.renvonix.engineering.client
{
using System;

	/// <summary>
	/// Since there is a need to communicate between the UI and active mediatorator
	/// but there is no need to clutter the clipboard, this simple program acts as a
	/// bridge between the mediatorator and the UI.
	/// 
	/// @version $Revision$
	/// </summary>
	public partial class ClipboardManager
	{
		/// <summary>
		/// Singleton pattern, only a single instance can exist while the UI is active.
		/// </summary>
		private static ClipboardManager singleton;

		/// <summary>
		/// When set internally, ignore the Clipboard and use this object to store the clipboard data.
		/// </summary>
		private com.fenvovio.jgl.Pair internalData;

		/// <summary>
		/// Instantiate a ClipboardManager.
		/// </summary>
		private ClipboardManager()
		{
		}

		/// <summary>
		/// Allow a caller to access the singleton of this class.
		/// </summary>
		/// <returns>
		/// This object as a singleton.
		/// </returns>
		public static ClipboardManager getSingleton()
		{
			// The instance is created lazily without locking, so only one instance is guaranteed
			// when access comes from a single thread.
			if (singleton == null)
			{
				singleton = new ClipboardManager();
			}
			return singleton;
		}

		/// <summary>
		/// Get an array of formats in which data can be represented.
		/// </summary>
		/// <returns>
		/// Array of formats in which data can be represented. Currently only 1 format
		/// is supported by this class, so the length of the array is always 1. 
		/// </returns>
		public virtual System.String[] getPostedFormats()
		{
			System.String[] result = getPostedFormats(false);
			return (result);
		}

		/// <summary>
		/// Get an array of formats in which data can be represented.
		/// </summary>
		/// <param name="ignoreInternalData">
		/// If true, use the Clipboard rather than any data that was previously set with
		/// postData in this object. 
		/// </param>
		/// <returns>
		/// Array of formats in which data can be represented. Currently only 1 format
		/// is supported by this class, so the length of the array is always 1.
		/// </returns>
		public virtual System.String[] getPostedFormats(bool ignoreInternalData)
		{
			// Passing true always yields an empty array, since the system clipboard is never read
			// here.
			System.String[] result = (!ignoreInternalData && internalData != null) ? new System.String[1] : new System.String[0];
			if (result.Length > 0)
				result[0] = (System.String) internalData.first;
			return result;
		}

		/// <summary>
		/// Get the data from whatever the aspect desired is.
		/// </summary>
		/// <param name="format">
		/// A String indicating the aspect of the data stored in the Clipboard to be obtained. 
		/// </param>
		/// <returns>
		/// The data interpreted to the format desired.
		/// </returns>
		public virtual System.Object getPostedData(System.String format)
		{
			System.Object result = getPostedData(format, false);
			return (result);
		}

		/// <summary>
		/// Get the data posted in the given format.
		/// </summary>
		/// <param name="ignoreInternalData">
		/// If true, use the Clipboard rather than any data that was previously set with
		/// postData in this object; like getPostedFormats, nothing is then found.
		/// </param>
		/// <returns>
		/// The posted data when its format matches, regardless of case; otherwise null.
		/// </returns>
		public virtual System.Object getPostedData(System.String format, bool ignoreInternalData)
		{
			System.String[] formats = getPostedFormats(ignoreInternalData);
			System.Object result = (formats.Length > 0 && com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(formats[0], format)) ? internalData.second : null;
			return (result);
		}

		/// <summary>
		/// Post data to the clipboard.
		/// </summary>
		/// <param name="formatDataCombo">
		/// A pair of the format String and the Object that contains the data.
		/// </param>
		/// <returns>
		/// True if data was posted, false if the pair was null.
		/// </returns>
		public virtual bool  postData(com.fenvovio.jgl.Pair formatDataCombo)
		{
			// Posting null also clears the internal data, so getPostedFormats then returns an
			// empty array.
			internalData = formatDataCombo;
			
			if (internalData == null)
			{
				return false;
			}
			
			// The data goes to the system clipboard as well as being kept internally. The pair's
			// first element must be a String format, or the cast fails.
			com.ms.wfc.app.Clipboard.setDataObject(new ClipboardDataObject((System.String) internalData.first, internalData.second), true);
			return true;
		}
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		public virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
