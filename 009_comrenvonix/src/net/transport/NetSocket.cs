/*
 * Extends java.net.Socket with lazily created buffered streams that report every byte passing
 * through them to the performance counter of the socket's NetContext. getBufferedInputStream and
 * getBufferedOutputStream build their wrapper once over getInputStream and getOutputStream.
 * Because those two methods are virtual, a NetSecureSocket's buffered streams sit on top of TLS.
 * close flushes pending output before shutting the socket, then closes the wrappers.
 */
namespace com.renvonix.net.transport
{
	using java.io;
	using com.renvonix.net.core;
	using com.ms.vjsharp.cor;
	using com.ms.vjsharp.lang;

	public class NetSocket : java.net.Socket{
		/// <summary>
		/// The inner stream classes reach this through their owner field to report byte counts.
		/// </summary>
		private readonly NetContext context;
		/// <summary>
		/// Null until the matching getBuffered method is first called; close only touches wrappers
		/// that exist.
		/// </summary>
		private SocketOutputStream outputStream;
		private SocketInputStream inputStream;
		
		public NetSocket(NetContext context){
			this.context = context;
		}
		
		[JavaThrownExceptions("1;java/io/IOException;")]
		public NetSocket(NetContext context, java.net.InetAddress address, int port) : base(address, port) {
			this.context = context;
		}
		
		[JavaThrownExceptions("1;java/io/IOException;")]
		public override void close(){
			// The flush comes before base.close because buffered bytes cannot be written once the
			// socket is closed; the finally block still closes the socket if flush throws.
			try {
				if (outputStream != null)
					outputStream.flush();
			} finally {
				base.close();
			}
			// These lines run only after a successful flush, since an exception from flush
			// propagates past them.
			if (inputStream != null)
				inputStream.close();
			if (outputStream != null)
				outputStream.close();
		}
		
		[JavaThrownExceptions("1;java/io/IOException;")]
		public virtual java.io.InputStream getBufferedInputStream(){
			if (inputStream == null) {
				// Disables Nagle's algorithm, so small flushed writes leave without waiting to be
				// coalesced.
				setTcpNoDelay(true);
				// In a NetSecureSocket this buffers the decrypted TLS stream, so the counts are of
				// plaintext bytes.
				inputStream = new SocketInputStream(this, getInputStream());
			}
			return inputStream;
		}
		
		[JavaThrownExceptions("1;java/io/IOException;")]
		public virtual java.io.OutputStream getBufferedOutputStream(){
			if (outputStream == null) {
				setTcpNoDelay(true);
				outputStream = new SocketOutputStream(this, getOutputStream());
			}
			return outputStream;
		}
		
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227077)]
		public override object MemberwiseClone(){
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[JavaFlags(34)][InnerAttribute]
		private class SocketInputStream : BufferedInputStream{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private NetSocket owner;
			[JavaFlags(0)]
			public SocketInputStream(NetSocket socket, java.io.InputStream inputStream) : base(inputStream) {
				owner = socket;
				if (socket == null)
					ObjectImpl.getClass(socket);
			}
			
			[JavaThrownExceptions("1;java/io/IOException;")]
			public override int read(){
				try {
					int i = base.read();
					// A result of -1 means end of stream and is not counted; any other result is
					// one byte delivered.
					if (i != -1)
						owner.context.performanceCounter.reportRawBytesReceived(1);
					return i;
				} catch (InterruptedIOException) {
					// Zeroing count makes the buffer look empty, so bytes already buffered but not
					// yet returned are discarded before the exception is rethrown.
					count = 0;
					throw;
				}
			}
			
			[JavaThrownExceptions("1;java/io/IOException;")]
			public override void reset(){
				base.reset();
				// The mark is cleared after returning to it, so a second reset without a new mark
				// fails as BufferedInputStream does when markpos is -1.
				markpos = -1;
			}
			
			[JavaThrownExceptions("1;java/io/IOException;")]
			public override int read(sbyte[] buffer, int offset, int length){
				int i = base.read(buffer, offset, length);
				// Counts the bytes actually returned, which can be fewer than length and may come
				// from the buffer rather than a fresh network read.
				if (i != -1)
					owner.context.performanceCounter.reportRawBytesReceived(i);
				return i;
			}
			
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227077)]
			public override object MemberwiseClone(){
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[JavaFlags(4227073)]
			public override string ToString(){
				return ObjectImpl.jloToString(this);
			}
		}
		
		[JavaFlags(34)][InnerAttribute]
		private class SocketOutputStream : BufferedOutputStream{
			[JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private NetSocket owner;
			[JavaFlags(0)]
			public SocketOutputStream(NetSocket socket, java.io.OutputStream outputStream) : base(outputStream) {
				owner = socket;
				if (socket == null)
					ObjectImpl.getClass(socket);
			}
			
			[JavaThrownExceptions("1;java/io/IOException;")]
			public override void write(int singleByte){
				base.write(singleByte);
				// The byte is counted when it enters the buffer, not when it is flushed to the
				// socket.
				owner.context.performanceCounter.reportRawBytesSent(1);
			}
			
			[JavaThrownExceptions("1;java/io/IOException;")]
			public override void write(sbyte[] buffer, int offset, int length){
				base.write(buffer, offset, length);
				// The full requested length is counted once base.write returns; if base.write
				// throws, nothing is counted for the call.
				owner.context.performanceCounter.reportRawBytesSent(length);
			}
			
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227077)]
			public override object MemberwiseClone(){
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[JavaFlags(4227073)]
			public override string ToString(){
				return ObjectImpl.jloToString(this);
			}
		}
	}
}
