// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.net
{
	/// <summary>java.net.InetAddress over a System.Net.IPAddress and a host name.</summary>
	[System.Serializable]
	public class InetAddress : java.io.Serializable
	{
		private readonly System.Net.IPAddress address;

		private string hostName;

		internal InetAddress(System.Net.IPAddress address, string hostName)
		{
			this.address = address;
			this.hostName = hostName;
		}

		public System.Net.IPAddress ToIPAddress() => address;

		private static System.Net.IPAddress[] resolve(string host)
		{
			if (host == null || host.Length == 0 || host == "localhost")
			{
				return new System.Net.IPAddress[] { System.Net.IPAddress.Loopback };
			}
			System.Net.IPAddress ip;
			if (System.Net.IPAddress.TryParse(host, out ip))
			{
				return new System.Net.IPAddress[] { ip };
			}
			try
			{
				System.Net.IPAddress[] all = System.Net.Dns.GetHostAddresses(host);
				System.Collections.Generic.List<System.Net.IPAddress> v4 = new System.Collections.Generic.List<System.Net.IPAddress>();
				foreach (System.Net.IPAddress a in all)
				{
					if (a.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
					{
						v4.Add(a);
					}
				}
				if (v4.Count == 0)
				{
					throw new UnknownHostException(host);
				}
				return v4.ToArray();
			}
			catch (System.Net.Sockets.SocketException)
			{
				throw new UnknownHostException(host);
			}
		}

		public static InetAddress getByName(string host) => new InetAddress(resolve(host)[0], host);

		public static InetAddress[] getAllByName(string host)
		{
			System.Net.IPAddress[] all = resolve(host);
			InetAddress[] r = new InetAddress[all.Length];
			for (int i = 0; i < all.Length; i++)
			{
				r[i] = new InetAddress(all[i], host);
			}
			return r;
		}

		public static InetAddress getLocalHost()
		{
			string name = System.Net.Dns.GetHostName();
			try
			{
				return new InetAddress(resolve(name)[0], name);
			}
			catch (UnknownHostException)
			{
				return new InetAddress(System.Net.IPAddress.Loopback, name);
			}
		}

		public string getHostName()
		{
			if (hostName == null)
			{
				try
				{
					hostName = System.Net.Dns.GetHostEntry(address).HostName;
				}
				catch (System.Exception)
				{
					hostName = address.ToString();
				}
			}
			return hostName;
		}

		/// <summary>The raw address bytes, network order.</summary>
		public sbyte[] getAddress() => (sbyte[])(System.Array)address.GetAddressBytes();

		public override bool Equals(object obj) => obj is InetAddress && ((InetAddress)obj).address.Equals(address);

		public override int GetHashCode() => address.GetHashCode();

		public override string ToString() => (hostName ?? "") + "/" + address;
	}
}
