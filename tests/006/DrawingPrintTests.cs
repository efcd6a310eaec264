using com.renvonix.printing;
using Xunit;

namespace tests.p006
{
	/// <summary>
	/// Printing a drawing (PRINT_DRAWING → DrawingPrintDialog → PrintDialogBase.getDEVMODE) asks for the paper
	/// closest to the sheet: the smallest that holds it either way round, or none (a custom size) when none does.
	/// </summary>
	public class DrawingPrintTests
	{
		[Fact]
		public void TheSheetGetsTheSmallestPaperThatHoldsItOrACustomSize()
		{
			Assert.Equal("Letter", PaperSize.getClosestSize(279.4, 215.9).getName());
			Assert.Equal("A3", PaperSize.getClosestSize(300, 400).getName());
			Assert.Null(PaperSize.getClosestSize(900, 1200));
		}
	}
}
