#pragma warning disable 108


using com.renvonix.engineering.app; // SaveWorkspaceCommand
using com.renvonix.engineering.ui; // UIConstants
using com.renvonix.drawing.client; // DrawingContext
using com.renvonix.ui; // StandardDialog
using com.renvonix.utils; // Profile

using com.ms.win32;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.ms.wfc.io;
using com.ms.wfc.app;
using com.fenvovio.jgl;

namespace com.renvonix.drawing.app
{
	/// <summary>
	/// Saves a drawing and stores a thumbnail image of the
	/// current active view of the drawing.
	/// </summary>
	public class SaveDrawingCommand : com.renvonix.engineering.app.SaveWorkspaceCommand
	{
		internal SaveDrawingCommand(com.renvonix.engineering.ui.IEngineeringWorkspaceEditor editor,
			bool saveAs, bool deepSaveAs)
			: base(editor, saveAs, deepSaveAs)
		{
		}
		
		/// <summary>
		/// Switches the active sheet viewer back to its default listener before saving. This undoes
		/// any drag-and-drop override that may be active.
		/// </summary>
		public override void execute()
		{
			// set the default listener active to undo the drag and drop override
			DrawingBrowser browser = (DrawingBrowser) this.getBrowser();
			browser.getActiveSheetViewer().activateDefaultListener();
					
			base.execute();
		}
        
        /// <summary>
        /// The snapshot is stored only when the base pre-processing succeeds. A false result skips
        /// it and is passed on unchanged.
        /// </summary>
        public override bool savePreProcess()
		{
            // store the snapshot in the document as its thumbnail
			if (base.savePreProcess())
			{
				this.storeSnapshot();

			    return true;
			}

			return false;
		}

		private void storeSnapshot()
		{
			// capture the active sheet view as a bitmap
			DrawingBrowser browser = (DrawingBrowser) this.getBrowser();
			com.ms.wfc.ui.Bitmap image = browser.getActiveSheetViewer().getCanvas().getSnapshot();

			MemoryStream ms = new MemoryStream();
			image.save(ms);
			// Saving the image leaves the stream positioned at its end. It must be rewound so
			// readBytes returns the whole image.
			ms.setPosition(0);

			Profile properties =  new Profile();
			// The whole stream is read as one byte array under the "snapshot" key. Its length is
			// cast to int.
			properties.setValue("snapshot", ms.toByteArray());
				
			com.renvonix.drawing.client.DrawingContext context =
                 ((DrawingBrowser)this.getBrowser()).getContext();
			context.getSession().setWorkspaceProperties(properties);	
		}
	}
}
