using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.renvonix.net.core;
using java.lang;
using java.net;

namespace com.renvonix.net
{
	
	/// <summary>
	/// An end point is an IpAddress plus a port, printed and parsed as "//host:port".
	/// </summary>
	[Serializable]
	[JavaInterfaces("1;com/renvonix/net/IProcessUrl;")]
	public class ProcessEndPoint : IpAddress, IProcessUrl
	{
		private const long serialVersionUID = 1802428984362051454L;
		
		/// <summary> Represents an null process end point, its value is "//0.0.0.0:0"</summary>
		public static readonly ProcessEndPoint NULL_PROCESS_END_POINT = new ProcessEndPoint();
		
		
		public readonly int port;
		
		private ProcessEndPoint():base()
		{
			
			this.port = 0;
		}
		
		/// <summary> A constructor</summary>
		public ProcessEndPoint(int port)
		{
			
			validatePort(port);
			this.port = port;
		}
		
		/// <summary> A constructor</summary>
		public ProcessEndPoint(sbyte[] address, int port):base(address)
		{
			
			try
			{
				validatePort(port);
				this.port = port;
			}
			catch (System.Exception e)
			{
				Throwable wrapperThrowableVar = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				throw new NetException(wrapperThrowableVar);
			}
		}
		
		
		
		/// <summary>
		/// This constructor does not call validatePort, so any int is accepted as the port here.
		/// </summary>
		public ProcessEndPoint(InetAddress inetAddress, int port):base(inetAddress)
		{
			
			this.port = port;
		}
		
		/// <summary> A constructor</summary>
		public ProcessEndPoint(System.String processEndPointString):base(parseAddress(processEndPointString))
		{
			
			try
			{
				// The base address was already taken from the same string by parseAddress;
				// parsePort reads only the text after the single colon.
				this.port = parsePort(processEndPointString);
			}
			catch (System.Exception e)
			{
				Throwable wrapperThrowableVar = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				throw new NetException(wrapperThrowableVar);
			}
		}
		
		
		public ProcessEndPoint(System.String addressString, int port):base(addressString)
		{
			
			try
			{
				validatePort(port);
				this.port = port;
			}
			catch (System.Exception e)
			{
				Throwable wrapperThrowableVar = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				throw new NetException(wrapperThrowableVar);
			}
		}
		

		
		/// <summary> A copy constructor</summary>
		public ProcessEndPoint(ProcessEndPoint thatProcessEndPoint):base(thatProcessEndPoint)
		{
			this.port = thatProcessEndPoint.port;
		}
		
		/// <summary> A constructor</summary>
		public ProcessEndPoint(NetDataInputStream stream):base(stream)
		{
			// The port is read after the base has read its address, which matches the order
			// toStream writes them in.
			try
			{
				this.port = stream.readInt();
			}
			catch (System.Exception e)
			{
				Throwable wrapperThrowableVar = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				throw new NetException(wrapperThrowableVar);
			}
		}
		
		
		
		/// <summary> 
		/// Make a copy of this end point
		/// </summary>
		/// <param name="port">The new port</param>
		/// <returns> The copy of the ProcessEndPoint</returns>
		public virtual IProcessUrl copyWithNewPort(int port)
		{
			// The copy is a ProcessUrl, not a ProcessEndPoint, so it is built from the printed
			// address and goes through ProcessUrl parsing.
			return new ProcessUrl(new StringBuffer("//").append(base.ToString()).append(':').append(port).ToString());
		}
		
		/// <summary> 
		/// Get the name of this end point
		/// </summary>
		/// <returns> The name of the process, a string.</returns>
		public virtual System.String getName()
		{
			return getAddressAsString();
		}
		
		/// <summary> 
		/// Get the port number of process end point
		/// </summary>
		/// <returns> port the port number of process</returns>
		public virtual int getPort()
		{
			return port;
		}
		
		/// <summary> Make a copy of this process end point.</summary>
		public override System.Object MemberwiseClone()
		{
			return new ProcessEndPoint(this);
		}
		
		/// <summary> Compare two process end point.</summary>
		public  override bool Equals(System.Object that)
		{
			
			// Equality first needs the base addresses to match; the port is compared only when the
			// other object is also a ProcessEndPoint.
			bool result = base.Equals(that);
			if (result && that is ProcessEndPoint)
			{
				ProcessEndPoint thatEndPoint = (ProcessEndPoint) that;
				result = port == thatEndPoint.port;
			}
			return result;
		}
		
		
		public override void toStream(NetDataOutputStream stream)
		{
			
			// The address is written before the port; the stream constructor reads them back in
			// this same order.
			base.toStream(stream);
			try
			{
				stream.writeInt(port);
			}
			catch (System.Exception e)
			{
				Throwable wrapperThrowableVar = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				throw new NetException(wrapperThrowableVar);
			}
		}
		
		
		/// <summary> 
		/// Override the toString() method
		/// </summary>
		/// <returns> A string</returns>
		public override System.String ToString()
		{
			return new StringBuffer("//").append(base.ToString()).append(':').append(port).ToString();
		}
		
		
		/// <summary>
		/// Ports from 0 to 65535 are accepted, so 0 and 65535 both pass and 65536 or -1 throw.
		/// </summary>
		public static void  validatePort(int port)
		{
			if (port < 0 || port > 65535)
			{
				throw new NetException("CORE_INVALID_URL_FORMAT", true);
			}
		}
		
		[JavaFlags(12)]
		public static System.String parseAddress(System.String processEndPointString)
		{
			int startIndex = StringImpl.startsWith(processEndPointString, new System.String(new char[]{'/', '/'}))?2:0;
			int endIndex = StringImpl.indexOf(processEndPointString, ':');
			if (endIndex == - 1)
			{
				throw new NetException("CORE_INVALID_URL_FORMAT", true);
			}
			return StringImpl.substring(processEndPointString, startIndex, endIndex);
		}
		
		/// <summary>
		/// Exactly one colon is allowed, so "a:b:80" fails. A non-numeric or out-of-range port also
		/// fails, and every failure comes out as the same format error.
		/// </summary>
		private static int parsePort(System.String processEndPointString)
		{
			try
			{
				int portIndex = StringImpl.indexOf(processEndPointString, ":");
				if (portIndex != StringImpl.lastIndexOf(processEndPointString, ":"))
				{
					throw new NetException("CORE_INVALID_URL_FORMAT", true);
				}
				System.String portString = StringImpl.substring(processEndPointString, portIndex + 1, StringImpl.length(processEndPointString));
				
				int result = java.lang.Integer.parseInt(portString);
				validatePort(result);
				return result;
			}
			catch (System.Exception e)
			{
				Throwable wrapperThrowableVar = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				throw new NetException("CORE_INVALID_URL_FORMAT", true);
			}
		}
	}
}
