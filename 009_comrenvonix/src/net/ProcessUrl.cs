using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.lang;
using java.net;

namespace com.renvonix.net
{
	
	/// <summary>
	/// A process address kept as a host name and port. The host is resolved to an InetAddress only
	/// on demand.
	/// </summary>
	[JavaInterfaces("1;com/renvonix/net/IProcessUrl;")]
	public sealed class ProcessUrl:IProcessUrl
	{
		public const System.String LOCAL_HOST = "LocalHost";
		private readonly System.String name;
		private readonly int port;
		
		/// <summary> InetAddress is not serializable.  It is recreated by the <code>getInetAddress()</code>
		/// method.
		/// 
		/// </summary>
		/// <seealso cref="#getInetAddress()">
		/// </seealso>
		[NonSerialized]
		[JavaFlags(130)]
		private InetAddress inetAddress;
		
		/// <summary> Creates a new <code>ProcessUrl</code> instance.
		/// 
		/// </summary>
		/// <param name="url">a <code>String</code> value
		/// </param>
		public ProcessUrl(System.String url)
		{
			try
			{
				System.String name = parseName(url);
				// "LocalHost" in any letter case is replaced by this machine's host name at
				// construction, so the stored name is never the literal "LocalHost".
				if (StringImpl.equalsIgnoreCase(name, LOCAL_HOST))
				{
					name = java.net.InetAddress.getLocalHost().getHostName();
				}
				this.name = name;
				
				this.port = parsePort(url);
			}
			catch (System.Exception e)
			{
				Throwable wrapperThrowableVar = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				throw new NetException(wrapperThrowableVar);
			}
		}
		
		
		/// <summary> Create a new <code>ProcessUrl</code> with a new port, which is derived from this one.
		/// 
		/// </summary>
		/// <param name="port">an <code>int</code> value
		/// </param>
		/// <returns> an <code>IProcessUrl</code> value
		/// </returns>
		public  IProcessUrl copyWithNewPort(int port)
		{
			// The copy is built by printing and reparsing, so the new port is range-checked and a
			// bad port throws.
			return new ProcessUrl(new StringBuffer().append("//").append(name).append(":").append(port).ToString());
		}
		
		/// <summary> Get the <code>InetAddress</code> which corresponds to the <code>name</code> of
		/// this <code>ProcessUrl</code>.  If the <code>inetAddress</code> is null,
		/// recreate it from the <code>name</code>.
		/// 
		/// </summary>
		/// <returns> an <code>InetAddress</code> value
		/// </returns>
		/// <seealso cref="#name">
		/// </seealso>
		/// <seealso cref="MSG#inetAddress">
		/// </seealso>
		public java.net.InetAddress getInetAddress()
		{
			try
			{
				// The resolved address is cached after the first lookup. A failed lookup caches
				// nothing and is retried on the next call.
				if (inetAddress == null)
				{
					inetAddress = java.net.InetAddress.getByName(name);
				}
				return inetAddress;
			}
			catch (System.Exception e)
			{
				Throwable wrapperThrowableVar = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				throw new NetException(wrapperThrowableVar);
			}
		}
		
		/// <summary> Get the name of this ProcessUrl which corresponds to the <code>inetAddress</code>.
		/// 
		/// </summary>
		/// <returns> a <code>String</code> value
		/// </returns>
		/// <seealso cref="MSG#inetAddress">
		/// </seealso>
		public System.String getName()
		{
			return name;
		}
		
		/// <summary> Get process port number.
		/// 
		/// </summary>
		/// <returns> a <code>int</code> value
		/// </returns>
		public int getPort()
		{
			return port;
		}
		
		/// <summary> Override the <code>equals()</code> method inherited from <code>Object</code>.
		/// Two <code>ProcessUrl</code>(s) are equal iff the names neglecting the case
		/// and the port numbers are equal.
		/// 
		/// </summary>
		/// <param name="that">an <code>Object</code> value
		/// </param>
		/// <returns> a <code>boolean</code> value
		/// </returns>
		public override bool Equals(System.Object that)
		{
			bool result;
			if (!(that is ProcessUrl))
			{
				result = false;
			}
			else
			{
				ProcessUrl thatUrl = (ProcessUrl) that;
				// Host names are compared ignoring case, but no resolution is done, so a name and
				// its IP address are unequal.
				result = (StringImpl.equalsIgnoreCase(thatUrl.name, name)) && (thatUrl.port == port);
			}
			return result;
		}
		
		/// <summary> Returns a hash code value for this <code>ProcessUrl</code>.
		/// This method is supported for the benefit of hashtables such as those
		/// provided by <code>java.util.Hashtable</code>.
		/// 
		/// </summary>
		/// <returns> a hash code value for this <code>ProcessUrl</code>.
		/// </returns>
		public override int GetHashCode()
		{
			// The hash uses only the port, which stays consistent with the case-insensitive name
			// comparison in Equals.
			return port;
		}
		
		/// <summary> Override <code>toString()</code> method inherited from <code>Object</code>.
		/// 
		/// </summary>
		/// <returns> a <code>String</code> value
		/// </returns>
		public override System.String ToString()
		{
			return new StringBuffer().append("//").append(name).append(":").append(port).ToString();
		}
		
		/// <summary>
		/// parse the url and return the ip address
		/// </summary>
		/// <param name="url">The url to be parsed, in the format of </param>
		/// <returns> ip address(String), the part of ip or host name</returns>
		[JavaFlags(12)]
		public static System.String parseName(System.String url)
		{
			// A leading "//" is optional. Text up to the first colon is the name, so "//host:8080"
			// gives "host".
			int startIndex = StringImpl.startsWith(url, new System.String(new char[]{'/', '/'}))?2:0;
			int endIndex = StringImpl.indexOf(url, ':');
			if (endIndex == - 1)
			{
				throw new NetException("CORE_INVALID_URL_FORMAT", true);
			}
			return StringImpl.substring(url, startIndex, endIndex);
		}
		
		private static int parsePort(System.String url)
		{
			try
			{
				int portIndex = StringImpl.indexOf(url, ":");
				
				// A second colon, as in an IPv6 literal, is rejected as a bad format.
				if (portIndex != StringImpl.lastIndexOf(url, ":"))
				{
					throw new NetException("CORE_INVALID_URL_FORMAT", true);
				}
				System.String portString = StringImpl.substring(url, portIndex + 1, StringImpl.length(url));
				
				int result = java.lang.Integer.parseInt(portString);
				// Same 0..65535 range as ProcessEndPoint.validatePort.
				if (result < 0 || result > 65535)
				{
					throw new NetException("CORE_INVALID_URL_FORMAT", true);
				}
				return result;
			}
			catch (System.Exception e)
			{
				Throwable wrapperThrowableVar = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				throw new NetException("CORE_INVALID_URL_FORMAT", true);
			}
		}
		
		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public System.Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
