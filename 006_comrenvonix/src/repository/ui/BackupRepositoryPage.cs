/*
 * Lets the user choose a target file and writes a backup of one repository into a zip-based
 * archive, showing progress while the backup runs. The hosting StandardDialog calls canEnableOk,
 * processOk and processCancel, and canEnableOk also stores that dialog so updateControls can later
 * ask it to re-evaluate the OK button. processOk normalizes the typed name through getBackupFile,
 * confirms overwrite and write access, then registers the archive with BusyBodyManager so the
 * nested BusyBodyAdapter pushes status text and percentages into the label and progress bar. The
 * flags isArchiving, needToCheckOverwrite and wasCanceled are shared between the event handlers
 * and processOk. The browse handler remembers the last chosen folder in a per-user registry value.
 */
using System;

using com.renvonix.executive.locale;
using com.renvonix.repository.client;
using com.renvonix.ui;
using com.renvonix.utils;

using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.ui;

using java.io;
using java.lang;



namespace com.renvonix.repository.ui
{
	[JavaInterfaces("1;com/renvonix/ui/IDialogObserver;")]
	public class BackupRepositoryPage : StandardPage, IDialogObserver
	{
		/// <summary>
		/// Registry value name under which onBrowseButtonClick stores and reads the folder last
		/// picked in the save dialog; that handler spells the same text inline.
		/// </summary>
		[JavaFlags(0x18)]
		public const String BACKUP_DIR_VALUE = "LastBackupDir";

		/// <summary>
		/// Appended by getBackupFile when the typed file name has no dot, and used as the save
		/// dialog's default extension.
		/// </summary>
		[JavaFlags(0x18)]
		public const String DEFAULT_BACKUP_EXTENSION = ".arb";
		[JavaFlags(0x18)]
		public static readonly String DEFAULT_BACKUP_EXTENSION_FILTER = DEFAULT_BACKUP_EXTENSION;
		/// <summary>
		/// Save-dialog filter: the localized description, a pipe, then the pattern "*.arb". It is
		/// built once during static initialization, so the description uses whatever language is
		/// active at that moment.
		/// </summary>
		[JavaFlags(0x18)]
		public static readonly String DEFAULT_BACKUP_FILTER = LString.getLocalizedString("RENVONIX_REPOSITORY_BACKUP") + "|*" + DEFAULT_BACKUP_EXTENSION;
		private const int CLIENT_WIDTH = 500;
		private const int BORDER = 4;
		private const int SPACING = 8;
		private const int PROGRESS_HEIGHT = 16;
		private const int EDIT_HEIGHT_ALLOWANCE = 4;
		private const String NAME_ID = "RENVONIX_REPOSITORY_NAME_1";
		private const String BACKUP_FILE_ID = "RENVONIX_BACKUP_FILE";
		private const String BROWSE_ID = "RENVONIX_BROWSE";
		private readonly RepositoryIdentifier identifier;
		private readonly FlatLabel repositoryLabel;
		private readonly FlatEdit backupFileEdit;
		private readonly FlatButton browseButton;
		private readonly FlatLabel backupFileLabel;
		private readonly FlatLabel repositoryNameLabel;
		private readonly FlatLabel statusLabel;
		private readonly FlatProgressBar statusProgress;
		/// <summary>
		/// Created once in the constructor and reused for every backup run started from this page.
		/// </summary>
		private readonly com.renvonix.repository.ui.BackupRepositoryPage.BusyBodyAdapter busyBodyAdapter;
		/// <summary>
		/// Stays null until the hosting dialog first calls canEnableOk; until then updateControls
		/// skips checkOk.
		/// </summary>
		private StandardDialog dialog;
		/// <summary>
		/// True only while processOk runs a backup; it disables the inputs and the OK button and
		/// shows the status controls.
		/// </summary>
		private bool isArchiving;
		/// <summary>
		/// Set by any edit of the file box and cleared after a name is taken from the save dialog,
		/// so checkOverwrite prompts only for typed names.
		/// </summary>
		private bool needToCheckOverwrite;
		/// <summary>
		/// Reset at the start of each processOk. It is set by processCancel or by the cancel
		/// exceptions, suppresses the success message, and is passed to the archive's close.
		/// </summary>
		private bool wasCanceled;

