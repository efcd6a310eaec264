/*
 * Names the two transport protocols, "stream" and "http". isValidProtocol accepts a string that
 * matches either one, ignoring case.
 */
namespace com.renvonix.net.transport
{
	using System;
	using StringImpl = com.ms.vjsharp.lang.StringImpl;

	public sealed class Protocols
	{
		public static System.String STREAM = "stream";
		public static System.String HTTP = "http";

		public static bool isValidProtocol(System.String protocol)
		{
			return StringImpl.equalsIgnoreCase(protocol, STREAM) || StringImpl.equalsIgnoreCase(protocol, HTTP);
		}

		public Protocols()
		{
		}
	}
}
