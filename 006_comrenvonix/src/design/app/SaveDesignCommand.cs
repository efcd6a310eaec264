/*
 * Saves the design workspace through the base workspace save command and adds design-specific
 * steps around it. Before saving, execute switches the active scene viewer to its default listener
 * and returns the context to the editing root. If the model is flattened, the user must confirm a
 * warning; the session is then unflattened for the save and reflattened afterwards with the state
 * that unflattening returned. The pre-save hook stores a canvas snapshot in the root session's
 * workspace properties and also saves the current view and rotation object. Save-as is unavailable
 * for an assembly whose design is not loaded.
 */
namespace com.renvonix.design.app
{
	public class SaveDesignCommand : com.renvonix.engineering.app.SaveWorkspaceCommand
	{
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public SaveDesignCommand(com.renvonix.engineering.ui.IEngineeringWorkspaceEditor editor, bool saveAs, bool deepSaveAs) : base(editor, saveAs, deepSaveAs)
		{
		}
		public override void  execute()
		{
			SaveDesignCommand cmd = this;
			
			// The browser is cast to DesignEditor, so this command only works under that editor
			// type; any other editor type throws an invalid cast.
			com.renvonix.design.app.DesignEditor editor = (com.renvonix.design.app.DesignEditor) getBrowser();
			editor.getActiveSceneViewer().activateDefaultListener();
			com.renvonix.design.client.DesignContext context = editor.getContext();
			context.returnToEditingRoot();
			
			IDesignSession session = context.getCurrentSession();
			IDesignState originalState = null;
			bool unflattened = false;
			if (context.isFlattened())
			{
				// Declining the warning returns before anything is unflattened or saved.
				if (!cmd.userWarningAccepted())
				{
					return ;
				}
				
				// The returned state is kept so that the same state can be passed back when
				// reflattening after the save.
				originalState = session.unflattenWithNoChange();
				unflattened = true;
			}
			
			base.execute();
			
			if (unflattened)
			{
				// Reflattening happens only when this call unflattened the session above, so a
				// model that was not flattened is left as the base save left it.
				session.reflattenWithNoChangeItem(originalState);
			}
		}
		public override bool isAvailable()
		{
			com.renvonix.design.app.DesignEditor editor = (com.renvonix.design.app.DesignEditor) getBrowser();
			
			// Save-as is refused only for an assembly with no design loaded; every other case
			// defers to the base availability check.
			if (isSaveAs() && editor.getCurrentDesign().isAssembly() && !editor.hasDesignLoaded())
			{
				return false;
			}
			return base.isAvailable();
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override bool savePreProcess()
		{
			SaveDesignCommand c = this;
			
			// The snapshot, view and rotation object are stored only when base pre-processing
			// succeeds; a false result from the base is returned unchanged and nothing is stored.
			if (base.savePreProcess())
			{
				c.storeSnapshot();
				
				com.renvonix.design.app.DesignEditor editor = (com.renvonix.design.app.DesignEditor) getBrowser();
				com.renvonix.design.ui.DesignSerializeHelper.saveCurrentView(editor.getContext(), editor.getActiveSceneViewer());
				com.renvonix.design.ui.DesignSerializeHelper.saveCurrentRotationObject(editor.getContext(), editor.getActiveSceneViewer());
				return true;
			}
			return false;
		}
		
		private void  storeSnapshot()
		{
			// The active canvas snapshot is written into a memory stream and then read back as a
			// byte array of the stream's full length.
			com.ms.wfc.ui.Bitmap bitmap = ((com.renvonix.design.app.DesignEditor) getBrowser()).getActiveSceneViewer().getActiveCanvas().getSnapshot();
			com.ms.wfc.io.MemoryStream bitmapStream = new com.ms.wfc.io.MemoryStream();
			bitmap.save(bitmapStream);
			// The stream is rewound because the bitmap save leaves its position at the end, and
			// reading from there would return no data.
			bitmapStream.setPosition(0);
			
			com.renvonix.utils.Profile profile = new com.renvonix.utils.Profile();
			// A new Profile holding only the snapshot bytes replaces the root session's workspace
			// properties.
			profile.setValue("snapshot", bitmapStream.readBytes((int) bitmapStream.getLength()));
			
			com.renvonix.design.client.DesignContext context = ((com.renvonix.design.ui.DesignBrowser) getBrowser()).getContext();
            context.getRootSession().setWorkspaceProperties(profile);
		}
		
		private bool userWarningAccepted()
		{
			// Only a YES answer counts as acceptance; NO yields false.
			bool acceptedWarning = (com.ms.wfc.ui.DialogResult.YES == com.renvonix.ui.FlatMessageBox.show(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_THE_MODEL_WILL_1"), "Warning", com.ms.wfc.ui.MessageBox.YESNO | com.ms.wfc.ui.MessageBox.ICONEXCLAMATION));
			
			return acceptedWarning;
		}
	}
}
