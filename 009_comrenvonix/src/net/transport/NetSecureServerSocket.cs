/*
 * A server socket that returns a NetSecureSocket, created with this socket's net context, for
 * every accepted connection.
 */
using System.IO;
using com.renvonix.net.core;

namespace com.renvonix.net.transport
{
	public class NetSecureServerSocket : com.renvonix.net.transport.NetServerSocket
	{
		private readonly bool isServer;
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		public NetSecureServerSocket(int port, bool isServer) : base(port)
		{
			this.isServer = isServer;
		} //.ctor/2
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		public NetSecureServerSocket(int port, int backlog, bool isServer) : base(port, backlog)
		{
			this.isServer = isServer;
		} //.ctor/3
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		public NetSecureServerSocket(int port, int backlog, java.net.InetAddress bindAddr, bool isServer) : base(port, backlog, bindAddr)
		{
			this.isServer = isServer;
		} //.ctor/4
		
		/// <summary>
		/// Without a net context it throws IOException. Otherwise it creates a NetSecureSocket from
		/// the context and this server socket, and implAccept binds the next incoming connection to
		/// it before it is returned.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		public override java.net.Socket  accept()
		{
			if (this.getNetContext() == null)
			{
				throw new java.io.IOException("NetSecureServerSocket.accept: context not set");
			}
			java.net.Socket socket = new com.renvonix.net.transport.NetSecureSocket(this.getNetContext(), this);
			this.implAccept(socket);
			
			java.net.Socket result = socket;
			
			return result;
		} //accept/0
	} //com.renvonix.net.transport.NetSecureServerSocket
}
