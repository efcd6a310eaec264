// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.net
{
	/// <summary>java.net.ServerSocket: a listening TCP socket over System.Net.Sockets.Socket.</summary>
	public class ServerSocket
	{
		private readonly System.Net.Sockets.Socket socket;

		private bool closed;

		public ServerSocket(int port) : this(port, 50, null) { }

		public ServerSocket(int port, int backlog) : this(port, backlog, null) { }

		public ServerSocket(int port, int backlog, InetAddress bindAddr)
		{
			socket = new System.Net.Sockets.Socket(System.Net.Sockets.AddressFamily.InterNetwork, System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);
			try
			{
				socket.Bind(new System.Net.IPEndPoint(bindAddr == null ? System.Net.IPAddress.Any : bindAddr.ToIPAddress(), port));
				socket.Listen(backlog <= 0 ? 50 : backlog);
			}
			catch (System.Net.Sockets.SocketException e)
			{
				socket.Close();
				throw Socket.translate(e);
			}
		}

		public virtual Socket accept()
		{
			Socket s = new AcceptedSocket();
			implAccept(s);
			return s;
		}

		private sealed class AcceptedSocket : Socket
		{
		}

		/// <summary>Waits for a connection and hands it to the given unconnected socket.</summary>
		protected void implAccept(Socket s)
		{
			try
			{
				if (socket.ReceiveTimeout > 0 && !socket.Poll(socket.ReceiveTimeout * 1000, System.Net.Sockets.SelectMode.SelectRead))
				{
					throw new SocketTimeoutException("Accept timed out");
				}
				s.attach(socket.Accept());
			}
			catch (System.Net.Sockets.SocketException e)
			{
				throw Socket.translate(e);
			}
			catch (System.ObjectDisposedException)
			{
				throw new SocketException("Socket is closed");
			}
		}

		public void setSoTimeout(int timeout) => socket.ReceiveTimeout = timeout;

		public InetAddress getInetAddress() => new InetAddress(((System.Net.IPEndPoint)socket.LocalEndPoint).Address, null);

		public int getLocalPort() => ((System.Net.IPEndPoint)socket.LocalEndPoint).Port;

		public virtual void close()
		{
			if (!closed)
			{
				closed = true;
				socket.Close();
			}
		}

		public bool isClosed() => closed;

		/// <summary>J#'s Object.clone(), which subclasses override.</summary>
		public new virtual object MemberwiseClone() => base.MemberwiseClone();

		public override string ToString() => "ServerSocket[addr=" + getInetAddress() + ",localport=" + getLocalPort() + "]";
	}
}
