/*
 * Wraps a multi-select OpenFileDialog. After OK, it resolves each picked file to its repository
 * item's current version and passes each version to a caller-supplied predicate, showing an error
 * for every version the predicate rejects. It also remembers the folder of the first picked file
 * in the user's MRU settings; a path on the vault drive is first resolved to its latest-version
 * path. The outcome is kept in result: OK once processOk runs, Cancel otherwise, read through
 * getDialogResult. Failures while building the dialog or processing files are logged rather than
 * thrown.
 */
namespace com.renvonix.ui
{
	using System;
	using System.Collections;
	using System.IO;
	using System.Windows.Forms;
	using com.renvonix.client;
	using com.renvonix.repository;
	using com.renvonix.utils;
	using com.renvonix.executive.locale;

	public	partial class OpenDialogHelper
	{
		private const int ICON_ERROR = 16;

		/// <summary>
		/// Vault drive letter used to detect vault paths. For example, if it is "M", a path such as
		/// "M:\\a\\b.prt" contains "M:" and is resolved to its latest-version path.
		/// </summary>
		private System.String driveLetter = null;
		private System.Windows.Forms.OpenFileDialog openDlg = null;
		private MRUHelper mruHelper = null;
		/// <summary>
		/// Stays Cancel until processOk runs.
		/// </summary>
		private System.Windows.Forms.DialogResult result = System.Windows.Forms.DialogResult.Cancel;
		private IVersionThumbnailPredicate predicate;

		public OpenDialogHelper(com.ms.wfc.ui.Form owner, IVersionThumbnailPredicate predicate)
		{
			this.predicate = predicate;
			mruHelper = new MRUHelper(ClientContext.getSingleton().getUserContext().getUser());
			try
			{
				openDlg = new System.Windows.Forms.OpenFileDialog();

				driveLetter = VaultManager.getSingleton().getMFilesDriveLetter();
				openDlg.RestoreDirectory = true;
				openDlg.Multiselect = true;
				// This is to stop open of deleted designs and allows other file selection
				openDlg.Filter = LString.getLocalizedString("DLG_OpenDesign_Filter");
			}
			catch (System.Exception ee)
			{
				System.Exception e = ee;
				com.renvonix.utils.ApplicationContext.logException(e);
			}
		}
		
		
#region //PUBLIC_METHODS

		public virtual void  setTitle(System.String titleText)
		{
			openDlg.Title = titleText;
		}

		public virtual void  setFilter(System.String filter)
		{
			openDlg.Filter = filter;
		}

		public virtual void  setMultiSelect(bool multiSelect)
		{
			openDlg.Multiselect = multiSelect;
		}

		public virtual System.Windows.Forms.DialogResult getDialogResult()
		{
			return result;
		}

		public virtual void  setDialogResult(System.Windows.Forms.DialogResult dlgResult)
		{
			result = dlgResult;
		}

		public virtual void  showDialog()
		{
			System.Windows.Forms.DialogResult r = openDlg.ShowDialog();
			if (r.Equals(System.Windows.Forms.DialogResult.OK))
				processOk(openDlg);
			else
				setDialogResult(System.Windows.Forms.DialogResult.Cancel);
		}

		public virtual bool processOk(System.Windows.Forms.OpenFileDialog dialog)
		{
			// Set before anything that can fail, so getDialogResult reports OK even when resolving
			// or inserting throws and the error is only logged.
			setDialogResult(System.Windows.Forms.DialogResult.OK);
			System.String designToOpen = dialog.FileName;
			try
			{
				// Only FileName, the first selected file, feeds the MRU folder; insertVersions
				// works on all of FileNames.
				if (driveLetter != null && designToOpen.Contains(driveLetter + ":"))
				{
					designToOpen = VaultManager.getSingleton().getLatestVersionFilepath(designToOpen);
				}
				// Runs before the folder is saved. Any exception other than RepositoryException
				// propagates here and skips the MRU update.
				insertVersions();
				System.IO.FileInfo linkInfo = new System.IO.FileInfo(designToOpen);
				System.String dir = linkInfo.DirectoryName;
				mruHelper.setValueInOthersKey("lastOpenFileFolderReference", dir);
			}
			catch (System.Exception e)
			{
				com.renvonix.utils.ApplicationContext.logException(e);
			}
			return true;
		}

		private void insertVersions()
		{
			ClientContext cc = ClientContext.getSingleton();
			try
			{
				// beginExecution and endExecution bracket the whole batch; the finally block makes
				// endExecution run even when resolving a file throws.
				predicate.beginExecution();
				System.String[] selectedItemNames = openDlg.FileNames;
				System.Collections.ArrayList allReferences = new System.Collections.ArrayList();
				System.Collections.ArrayList selectedReferences = new System.Collections.ArrayList();
				// getRvrList returns one reference per file in the same order, and the loop below
				// depends on that pairing.
				allReferences = getRvrList(selectedItemNames);
				System.Collections.IEnumerator rvrs = allReferences.GetEnumerator();
				for (int ix = 0; ix < selectedItemNames.Length; ix++)
					selectedReferences.Add(selectedItemNames[ix]);
				System.Collections.IEnumerator rvrNames = allReferences.GetEnumerator();
				rvrs = selectedReferences.GetEnumerator();
				// rvrs walks the file names in step with rvrNames over the references, so an error
				// message names the right file. For example, with files a and b and the second
				// reference rejected, the message shows b.
				rvrs.MoveNext();
				while (rvrNames.MoveNext())
				{
					RepositoryVersionReference rvr = (RepositoryVersionReference) rvrNames.Current;
					System.String sRvrName = (System.String) rvrs.Current;
					rvrs.MoveNext();
					if (!predicate.execute(rvr))
					{
						System.String message = LString.getLocalizedString("MSG_UNABLE_TO_INSERT", sRvrName);
						FlatMessageBox.show(message, LString.getLocalizedString("ERROR"), ICON_ERROR);
					}
				}
			}
			catch (RepositoryException e)
			{
				com.renvonix.utils.ApplicationContext.logException(e);
			}
			finally
			{
				predicate.endExecution();
			}
		}

		/// <summary>
		/// The current version of each picked file, in the order picked.
		/// </summary>
		internal static System.Collections.ArrayList getRvrList(System.String[] fileNames)
		{
			System.Collections.ArrayList references = new System.Collections.ArrayList();
			for (int i = 0; i < fileNames.Length; i++)
			{
				// The path's reference has no item type; the file's kind is its extension's, as a part and its drawing may share a name.
				RepositoryReference reference = RepositoryReference.createReferenceFromFilePath(fileNames[i]);
				reference.setItemType(RepositoryReference.getRenvonixFileTypeFromExtension(Path.GetExtension(fileNames[i])));
				// The version ID is the item's current one at the time of this call, so later
				// check-ins are not reflected.
				com.renvonix.repository.ItemThumbnail item = com.renvonix.repository.client.RepositoryContext.getSingleton().getItemFromRepo(reference);
				references.Add(new RepositoryVersionReference(item.getRepositoryReference(), item.getCurrentVersionID()));
			}
			return references;
		}

		public virtual void  dispose()
		{
			mruHelper = null;
		}
#endregion
	}
}
