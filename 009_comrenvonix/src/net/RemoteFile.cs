/*
 * Wraps a file so it can move between processes, either inline as byte entries through .NET
 * ISerializable or fetched in segments from a RemoteFileAgent. The sending constructor hands the
 * file to an agent, optionally copying it to a temporary file, and GetObjectData writes the
 * extension, size, checksum and content entries. The deserializing constructor rebuilds a
 * temporary file from those entries and wraps it in a fresh agent. getFile pulls segments from the
 * agent only when no local file is held, computing an Adler-32 checksum as it writes, while
 * getChecksum computes that checksum lazily from the local file.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.renvonix.net.core;
using com.renvonix.utils;
using java.io;
using java.lang;
using java.util;
using java.util.zip;
using System.Runtime.Serialization;

/// <summary> This class is responsible for sending and receiving files throughout the
/// clients and server.
/// </summary>
namespace com.renvonix.net
{

	[Serializable]
	[JavaInterfaces("1;System/Runtime/Serialization/ISerializable;")]
	public class RemoteFile:ISerializable
	{
		private const long serialVersionUID = 1L;
		/// <summary>
		/// Chunk size for the serialized content entries and for checksum reads; unrelated to the
		/// agent's own segment size.
		/// </summary>
		private static int BLOCK_SIZE = 1024;

		public readonly System.String sourceName;
		private const System.String SERIALIZATION_ID_EXTENSION = "Extension";
		private const System.String SERIALIZATION_ID_FILE_SIZE = "FileSize";
		private const System.String SERIALIZATION_ID_CHECKSUM = "Checksum";
		/// <summary>
		/// Content entries are named this prefix plus "_" and a zero-based index, e.g.
		/// "RemoteFileBytes_0", "RemoteFileBytes_1".
		/// </summary>
		private const System.String SERIALIZATION_ID_BYTES_BASE = "RemoteFileBytes";


		private IRemoteFileAgent remoteFileAgent;
		private System.String extension;
		private long fileSize;
		/// <summary>
		/// Zero means not yet computed; getChecksum and getFile fill it in.
		/// </summary>
		private long checksum;
		
		
		/// <summary>
		/// Local copy of the content; when null, getFile must pull it through remoteFileAgent
		/// before it can be read or serialized.
		/// </summary>
		[NonSerialized]
		[JavaFlags(130)]
		private java.io.File file;
		
		/// <summary> A constructor
		/// 
		/// </summary>
		/// <param name="file">the file to wrap
		/// </param>
		public RemoteFile(java.io.File file):this(file, true, false)
		{
		}

        /// <summary> A constructor</summary>
		public RemoteFile(java.io.File file, bool createTemporaryFile, bool preserveExtension)
		{
			// The extension keeps its leading dot, e.g. "setup.msi" gives ".msi", so temporary
			// files created later carry the same suffix; a name without a dot leaves extension
			// null.
			if (preserveExtension)
			{
                System.String name = file.getName();
				int length = StringImpl.length(name);
				int index = StringImpl.lastIndexOf(name, '.');
				if (index >= 0 && index != length)
				{
					this.extension = StringImpl.substring(name, index, StringImpl.length(name));
				}
			}
			RemoteFileAgent agent = new RemoteFileAgent(file, extension, createTemporaryFile);
			
			// The agent may have copied the file to a temporary one, so this field refers to the
			// agent's copy while sourceName and fileSize still come from the caller's file.
			this.file = agent.getManagedFile();
			this.fileSize = file.length();
			this.remoteFileAgent = agent;
			this.sourceName = file.getAbsolutePath();
		}

        [JavaThrownExceptions("1;System/IO/IOException;")]
        [JavaFlags(4)]
        public RemoteFile(SerializationInfo serializationInfo, StreamingContext context)
        {
            this.extension = serializationInfo.GetString(SERIALIZATION_ID_EXTENSION);
            this.fileSize = serializationInfo.GetInt64(SERIALIZATION_ID_FILE_SIZE);
            this.checksum = serializationInfo.GetInt64(SERIALIZATION_ID_CHECKSUM);
            // The content is always rebuilt in a new temporary file on the receiving side, so
            // sourceName below is this temporary path rather than the sender's.
            this.file = TemporaryFile.newTemporaryFile(this.extension);

            
            System.IO.FileStream fos = null;
            System.IO.BufferedStream bos = null;
            try
            {

                fos = new System.IO.FileStream(this.file.getAbsolutePath(),System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite);
                bos = new System.IO.BufferedStream(fos);

                byte[] data = new byte[BLOCK_SIZE];
                int fileLength;
                long size = this.fileSize;
                
                SerializationInfoEnumerator enumeration = serializationInfo.GetEnumerator();
                // Entries are written in the order the enumerator yields them; the loop stops once
                // fileSize bytes have been counted, ignoring any later entries.
                while (size > 0 && enumeration.MoveNext())
                {
                    SerializationEntry serializationEntry = enumeration.Current;
                    // match the bytes value pairs
                    if (serializationEntry.ObjectType.Equals(data.GetType())  && serializationEntry.Name.StartsWith(SERIALIZATION_ID_BYTES_BASE)) 
                    {
                        // extract the byte data
                        data = (byte[]) serializationEntry.Value;
                        // write all of it in an accurate way - don't write more than expected
                        fileLength = data == null?-1:data.Length;
                        // A null byte entry is treated as corruption rather than skipped.
                        if (fileLength == -1) throw new System.IO.IOException("RemoteFile.readObject: Corrupt file stream");
                        bos.Write(data, 0, data.Length);
                        size -= fileLength;
                    }
                }
                // something is wrong, the byte pair was missing one or all of the bytes
                if (size > 0) throw new System.IO.IOException("RemoteFile.readObject: Corrupt file stream");
            }

            finally
            {
                FileHelper.closeStream(bos);
                FileHelper.closeStream(fos);
            }

            // The fresh agent serves the rebuilt file directly (no extra copy), so this instance
            // can be passed on and serialized again.
            this.remoteFileAgent = new RemoteFileAgent(this.file, this.extension, false);
            this.sourceName = this.file.getAbsolutePath();
        }

        [JavaThrownExceptions("1;System/Exception;")]
        public virtual void GetObjectData(SerializationInfo serializationInfo, StreamingContext context)
        {
            // Pulls the content through the agent first if no local file is held, since the
            // entries below are read from disk.
            this.getFile(); // Make sure we have a file
            serializationInfo.AddValue(SERIALIZATION_ID_EXTENSION, this.extension);
            serializationInfo.AddValue(SERIALIZATION_ID_FILE_SIZE, this.fileSize);
            // Written as stored, so it is 0 unless getChecksum or getFile has already computed it.
            serializationInfo.AddValue(SERIALIZATION_ID_CHECKSUM, this.checksum);

            
            System.IO.FileStream fos = null;
            System.IO.BufferedStream bos = null;
            try
            {
                fos = new System.IO.FileStream(this.file.getAbsolutePath(),System.IO.FileMode.Open, System.IO.FileAccess.Read);
                bos = new System.IO.BufferedStream(fos);

                int length = BLOCK_SIZE;
                if (length < 0)
                {
                    throw new java.lang.NegativeArraySizeException();
                }
                byte[] data = new byte[length];
                int index = 0;
                
                for (; ; )
                {
                    // Each Read returns at most BLOCK_SIZE bytes; a 2500-byte file read in full
                    // blocks yields entries of 1024, 1024 and 452 bytes.
                    int res = bos.Read(data, 0, BLOCK_SIZE);
                    if (res <= 0)
                    {
                        break;
                    }
                    // The read buffer is reused on the next pass, so each entry gets its own copy
                    // of just the bytes read.
                    byte[] segment = new byte[res];
                    System.Array.Copy(data, 0, segment, 0, res);
                    serializationInfo.AddValue(new java.lang.StringBuffer().append(SERIALIZATION_ID_BYTES_BASE).append("_").append(index).ToString(), segment);
                    index++;                  

                }
            }

            finally
            {
                FileHelper.closeStream(bos);
                FileHelper.closeStream(fos);
            }
        }
		
		/// <summary> Get the checksum of this file</summary>
		/// <returns> a checksum of the file or 0 if it doesn't exist
		/// </returns>
		public virtual long getChecksum()
		{
			// Computed once and cached; any failure while reading is swallowed, leaving the result
			// 0.
			if (this.checksum == 0)
			{
				
				java.io.FileInputStream fis = null;
				java.io.BufferedInputStream bis = null;
				java.util.zip.CheckedInputStream cis = null;
				try
				{
					getFile();
					// Compute checksum
					fis = new java.io.FileInputStream(file);
					bis = new java.io.BufferedInputStream(fis);
					cis = new java.util.zip.CheckedInputStream(bis, new java.util.zip.Adler32());
					int length = BLOCK_SIZE;
					if (length < 0)
					{
						throw new java.lang.NegativeArraySizeException();
					}
					sbyte[] data = new sbyte[length];
					// The empty loop only drains the stream; CheckedInputStream updates the
					// Adler-32 value as bytes pass through.
					do 
					{
					}
					while (cis.read(data) != - 1);
					this.checksum = cis.getChecksum().getValue();
				}
				catch (System.Exception e)
				{
					java.lang.Throwable wrapperThrowableVar = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				}
				finally
				{
					FileHelper.closeStream(cis);
					FileHelper.closeStream(bis);
					FileHelper.closeStream(fis);
				}				
			}			
			return this.checksum;
		}
		
		
		/// <summary> Get the file of this file</summary>
		/// <returns> file or null if it doesn't exist
		/// </returns>
		public virtual java.io.File getFile()
		{
			return getFile(null);
		}
		
		/// <summary> Get the file of this file</summary>
		/// <param name="callback">a callback to monitor the transfer
		/// </param>
		/// <returns> file or null if it doesn't exist
		/// </returns>
		public virtual java.io.File getFile(IRemoteFileCallback callback)
		{
			// Only here is data actually transferred: a temporary file is filled from the agent's
			// segments.
			if (this.file == null)
			{
				java.io.File tempFile = ((this.extension != null))?TemporaryFile.newTemporaryFile(this.extension):TemporaryFile.newTemporaryFile();
				
				java.io.FileOutputStream fos = null;
				java.io.BufferedOutputStream bos = null;
				java.util.zip.CheckedOutputStream cos = null;
				try
				{

					if (callback != null)
					{

						try
						{
                            // Callback failures are swallowed so a misbehaving monitor cannot
                            // abort the transfer.
                            callback.onBeginTransfer(this.fileSize);
						}
						catch (System.Exception e)
						{
							Throwable wrapperThrowableVar = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
						}
					}
					fos = new java.io.FileOutputStream(tempFile);
					bos = new java.io.BufferedOutputStream(fos);
					cos = new java.util.zip.CheckedOutputStream(bos, new java.util.zip.Adler32());
					
					
					// Sequence numbers must start at 0 and rise by one per call, because the agent
					// rejects a number that does not match its read position for this transfer id.
					int id = remoteFileAgent.beginTransfer();
					long fileDataSent = 0;
					Out isCompleteOut = new Out();
					for (int sequenceNumber = 0; ; sequenceNumber++)
					{
						sbyte[] data = remoteFileAgent.getSegment(id, sequenceNumber, isCompleteOut);
						cos.write(data);
						
						fileDataSent += data.Length;
						if (callback != null)
						{
							try
							{
								// A false return cancels: the callback is told the transfer ended
								// and the cancellation exception escapes, leaving file null so a
								// later call starts over.
								bool shouldContinue = callback.onSegmentTransfered(data.Length, fileDataSent, this.fileSize);
								if (!shouldContinue)
								{
									callback.onEndTransfer();                                   
									throw new UserCanceledOperationException("CORE_THE_USER_CANCELED", true);
								}
							}
                            catch (UserCanceledOperationException)
                            {
                                throw;
                            }
							catch (System.Exception e)
							{
								Throwable wrapperThrowableVar = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
							}
						}
						
						
						// The agent sets this flag to true once the last segment has been
						// returned.
						if (((java.lang.Boolean) isCompleteOut.getArgument()).booleanValue())
						{
							break;
						}
					}
					
					// Assigned only after the whole content is written, so a failed or canceled
					// transfer never leaves a partial file in this field.
					this.file = tempFile;
					// The checksum comes from the bytes actually written, so no separate pass is
					// needed.
					this.checksum = cos.getChecksum().getValue();
				}
                catch (UserCanceledOperationException)
                {
                    throw;
                }
				catch (System.Exception e)
				{
					Throwable wrapperThrowableVar = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
					// Any other failure, including agent errors, is surfaced as a NetException.
					throw new NetException(wrapperThrowableVar);
				}
				finally
				{
					// Closed outermost first so the checked and buffered layers flush into the
					// file stream before it closes.
					FileHelper.closeStream(cos);
					FileHelper.closeStream(bos);
					FileHelper.closeStream(fos);
					if (callback != null)
					{
						try
						{
							callback.onEndTransfer();
						}
						catch (System.Exception e)
						{
							Throwable wrapperThrowableVar = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
						}
					}
				}
			}
			else
			{
				// Since it already is a file, there are no bytes to transfer
				if (callback != null)
				{
					try
					{
						// Keeps the callback protocol the same as a real transfer: begin, one
						// progress report covering fileSize bytes, then end.
						callback.onBeginTransfer(this.fileSize);
						// emit a single progress callback to fake that all of the 
						// bytes have been transfered
						callback.onSegmentTransfered(this.fileSize, this.fileSize, this.fileSize);
						callback.onEndTransfer();
					}
					catch (System.Exception e)
					{
						Throwable wrapperThrowableVar = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
					}
				}
			}
			return this.file;
		}
		
		/// <summary> Get the agent associated with this remote file.  Since it is serialized, it
		/// should only be used on the client which orginated this file.
		/// </summary>
		/// <returns> agent
		/// </returns>
		public virtual IRemoteFileAgent getAgent()
		{
			// Returns the agent held by this instance; after deserialization that is the fresh
			// agent over the rebuilt file, not the sender's.
			return this.remoteFileAgent;
		}
		
		/// <summary> Get the byte length of the file
		/// 
		/// </summary>
		/// <returns> the byte length of the file
		/// </returns>
		public virtual long getSize()
		{
			return this.fileSize;
		}
		
		/// <summary>
		/// Returns a shallow copy from base.MemberwiseClone, so the clone shares the agent and file
		/// references with this instance.
		/// </summary>
		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual System.Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
        /// <summary>
        /// Return String representation
        /// </summary>
        /// <returns>String representation</returns>
		[JavaFlags(4227073)]
		public override System.String ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
