/*
 * The base of all protocol messages. Each message holds a source and destination peer endpoint, a
 * 16-bit sequence number and an optional travel log. Messages created locally take their next
 * sequence number from a global counter, while messages read from a stream get every field back in
 * the same order that toStream writes them: base, source, destination, sequence number, a presence
 * flag and the travel log. Serialization failures are turned into NetException through
 * standardException.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.lang;

namespace com.renvonix.net.core
{
	public abstract class Message : NetStreamable, ICloneable
	{
		object global::System.ICloneable.Clone() { return MemberwiseClone(); }

		[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32778)]
		private static Class messageClass = java.lang.Class.FromType(typeof(Message));

		private static short nextSequenceNumber;

		public readonly PeerEndPoint sourcePeerEndPoint;
		public readonly PeerEndPoint destinationPeerEndPoint;
		public readonly short sequenceNumber;
		public TravelLog travelLog;
		[MethodImpl(MethodImplOptions.Synchronized)]
		private static short getNextSequenceNumber()
		{
			short result;
			lock (Message.messageClass)
			{
				// The current value is returned and the counter then moves forward. When the
				// returned value is 32767, the counter is reset to 0 instead of overflowing to
				// -32768, so sequence numbers cycle through 0 to 32767.
				result = Message.nextSequenceNumber;
				if (Message.nextSequenceNumber++ == 32767)
				{
					Message.nextSequenceNumber = 0;
				}
				return result;
			}
		}
		public new object MemberwiseClone()
		{
			object result = null;
			try
			{
				// If CloneNotSupportedException is thrown, the method returns null rather than a
				// copy.
				ObjectImpl.clone(this);
				result = base.MemberwiseClone();
			}
			catch (CloneNotSupportedException)
			{
			}
			return result;
		}
		public override string ToString()
		{
			return new StringBuffer().append(NetComponent.getShortClassName(ObjectImpl.getClass(this))).append(",sequenceNumber=").append((int)this.sequenceNumber).ToString();
		}
		public override void toStream(NetDataOutputStream stream)
		{
			base.toStream(stream);
			try
			{
				this.sourcePeerEndPoint.toStream(stream);
				this.destinationPeerEndPoint.toStream(stream);
				stream.writeShort((int)this.sequenceNumber);
				// The boolean is written before the log so that the reading constructor knows
				// whether a TravelLog follows.
				if (this.travelLog == null)
				{
					stream.writeBoolean(false);
				}
				else
				{
					stream.writeBoolean(true);
					this.travelLog.toStream(stream);
				}
			}
			catch (System.Exception exception)
			{
				Throwable throwable;
				Throwable wrapped = throwable = ThrowableWrapper.wrapThrowable(exception);
				throw NetComponent.standardException(wrapped);
			}
		}
		public virtual void updateTravelLog(ProcessEndPoint processEndPoint, bool isDeparture)
		{
			// Entries are recorded only after useTravelLog has been called; otherwise this does
			// nothing.
			if (this.travelLog != null)
			{
				this.travelLog.addEntry(processEndPoint, isDeparture);
			}
		}
		public virtual void useTravelLog()
		{
			// Calling this more than once is harmless, because an existing log is kept along with
			// its entries.
			if (this.travelLog == null)
			{
				this.travelLog = new TravelLog();
			}
		}
		public Message(PeerEndPoint sourcePeerEndPoint, PeerEndPoint destinationPeerEndPoint, short sequenceNumber, TravelLog travelLog) : base()
		{
			this.sourcePeerEndPoint = sourcePeerEndPoint;
			this.destinationPeerEndPoint = destinationPeerEndPoint;
			this.sequenceNumber = sequenceNumber;
			this.travelLog = travelLog;
		}
		[JavaFlags(4)]
		public Message(PeerEndPoint sourcePeerEndPoint, PeerEndPoint destinationPeerEndPoint) : this(sourcePeerEndPoint, destinationPeerEndPoint, Message.getNextSequenceNumber(), null)
		{
		}
		[JavaFlags(4)]
		public Message(NetDataInputStream stream) : base(stream)
		{
			try
			{
				this.sourcePeerEndPoint = new PeerEndPoint(stream);
				this.destinationPeerEndPoint = new PeerEndPoint(stream);
				this.sequenceNumber = stream.readShort();
				bool hasTravelLog = stream.readBoolean();
				// The fields are read in exactly the order toStream writes them; if the order
				// changes on one side only, every field after the change is misread.
				this.travelLog = (hasTravelLog ? new TravelLog(stream) : null);
			}
			catch (System.Exception exception)
			{
				Throwable throwable;
				Throwable wrapped = throwable = ThrowableWrapper.wrapThrowable(exception);
				throw NetComponent.standardException(wrapped);
			}
		}
	}
}