		/// <summary>
		/// The controls are created before initForm because initForm configures them. The final
		/// updateControls hides the status controls, since isArchiving starts false.
		/// </summary>
		public BackupRepositoryPage(RepositoryIdentifier identifier)
		{
			this.repositoryLabel = new FlatLabel();
			this.backupFileEdit = new FlatEdit();
			this.browseButton = new FlatButton();
			this.backupFileLabel = new FlatLabel();
			this.repositoryNameLabel = new FlatLabel();
			this.statusLabel = new FlatLabel();
			this.statusProgress = new FlatProgressBar();
			this.busyBodyAdapter = new com.renvonix.repository.ui.BackupRepositoryPage.BusyBodyAdapter(this.statusLabel, this.statusProgress);
			this.setLocalizationMode(2);
			this.identifier = identifier;
			this.initForm();
			this.setHelpID("Save_Snapshot_of_Repository");
			this.repositoryNameLabel.setText(identifier.getLocalizedName());
			this.updateControls(null, null);
		}

		/// <summary>
		/// Returns true only when no backup is running and the trimmed file text is non-empty; for
		/// example "   " gives false.
		/// </summary>
		public virtual bool canEnableOk(StandardDialog dialog)
		{
			this.dialog = dialog;
			return this.backupFileEdit != null && !this.isArchiving && StringImpl.length(StringImpl.trim(this.backupFileEdit.getText())) != 0;
		}

		/// <summary>
		/// Only raises flags. The running backup learns about the cancel through the adapter; the
		/// Cancel click itself is processed during the backup because the adapter pumps messages.
		/// </summary>
		public virtual void processCancel(StandardDialog dialog)
		{
			this.wasCanceled = true;
			this.busyBodyAdapter.setCanceled();
		}

