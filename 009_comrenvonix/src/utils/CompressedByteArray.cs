namespace com.renvonix.utils
{
	
	using System;
	using com.ms.vjsharp.cor;
	using com.ms.vjsharp.lang;
	using com.ms.vjsharp.util;
	/// <summary>
	/// Holds gzip-compressed bytes together with the uncompressed length and an Adler-32 checksum
	/// of the uncompressed data. Each toByteArray call inflates a new array.
	/// </summary>
	[Serializable()]
	public class CompressedByteArray
	{
		
		//***************************************************************************/
		//* Constants
		//***************************************************************************/
		private const long serialVersionUID = 4310330276048572170L; //This long number was generated using the serialver utility in the SDK;
		
		
		//***************************************************************************/
		//* Internal Variables
		//***************************************************************************/
		
		/// <summary> Length of the unCompressed data for validation of decompress data. </summary>
		private int uncompressedLength;
		
		/// <summary> Compressed data byte array. </summary>
		private sbyte[] compressedByteArray;

        /// <summary>
        /// Adler-32 of the uncompressed bytes: the checked stream sits in front of the gzip stream
        /// and sees the data before it is compressed.
        /// </summary>
        private long checksum;
		
		
		//***************************************************************************/
		//* Constructors
		//***************************************************************************/
		
		/// <summary>
		/// Construct a compressed byte array based on an input uncompressed byte array.
		/// 
		/// </summary>
		/// <param name="uncomressedByteArray">The byte array to be compressed holding the data.
		/// </param>
		/// <param name="offset">Offset into the byte array where uncompressed data starts.
		/// </param>
		/// <param name="length"> Length of the data we want to compress.
		/// </param>
		/// <since> Renvonix - 7.0
		/// </since>
        [JavaThrownExceptions("1;java/io/IOException;")]
        public CompressedByteArray(sbyte[] uncomressedByteArray, int offset, int length)
        {

            // Kept so that toByteArray can size its buffer exactly. Only the bytes from offset to
            // offset+length-1 are compressed.
            uncompressedLength = length;

            // create a byte array to hold the compressed data
            java.io.ByteArrayOutputStream byteArrayOutputStream = new java.io.ByteArrayOutputStream();
            // create a stream to compress uncompressed data and write the compressed data to the byteArrayOutputStream
            java.util.zip.GZIPOutputStream gzipOutputStream = new java.util.zip.GZIPOutputStream(byteArrayOutputStream);

            // The order of wrapping matters: data passes through the checksum first, then gzip,
            // then into the byte buffer.
            java.util.zip.CheckedOutputStream checkedOutputStream = new java.util.zip.CheckedOutputStream(gzipOutputStream, new java.util.zip.Adler32());

            // write the data to the byteArrayOutputStream
            checkedOutputStream.write(uncomressedByteArray, offset,length);

            // finish the compression stream
            gzipOutputStream.finish();

            //convert to byteArray format
            compressedByteArray = byteArrayOutputStream.toByteArray();

            // Read only after all the data has passed through, so the checksum covers the whole
            // range. The finish() call above must come before toByteArray(), because gzip writes
            // its trailer only then; without it the stored bytes would be an incomplete stream.
            checksum = checkedOutputStream.getChecksum().getValue();

            // Closing this also closes the gzip stream; the compressed bytes were already copied
            // out above.
            checkedOutputStream.close();
        }

        //***************************************************************************/
		//* Constructors
		//***************************************************************************/

        /// <summary>
        /// Construct a compressed byte array based on an input uncompressed byte array.
        /// 
        /// NOTE: This version of the constructor provides an easier to use constructor if
        ///       you want to compress an entire byte[] array - no need for the other params.
        /// 
        /// </summary>
        /// <param name="uncomressedByteArray">The byte array to be compressed holding the data to be compressed.
        /// </param>
        /// <since> Renvonix - 7.0
        /// </since>
        /// 
        [JavaThrownExceptions("1;java/io/IOException;")]
        public CompressedByteArray(sbyte[] uncomressedByteArray) :this(uncomressedByteArray, 0, uncomressedByteArray.Length)
        {
        }

		//***************************************************************************/
		//* Methods
		//***************************************************************************/

		/// <summary>
		/// Some validation scheme.
		/// </summary>
		/// <returns> The checksum of control mechanism
		/// </returns>
		/// <since> Renvonix - 7.0
		/// </since>
        public virtual long getChecksum()
        {
            long tempVar__0 = this.checksum;
            long localToReturn = tempVar__0;

            // Done
            return localToReturn;
        }


        /// <summary>
        /// Decompress the compressed data into a new byte array.
        /// </summary>
        /// <returns>An uncompressed byte array</returns>
        /// <since> Renvonix - 7.0  </since>
        [JavaThrownExceptions("1;java/io/IOException;")]
        public virtual sbyte[] toByteArray() // throws java.io.IOException
        {
            // attach the uncompressionStreams to get ready to process a stream into an uncompressed stream
            java.io.ByteArrayInputStream byteArrayInputStream = new java.io.ByteArrayInputStream(compressedByteArray);
            // Mirrors the constructor: the data is inflated first, then the inflated bytes are
            // checksummed.
            java.util.zip.GZIPInputStream gzipInputStream = new java.util.zip.GZIPInputStream(byteArrayInputStream);
            java.util.zip.CheckedInputStream checkedInputStream = new java.util.zip.CheckedInputStream(gzipInputStream,new java.util.zip.Adler32());

            // create the byte array to hold the uncompressed stream
            sbyte[] uncompressedByteArray;
            {
                int size_1 = uncompressedLength;
                if (size_1 >= 0)
                {
                }
                else
                {
                    throw new java.lang.NegativeArraySizeException();
                }
                // The size comes from construction time, so a zero-length source gives an empty
                // array.
                uncompressedByteArray = new sbyte[size_1];
            }

            // perform the uncompression
            int totalBytesRead,bytesRead;
            totalBytesRead = 0;
            do 
            {
                // read may return fewer bytes than asked for, so the loop keeps reading until the
                // buffer holds the full uncompressed length.
                bytesRead = checkedInputStream.read(uncompressedByteArray, totalBytesRead,uncompressedByteArray.Length - totalBytesRead);
                totalBytesRead += bytesRead;
            } while (totalBytesRead<uncompressedByteArray.Length);

            // Replaces the stored checksum with the Adler-32 of the bytes just inflated. For
            // unaltered data it equals the value computed at construction.
            checksum = checkedInputStream.getChecksum().getValue();

            checkedInputStream.close();

            return uncompressedByteArray;
        }
		
		/// <summary>
		/// Method for cloning this.  Invokes the the clone() method defined in the abstract
		/// class BaseObject automatically cloning all of the fields defined for this class.
		/// Fields are shallow copied, therefore if your data type has a mutable field or is a
		/// class containing mutable fields, you will have to override this method and deep copy
		/// the field as Java only performs a shallow copy in its clone method.
		/// </summary>
		/// <param name="none">.</param>
		/// <returns> A shallow copy of this Configuration
		/// </returns>
		/// <since> Renvonix - 7.0
		/// </since>
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
[JavaFlags(4227077)]
public virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			object theClone;
			// The clone is shallow, so it shares the same compressed array with this instance.
			theClone = base.MemberwiseClone();
			
			// Done
			return theClone;
		}
		
		
		/// <summary>
		/// Method for obtaining a string representation of this object.
		/// </summary>
		/// <param name="none">.</param>
		/// <returns> A string describing this object
		/// </returns>
		/// <since> Renvonix - 7.0
		/// </since>
		[JavaFlags(4227073)]
public override string ToString()
		{
			string theString;
			theString = ObjectImpl.jloToString(this);
			
			// Done
			return theString;
		}
	}
}
