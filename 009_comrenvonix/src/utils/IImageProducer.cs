/*
 * Builds a WFC Image from raw signed image bytes.
 */
namespace com.renvonix.utils
{
	[ComExtensions.JavaInterface]
	public interface IImageProducer
	{
		com.ms.wfc.ui.Image createImage(sbyte[] imageData);
	}
}
