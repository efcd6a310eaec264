using com.fenvovio.jgl;
using com.renvonix.net;
using com.renvonix.net.core;
using com.renvonix.net.transport;
using com.renvonix.utils;
using Xunit;

namespace tests.p009
{
	/// <summary>
	/// The HTTP pipe's framing: a packet that one side writes is read back by the other side, in
	/// text and in binary form, and its URL encoding carries any byte; the objects of the pipes' own
	/// messages are read only as the program's classes.
	/// </summary>
	public class FramingTests
	{
		private static readonly ProcessEndPoint ServerProcess = new ProcessEndPoint(new sbyte[] { 127, 0, 0, 1 }, 4102);
		private static readonly PeerEndPoint Client = new PeerEndPoint(new ProcessEndPoint(new sbyte[] { 127, 0, 0, 1 }, 4101));
		private static readonly PeerEndPoint Server = new PeerEndPoint(ServerProcess);

		private static NetContext NewContext()
		{
			ApplicationStart.Ensure();
			return new NetContext(new ThreadPool("p009"), true, ServerProcess, 0, 0, null, null, null);
		}

		private static ManagedByteArray RequestPacket(NetContext context, bool textEncode, com.renvonix.utils.Guid first, com.renvonix.utils.Guid second)
		{
			SList messages = new SList();
			messages.pushBack(new PeerTerminatedMessage(Client, Server, Client, first));
			messages.pushBack(new PeerTerminatedMessage(Client, Server, Server, second));
			ManagedByteArray packet = HttpPipe.encodeMessages(context, new Pipe.IdentityMessage(Client, Server, null), messages, true, textEncode, null);
			Assert.True(messages.isEmpty());
			return packet;
		}

		[Theory]
		[InlineData(true)]
		[InlineData(false)]
		public void MessagesWrittenByTheRequestSideAreReadByTheResponseSide(bool textEncode)
		{
			NetContext context = NewContext();
			com.renvonix.utils.Guid first = new com.renvonix.utils.Guid();
			com.renvonix.utils.Guid second = new com.renvonix.utils.Guid();
			ManagedByteArray packet = RequestPacket(context, textEncode, first, second);

			Assert.Equal(Client, HttpPipe.extractIdentity(packet, false).sourcePeerEndPoint);
			SList decoded = new SList();
			bool[] isText = new bool[1];
			HttpPipe.decodeMessages(context, packet, decoded, false, isText, null);
			Assert.Equal(textEncode, isText[0]);
			Assert.Equal(2, decoded.size());
			PeerTerminatedMessage one = (PeerTerminatedMessage)decoded.popFront();
			PeerTerminatedMessage two = (PeerTerminatedMessage)decoded.popFront();
			Assert.Equal(Client, one.terminatedPeerEndPoint);
			Assert.Equal(first, one.breadcrumb);
			Assert.Equal(Server, two.terminatedPeerEndPoint);
			Assert.Equal(second, two.breadcrumb);
			Assert.Equal(Server, two.destinationPeerEndPoint);
		}

		[Fact]
		public void APacketReadWithTheWrongSidesFramingIsRejected()
		{
			NetContext context = NewContext();
			ManagedByteArray packet = RequestPacket(context, true, new com.renvonix.utils.Guid(), new com.renvonix.utils.Guid());
			Assert.Throws<NetException>(() => HttpPipe.decodeMessages(context, packet, new SList(), true, new bool[1], null));
		}

		/// <summary>A message as the peer it goes to reads it: written, then read from its bytes.</summary>
		internal static NetStreamable Resent(NetStreamable message)
		{
			NetDataOutputStream output = new NetDataOutputStream();
			output.setNoCompress();
			message.toStream(output);
			return NetStreamable.deserialize(new NetDataInputStream(output.getByteArray(null)));
		}

		/// <summary>A key, and an exception, of a class that is not the program's own.</summary>
		public class ForeignKey : com.renvonix.crypt.CryptoKey
		{
			public ForeignKey() : base("SHA", "DES", new sbyte[0]) { }
		}

		public class ForeignException : NetException
		{
			public ForeignException() : base("foreign", false) { }
		}

		/// <summary>An identity message's key is read as the program's class; a key of a class that is not the
		/// program's is refused.</summary>
		[Fact]
		public void AnIdentityMessagesKeyOfAClassThatIsNotTheProgramsIsRefused()
		{
			Pipe.IdentityMessage identity = (Pipe.IdentityMessage)Resent(new Pipe.IdentityMessage(Client, Server, new com.renvonix.crypt.CryptoKey("SHA", "DES", new sbyte[] { 1, 2 })));
			Assert.Equal(new sbyte[] { 1, 2 }, identity.cryptoKey.key);
			Assert.Throws<NetException>(() => Resent(new Pipe.IdentityMessage(Client, Server, new ForeignKey())));
		}

