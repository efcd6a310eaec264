/*
 * Runs the DWG/DXF sketch import in two steps. insertDwgSketch opens the unit option page, which
 * calls back insertDwgSketchFromFile with the chosen unit code. That method makes sure the
 * editor's block listener carries a fresh InsertDwgSketchPlugin, asks the user for a file, and has
 * the root session insert it into the listener's current sketch session. A non-empty warning list
 * is shown to the user and leaves the plugin empty; otherwise the returned top-level items go to
 * the plugin, which then follows the mouse to place them.
 */
#define GenDebugOut1
#define GenDebugOut2
using System;
using com.ms.win32;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.ms.wfc.data;
using com.ms.wfc.io;
using com.ms.com;
using java.util;
using com.renvonix.app;
using com.renvonix.client;
using com.renvonix.engineering;
using com.renvonix.engineering.app;
using com.renvonix.engineering.ui;
using com.renvonix.net;
using com.renvonix.net.collaboration;
using com.renvonix.net.dom;
using com.renvonix.executive.locale;
using com.renvonix.ui;
using com.renvonix.ui.directX;
using com.renvonix.utils;
using com.fenvovio.jgl;

using com.renvonix.design.ui;

namespace com.renvonix.design.app
{
/// <summary> Apply insert dwg as a sketch to the current session.
///   The listener processes the results of this method </summary>
public class InsertDwgSketchHelper
{
	private DesignEditor designEditorIn;
	
	public InsertDwgSketchHelper( DesignEditor designEditorIn )
	{
		this.designEditorIn = designEditorIn;
	}
	
	public virtual void  insertDwgSketch()
	{
		// Unit code 3 selects the inches entry in the option page's combo; the page calls
		// insertDwgSketchFromFile when its From File button is pressed.
		InsertDwgSketchOptionPage.show(designEditorIn, this, 3);
	}
	
	public virtual void  insertDwgSketchFromFile(int unitAs)
	{
		BlockListener blockListener = this.designEditorIn.getBlockListener();
		InsertDwgSketchPlugin plugin = new InsertDwgSketchPlugin();
		// Without a block listener, setSketchPlugin sets one up with the plugin, so the listener
		// is fetched again; otherwise the existing listener just switches to the new plugin.
		if (blockListener == null)
		{
			this.designEditorIn.setSketchPlugin(plugin, true);
			blockListener = this.designEditorIn.getBlockListener();
		}
		else
		{
			blockListener.setPlugin(plugin);
		}
		IBlockDefinitionSession currentSession = blockListener.getContext().getSession();		
		IDesignSession session = this.designEditorIn.getRootSession();					
		
		// Receives whatever warning value insertDwgSketch reports through its out argument.
		Out warnings = new Out();		
		OpenFileDialog ofileDialog = new OpenFileDialog();
		ofileDialog.setTitle(LString.getLocalizedString("RENVONIX_SELECT_DWGDXF_FILES"));
		ofileDialog.setDefaultExt("*.dwg");
		ofileDialog.setFilter("Dwg files (*.dwg)|*.dwg;|Dxf files (*.dxf)|*.dxf;|All Files (*.*)|*.*");
		if (DialogResult.OK == ofileDialog.showDialog())
		{
			String filePath = ofileDialog.getFileName();
			String extension = File.getExtension(filePath);
			// The comparison ignores case, so "plan.Dwg" passes; a file picked under All Files
			// with another extension stops here with a message.
			if (!String.Equals(extension, ".DXF", StringComparison.OrdinalIgnoreCase) && !String.Equals(extension, ".DWG", StringComparison.OrdinalIgnoreCase))
			{
				FlatMessageBox.show(LString.getLocalizedString("RENVONIX_UNKNOWN_OR_UNSUPPORTE", extension));
				return ;
			}
			
			RemoteFile file = null;
			try
			{
				file = new RemoteFile(new java.io.File(filePath), false, true);
			}
			catch (System.Exception t)
			{
				System.Exception exception = t;
				FlatMessageBox.show(LString.getLocalizedString("RENVONIX_UNABLE_TO_INSERT", filePath, exception.Message));
				return ;
			}
			// The cast requires the listener's current session to be a sketch session.
			Sequence results = session.insertDwgSketch((IDesignSketchSession) currentSession, file, warnings, unitAs);
			
			Object possibleWarning = warnings.getArgument();
			if (possibleWarning is Sequence)
			{
				Sequence possibleWarningList = (Sequence) possibleWarning;
				// One or more warnings are listed in a page and initContext is skipped, so the
				// plugin has nothing to place; an empty list or a non-Sequence value goes straight
				// to placement.
				if (possibleWarningList.size() >= 1)
				{
					SimpleListBoxPage warningPage = new SimpleListBoxPage(this.designEditorIn, new com.renvonix.app.ImportFileCommand.PropertyAdapter(possibleWarningList, "Warning:"));
					warningPage.showPage();
				}
				else
				{
					plugin.initContext(results);
				}
			}
			else
			{
				plugin.initContext(results);
			}
		}
	}
}
}
