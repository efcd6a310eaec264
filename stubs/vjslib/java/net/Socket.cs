// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.net
{
	/// <summary>java.net.Socket: a TCP client socket over System.Net.Sockets.Socket.</summary>
	public class Socket
	{
		internal System.Net.Sockets.Socket socket;

		private java.io.InputStream input;

		private java.io.OutputStream output;

		private bool closed;

		/// <summary>An unconnected socket, for ServerSocket.implAccept to fill.</summary>
		protected Socket()
		{
		}

		public Socket(string host, int port) : this(InetAddress.getByName(host), port) { }

		public Socket(InetAddress address, int port)
		{
			socket = new System.Net.Sockets.Socket(System.Net.Sockets.AddressFamily.InterNetwork, System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);
			try
			{
				socket.Connect(new System.Net.IPEndPoint(address.ToIPAddress(), port));
			}
			catch (System.Net.Sockets.SocketException e)
			{
				socket.Close();
				throw translate(e);
			}
		}

		internal static java.io.IOException translate(System.Net.Sockets.SocketException e)
		{
			switch (e.SocketErrorCode)
			{
				case System.Net.Sockets.SocketError.ConnectionRefused: return new ConnectException("Connection refused: " + e.Message);
				case System.Net.Sockets.SocketError.HostUnreachable: case System.Net.Sockets.SocketError.NetworkUnreachable: return new NoRouteToHostException(e.Message);
				case System.Net.Sockets.SocketError.TimedOut: return new SocketTimeoutException(e.Message);
				case System.Net.Sockets.SocketError.AddressAlreadyInUse: return new BindException(e.Message);
				default: return new SocketException(e.Message);
			}
		}

		internal void attach(System.Net.Sockets.Socket s) => socket = s;

		public virtual java.io.InputStream getInputStream()
		{
			if (closed || socket == null)
			{
				throw new SocketException("Socket is closed");
			}
			return input ?? (input = new SocketStream(this).input());
		}

		public virtual java.io.OutputStream getOutputStream()
		{
			if (closed || socket == null)
			{
				throw new SocketException("Socket is closed");
			}
			return output ?? (output = new java.io.OutputStream.NetStream(new System.Net.Sockets.NetworkStream(socket, false)));
		}

		/// <summary>Reads that time out throw SocketTimeoutException, as in Java.</summary>
		private sealed class SocketStream
		{
			private readonly Socket owner;

			internal SocketStream(Socket owner) => this.owner = owner;

			internal java.io.InputStream input() => new TimedInput(owner);
		}

		private sealed class TimedInput : java.io.InputStream
		{
			private readonly Socket owner;

			private readonly System.Net.Sockets.NetworkStream stream;

			internal TimedInput(Socket owner)
			{
				this.owner = owner;
				stream = new System.Net.Sockets.NetworkStream(owner.socket, false);
			}

			public override int read()
			{
				sbyte[] b = new sbyte[1];
				int n = read(b, 0, 1);
				return n <= 0 ? -1 : b[0] & 0xff;
			}

			public override int read(sbyte[] b, int off, int len)
			{
				if (len == 0)
				{
					return 0;
				}
				try
				{
					int n = stream.Read((byte[])(System.Array)b, off, len);
					return n <= 0 ? -1 : n;
				}
				catch (System.IO.IOException e)
				{
					System.Net.Sockets.SocketException se = e.InnerException as System.Net.Sockets.SocketException;
					if (se != null)
					{
						if (se.SocketErrorCode == System.Net.Sockets.SocketError.TimedOut || se.SocketErrorCode == System.Net.Sockets.SocketError.WouldBlock)
						{
							throw new SocketTimeoutException("Read timed out");
						}
						throw translate(se);
					}
					throw new SocketException(e.Message);
				}
				catch (System.ObjectDisposedException)
				{
					throw new SocketException("Socket closed");
				}
			}

			public override int available() => owner.socket.Available;

			// Closing a stream closes its socket once; a socket that closes its streams does not come back here.
			public override void close()
			{
				if (!owner.closed)
				{
					owner.close();
				}
			}
		}

		public virtual void close()
		{
			if (!closed)
			{
				closed = true;
				if (socket != null)
				{
					try
					{
						if (socket.Connected)
						{
							socket.Shutdown(System.Net.Sockets.SocketShutdown.Both);
						}
					}
					catch (System.Net.Sockets.SocketException)
					{
					}
					socket.Close();
				}
			}
		}

		public bool isClosed() => closed;

		public void setSoTimeout(int timeout)
		{
			socket.ReceiveTimeout = timeout;
		}

		public void setTcpNoDelay(bool on) => socket.NoDelay = on;

		public InetAddress getInetAddress() => socket == null || socket.RemoteEndPoint == null ? null : new InetAddress(((System.Net.IPEndPoint)socket.RemoteEndPoint).Address, null);

		public int getPort() => socket == null || socket.RemoteEndPoint == null ? 0 : ((System.Net.IPEndPoint)socket.RemoteEndPoint).Port;

		public int getLocalPort() => socket == null ? -1 : ((System.Net.IPEndPoint)socket.LocalEndPoint).Port;

		/// <summary>J#'s Object.clone(), which subclasses override.</summary>
		public new virtual object MemberwiseClone() => base.MemberwiseClone();

		public override string ToString() => "Socket[addr=" + getInetAddress() + ",port=" + getPort() + ",localport=" + getLocalPort() + "]";
	}
}
