/*
 * Menu command that saves the open translation. It first checks that the destination resource file
 * can be opened for writing. It then builds one resource-ID-to-text map from the string records
 * and lets the dialog editor add to it. The command is offered only while the string editor or its
 * dialog editor has unsaved changes.
 */
using System;
using System.IO ;
using java.awt;
using java.lang;
using com.ms.wfc.ui;
using com.ms.wfc.core;
using com.ms.wfc.util;
using com.ms.wfc.html;
using com.ms.wfc.data;
using com.renvonix.ui;
using com.renvonix.utils;
using com.renvonix.executive;
using com.renvonix.resources ;
using com.ms.wfc.io;
using com.renvonix.executive.locale;


using com.renvonix.tools;

namespace com.renvonix.resources.editor
{
	public class SaveCommand :  com.renvonix.ui.MenuCommand
	{
		private static System.String TEMP_EXTENSION ;
		private readonly StringEditor stringEditor;
		private readonly DialogEditor dialogEditor;
		
		public SaveCommand(StringEditor stringEditor):base()
		{
			this.stringEditor = stringEditor;
			// The dialog editor is fetched once here, so execute and isAvailable both work on the
			// instance the string editor held at construction.
			this.dialogEditor = stringEditor.getDialogEditor();
		}
		
		/// <summary>
		/// Writes the destination strings and the dialogs to the destination language's resource
		/// file (the file the editor opened), then keeps the language profile and clears the
		/// dirty state.
		/// </summary>
		public override void execute()
		{
			StringTable table = stringEditor.getTable();
			// The path joins the resource directory with a locale-specific file name built from
			// the fixed base name and the destination locale's ID.
			java.io.File destinationFile = new java.io.File(Localizer.getResourceDirectoryPath(), Localizer.getLocaleFileNameFromBase(new com.ms.wfc.app.Locale(table.getDestinationLocaleCode().getLocaleID()), "ObnoFen"));
			// A failed probe has already shown an error box, so returning here leaves the file,
			// profile and dirty state untouched.
			if (!isFileWritable(destinationFile.getAbsolutePath()))
				return;
			com.fenvovio.jgl.HashMap resourceMap = new com.fenvovio.jgl.HashMap();
			java.util.Enumeration records = table.getRecords().elements();
			while (records.hasMoreElements())
			{
				StringRecord record = (StringRecord) records.nextElement();
				resourceMap.put(record.resourceID, record.destinationString);
			}
			// Dialog resources go into the same map as the strings, so one write puts both into
			// the file.
			dialogEditor.fillInDialogResources(resourceMap);
			ResourceFileHandler.writeResources(destinationFile, resourceMap);
			// The version is read back from the file just written, so the table records what is
			// actually on disk.
			table.setDestinationResourceVersion(ResourceFileHandler.readVersion(destinationFile));
			table.saveProfile();
			stringEditor.clearDirty();
		}

		public override com.renvonix.utils.Alerter getAlerter()
		{
			return stringEditor.getTable().getStandardChangeAlerter();
		}
		
		public override bool isAvailable()
		{
			bool tempBoolean;
			tempBoolean = (stringEditor.isDirty() || dialogEditor.isDirty()) != false;
			return tempBoolean;
		}
		
		private bool isFileWritable(System.String filename)
		{
			bool tempBoolean = true;
			System.Boolean tryExists;
			com.ms.wfc.io.File tempStream = null ;
			try
			{
				tryExists = com.ms.wfc.io.File.exists(filename) ;
				// Opening for write access is the permission test; with OPEN_OR_CREATE a missing
				// file gets created here.
				tempStream = new com.ms.wfc.io.File(filename, com.ms.wfc.io.FileMode.OPEN_OR_CREATE, com.ms.wfc.io.FileAccess.WRITE);
				{
					tempStream.close() ;
				}
			}
			catch (com.ms.wfc.io.WinIOException)
			{
				com.renvonix.ui.FlatMessageBox.show(stringEditor, "Unable to write to " + filename + ".\nPlease check your access rights and retry.", "Renvonix Design"
									, com.ms.wfc.ui.MessageBox.OK | com.ms.wfc.ui.MessageBox.ICONERROR);
				tempBoolean = false;
			}
			return tempBoolean;
		}
	}
}
