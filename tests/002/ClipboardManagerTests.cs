using com.renvonix.engineering.client;
using Xunit;

namespace tests.p002
{
	/// <summary>
	/// Copy and paste between the editors: what the copy command posts, the paste command gets
	/// back by its format, and the system clipboard gets a copy of it.
	/// </summary>
	public class ClipboardManagerTests
	{
		[Fact]
		public void PostedDataIsPastedByItsFormatWhateverTheCase()
		{
			ClipboardManager manager = ClipboardManager.getSingleton();

			Assert.True(manager.postData(new com.fenvovio.jgl.Pair("RENVONIX_TEST_TEXT", "bolt")));

			Assert.Equal(new[] { "RENVONIX_TEST_TEXT" }, manager.getPostedFormats());
			Assert.Equal("bolt", manager.getPostedData("renvonix_test_text"));
			Assert.Null(manager.getPostedData("RENVONIX_OTHER"));
			Assert.Null(manager.getPostedData("RENVONIX_TEST_TEXT", true));
		}

		[Fact]
		public void PostingNothingClearsWhatWasPosted()
		{
			ClipboardManager manager = ClipboardManager.getSingleton();
			manager.postData(new com.fenvovio.jgl.Pair("RENVONIX_TEST_TEXT", "nut"));

			Assert.False(manager.postData(null));

			Assert.Empty(manager.getPostedFormats());
			Assert.Null(manager.getPostedData("RENVONIX_TEST_TEXT"));
		}

		[Fact]
		public void TheClipboardGetsTheSerializedData()
		{
			ClipboardDataObject data = new ClipboardDataObject("RENVONIX_TEST_TEXT", "washer");

			System.IO.MemoryStream stream = (System.IO.MemoryStream)data.getData("renvonix_test_text");

			Assert.Equal("washer", new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Deserialize(stream));
			Assert.Null(data.getData("RENVONIX_OTHER"));
		}
	}
}
