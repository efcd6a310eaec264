/*
 * Adds a preview on/off switch to IModeContext, and setShowPreview returns a bool.
 */
namespace com.renvonix.ui
{
	public interface IPreviewModeContext : IModeContext
	{
		bool setShowPreview(bool show);
	
		bool getShowPreview();
	}
}