		/// <summary>
		/// Returns true when the backup finished or was canceled, and false when the name,
		/// overwrite or write check fails or an error occurs. The finally block resets the progress
		/// UI on every one of these paths.
		/// </summary>
		public virtual bool processOk(StandardDialog dialog)
		{
			ZipFileBackupArchive zipFileBackupArchive = null;
			this.wasCanceled = false;
			this.isArchiving = true;
			bool exceptionThrown = false;
			this.updateControls(null, null);
			bool actualBoolResult;
			try
			{
				try
				{
					// A one-element array lets getBackupFile return the name with the default
					// extension added; the text box is then updated with it.
					String[] fileNameInOut = new String[] { StringImpl.trim(this.backupFileEdit.getText()) };
					File backupFile = com.renvonix.repository.ui.BackupRepositoryPage.getBackupFile(fileNameInOut);
					((Control)this.backupFileEdit).setText(fileNameInOut[0]);
					// Null means the name was not rooted, failed validation, or made getBackupFile
					// throw.
					if (null == backupFile)
					{
						FlatMessageBox.show(this, LString.getLocalizedString("RENVONIX_CANNOT_WRITE_TO_FILE", fileNameInOut[0]), LString.getLocalizedString("Save_Snapshot_of_Repository"), MessageBox.OK | MessageBox.ICONERROR);
						actualBoolResult = false;
						return actualBoolResult;
					}

					((Control)this.backupFileEdit).setText(backupFile.getAbsolutePath());
					// If checkOverwrite shows its Yes/No prompt and the answer is No, the method
					// returns before any archive is created.
					if (!this.checkOverwrite(backupFile))
					{
						actualBoolResult = false;
						return actualBoolResult;
					}

					// The write probe runs before the archive is created, so a locked or read-only
					// target gets a clear message instead of an archive error.
					if (!this.canWriteToFile(backupFile))
					{
						FlatMessageBox.show(this, LString.getLocalizedString("RENVONIX_CANNOT_WRITE_TO_FILE", backupFile), LString.getLocalizedString("Save_Snapshot_of_Repository"), MessageBox.OK | MessageBox.ICONERROR);
						actualBoolResult = false;
						return actualBoolResult;
					}

					zipFileBackupArchive = new ZipFileBackupArchive(backupFile, true);
					// Registration routes the archive's progress reports to busyBodyAdapter; the
					// finally block removes it again.
					BusyBodyManager.add(zipFileBackupArchive, this.busyBodyAdapter);
					// Runs synchronously on this thread. The UI stays responsive only through the
					// Application.doEvents calls in the adapter.
					RepositoryContext.getSingleton().backupRepository(this.identifier, zipFileBackupArchive);
					// A cancel that ends the run without an exception skips the success message,
					// but the method still returns true.
					if (!this.wasCanceled)
					{
						FlatMessageBox.show(this, LString.getLocalizedString("RENVONIX_THE_BACKUP_SUCCEEDED"), LString.getLocalizedString("Save_Snapshot_of_Repository"), MessageBox.OK | MessageBox.ICONINFORMATION);
					}

					actualBoolResult = true;
					return actualBoolResult;
				}
				catch (OperationCanceledByUser)
				{
					// A user cancel counts as a normal finish, so the result is true and close is
					// told the run was canceled.
					this.wasCanceled = true;
					actualBoolResult = true;
					return actualBoolResult;
				}
				catch (UserCanceledOperationException)
				{
					this.wasCanceled = true;
					actualBoolResult = true;
					return actualBoolResult;
				}
				catch (System.Exception caught)
				{
					// Nested localizable exceptions are unwrapped so that an IOException buried
					// inside is still recognized. For example, an LException wrapping an
					// LRuntimeException wrapping an IOException yields the IOException.
					Throwable exception = ThrowableWrapper.wrapThrowable(caught);
					exception = com.renvonix.repository.ui.BackupRepositoryPage.getInnerMostException(exception);
					if (exception is IOException)
					{
						// Only this branch sets exceptionThrown, which makes the finally block
						// skip close and only unregister the archive.
						exceptionThrown = true;
						FlatMessageBox.show(this, LString.getLocalizedString("RENVONIX_THE_BACKUP_FAILED_WRITING"), LString.getLocalizedString("Save_Snapshot_of_Repository"), MessageBox.OK | MessageBox.ICONINFORMATION);
					}
					else
					{
						ApplicationContext.report(exception, true, false);
					}

					actualBoolResult = false;
		            return actualBoolResult;
				}
			}
			finally
			{
				// The archive is null when an early validation return happened before it was
				// created.
				if (null != zipFileBackupArchive)
				{
					if (!exceptionThrown)
					{
						zipFileBackupArchive.close(this.wasCanceled);
					}

					BusyBodyManager.remove(zipFileBackupArchive);
				}

				// Clears the progress state so the next run starts from 0 with an empty status
				// line.
				this.statusProgress.setValue(0L);
				((Control)this.statusLabel).setText("");
				this.isArchiving = false;
				this.updateControls(null, null);
			}
		}

		[JavaFlags(4)]
		public override void onCreateHandle(Event e)
		{
			// customizePage measures text against this control, so it runs after the base class
			// has created the handle.
			base.onCreateHandle(e);
			this.customizePage();
		}

