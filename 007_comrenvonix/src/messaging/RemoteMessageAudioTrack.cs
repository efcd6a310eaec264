/*
 * Describes a message's recorded audio by its totals (size, compressed size, duration and segment
 * count), which are copied from a source track when it is built. It then fills itself in batches
 * of segments that an admin returns by message id. loadNextSegments moves loadedSegments forward
 * and adds to the downloaded byte counters. isFullyLoaded compares loadedSegments against
 * totalSegments. Externalization writes the base data and then five header fields in a fixed
 * order, and readExternal must read them back in that same order.
 */
using System;

using com.ms.vjsharp;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;

namespace com.renvonix.messaging
{
	// ==============================================================================
	[JavaInterfaces("1;java/io/Externalizable;")]
	public class RemoteMessageAudioTrack : com.renvonix.audio.AudioTrack, java.io.Externalizable
	{
		private const long serialVersionUID = 1L;

		[JavaFlags(0)]
		public long messageId;

		[JavaFlags(0)]
		public long size;

		[JavaFlags(0)]
		public long compressedSize;

		[JavaFlags(0)]
		public double duration;

		/// <summary>
		/// The segment count reported by the source track; loadNextSegments keeps requesting
		/// batches until loadedSegments reaches it.
		/// </summary>
		[JavaFlags(0)]
		public int totalSegments;

		/// <summary>
		/// Counts the slots taken from every batch, null entries included, and is also the start
		/// index of the next request.
		/// </summary>
		[JavaFlags(0)]
		public int loadedSegments;

		/// <summary>
		/// Sum of the compressed buffer lengths of the loaded segments that are not end-of-track.
		/// </summary>
		[JavaFlags(0)]
		public long downloadedCompressedSize;

		/// <summary>
		/// Sum of the recorded counts of the same segments as above.
		/// </summary>
		[JavaFlags(0)]
		public long downloadedUncompressedSize;

		// ==============================================================================
		public RemoteMessageAudioTrack()
		{
		}

		// ==============================================================================
		public RemoteMessageAudioTrack(long messageId, com.renvonix.audio.AudioTrack audioTrack)
		{
			this.messageId = messageId;
			this.size = audioTrack.getSize();
			this.compressedSize = audioTrack.getCompressedSize();
			this.duration = audioTrack.getDuration();
			this.totalSegments = audioTrack.getSegmentCount();
		}

		/// &#64;exception java.io.IOException 
		/// &#64;exception java.lang.ClassNotFoundException 
		// ==============================================================================
		[JavaThrownExceptions("2;java/io/IOException;java/lang/ClassNotFoundException;")]
		public override void  readExternal(java.io.ObjectInput input)
		{
			// Base state is read first, as in writeExternal; the reads below must keep the order
			// and types of the writes there.
			base.readExternal(input);
			this.messageId = input.readLong();
			this.size = input.readLong();
			this.compressedSize = input.readLong();
			this.duration = input.readDouble();
			this.totalSegments = input.readInt();
		}

		/// &#64;exception java.io.IOException 
		// ==============================================================================
		[JavaThrownExceptions("1;java/io/IOException;")]
		public override void  writeExternal(java.io.ObjectOutput output)
		{
			// This order defines the stream layout that readExternal reads back; loadedSegments
			// and both downloaded counters are not written.
			base.writeExternal(output);
			output.writeLong(this.messageId);
			output.writeLong(this.size);
			output.writeLong(this.compressedSize);
			output.writeDouble(this.duration);
			output.writeInt(this.totalSegments);
		}

		// ==============================================================================
		public override double getDuration()
		{
			double d;
			
			d = this.duration;
			return d;
		}

		// ==============================================================================
		public override long getSize()
		{
			long l;
			
			l = this.size;
			return l;
		}

		// ==============================================================================
		public override long getCompressedSize()
		{
			long l;
			
			l = this.compressedSize;
			return l;
		}

		// ==============================================================================
		public virtual bool isFullyLoaded()
		{
			int tmp_bool1;
			// Example: 3 of 5 loaded gives false; 5 of 5, or more if a batch overshoots, gives
			// true; with totalSegments 0 it is true at once.
			if (this.loadedSegments < this.totalSegments)
				tmp_bool1 = 0;
			else
				tmp_bool1 = 1;
			bool b;
			
			b = tmp_bool1 != 0;
			return b;
		}

		/// &#64;exception java.lang.Throwable 
		// ==============================================================================
		[JavaThrownExceptions("1;java/lang/Throwable;")]
		public virtual int loadNextSegments(com.renvonix.admin.IAdmin admin)
		{
			// Once the count is reached, the method returns 0 without asking the admin again.
			if (this.loadedSegments >= this.totalSegments)
			{
				return 0;
			}
			// loadedSegments is passed as the starting index, so each call asks only for segments
			// after those already received.
			com.renvonix.audio.AudioSegment[] segments = admin.readMessageAudioSegments(this.messageId, this.loadedSegments);
			if (segments == null)
			{
				// A null batch leaves every counter unchanged, so a later call asks again from the
				// same index.
				return 0;
			}
			
			// The whole batch length is added before the loop, so null entries still count as
			// loaded; example: 4 loaded plus a batch of 3 gives 7.
			this.loadedSegments += segments.Length;
			for (int i = 0; i < segments.Length; i++)
			{
				com.renvonix.audio.AudioSegment segment = segments[i];
				if (segment == null)
				{
					continue;
				}
				
				addSegment(segment);
				
				// End-of-track segments are still added to the track but are kept out of both
				// downloaded sizes.
				if (!segment.isEndOfTrack())
				{
					sbyte[] buffer = segment.getCompressedSegmentBuffer();
					if ((buffer != null))
					{
						this.downloadedCompressedSize += buffer.Length;
					}
					// The recorded count is added even when the compressed buffer was null.
					this.downloadedUncompressedSize += segment.getRecordedCount();
				}
			}
			// Returns the batch length, null entries included, not the number of segments actually
			// added.
			return segments.Length;
		}

		// ==============================================================================
		public override int getSegmentCount()
		{
			int i;
			
			i = this.totalSegments;
			return i;
		}

		// ==============================================================================
		public virtual long getDownloadedCompressedSize()
		{
			long l;
			
			l = this.downloadedCompressedSize;
			return l;
		}

		// ==============================================================================
		public virtual long getDownloadedUncompressedSize()
		{
			long l;
			
			l = this.downloadedUncompressedSize;
			return l;
		}

		/// &#64;exception java.lang.CloneNotSupportedException 
		// ==============================================================================
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227077)]
		public override System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		// ==============================================================================
		[JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	} // class RemoteMessageAudioTrack

} // package com.renvonix.messaging
