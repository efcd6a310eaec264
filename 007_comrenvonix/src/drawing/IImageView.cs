/*
 * An image placed on a sheet, reporting its image, extents and design-unit-adjusted scale.
 */
namespace com.renvonix.drawing
{
	public interface IImageView:com.renvonix.net.IRemote, ISheetInhabitant
	{
		com.ms.wfc.ui.Image getImage();
		com.renvonix.geometry.ExtentUV getExtents();
		double getDesignUnitAdjustedScale();
	}
}