		/// <summary>
		/// Looks at the last path segment only: "C:\b\snap" becomes "C:\b\snap.arb",
		/// "C:\b\snap.zip" is kept, and "C:\v1.0\snap" still gets ".arb" because the dot in the
		/// folder is ignored. Relative names such as "snap.arb" return null, and so does any
		/// exception.
		/// </summary>
		[JavaFlags(8)]
		public static File getBackupFile(String[] fileNameInOut)
		{
			File actualResult;
			try
			{
				int separatorIndex = StringImpl.lastIndexOf(fileNameInOut[0], File.separatorChar);
				String fileName = separatorIndex != -1 ? StringImpl.substring(fileNameInOut[0], separatorIndex + 1) : fileNameInOut[0];
				int extensionIndex = StringImpl.lastIndexOf(fileName, '.');
				if (-1 == extensionIndex)
				{
					fileNameInOut[0]= fileNameInOut[0]+ com.renvonix.repository.ui.BackupRepositoryPage.DEFAULT_BACKUP_EXTENSION;
				}

				// Only rooted paths are accepted. The extension is appended before this check, so
				// the caller sees the extended name even when null is returned.
				if (!com.ms.wfc.io.File.isRooted(fileNameInOut[0]))
				{
					actualResult = null;
					return actualResult;
				}

				// Validates the bare segment taken before the extension was appended; if it
				// throws, the catch turns that into a null result.
				FileHelper.validateFileName(fileName);
				actualResult = new File(fileNameInOut[0]);
				return actualResult;
			}
			catch (System.Exception caught)
			{
				Throwable ex = ThrowableWrapper.wrapThrowable(caught);
 				actualResult = null;
				return actualResult;
			}
		}

		/// <summary>
		/// Recurses through innerException of LException and LRuntimeException until it reaches one
		/// without an inner exception, or an exception of another type.
		/// </summary>
		private static Throwable getInnerMostException(Throwable exception)
		{
			Throwable actualResult;
			if (exception is LException)
			{
				LException localizableException_ = (LException)exception;
				actualResult = null != localizableException_.innerException ? getInnerMostException(localizableException_.innerException) : exception;
			}
			else if (exception is LRuntimeException)
			{
				LRuntimeException localizableRuntimeException_ = (LRuntimeException)exception;
				actualResult = null != localizableRuntimeException_.innerException ? getInnerMostException(localizableRuntimeException_.innerException) : exception;
			}
			else
			{
				actualResult = exception;
			}

			return actualResult;
		}

		/// <summary>
		/// Opens the file in append mode so existing content is left untouched. The file is deleted
		/// afterwards if this probe created it. Any exception yields false.
		/// </summary>
		private bool canWriteToFile(File file)
		{
			bool fileAlreadyExists = file.exists();
			bool actualBoolResult;
			try
			{
				FileOutputStream stream = new FileOutputStream(file.getAbsolutePath(), true);
				stream.close();
				if (!fileAlreadyExists)
				{
					file.delete();
				}

				actualBoolResult = true;
				return actualBoolResult;
			}
			catch (System.Exception caught)
			{
				Throwable ex = ThrowableWrapper.wrapThrowable(caught);
				actualBoolResult = false;
				return actualBoolResult;
			}
		}

