/*
 * Server socket whose accept returns NetSocket instances bound to a NetContext. setContext must be
 * called before accept; otherwise accept throws an IOException.
 */
namespace com.renvonix.net.transport
{
	using com.renvonix.net.core;
	using com.ms.vjsharp.cor;
	using com.ms.vjsharp.lang;

	public class NetServerSocket : java.net.ServerSocket{
		/// <summary>
		/// Null until setContext is called; accept reads it for every connection, so a later
		/// setContext only affects connections accepted afterwards.
		/// </summary>
		private NetContext context;
		
		[JavaThrownExceptions("1;java/io/IOException;")]
		public NetServerSocket(int port) : base(port) {
		}
		
		[JavaThrownExceptions("1;java/io/IOException;")]
		public NetServerSocket(int port, int backlog) : base(port, backlog) {
		}
		
		[JavaThrownExceptions("1;java/io/IOException;")]
		public NetServerSocket(int port, int backlog, java.net.InetAddress bindAddr) : base(port, backlog, bindAddr) {
		}
		
		[JavaThrownExceptions("1;java/io/IOException;")]
		public override java.net.Socket accept(){
			if (getNetContext() == null)
				throw new java.io.IOException("NetServerSocket.accept: context not set");
			NetSocket netSocket = new NetSocket(getNetContext());
			// The socket is created unconnected, and implAccept fills it in with the incoming
			// connection.
			implAccept(netSocket);
			return netSocket;
		}
		
		public virtual void setContext(NetContext context){
			this.context = context;
		}
		
		[JavaFlags(4)]
		public virtual NetContext getNetContext(){
			return this.context;
		}
		
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227077)]
		public override object MemberwiseClone(){
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
