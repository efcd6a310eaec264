using com.renvonix.drawing.ui;
using Xunit;

namespace tests.p006
{
	/// <summary>
	/// A new drawing window (FILE > New > Drawing) fills its explorer tree with DrawingAdapterSponsorFactory's
	/// sponsors, each taking its icon index when it is made; a class with no icon of its own takes the drawing
	/// icon, whose ID the code picks in a variable, from the image file.
	/// </summary>
	public class DrawingBrowserTests
	{
		[Fact]
		public void TheDrawingTreesSponsorsTakeTheDrawingIconFromTheImageFile()
		{
			tests.p017.ClientStart.Ensure();

			int index = DrawingAdapterSponsorFactory.getIconIndexForClass(java.lang.Class.FromType(typeof(com.renvonix.drawing.IDrawing)));

			Assert.Equal(com.renvonix.executive.locale.LInteger.getLocalizedInteger("DRAWING_VIEW_ICON"), index);
		}
	}
}
