using System;
using com.renvonix.app;
using com.renvonix.client;
using com.renvonix.design;
using com.renvonix.design.app;
using com.renvonix.design.client;
using com.renvonix.engineering.client;
using com.renvonix.executive.locale;
using com.renvonix.net;
using com.renvonix.server;
using com.renvonix.ui;
using com.renvonix.utils;
using com.ms.wfc.app;
using com.ms.wfc.ui;
using com.fenvovio.jgl;

namespace com.renvonix.engineering.app
{
	public partial class InsertSurfaceHelper
	{
		// Remember the last chosen file path so importing again uses same dir
		private static String initialDirectory;
		// Remember the last chosen file type extension
		private static int filterIndex=0;
		// Holder for report error messagess logged during file import
		static private com.fenvovio.jgl.Array messages = null;

		/**
		 * Interactive insert surface interface...
		 *
		 * @param browser The caller's browser
		 * @param out 
		 * @param warningMessage 
		 * @param busyBodyKey 
		 * @exception Exception 
		 */
		public static void insertSurface(StandardBrowser browser, Out @out, String[] warningMessage, IBusyBodyContextObject busyBodyKey)
		{
			// Entry point for the interactive insert: picks a file, then delegates to the overload
			// that takes a file name, bracketing the work with mediator activation.
			OpenFileDialog openFileDialog = new OpenFileDialog();

			// Set up for import...
			openFileDialog.setDefaultExt(LString.getLocalizedString("RENVONIX_SAT"));
			openFileDialog.setFilter(LString.getLocalizedString("DLG_InsertSurface_Filter"));
			// Restores the file type chosen last time; the index is kept in a static field, so it
			// lasts only for this process.
			openFileDialog.setFilterIndex(filterIndex);
			openFileDialog.setInitialDir(getInitialDirectory());
			openFileDialog.setCheckFileExists(true);
			openFileDialog.setMultiselect(false);
			openFileDialog.setRestoreDirectory(true);
			openFileDialog.setTitle(LString.getLocalizedString("DLG_InsertSurface_Title"));

			ClientShell shell = (ClientShell)browser.getCommandShell();
			DesignContext context = ((DesignEditor)browser).getContext();

			// The mediator is activated before the picker opens, so the check at the end must
			// deactivate it whether or not a file was chosen.
			context.getInsertSurfaceMediator().activate();

			// Now do it...
			if(openFileDialog.showDialog() == DialogResult.OK)
			{
				// Read back after OK only, so cancelling the picker leaves the remembered filter
				// unchanged.
				filterIndex = openFileDialog.getFilterIndex();
				
				// This is for benchmarking file import...
				long startTime = java.lang.System.currentTimeMillis();

				// Check logging level (performance hit)...
				int __loglevel = com.renvonix.utils.ApplicationContext.getSingleton().getLogLevel();

				// Timing lines are printed only at log level 3 or above; the elapsed time uses
				// integer division, so 1999 ms prints as 1 second.
				if(__loglevel >= 3)
					java.lang.System.@out.println("[File Import Started]... Current Time: " + new Time().formatLongTime() + ".");
				
				try
				{
					insertSurface(browser,shell,openFileDialog.getFileName(),@out,warningMessage,busyBodyKey);
				}
				finally
				{
					if(context.getInsertSurfaceMediator().isActive())
						context.getInsertSurfaceMediator().deactivate();
				}

				// Now show how long it took to import file...
				long totalTime = java.lang.System.currentTimeMillis() - startTime;
				if(__loglevel >= 3)
					java.lang.System.@out.println("[File Import Completed]... Current Time: " + new Time().formatLongTime() + ". Elapsed Time: " + (totalTime/1000) + " seconds");
			}

			// Guarded because the options dialog's cancel path in the other overload already
			// deactivates the mediator.
			if(context.getInsertSurfaceMediator().isActive())
				context.getInsertSurfaceMediator().deactivate();
		}