		/// <summary>
		/// Replaces initForm's placeholder layout with positions derived from the measured caption
		/// texts. The bold font is set only while measuring the backup-file caption, then the
		/// normal font is restored.
		/// </summary>
		private void customizePage()
		{
			String repositoryString = LString.getLocalizedString("RENVONIX_REPOSITORY_NAME_1");
			String backupFileString = LString.getLocalizedString("RENVONIX_BACKUP_FILE");
			String browseString = LString.getLocalizedString("RENVONIX_BROWSE");
			int availableWidth = 492;
			Point rSize = GraphicsHelper.getTextSize(this, repositoryString);
			this.setFont(StandardPage.BOLD_FONT);
			Point bfSize = GraphicsHelper.getTextSize(this, backupFileString);
			this.setFont(StandardPage.NORMAL_FONT);
			Point bSize = GraphicsHelper.getTextSize(this, browseString);
			int height = this.getFont().getFontMetrics().height;
			// Both captions share one column: with widths 90 and 70, captionWidth is 98.
			int captionWidth = java.lang.Math.max(rSize.x, bfSize.x) + 8;
			// The button is padded 16 horizontally and 8 vertically. With a 40x16 caption it
			// becomes 56x24, so editWidth is 492-(98+8+56)=330.
			Point bButtonSize = new Point(bSize.x + 8 + 8, bSize.y + 8);
			int curY = 4;
			((Control)this.repositoryLabel).setLocation(4, curY);
			((Control)this.repositoryLabel).setSize(rSize);
			((Control)this.repositoryNameLabel).setLocation(4 + captionWidth, curY);
			((Control)this.repositoryNameLabel).setSize(availableWidth - captionWidth, height);
			// Rows are spaced by the font height plus 24.
			curY += height + 24;
			((Control)this.backupFileLabel).setLocation(4, curY);
			((Control)this.backupFileLabel).setSize(bfSize);
			int editWidth = availableWidth - (captionWidth + 8 + bButtonSize.x);
			((Control)this.backupFileEdit).setLocation(4 + captionWidth, curY - 2);
			((Control)this.backupFileEdit).setSize(editWidth, height + 4);
			((Control)this.browseButton).setLocation(4 + captionWidth + editWidth + 8, 1 + curY - (bButtonSize.y - bfSize.y) / 2);
			((Control)this.browseButton).setSize(bButtonSize);
			curY += height + 24;
			((Control)this.statusLabel).setLocation(4, curY);
			((Control)this.statusLabel).setSize(availableWidth, height);
			curY += height;
			((Control)this.statusProgress).setLocation(4, curY);
			((Control)this.statusProgress).setSize(availableWidth, 16);
			curY += 24;
			// With a font height of 16, curY goes 4, 44, 84, 100, 124, so the client area becomes
			// 500x124.
			this.setClientSize(500, curY);
		}

		/// <summary>
		/// Prompts only when the name was typed and the file exists; any answer other than Yes
		/// returns false.
		/// </summary>
		private bool checkOverwrite(File file)
		{
			bool actualBoolResult;
			if (this.needToCheckOverwrite && file.exists() && DialogResult.YES != FlatMessageBox.show(this, LString.getLocalizedString("RENVONIX_OVERWRITE_FILE", file), LString.getLocalizedString("Save_Snapshot_of_Repository"), MessageBox.YESNO | MessageBox.ICONQUESTION))
			{
				actualBoolResult = false;
			}
			else
			{
				actualBoolResult = true;
			}

			return actualBoolResult;
		}

