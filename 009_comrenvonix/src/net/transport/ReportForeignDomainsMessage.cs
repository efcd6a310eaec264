/*
 * Carries an array of ForeignDomain records and a breadcrumb Guid from a sender to a destination
 * peer. After the base Message header the wire holds a count, each ForeignDomain in turn, and the
 * breadcrumb as a UTF string. The stream constructor reads these in exactly the order toStream
 * writes them. Any failure while reading or writing is rethrown as a NetException that wraps the
 * original error.
 */
namespace com.renvonix.net.transport
{
	using com.renvonix.utils;
	using NetDataInputStream = com.renvonix.net.core.NetDataInputStream;
	using NetDataOutputStream = com.renvonix.net.core.NetDataOutputStream;
	using JavaInterfaces = com.ms.vjsharp.cor.JavaInterfacesAttribute;

	/// 
	/// <summary>*
	/// This message is used by subordinate Processes to report data about their foreign domain connections.
	/// *</summary>
	/// 
	[JavaInterfaces("1;com/renvonix/net/transport/ITransportMessage;")] public sealed class ReportForeignDomainsMessage : com.renvonix.net.core.Message, ITransportMessage
	{
		public readonly ForeignDomain[] foreignDomains;

		public readonly Guid breadcrumb;

		public ReportForeignDomainsMessage(PeerEndPoint sourcePeerEndPoint, PeerEndPoint destinationPeerEndPoint, ForeignDomain[] foreignDomains, Guid breadcrumb) : base(sourcePeerEndPoint, destinationPeerEndPoint)
		{
			this.foreignDomains = foreignDomains;
			this.breadcrumb = breadcrumb;
		}

		public ReportForeignDomainsMessage(NetDataInputStream stream) : base(stream)
		{
			try
			{
				// The count sets how many ForeignDomain records follow. For example, 2 means two
				// records come before the breadcrumb, and 0 gives an empty array.
				int count = stream.readInt();
				foreignDomains = new ForeignDomain[count];
				for (int i = 0; i < foreignDomains.Length; i++)
				{
					// Each ForeignDomain reads its own fields from the stream, so these entries
					// must be read one after another in the order they were written.
					foreignDomains[i] = new ForeignDomain(stream);
				}
				System.String breadcrumbString = stream.readUTF();
				breadcrumb = new Guid(breadcrumbString);
			}
			catch (System.Exception e)
			{
				{
					java.lang.Throwable exception = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
					throw new NetException(exception);
				}
			}
		}

		public override void  toStream(NetDataOutputStream stream)
		{
			base.toStream(stream);
			try
			{
				// foreignDomains must be non-null here, because its length is written as the
				// count.
				stream.writeInt(foreignDomains.Length);
				for (int i = 0; i < foreignDomains.Length; i++)
				{
					foreignDomains[i].toStream(stream);
				}
				// Written as a string so that the reading constructor's Guid parse restores the
				// same value.
				stream.writeUTF(breadcrumb.ToString());
			}
			catch (System.Exception e)
			{
				{
					java.lang.Throwable exception = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
					throw new NetException(exception);
				}
			}
		}
	}
}
