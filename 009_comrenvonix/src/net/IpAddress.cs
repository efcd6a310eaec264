namespace com.renvonix.net
{
	using System;
	using com.renvonix.net.core;

	/// <summary> An IP address with utility methods.
	/// 
	/// </summary>
	/// <version>  01/06/1997
	/// </version>
	[Serializable()]
	public class IpAddress : NetStreamable, ICloneable
	{
		object global::System.ICloneable.Clone() { return MemberwiseClone(); }

		public const System.String LOCALHOST = "LocalHost";
		
		private static readonly sbyte[] NULL_ADDRESS_ARRAY = new sbyte[]{System.Convert.ToSByte((System.Byte) (0 & 255)), System.Convert.ToSByte((System.Byte) (0 & 255)), System.Convert.ToSByte((System.Byte) (0 & 255)), System.Convert.ToSByte((System.Byte) (0 & 255))};
		
		/// <summary> A constant that represents the null IP address (0.0.0.0).</summary>
		public static readonly IpAddress NULL_IP_ADDRESS = new IpAddress();
		
		/// <summary> The array of bytes that corrspond to this IP address.</summary>
		private readonly sbyte[] address;
		
		/// <summary> Non-serialized version, converted on demand.</summary>
		[NonSerialized()]
		private java.net.InetAddress inetAddress;
		
		/// <summary> Creates a null IP address (0.0.0.0).</summary>
		public IpAddress()
		{
			// Shares the static array; safe only because the array is never written after
			// construction.
			address = NULL_ADDRESS_ARRAY;
		}
		
		/// <summary> Creates an IP address from the given internet address.
		/// 
		/// </summary>
		/// <param name="inetAddress">the internet address
		/// </param>
		public IpAddress(java.net.InetAddress inetAddress)
		{
			this.inetAddress = inetAddress;
			// For an IPv6 InetAddress this array has 16 bytes, while Equals, GetHashCode and
			// isNullAddress read only the first four.
			address = inetAddress.getAddress();
		}
		
		/// <summary> Creates an IP address from its 4-quad representation.
		/// 
		/// </summary>
		/// <param name="addressString">the IP address string
		/// </param>
		/// <exception cref="NetException">if the address cannot be resolved
		/// </exception>
		public IpAddress(System.String addressString)
		{
			try
			{
				// The LOCALHOST keyword matches in any case and resolves to this machine's
				// address, not the loopback.
				if (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(addressString, LOCALHOST))
				{
					inetAddress = java.net.InetAddress.getLocalHost();
					address = inetAddress.getAddress();
				}
				else
				{
					inetAddress = java.net.InetAddress.getByName(addressString);
					address = inetAddress.getAddress();
				}
			}
			catch (Exception e)
			{
				throw new NetException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
			}
		}
		
		/// <summary> Creates an IP address from an IP address array.
		/// 
		/// </summary>
		/// <param name="address">an IP address array
		/// </param>
		/// <exception cref="NetException">if the IP address array is not a valid one
		/// </exception>
		public IpAddress(sbyte[] address)
		{
			// Only 4-byte IPv4 arrays are accepted; the input is copied so later changes by the
			// caller do not affect this object.
			if (address.Length != 4)
				throw new NetException("CORE_INVALID_IP_ADDRESS", true);
			
			int size = 4;
			this.address = new sbyte[size];
			System.Array.Copy(address, 0, this.address, 0, 4);
		}
		
		/// <summary> Copy Constructor.
		/// 
		/// </summary>
		/// <param name="ipAddress">the IP address to copy
		/// </param>
		public IpAddress(IpAddress ipAddress)
		{
			// Shares the other instance's array rather than copying it; the resolved InetAddress
			// is not carried over.
			address = ipAddress.address;
		}
		
		/// <summary> Creates an IP address from data received from the given network data
		/// input stream.
		/// 
		/// </summary>
		/// <param name="stream">the data input stream
		/// </param>
		/// <exception cref="null">if an error occurs during the data transfer
		/// </exception>
		public IpAddress(NetDataInputStream stream):base(stream)
		{
			try
			{
				// Reads the length that toStream writes before the bytes: 4 for IPv4, 16 for IPv6.
				int size = stream.readInt();
				address = new sbyte[size];
				stream.readFully(address);
			}
			catch (Exception e)
			{
				throw new NetException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
			}
		}
		
		public virtual new System.Object MemberwiseClone()
		{
			// We make it safe for subclasses to clone as us.
			return new IpAddress(this);
		}
		
		/// <summary> Checks this IP address to have the same value as the given IP address.
		/// 
		/// </summary>
		/// <param name="that">the IP address to compare to this object
		/// </param>
		public override bool Equals(System.Object that)
		{
			if (!(that is IpAddress))
				return false;
			
			IpAddress thatIpAddress = (IpAddress) that;
			if (address.Length != thatIpAddress.address.Length)
				return false;
			for (int i = 0; i < address.Length; i++)
				if (address[i] != thatIpAddress.address[i])
					return false;
			return true;
		}
		
		/// <summary> Gets an address for this IP address in String format.
		/// 
		/// </summary>
		/// <returns> an IP address string in the "x.x.x.x" format
		/// </returns>
		public System.String getAddressAsString()
		{
			System.Text.StringBuilder ret = new System.Text.StringBuilder();
			for (int i = 0; i < address.Length; i++)
			{
				if (i > 0)
					ret.Append('.');
				// Masks to 0 to 255, since sbyte would print bytes above 127 as negative numbers.
				ret.Append(address[i] & 0xFF);
			}
			return ret.ToString();
		}
		
		/// <summary>
		/// Gets an internet address object for this ip address.
		/// </summary>
		/// <returns>
		/// an internet address object
		/// </returns>
		public java.net.InetAddress getInetAddress()
		{
			try
			{
				// Resolved lazily and cached; also rebuilt after deserialization, where the field
				// is not serialized.
				if (inetAddress == null)
				{
					inetAddress = java.net.InetAddress.getByName(getAddressAsString());
				}
				return inetAddress;
			}
			catch (Exception e)
			{
				throw new NetException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
			}
		}
		
		/// <summary> Returns the safe IP address reference for this IP address. If the class of
		/// this instance is IpAddress this reference is used, otherwise it is cloned
		/// as IpAddress.
		/// 
		/// </summary>
		/// <returns> the safe IP address reference for this IP address
		/// </returns>
		public IpAddress getSafeIpAddress()
		{
			// Returns a plain IpAddress copy for subclasses, so callers can hold a value of the
			// exact base type.
			return !GetType().Equals(typeof(IpAddress)) ? new IpAddress(this) : this;
		}
		
		/// <summary> Checks if this IP address is a null IP address (0.0.0.0).
		/// 
		/// </summary>
		/// <returns> <code>true</code> if this is a null IP address
		/// </returns>
		public bool isNullAddress()
		{
			for (int i = 0; i < 4; i++)
				if (address[i] != 0)
					return false;
			return true;
		}
		
        /// <summary> Returns a 32-bit value that represents this IP address.
        /// 
        /// </summary>
        public sealed override int GetHashCode()
        {
            int ret = 0;
            for (int i = 0; i < 4; i++)
                ret += address[i] & 0xFF;
            return ret;
        }
        /// <summary> Writes this network data object to the specified data output stream.
        /// 
        /// </summary>
        /// <param name="stream">the netword data output stream
        /// </param>
        /// <exception cref="null">if an error occurs during the data transfer;
        /// in particular, an <code>IOException</code> may be thrown.
        /// </exception>
        public override void toStream(NetDataOutputStream stream)
        {
            base.toStream(stream);
            try
            {
                // Writes the length first, so the stream constructor reads an IPv6 address whole.
                stream.writeInt(address.Length);
                stream.write(address);
            }
            catch (Exception e)
            {
                throw new NetException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
            }
        }

        /// <summary> Converts this IP address to a <code>String</code> object.
        /// 
        /// </summary>
        public override System.String ToString()
        {
            return getAddressAsString();
        }

	}
}
