using com.renvonix.topology;
using Xunit;

namespace tests.p007
{
	/// <summary>
	/// Topology descriptions: the summary of a body reads each count from its slot in the array
	/// that the kernel fills.
	/// </summary>
	public class TopologySummaryTests
	{
		[Fact]
		public void TopologySummaryReadsCountsFromTheirSlots()
		{
			int[] counts = new int[32];
			for (int i = 0; i < counts.Length; i++)
				counts[i] = i + 1;

			TopologySummary summary = new TopologySummary(counts);
			counts[3] = 0;

			Assert.Equal(4, summary.getFaceCount());
			Assert.Equal(5, summary.getEdgeCount());
			Assert.Equal(9, summary.getLoopCount());
			Assert.Equal(0, new TopologySummary(new int[3]).getBodyCount());
		}
	}
}
