/*
 * Saves a BOM editor's workspace through the inherited save command, then refreshes the editor's
 * title. The command is offered only when the client may use BOMs, the root session is not a
 * drawing session, and the base command is available.
 */
using System.Windows.Forms;

using com.renvonix.utils;
using com.renvonix;

using com.renvonix.client;

using com.renvonix.drawing;
using com.renvonix.drawing.app;
using com.renvonix.engineering;
using com.renvonix.engineering.app;

using com.renvonix.ui;
using com.ms.wfc.ui;
using com.ms.com;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.util;
using com.ms.win32;
using com.ms.wfc.data;
using com.ms.wfc.io;

namespace com.renvonix.BOM.app
{
	public class SaveBOMCommand : SaveWorkspaceCommand
	{
		private BOMEditor editor;

		public SaveBOMCommand(BOMEditor editor, bool saveAs, bool deepSaveAs) : base(editor, saveAs, deepSaveAs)
		{
			this.editor = editor;
		}

		public override void execute() {
			base.execute();
			// The title is rebuilt after the base save finishes, so it is computed from the
			// editor's state after saving.
			editor.setTitle(editor.getTitleString());
		}

		public override bool isAvailable() {
			if(!ClientContext.getSingleton().mayUseBoms()) return false;
			
			// The base availability check runs only after both BOM-specific checks pass.
			if(editor.getSession().getRootSession() is IDrawingSession ) return false;
			if(!base.isAvailable()) return false;
			return true;
		}

		public override bool isRequired() {
			// Reports required unconditionally, whatever the editor's state.
			return true;
		}

		public override bool savePreProcess() {
			return base.savePreProcess();
		}

		private void storeSnapshot() {
		}
	}
}
