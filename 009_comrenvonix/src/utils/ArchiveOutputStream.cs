namespace com.renvonix.utils
{
	using com.ms.vjsharp.cor;
	using com.ms.vjsharp.lang;
	using java.io;

	/**
	* The class ArchiveOutputStream encapsulates the functionality of a data
	* output stream to create archivable data from an output stream. This
	* class is a helper class for the archive functionality.
	* 
	* @date June 2000/Dec 2001
	*/
	public class ArchiveOutputStream
	{
		/**
		* The data output stream.
	 */
		private DataOutput dataOutputStream;

		/**
		* Constructs an archive output stream on the specified output
		* stream.
		* 
		* @param outputStream the output stream.
	 */
		public ArchiveOutputStream(OutputStream outputStream)
		{
			// The stream is wrapped once here, and every store call writes through the same
			// DataOutputStream.
			dataOutputStream = new DataOutputStream(outputStream);
			return;
		}

		/**
		* Store the contents of the specified object.
		* 
		* @param object the object.
		* 
		* @exception IOException in the event of an I/O problem during
		* the process.
	 */
		[JavaThrownExceptions("1;java/io/IOException;")]
		public virtual void store(IArchivable @object)
		{
			// The object writes its own fields, and its load method must read them back in the
			// same order.
			@object.store(dataOutputStream);
			return;
		}

		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}

	} // ArchiveOutputStream

} // com.renvonix.utils
