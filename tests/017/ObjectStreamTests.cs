using com.renvonix.admin;
using Xunit;

namespace tests.p017
{
	/// <summary>
	/// Classes that write themselves for .NET serialization (ISerializable, not java.io.Serializable)
	/// cross the Orb through their GetObjectData and their (SerializationInfo, StreamingContext)
	/// constructor: written and read by the Orb's Serializer as its ObjectStreamer calls it.
	/// </summary>
	public class ObjectStreamTests
	{
		private static object roundTrip(object value)
		{
			java.io.ByteArrayOutputStream bytes = new java.io.ByteArrayOutputStream();
			com.renvonix.executive.system.Serializer.writeObject(value, bytes, null);
			return com.renvonix.executive.system.Serializer.readObject(new java.io.ByteArrayInputStream(bytes.toByteArray()), null, null);
		}

		/// <summary>A calendar block's times (not fields of the stream) come back from its own data,
		/// a recurring block's with its pattern.</summary>
		[Fact]
		public void ACalendarBlockKeepsItsTimes()
		{
			CalendarBlockDiscrete block = (CalendarBlockDiscrete)roundTrip(new CalendarBlockDiscrete(new com.ms.wfc.app.Time(2026, 12, 13, 10, 30, 0), null));
			Assert.Equal(new com.ms.wfc.app.Time(2026, 12, 13, 10, 30, 0).ToString(), block.StartDateTime);
			Assert.Equal("null", block.EndDateTime);
			CalendarBlockRecurring weekly = (CalendarBlockRecurring)roundTrip(new CalendarBlockRecurring(new com.ms.wfc.app.Time(2026, 12, 14, 9, 0, 0), new com.ms.wfc.app.Time(2026, 12, 14, 10, 0, 0), 0x20200, 1, 5, null));
			Assert.Equal(new com.ms.wfc.app.Time(2026, 12, 14, 9, 0, 0).ToString(), weekly.StartDateTime);
			Assert.Equal(0x20200, weekly.Pattern);
		}
	}
}
