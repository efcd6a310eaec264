/*
 * Preview listener that keeps the base preview dialog setup and then relabels the preview mode
 * page with the localized duplicating text.
 */
using com.renvonix.design.app;
using com.renvonix.executive.locale;
using com.fenvovio.jgl;

namespace com.renvonix.design.ui
{
	public class DuplicateListener : PreviewListener
	{
		public DuplicateListener(DesignSceneViewer viewer , Sequence versionList , java.lang.Integer selectedConfigID , DesignEditor editor ) : base( viewer , versionList , selectedConfigID , editor )
		{
		}

		public override void setupPreviewDialog()
		{
			base.setupPreviewDialog();
	        
			previewModePage.setText( LString.getLocalizedString( "RENVONIX_DUPLICATIN" ));
		}
	}
}