		/// <summary>
		/// Sets placeholder positions that customizePage later overwrites. Handlers are bound by
		/// method name strings, so renaming onBackupFileEditTextChanged or onBrowseButtonClick
		/// requires changing those strings too.
		/// </summary>
		private void initForm()
		{
			this.setText(LString.getLocalizedString("Save_Snapshot_of_Repository"));
			this.setClientSize(500, 100);
			this.repositoryLabel.setControlID("repositoryLabel");
			((Control)this.repositoryLabel).setLocation(8, 8);
			((Control)this.repositoryLabel).setSize(120, 16);
			((Control)this.repositoryLabel).setTabStop(false);
			((Control)this.repositoryLabel).setText(LString.getLocalizedString("RENVONIX_REPOSITORY_NAME_1"));
			this.repositoryNameLabel.setControlID("repositoryNameLabel");
			((Control)this.repositoryNameLabel).setLocation(130, 8);
			((Control)this.repositoryNameLabel).setSize(288, 16);
			((Control)this.repositoryNameLabel).setTabStop(false);
			this.backupFileLabel.setControlID("backupFileLabel");
			((Control)this.backupFileLabel).setLocation(8, 40);
			((Control)this.backupFileLabel).setSize(120, 16);
			((Control)this.backupFileLabel).setTabStop(false);
			((Control)this.backupFileLabel).setText(LString.getLocalizedString("RENVONIX_BACKUP_FILE"));
			this.backupFileEdit.setControlID("backupFileEdit");
			((Control)this.backupFileEdit).setLocation(130, 37);
			((Control)this.backupFileEdit).setSize(288, 20);
			((Control)this.backupFileEdit).setTabIndex(0);
			this.backupFileEdit.addOnTextChanged(new com.ms.wfc.core.EventHandler(this, "onBackupFileEditTextChanged"));
			this.backupFileEdit.setCaptionLabel(this.backupFileLabel);
			this.browseButton.setControlID("browseButton");
			((Control)this.browseButton).setLocation(424, 36);
			((Control)this.browseButton).setSize(70, 24);
			((Control)this.browseButton).setTabIndex(1);
			((Control)this.browseButton).setText(LString.getLocalizedString("RENVONIX_BROWSE"));
			((Control)this.browseButton).addOnClick(new com.ms.wfc.core.EventHandler(this, "onBrowseButtonClick"));
			this.statusLabel.setControlID("statusLabel");
			((Control)this.statusLabel).setLocation(8, 72);
			((Control)this.statusLabel).setSize(480, 16);
			((Control)this.statusLabel).setTabStop(false);
			((LocalizableUserControl)this.statusProgress).setControlID("statusProgress");
			((Control)this.statusProgress).setLocation(8, 90);
			((Control)this.statusProgress).setSize(486, 16);
			((Control)this.statusProgress).setTabStop(false);
			// The 0..100 range matches the percentages that BusyBodyAdapter.onUpdate writes.
			this.statusProgress.setMinimum(0L);
			this.statusProgress.setMaximum(100L);
			this.statusProgress.setBorderStyle(BorderStyle.FIXED_SINGLE);
			Control[] array = new Control[]
			{
				this.statusLabel,
				this.repositoryNameLabel,
				this.statusProgress,
				this.backupFileLabel,
				this.browseButton,
				this.backupFileEdit,
				this.repositoryLabel
			};
			this.setNewControls(array);
		}

		/// <summary>
		/// Any edit, including programmatic setText calls, re-arms the overwrite prompt and
		/// re-evaluates the OK button.
		/// </summary>
		private void onBackupFileEditTextChanged(object sender, Event ev)
		{
			this.needToCheckOverwrite = true;
			this.updateControls(null, null);
		}

