/*
 * Shows a log viewer filling the page, with a centered button below it that copies the viewer's
 * log file to a path the user picks in a save dialog. Monitor updates are passed straight to the
 * viewer, and getLogLevel reads the level back from it. When the handle is created, the button is
 * sized from its localized caption and shown only if the Orb singleton's mode is not 2, and the
 * page is then laid out by onResize.
 */
using System;
namespace com.renvonix.ui
{
	
	/// <summary> Log Page
	/// 
	/// Supports saving the logs to a file
	/// </summary>
	/// <version>  $Id$
	/// </version>
	public class LogPage:MonitoringBrowserPage
	{
		private LogViewer logViewer;
		private FlatButton saveButton;
		public LogPage():base()
		{
            // Created before initForm runs, because initForm sets it up and adds it to the page.
            saveButton = new FlatButton();
			setLocalizationMode(1);
			initForm();
		}
		
		//------------------------------------------
		// add addExtendedInfo to query for additional process information
		override public void  addExtendedQueryInfo(com.renvonix.utils.MonitorExtendedQueryInfo extended)
		{
		}
		
		//------------------------------------------
		// notify the monitor permits the class to 
		// save the monitor members for later datatreemonitor or process query.
		override public void  noteMonitor(com.renvonix.utils.IApplicationMonitor monitor)
		{
		}
		
		//------------------------------------------
		// update with monitored information
		override public void  update(com.renvonix.utils.MonitorUpdate monitorUpdate)
		{
			// logViewer is built in initForm during construction, so it exists before any update
			// can arrive.
			logViewer.update(monitorUpdate);
		}
		
		virtual public int getLogLevel()
		{
			return logViewer.getLogLevel();
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		override public void  onResize(com.ms.wfc.core.Event event_Renamed)
		{
			base.onResize(event_Renamed);
			// Layout waits until the window handle exists; onCreateHandle calls onResize again
			// once it does.
			if (getHandleCreated())
			{
				com.ms.wfc.ui.Point size = getSize();
				if (saveButton.getVisible())
				{
					// 33 pixels are kept for the button strip. For a 555x165 page the viewer
					// becomes 555x132, the button top is 132 + 5 = 137, and a 75-wide button gets
					// left (555 - 75) / 2 = 240.
					logViewer.setSize(size.x, size.y - 33);
					saveButton.setTop(logViewer.getBottom() + 5);
					saveButton.setLeft((size.x - saveButton.getWidth()) / 2);
				}
				else
				{
					logViewer.setSize(size.x, size.y);
				}
			}
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		override public void  onCreateHandle(com.ms.wfc.core.Event event_Renamed)
		{
			base.onCreateHandle(event_Renamed);
			// The button must be sized before onResize centers it, because the centering uses its
			// width.
			customizePage();
			saveButton.setVisible(com.renvonix.net.Orb.getSingleton().getMode() != 2);
			// Lays the page out again so the new button size and visibility take effect at once.
			onResize(event_Renamed);
		}
		private void  customizePage()
		{
			com.ms.wfc.ui.Point textSize = GraphicsHelper.getTextSize(this, com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_SAVE_LOG_"));
			// Adds 20 pixels of width and 10 of height around the measured caption text.
			saveButton.setSize(textSize.x + 20, textSize.y + 10);
		}
		private void  initForm()
		{
			setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_LOG"));
			setSize(new com.ms.wfc.ui.Point(555, 165));
			saveButton.setLocation(new com.ms.wfc.ui.Point(160, 280));
			saveButton.setSize(new com.ms.wfc.ui.Point(75, 23));
			saveButton.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_SAVE_LOG_"));
			saveButton.setTabStop(true);
			saveButton.setTabIndex(0);
			saveButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "saveLogText"));
			logViewer = new LogViewer();
			logViewer.setLocation(new com.ms.wfc.ui.Point(0, 0));
			logViewer.setSize(new com.ms.wfc.ui.Point(240, 110));
			logViewer.setTabStop(false);
			logViewer.setBorderStyle(com.ms.wfc.ui.BorderStyle.FIXED_SINGLE);
			this.setNewControls(new com.ms.wfc.ui.Control[] { logViewer, saveButton });
		}
		/// <summary>
		/// The viewer writes each entry to its log file as it arrives; the save button copies that
		/// file where the user chooses.
		/// </summary>
		private void  saveLogText(System.Object sender, com.ms.wfc.core.Event event_Renamed)
		{
			com.ms.wfc.ui.SaveFileDialog dialog = new com.ms.wfc.ui.SaveFileDialog();
			dialog.setTitle(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_SAVE_LOG_"));
			dialog.setDefaultExt("txt");
			dialog.setOverwritePrompt(true);
			if (dialog.showDialog() == com.ms.wfc.ui.DialogResult.OK)
			{
				try
				{
					// Any failure is passed to ApplicationContext.report instead of escaping the
					// click handler.
					com.renvonix.utils.FileHelper.copyFile(logViewer.saveContentsInFile(), new java.io.File(dialog.getFileName()));
				}
				catch (System.Exception exception)
				{
					com.renvonix.utils.ApplicationContext.report(exception);
				}
			}
		}
		private void  onDoubleClick(System.Object sender, com.ms.wfc.core.Event event_Renamed)
		{
			if (com.ms.wfc.ui.MessageBox.show(com.renvonix.executive.locale.LString.getLocalizedString("DLG_LogForm_1415"), com.renvonix.executive.locale.LString.getLocalizedString("DLG_LogForm_1416"), com.ms.wfc.ui.MessageBox.YESNO | com.ms.wfc.ui.MessageBox.ICONQUESTION) == com.ms.wfc.ui.DialogResult.YES)
			{
				// permit the standalone client to shutdown the system
				java.lang.System.exit(0);
			}
		}
	}
}
