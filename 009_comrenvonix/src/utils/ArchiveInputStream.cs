namespace com.renvonix.utils
{
	using com.ms.vjsharp.cor;
	using com.ms.vjsharp.lang;
	using java.io;

	/**
	* The class ArchiveInputStream encapsulates the functionality of a data
	* input stream to create archivable data from an input stream. This
	* class is a helper class for the archive functionality.
	* 
	* @date June 2000/Dec 2001
	*/
	public class ArchiveInputStream
	{
		/**
		* The data input stream.
	 */
		private DataInput dataInputStream;

		/**
		* Constructs an archive input stream on the specified input stream.
		* 
		* @param inputStream the input stream.
	 */
		public ArchiveInputStream(InputStream inputStream)
		{
			// The stream is wrapped once here, and every load call reads from the same
			// DataInputStream.
			dataInputStream = new DataInputStream(inputStream);
			return;
		}

		/**
		* Load the contents of the specified object.
		* 
		* @param object the object.
		* 
		* @exception IOException in the event of an I/O problem during
		* the process.
	 */
		[JavaThrownExceptions("1;java/io/IOException;")]
		public virtual void load(IArchivable @object)
		{
			// The object reads its own fields, so it must read them in the same order its store
			// method wrote them.
			@object.load(dataInputStream);
			return;
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227077)]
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

	} // ArchiveInputStream

} // com.renvonix.utils