		/// <summary>
		/// The save dialog opens on the typed file if it exists, otherwise in its folder if that
		/// exists. Failing those it uses the registry's last folder, then My Documents, and finally
		/// no initial folder at all.
		/// </summary>
		private void onBrowseButtonClick(object sender, Event ev)
		{
			try
			{
				String name = StringImpl.trim(this.backupFileEdit.getText());
				File file = null;
				File dir = null;
				try
				{
					if (0 != StringImpl.length(name))
					{
						file = new File(name);
						if (file.isDirectory())
						{
							dir = file;
							file = null;
						}
						else
						{
							// A name without a parent makes getParent return null, so new File
							// throws; the catch below then clears both file and dir.
							dir = new File(file.getParent());
							if (!file.exists())
							{
								file = null;
							}

							if (!dir.exists())
							{
								dir = null;
							}
						}
					}
				}
				catch (System.Exception ex)
				{
					Throwable exception = ThrowableWrapper.wrapThrowable(ex);
					dir = null;
					file = null;
				}

				RegistryKey key = ApplicationContext.getRenvonixRegistryKeyFromCurrentUser(false);
				if (null == dir)
				{
					Object outputDirObject = null != key ? key.getValue("LastBackupDir") : null;
					if (outputDirObject is String)
					{
						dir = new File((String)outputDirObject);
						if (!dir.exists())
						{
							dir = null;
						}
					}

					if (null == dir)
					{
						dir = new File(ApplicationContext.getMyDocumentsDirectoryPath());
					}

					if (!dir.exists())
					{
						dir = null;
					}
				}

				SaveFileDialog dialog = new SaveFileDialog();
                dialog.setAddExtension(true);
                dialog.setValidateNames(true);
                dialog.setDefaultExt(com.renvonix.repository.ui.BackupRepositoryPage.DEFAULT_BACKUP_EXTENSION_FILTER);
                dialog.setFilter(com.renvonix.repository.ui.BackupRepositoryPage.DEFAULT_BACKUP_FILTER);
				// A preselected file takes precedence over the initial folder.
				if (null != file)
				{
                    dialog.setFileName(file.getAbsolutePath());
				}
				else if (null != dir)
				{
                    dialog.setInitialDir(dir.getAbsolutePath());
				}

				if (DialogResult.OK == dialog.showDialog())
				{
					name = ((FileDialog)dialog).getFileName();
					((Control)this.backupFileEdit).setText(name);
					// Cleared after setText, whose text-changed handler sets the flag, so a name
					// chosen in the dialog is not prompted again in checkOverwrite.
					this.needToCheckOverwrite = false;
					file = new File(name);
					dir = new File(file.getParent());
					if (null != key)
					{
						key.setValue("LastBackupDir", dir.getAbsolutePath());
					}
				}
			}
			catch (System.Exception caught)
			{
				// Any other failure is reported; the controls are still refreshed afterwards.
				Throwable ex2 = ThrowableWrapper.wrapThrowable(caught);
				ApplicationContext.report(ex2, true, false);
			}

			this.updateControls(null, null);
		}

		/// <summary>
		/// XOR with true is a negation, so the inputs are enabled only when no backup runs and the
		/// status controls are visible only during one. checkOk calls back into canEnableOk.
		/// </summary>
		private void updateControls(Object sender, Event ev)
		{
			bool invert = true;
			if (null != this.dialog)
			{
				this.dialog.checkOk();
			}

			((Control)this.backupFileEdit).setEnabled(this.isArchiving ^ invert);
			((Control)this.browseButton).setEnabled(this.isArchiving ^ invert);
			((Control)this.statusLabel).setVisible(this.isArchiving);
			((Control)this.statusProgress).setVisible(this.isArchiving);
		}

		/// <summary>
		/// Bridges the archive's progress reports to the page's label and progress bar. Only the
		/// text and update callbacks do any work.
		/// </summary>
		[JavaFlags(40)]
		public class BusyBodyAdapter : BusyBodyItem
		{
			private readonly FlatLabel statusLabel;
			private readonly FlatProgressBar statusProgress;

			[JavaFlags(0)]
			public BusyBodyAdapter(FlatLabel statusLabel, FlatProgressBar statusProgress)
			{
				this.statusLabel = statusLabel;
				this.statusProgress = statusProgress;
			}

			[JavaFlags(4)]
			public override void onAllowCancel(bool allowCancel)
			{
			}

			[JavaFlags(4)]
			public override void onCancel()
			{
			}

			[JavaFlags(4)]
			public override void onChangeDisplayAnimation(bool value)
			{
			}

			[JavaFlags(4)]
			public override void onSetProgressText(String text)
			{
				((Control)this.statusLabel).setText(text);
				// Pumping messages repaints the label and lets a Cancel click reach processCancel
				// during the synchronous backup.
				Application.doEvents();
			}

			[JavaFlags(4)]
			public override void onSetSecondaryText(String text)
			{
			}

			[JavaFlags(4)]
			public override void onStart()
			{
			}

			[JavaFlags(4)]
			public override void onTerminate()
			{
			}

			[JavaFlags(4)]
			public override void onUpdate()
			{
				// The percentage fits the bar's 0..100 range set in initForm.
				int percentConsumed = this.getPercentConsumed();
				this.statusProgress.setValue(percentConsumed);
				Application.doEvents();
			}
		}
	}
}
