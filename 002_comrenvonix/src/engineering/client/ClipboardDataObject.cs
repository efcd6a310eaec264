namespace com.renvonix.engineering.client
{
using System;

	/// <summary>
	/// A data object for storing data on the Clipboard.
	/// 
	/// @version $Revision$
	/// </summary>
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/ms/wfc/app/IDataObject;")]
	public partial class ClipboardDataObject : com.ms.wfc.app.IDataObject
	{
		/// <summary>
		/// The desired type to be stored.
		/// </summary>
		private System.String format;

		/// <summary>
		/// The encoding to be stored.
		/// </summary>
		private System.Object data;

		/// <summary>
		/// Instantiate a ClipboardDataObject.
		/// </summary>
		/// <param name="format">
		/// A String object indicating the type the data is to be stored as.
		/// </param>
		/// <param name="data">
		/// An Object containing the data to be stored.
		/// </param>
		public ClipboardDataObject(System.String format, System.Object data)
		{
			setData(format, data);
		}

		/// <summary>
		/// Get the data stored in the object based on the requested format.
		/// </summary>
		/// <param name="format">
		/// A String object indicating the type the data is to be returned as.
		/// </param>
		/// <returns>
		/// Data that matches the requested format.
		/// </returns>
		public virtual object getData(System.String format)
		{
			ClipboardDataObject dataObject = this;
			// The return value comes from getMemoryStream, not from the stored data object. A
			// format that does not match returns null.
			object result = getDataPresent(format) ? dataObject.getMemoryStream() : null;
			return (result);
		}

		/// <summary>
		/// Get the data stored in the object based on the requested format.
		/// </summary>
		/// <param name="format">
		/// a Class object indicating the type the data is to be returned as.
		/// </param>
		/// <returns>
		/// Data that matches the requested format.
		/// </returns>
		public virtual object getData(java.lang.Class format)
		{
			ClipboardDataObject dataObject = this;
			object result = getDataPresent(format) ? dataObject.getMemoryStream() : null;
			return (result);
		}

		/// <summary>
		/// Get whether the desired type of encoding is the type of encoding stored in this object.
		/// </summary>
		/// <param name="format">
		/// A Class object indicating the type to be compared to the encoding stored in this object.
		/// </param>
		/// <returns>
		/// True if the type of encoding stored in this object is the desired type.
		/// </returns>
		public virtual bool getDataPresent(java.lang.Class format)
		{
			// This compares the runtime class of the stored data. It calls getClass on data, so a
			// null data object is not handled here.
			bool result = (com.ms.vjsharp.lang.ObjectImpl.getClass(data).Equals(format));
			return (result);
		}

		/// <summary>
		/// Get whether the desired type of encoding is the type of encoding stored in this object.
		/// </summary>
		/// <param name="format">
		/// A String indicating the type to be compared to the encoding stored in this object.
		/// </param>
		/// <returns>
		/// True if the type of encoding stored in this object is the desired type.
		/// </returns>
		public virtual bool getDataPresent(System.String format)
		{
			// Format names match regardless of case.
			bool result = com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(this.format, format);
			return (result);
		}

		/// <summary>
		/// Get the types of encoding stored in this object.
		/// </summary>
		/// <returns>
		/// Array of String objects which identify the encodings associated with the stored object.
		/// </returns>
		public virtual System.String[] getFormats()
		{
			System.String[] result = new System.String[1];
			result[0] = format;
			return result;
		}

		/// <summary>
		/// Set the data to be stored in this object.
		/// </summary>
		/// <param name="format">
		/// A String object indicating the type of encoding to store the data in.
		/// </param>
		/// <param name="data">
		/// An Object containing the data to be stored.
		/// </param>
		public virtual void setData(System.String format, System.Object data)
		{
			this.format = format;
			this.data = data;
		} // end -  setData

		/// <summary>
		/// Set the data to be stored in this object. Requires the IDataObject interface, but not used.
		/// </summary>
		/// <param name="data">
		/// An Object containing the data to be stored.
		/// </param>
		public virtual void setData(System.Object data)
		{
			// The interface requires this overload, but it is not supported; only setData(String,
			// Object) stores anything.
			com.renvonix.utils.ErrorHandling.notYetImplemented();
		} // end -  setData

		/// <summary>
		/// Set the data to be stored in this object. Requires the IDataObject interface, but not used.
		/// </summary>
		/// <param name="format">
		/// A Class object indicating the type of encoding to store the data in.
		/// </param>
		/// <param name="data">
		/// An Object containing the data to be stored.
		/// </param>
		public virtual void setData(java.lang.Class format, System.Object data)
		{
			com.renvonix.utils.ErrorHandling.notYetImplemented();
		} // end -  setData
		/// <summary>
		/// The stored data in serialized form, as the clipboard takes it for the stored format.
		/// </summary>
		private System.IO.MemoryStream getMemoryStream()
		{
			System.IO.MemoryStream stream = new System.IO.MemoryStream();
			new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(stream, data);
			stream.Position = 0;
			return stream;
		}
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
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