		/// <summary>An exception message's rejection is read as the program's class; an exception of a class that
		/// is not the program's is refused.</summary>
		[Fact]
		public void AnExceptionMessagesExceptionOfAClassThatIsNotTheProgramsIsRefused()
		{
			Pipe.ExceptionMessage rejected = (Pipe.ExceptionMessage)Resent(new Pipe.ExceptionMessage(Client, Server, new ConnectionRejectedException(2, "blocked", false)));
			Assert.Equal(2, ((ConnectionRejectedException)rejected.exception).reasonCode);
			Assert.Throws<NetException>(() => Resent(new Pipe.ExceptionMessage(Client, Server, new ForeignException())));
		}

		/// <summary>An end point of an IPv6 address is read back whole, and its port after it.</summary>
		[Fact]
		public void AnIPv6EndPointIsReadBackWhole()
		{
			ProcessEndPoint endPoint = new ProcessEndPoint("::1", 4103);
			ProcessEndPoint read = (ProcessEndPoint)Resent(endPoint);
			Assert.Equal(endPoint, read);
			Assert.Equal(4103, read.port);
		}

		/// <summary>A certificate credential record (its size, then the 20 bytes of the certificate's hash) is read
		/// from native memory and written back to it whole.</summary>
		[Fact]
		public void ACertificateCredentialRecordCrossesNativeMemoryWhole()
		{
			byte[] record = new byte[24];
			record[0] = 24;
			for (int i = 4; i < record.Length; i++)
			{
				record[i] = (byte)i;
			}
			System.IntPtr native = System.Runtime.InteropServices.Marshal.AllocHGlobal(record.Length);
			try
			{
				System.Runtime.InteropServices.Marshal.Copy(record, 0, native, record.Length);
				com.renvonix.os._CERT_CREDENTIAL_INFO info = (com.renvonix.os._CERT_CREDENTIAL_INFO)com.renvonix.os._CERT_CREDENTIAL_INFO.toJavaStruct(native);
				Assert.Equal(24, info.cbSize);
				Assert.Equal(23, Assert.IsType<sbyte[]>(info.RgbHashOfCert)[19]);
				byte[] written = new byte[record.Length];
				System.Runtime.InteropServices.Marshal.Copy(info.getAddr(), written, 0, written.Length);
				Assert.Equal(record, written);
			}
			finally
			{
				System.Runtime.InteropServices.Marshal.FreeHGlobal(native);
			}
		}

		[Fact]
		public void UrlEncodingCarriesEveryByteAndNoFramingCharacter()
		{
			sbyte[] all = new sbyte[256];
			for (int i = 0; i < all.Length; i++)
			{
				all[i] = (sbyte)i;
			}
			ManagedByteArray encoded = ByteArrayHelper.encodeToUrl(new ManagedByteArray(all));
			string text = ByteArrayHelper.byteArrayToString(encoded);
			Assert.Equal(-1, text.IndexOfAny("&= \r\n".ToCharArray()));
			Assert.Equal(all, ByteArrayHelper.decodeFromUrl(encoded).toByteArray());
		}

		/// <summary>
		/// Base64's tester (main) compares each argument with what its encoding decodes to: a text comes back, a
		/// lone surrogate, which the byte conversion cannot carry, does not.
		/// </summary>
		[Fact]
		public void Base64MainReportsWhetherEachArgumentComesBackFromItsEncoding()
		{
			java.io.ByteArrayOutputStream output = new java.io.ByteArrayOutputStream();
			java.io.PrintStream saved = java.lang.System.@out;
			java.lang.System.setOut(new java.io.PrintStream(output, true));
			try
			{
				Base64.main(new[] { "Renvonix", "\ud800" });
			}
			finally
			{
				java.lang.System.setOut(saved);
			}
			string[] lines = output.toString().Split('\n');
			Assert.StartsWith("SUCCESS: Renvonix UmVudm9uaXg= Renvonix", lines[0]);
			Assert.StartsWith("FAILURE: ", lines[1]);
		}

		/// <summary>
		/// A .NET stream read through the Java stream wrapper ends with -1 and counts a skip in
		/// bytes skipped; a byte array stream refuses a skip past its end however long the count.
		/// </summary>
		[Fact]
		public void WrappedStreamsEndWithMinusOneAndSkipOnlyWithinTheirBytes()
		{
			NetInputStreamWrapper wrapper = new NetInputStreamWrapper(new System.IO.MemoryStream(new byte[] { 1, 2, 3, 4, 5, 6 }));
			Assert.Equal(1, wrapper.read());
			Assert.Equal(2L, wrapper.skip(2));
			sbyte[] buffer = new sbyte[8];
			Assert.Equal(3, wrapper.read(buffer, 0, buffer.Length));
			Assert.Equal(4, buffer[0]);
			Assert.Equal(-1, wrapper.read(buffer, 0, buffer.Length));

			ManagedByteArrayInputStream stream = new ManagedByteArrayInputStream(new ManagedByteArray(new sbyte[] { 1, 2, 3 }));
			Assert.Equal(1, stream.read());
			Assert.Throws<java.io.IOException>(() => stream.skip(long.MaxValue));
			Assert.Equal(2, stream.read());
		}
	}
}
