using System;
using System.Runtime.CompilerServices;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.renvonix.utils;
using com.fenvovio.jgl;
using java.io;
using java.lang;
using com.ms.wfc.io;

/// <summary> This class is responsible for sending and receiving files throughout the
/// clients and server.
/// 
/// RemoteFileAgent receives bytes in sequence 
/// with beginTransfer(), getSegment(0), 
/// getSegment(1), .... getSegment(n) calls that must not be interwoven.
/// </summary>
namespace com.renvonix.net
{

	[JavaInterfaces("1;com/renvonix/net/IRemoteFileAgent;")]
	public class RemoteFileAgent:IRemoteFileAgent
	{
		
		/// <summary>
		/// Segment size in bytes. Segment n starts at byte n × 49152.
		/// </summary>
		private static int MAX_SEGMENT_SIZE = 49152;
		
		
		private readonly HashMap callerMap;
		private readonly java.io.File managedFile;
		private readonly long fileLength;
		
		private java.io.RandomAccessFile randomAccessFile;
		private int nextCallerID;
		
		/// <summary> Constructor.
		/// 
		/// </summary>
		/// <param name="file">
		/// </param>
		/// <param name="extension"> - typically .exe .msi etc, must begin with "."
		///
		/// </param>
		/// <param name="createTemporaryFile">
		/// </param>
		public RemoteFileAgent(java.io.File file, System.String extension, bool createTemporaryFile)
		{
			
			// Each transfer id has its own read position, while all of them share one open file.
			this.callerMap = new HashMap();
			
			if (!createTemporaryFile)
			{
				// We don't need a temporary file
				managedFile = file;
			}
			else
			{
				// We have to create a temporary file since there is no file backing 
				// up the byte array.
				managedFile = TemporaryFile.newTemporaryFile(extension);
				com.ms.wfc.io.File.copyOver(file.getAbsolutePath(), managedFile.getAbsolutePath());
			}
			
			// The length is fixed here; later changes to the file are not seen by transfers.
			fileLength = managedFile.length();
		}
		
		/// <summary> Begin a new transfer
		/// 
		/// </summary>
		/// <returns> An ID for this transfer
		/// </returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual int beginTransfer()
		{
			// Ids only increase and are never reused within one agent.
			int id = nextCallerID++;
			callerMap.put(new java.lang.Integer(id), new CallerData(this));
			return id;
		}
		
		/// <summary> Get the next segment of this file for the given ID
		/// 
		/// </summary>
		/// <param name="callerID">the ID for this sender returned by the beginTransfer()
		/// method
		/// </param>
		/// <param name="sequenceNumber">the segment from this file to get
		/// </param>
		/// <param name="isCompleteOut">an out value to report if the transfer is complete
		/// </param>
		/// <returns> The segment.
		/// </returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual sbyte[] getSegment(int callerID, int sequenceNumber, Out isCompleteOut)
		{
			java.lang.Integer id = new java.lang.Integer(callerID);
			bool complete = false;
			try
			{
				CallerData callerData = (CallerData) callerMap.get(id);
				if (callerData == null)
				{
					throw new NetException("CORE_FILE_TRANSFER_NOT", true);
				}
				// Check for sequence
				if (sequenceNumber * MAX_SEGMENT_SIZE != callerData.currentPosition)
				{
					throw new NetException("CORE_FILE_TRANSFER_OUT", true);
				}
				//Opens file if not opened already
				if (randomAccessFile == null)
				{
					randomAccessFile = new java.io.RandomAccessFile(managedFile, "r");
				}
				// Calculate the remaining length of the file
				int remainingLength = (int) (fileLength - callerData.currentPosition);
				// Calculate a segment length - up to the remaining length of the file
				int segmentLength = System.Math.Min(remainingLength, MAX_SEGMENT_SIZE);
				//Seek to position
				randomAccessFile.seek(callerData.currentPosition);
				// Create segment buffer if it doesn't exist or it's not big enough
				if (callerData.segmentBuffer == null || callerData.segmentBuffer.Length != segmentLength)
				{
					callerData.segmentBuffer = new sbyte[segmentLength];
				}
				//Read data into segmentBuffer
				randomAccessFile.readFully(callerData.segmentBuffer);
				callerData.currentPosition += segmentLength;
				// If we are at the end of the file, this caller is complete
				complete = callerData.currentPosition == fileLength;
				return callerData.segmentBuffer;
			}
			catch (System.Exception e)
			{
				java.lang.Throwable wrapperThrowableVar = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				// Any failure ends the transfer, so the caller entry is removed in the finally
				// block.
				complete = true;
				throw new NetException(wrapperThrowableVar);
			}
			finally
			{
                isCompleteOut.setArgument(new java.lang.Boolean(complete));
                // Clean up if the caller is complete
				if (complete)
				{
					callerMap.remove(id);
					// Close the file when there are no more callers
					if (callerMap.isEmpty())
					{
						try
						{
							randomAccessFile.close();
						}
						catch (System.Exception e)
						{
							java.lang.Throwable wrapperThrowableVar = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
						}
						randomAccessFile = null;
					}
				}
			}
		}
		
		public virtual java.io.File getManagedFile()
		{
			return managedFile;
		}
		
		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual System.Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[JavaFlags(4227073)]
		public override System.String ToString()
		{
			return ObjectImpl.jloToString(this);
		}
		
		[JavaFlags(34)]
		[InnerAttribute()]
		private class CallerData
		{
			[JavaFlags(0)]
			public long currentPosition;
			[JavaFlags(0)]
			public sbyte[] segmentBuffer;
			[JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private RemoteFileAgent enclosingInstance;
			
			[JavaFlags(2)]
			public CallerData(RemoteFileAgent enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227077)]
			public virtual System.Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

            /// <summary>
            /// Convert to string.
            /// </summary>
            /// <returns>a string</returns>
			[JavaFlags(4227073)]
			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
	}
}