		/**
		 * @param browser
		 * @param shell
		 * @param fileName
		 * @param out
		 * @param warningMessage
		 * @param busyBodyContext
		 * @exception Exception
		 */
		public static void insertSurface(StandardBrowser browser, ClientShell shell, String fileName, Out @out, String[] warningMessage, IBusyBodyContextObject busyBodyContext)
		{
			IBusyBodyContextObject __busyBodyContext = busyBodyContext;

			// Progress is split into two steps of 50; each consume below advances one, and the
			// cancel path consumes once before stopping.
			BusyBodyManager.start(__busyBodyContext, new int[]{50, 50});
			Profile interoperabilityProfile = getInteroperabilityProfile();
			InsertSurfaceOperationOptions options = InsertSurfaceOptionsMediator.newInstanceInsertSurfaceOptions(interoperabilityProfile);
			java.lang.Boolean boolVal = (java.lang.Boolean)ClientContext.getSingleton().getUserProfile().getValue("ImportFileOptions" + '\\' + "Show Insert Options Dialog");
			// A missing profile value counts as true, so the options dialog is shown until the
			// user turns it off.
			bool showOptionsDialog = (boolVal != null? boolVal.booleanValue():true);
			
			String fileExtension = FileHelper.getFileExtension(fileName);
			// The extension picks the file type code (sat 0, igs 1, 3dm 2), compared without
			// regard to case; any other extension throws before any dialog or progress text is
			// shown.
			if (String.Equals("igs", fileExtension, StringComparison.OrdinalIgnoreCase))
				options.setFileType(1);
			else if (String.Equals("sat", fileExtension, StringComparison.OrdinalIgnoreCase))
				options.setFileType(0);
			else if (String.Equals("3dm", fileExtension, StringComparison.OrdinalIgnoreCase))
				options.setFileType(2);
			else
			{
				BusyBodyManager.stop(busyBodyContext);
				throw new java.lang.Exception(LString.getLocalizedString("SERVER_INSERTSURFACE_INVALID_FILETYPE"));
			}
			
			// Always true once the throw above is passed; it only fences the dialog block.
			if (options.getFileType() == 1 || options.getFileType() == 0 || options.getFileType() == 2)
			{
				
				if (showOptionsDialog) 
				{
					InsertSurfaceOptionsPage insertSurfaceOptionsPage = new InsertSurfaceOptionsPage(options, new java.io.File(fileName), (DesignEditor)browser);
					StandardDialog dialog = new StandardDialog(browser, insertSurfaceOptionsPage, StandardDialog.OKCANCEL);
					
					// Sets the OK button state before the dialog opens.
					dialog.checkOk();
					int dialogReturnValue = dialog.showDialog();
					
					// If the user cancels then stop the current process
					if(dialogReturnValue != DialogResult.OK)
					{
						// On cancel the import is abandoned: progress is finished, the mediator is
						// deactivated and nothing is saved, including the last directory.
						dialog.dispose();
						BusyBodyManager.consume(busyBodyContext);
						BusyBodyManager.stop(busyBodyContext);

						// Deactivate mediator
						DesignContext designContext = ((DesignEditor)browser).getContext();
						designContext.getInsertSurfaceMediator().deactivate();
						return;
					}
					
					BusyBodyManager.setProgressText(busyBodyContext,LString.getLocalizedString("DLG_ImportFileHelper_1059"));
					BusyBodyManager.consume(busyBodyContext);
					DesignContext context = ((DesignEditor)browser).getContext();

					// Get general client context
					ClientContext con = ClientContext.getSingleton();
					
					// This comes from dialog page
					options = insertSurfaceOptionsPage.getInsertSurfaceOptions();

					// Initialized only once per design context; later inserts keep the options
					// given on the first initialization.
					if(!context.getInsertSurfaceMediator().isInitializedAlready())
						context.getInsertSurfaceMediator().initialize(con.getUserContext(), con.getUserProfile(), con.getClientDesignSessionFactory(), options);
					
					// We store the settings in the Options>General Options>UserOptions Profile
					InsertSurfaceOptionsMediator.updateInteroperabilityOptions(insertSurfaceOptionsPage.getShowOptionsOnImport(), insertSurfaceOptionsPage.getSetAsDefaultOptions(), options, interoperabilityProfile);
					
					dialog.dispose();
				}
			}
			
			// When the dialog is skipped, the options built from the profile go straight to the
			// import.
			shell.setCursor(Cursor.WAIT);
			try
			{
				BusyBodyManager.setProgressText(busyBodyContext,LString.getLocalizedString("SERVER_PROCESSING",fileName));
				
				// Remember the last direcotory
				saveDirectoryPath(fileName);
				
				// Now import the file
				insertSurface((DesignEditor) browser, new java.io.File(fileName), options, busyBodyContext, shell);
			}
			finally
			{
				// In a finally block, so the wait cursor and progress are restored even if the
				// import throws.
				shell.setCursor(Cursor.DEFAULT);
				BusyBodyManager.consume(busyBodyContext);
				BusyBodyManager.stop(busyBodyContext);
			}
		}	
		
		/// <summary>
		/// Hands the chosen file and its options to the design's insert surface mediator.
		/// </summary>
		private static void insertSurface(DesignEditor editor, java.io.File file, com.renvonix.engineering.InsertSurfaceOperationOptions options, IBusyBodyContextObject busyBodyContext, ClientShell shell)
		{
			InsertSurfaceMediator mediator = editor.getContext().getInsertSurfaceMediator();
			mediator.setInsertSurfaceOperationOptions(options);
			mediator.setRemoteFile(new RemoteFile(file, false, true));
		}
		
		/**
		 * Returns the interoperability profile from user preferences
		 */
		public static Profile getInteroperabilityProfile() 
		{
			// Returns null when the profile has no "ImportFileOptions" entry or it is not a
			// Profile.
			Object profileAsObject = ClientContext.getSingleton().getUserProfile().getValue("ImportFileOptions");
			
			Profile interoperabilityProfile = null;
			if(profileAsObject is Profile)
				interoperabilityProfile = (Profile)profileAsObject;

			return interoperabilityProfile;
		}
		
		private static void saveDirectoryPath(String fileName) 
		{
			if (fileName != null) 
			{
				// Remember current folder location...
				int lastPos = fileName.LastIndexOf('\\');
				// A path with no backslash, or one only at position 0, keeps the previous
				// directory, which is then written to the most-recently-used store unchanged.
				if (lastPos>0) 
				{
					initialDirectory = fileName.Substring(0,lastPos);
				}
				// Store initial directory
				MRUHelper mruHelper = new MRUHelper(ClientContext.getSingleton().getUserContext().getUser());
				mruHelper.setValueInOthersKey("lastInsertSurfaceFolderReference", initialDirectory);		
			}
		}
		
		private static String getInitialDirectory() 
		{
			// The cache is filled once: first from the most-recently-used store, then from My
			// Documents.
			if (initialDirectory == null) 
			{
				MRUHelper mruHelper = new MRUHelper(ClientContext.getSingleton().getUserContext().getUser());
				initialDirectory = mruHelper.getValueFromOthersKey("lastInsertSurfaceFolderReference");
				
				// If still null, default to the users My Documents folder.
				if (initialDirectory == null) {
					initialDirectory= com.renvonix.utils.ApplicationContext.getMyDocumentsDirectoryPath();
				}
			}
			return initialDirectory;
		} 
	}
}
