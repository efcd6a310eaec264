using com.renvonix.net;
using com.renvonix.utils;
using Xunit;

namespace tests.p009
{
	/// <summary>
	/// A server Net and a client Net joined over a port of this machine, as the Orb configures them:
	/// an object bound on the server is looked up from the client and called over the transport.
	/// </summary>
	public class RemoteObjectTests
	{
		public interface ICounter : IRemote
		{
			int add(int amount, IRemoteFileCallback callback);

			void read(Out total);
		}

		public class Counter : ICounter
		{
			public int total;
			public int add(int amount, IRemoteFileCallback callback)
			{
				total += amount;
				// The client's callback object arrives as a proxy and is called back over the
				// same transport.
				return callback.onSegmentTransfered(amount, total, 0) ? total : -1;
			}
			public void read(Out total)
			{
				total.setArgument(new java.lang.Integer(this.total));
			}
			public int notExported()
			{
				return total;
			}
		}

		public class Callback : IRemoteFileCallback
		{
			public long lastTotal;
			public void onBeginTransfer(long fileSize)
			{
			}
			public void onEndTransfer()
			{
			}
			public bool onSegmentTransfered(long bytesJustTransfered, long totalBytesTransferedSoFar, long fileSize)
			{
				lastTotal = totalBytesTransferedSoFar;
				return true;
			}
		}

		/// <summary>The process's security policy, which every program sets first; this one
		/// secures nothing.</summary>
		private class OpenSecurityContext : com.renvonix.security.SecurityContext
		{
			public override com.renvonix.admin.UserContext getUserContextLocal()
			{
				return null;
			}
		}

		[Fact]
		public void AnObjectOnAnotherNetIsCalledThroughItsProxy()
		{
			ApplicationStart.Ensure();
			// The process's security context is put back afterwards: a started client keeps its own.
			com.renvonix.security.SecurityContext previous = null;
			try { previous = com.renvonix.security.SecurityContext.getSingleton(); } catch (java.lang.RuntimeException) { }
			com.renvonix.security.SecurityContext.setSecurityContext(new OpenSecurityContext());
			ThreadPool threadPool = ApplicationContext.getSingleton().getThreadPool();
			Net server = Net.createServerNet(threadPool, new ProcessEndPoint("//127.0.0.1:0"), null, 0, null);
			Net client = null;
			try
			{
				Counter counter = new Counter();
				server.bindObject(counter, "p009Counter");
				server.enableConnections(true);
				client = Net.createClientNet(threadPool, new ProcessUrl("//127.0.0.1:" + server.localPeerEndPoint.peerProcessEndPoint.port), 0, null, 10000, null, null, null);
				PeerEndPoint serverPeerEndPoint = new PeerEndPoint(client.localPeerEndPoint.domainProcessEndPoint);

				ICounter proxy = (ICounter)client.lookupObject(serverPeerEndPoint, "p009Counter");
				Callback callback = new Callback();
				Assert.IsAssignableFrom<com.renvonix.net.dom.Proxy>(proxy);
				Assert.Equal(5, proxy.add(5, callback));
				Assert.Equal(7, proxy.add(2, callback));
				Assert.Equal(7, counter.total);
				Assert.Equal(7L, callback.lastTotal);
				// An output argument comes back with the value the called method gave it.
				Out total = new Out();
				proxy.read(total);
				Assert.Equal(7, ((java.lang.Integer)total.getArgument()).intValue());
				Assert.Null(client.lookupObject(serverPeerEndPoint, "p009NoSuchObject"));
				// What the called method throws is thrown to the caller.
				Assert.Throws<java.lang.NullPointerException>(() => proxy.add(1, null));
				Assert.Equal(8, counter.total);
				// A method of no remote interface is refused to other processes.
				Assert.Throws<java.lang.IllegalAccessError>(() => ((com.renvonix.net.dom.Proxy)proxy).invokeMethod("notExported", new java.lang.Class[0], new object[0]));
			}
			finally
			{
				if (client != null)
				{
					client.terminate();
				}
				server.terminate();
				com.renvonix.security.SecurityContext.setSecurityContext(previous);
			}
		}

		/// <summary>A stream pipe's message length past what a message can hold (here the marker, then 2^31 - 1) is
		/// refused at once, before a buffer is made for it: the server drops the connection.</summary>
		[Fact]
		public void AStreamMessageLengthPastWhatAMessageCanHoldIsRefused()
		{
			ApplicationStart.Ensure();
			com.renvonix.security.SecurityContext previous = null;
			try { previous = com.renvonix.security.SecurityContext.getSingleton(); } catch (java.lang.RuntimeException) { }
			com.renvonix.security.SecurityContext.setSecurityContext(new OpenSecurityContext());
			Net server = Net.createServerNet(ApplicationContext.getSingleton().getThreadPool(), new ProcessEndPoint("//127.0.0.1:0"), null, 0, null);
			try
			{
				server.enableConnections(true);
				using (System.Net.Sockets.TcpClient peer = new System.Net.Sockets.TcpClient("127.0.0.1", server.localPeerEndPoint.peerProcessEndPoint.port))
				{
					peer.ReceiveTimeout = 10000;
					peer.GetStream().Write(new byte[] { 0x0A, 0xBC, 0xDE, 0xF0, 0x7F, 0xFF, 0xFF, 0xFF }, 0, 8);
					Assert.Equal(0, peer.GetStream().Read(new byte[1], 0, 1));
				}
			}
			finally
			{
				server.terminate();
				com.renvonix.security.SecurityContext.setSecurityContext(previous);
			}
		}

		/// <summary>A connection's rate is scaled to bits per second before it is rounded: two bytes over a travel
		/// time of 5 ms are 3200, not 0.</summary>
		[Fact]
		public void ASlowConnectionsTransferRateIsScaledBeforeItIsRounded()
		{
			ProcessEndPoint peer = new ProcessEndPoint(new sbyte[] { 127, 0, 0, 1 }, 4104);
			// The request leaves and arrives at 0 ms, the response leaves at 0 ms and arrives at 5 ms.
			com.renvonix.net.core.NetDataOutputStream output = new com.renvonix.net.core.NetDataOutputStream();
			output.setNoCompress();
			output.writeUTF("TravelLog");
			output.writeInt(4);
			for (int i = 0; i < 4; i++)
			{
				output.writeUTF("Entry");
				peer.toStream(output);
				output.writeBoolean(i % 2 == 0);
				output.writeLong(i == 3 ? 5 : 0);
			}
			PerformanceCounter counter = new PerformanceCounter(false, peer);
			counter.reportConnectionCreated(peer);
			counter.reportRequestResponse(peer, 1, 1, new com.renvonix.net.core.TravelLog(new com.renvonix.net.core.NetDataInputStream(output.getByteArray(null))));
			Assert.Equal(3200L, counter.getConnectionEffectiveTransferRate(peer));
		}

		/// <summary>
		/// A search time left empty is carried as a serialized time and comes back empty, not as
		/// the first file time.
		/// </summary>
		[Fact]
		public void AnEmptySerializedTimeComesBackEmpty()
		{
			System.IO.MemoryStream stream = new System.IO.MemoryStream();
			System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
			formatter.Serialize(stream, new SerializableTime(null));
			stream.Position = 0;
			SerializableTime time = (SerializableTime)formatter.Deserialize(stream);
			Assert.Null(time.getTime());
			Assert.Equal("", time.ToString());
		}
	}
}
