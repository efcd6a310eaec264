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
			// The shipped image file gives every index 0: the drawing icon's index is set apart here, as an
			// edited resource is laid over the file's.
			java.lang.Integer drawingIcon = new java.lang.Integer(7);
			com.ms.wfc.util.HashTable edited = new com.ms.wfc.util.HashTable();
			edited.setValue("DRAWING_DRAWING_ICON", drawingIcon);
			com.renvonix.executive.locale.Localizer.reloadResourceCache(edited);
			try
			{
				int index = DrawingAdapterSponsorFactory.getIconIndexForClass(java.lang.Class.FromType(typeof(com.renvonix.drawing.IDrawing)));

				Assert.Equal(drawingIcon.intValue(), index);
			}
			finally
			{
				edited.setValue("DRAWING_DRAWING_ICON", new java.lang.Integer(0));
				com.renvonix.executive.locale.Localizer.reloadResourceCache(edited);
			}
		}
	}
}
