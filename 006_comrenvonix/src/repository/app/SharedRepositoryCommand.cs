/*
 * Builds undoable copy, move and rename changes for repository folders and items, and hands each
 * one to the caller's ChangeContext. Copy and move work the same way: they work out a display
 * name, build undo and redo texts from localized strings, create a change item, open a transaction
 * on the context, set its texts, then record the change. Rename checks the new name, builds a
 * rename change item and records it without opening a transaction. The class keeps no state, so
 * every method works only with its arguments.
 */
namespace com.renvonix.repository.app
{
	using com.renvonix.admin;
	using com.renvonix.client;
	using com.renvonix.executive.locale;
	using com.renvonix.utils;
	using com.ms.vjsharp.cor;
	using com.ms.vjsharp.lang;
	/// <summary>
	/// Util class that exposes common Repository actions.
	/// </summary>
	public class SharedRepositoryCommand
	{
		/// <summary>
		/// Copies one folder: the folder reference goes in the folder-reference array and the
		/// item-reference array stays empty, the reverse of copyItem. The folder name is passed as
		/// an argument to the localized strings rather than appended. The transaction is opened and
		/// given its texts before recordChange, so the change is recorded while that transaction is
		/// open.
		/// </summary>
		public static void copyFolder(RepositoryBrowser browser, string sourceFolderReference, string targetFolderReference, IRepository targetRepository, ChangeContext changeContext)
		{
			ReferenceParser sourceReferenceParser = new ReferenceParser(sourceFolderReference);
			string folderName = sourceReferenceParser.getFolderName();
			try
			{
				string undoString = LString.getLocalizedString("DLG_SharedRepositoryCommand_1317", folderName);
				string redoString = LString.getLocalizedString("DLG_SharedRepositoryCommand_1318", folderName);
				CopyChangeItem copyChangeItem = new CopyChangeItem(browser, undoString, redoString, new RepositoryReference[] {}, new System.String[] { sourceFolderReference}, targetFolderReference, targetRepository);
				ChangeTransaction changeTransaction = changeContext.openTransaction();
				changeTransaction.setRedoText(redoString);
				changeTransaction.setUndoText(undoString);
				changeContext.recordChange(copyChangeItem);
			}
			catch (OperationCanceledByUser )
			{
			}
		}
		
		/// <summary>
		/// Copies any number of items by their repository references and passes no folder
		/// references.
		/// </summary>
		public static void copyItem(RepositoryBrowser browser, ItemThumbnail[] sourceItems, string targetFolderReference, IRepository targetRepository, ChangeContext changeContext)
		{
			RepositoryReference[] repositoryReferences = new RepositoryReference[sourceItems.Length];
			for (int i = 0; i < sourceItems.Length; i++)
			{
				repositoryReferences[i] = sourceItems[i].getRepositoryReference();
			}

			// A generic localized label is used unless exactly one item is given. For example, one
			// item named "A" gives undo and redo texts built from "A", while zero or three items
			// use the generic label. An empty array still records a change, with an empty
			// reference array.
			string name = LString.getLocalizedString("DLG_RepositoryCommandFactory_1256");
			if (sourceItems.Length == 1)
			{
				name = sourceItems[0].getName();
			}

			try
			{
				string undoString = LString.getLocalizedString("DLG_SharedRepositoryCommand_1317", name);
				string redoString = LString.getLocalizedString("DLG_SharedRepositoryCommand_1318", name);
				CopyChangeItem copyChangeItem = new CopyChangeItem(browser, undoString, redoString, repositoryReferences, new string[] {}, targetFolderReference, targetRepository);
				ChangeTransaction changeTransaction = changeContext.openTransaction();
				changeTransaction.setRedoText(redoString);
				changeTransaction.setUndoText(undoString);
				changeContext.recordChange(copyChangeItem);
			}
			catch (OperationCanceledByUser )
			{
			}
		}
		
		/// <summary>
		/// Does the same as copyFolder but builds a MoveChangeItem. Here the undo and redo texts
		/// are the localized prefix plus a space plus the folder name.
		/// </summary>
		public static void moveFolder(RepositoryBrowser browser, string sourceFolderReference, string targetFolderReference, IRepository targetRepository, ChangeContext changeContext)
		{
			ReferenceParser sourceReferenceParser = new ReferenceParser(sourceFolderReference);
			string folderName = sourceReferenceParser.getFolderName();
			try
			{
				string undoString = LString.getLocalizedString("DLG_SharedRepositoryCommand_1319") + " " + folderName;
				string redoString = LString.getLocalizedString("DLG_SharedRepositoryCommand_1320") + " " + folderName;
				MoveChangeItem moveChangeItem = new MoveChangeItem(browser, undoString, redoString, new RepositoryReference[] {}, new System.String[] { sourceFolderReference}, targetFolderReference, targetRepository);
				ChangeTransaction changeTransaction = changeContext.openTransaction();
				changeTransaction.setRedoText(redoString);
				changeTransaction.setUndoText(undoString);
				changeContext.recordChange(moveChangeItem);
			}
			catch (OperationCanceledByUser )
			{
			}
		}
		
		/// <summary>
		/// Does the same as copyItem but builds a MoveChangeItem, with the name appended after a
		/// space.
		/// </summary>
		public static void moveItem(RepositoryBrowser browser, ItemThumbnail[] sourceItems, string targetFolderReference, IRepository targetRepository, ChangeContext changeContext)
		{
			RepositoryReference[] repositoryReferences = new RepositoryReference[sourceItems.Length];
			for (int i = 0; i < sourceItems.Length; i++)
			{
				repositoryReferences[i] = sourceItems[i].getRepositoryReference();
			}

			string name = LString.getLocalizedString("DLG_RepositoryCommandFactory_1256");
			if (sourceItems.Length == 1)
			{
				name = sourceItems[0].getName();
			}

			try
			{
				string undoString = LString.getLocalizedString("DLG_SharedRepositoryCommand_1319") + " " + name;
				string redoString = LString.getLocalizedString("DLG_SharedRepositoryCommand_1320") + " " + name;
				MoveChangeItem moveChangeItem = new MoveChangeItem(browser, undoString, redoString, repositoryReferences, new string[] {}, targetFolderReference, targetRepository);
				ChangeTransaction changeTransaction = changeContext.openTransaction();
				changeTransaction.setRedoText(redoString);
				changeTransaction.setUndoText(undoString);
				changeContext.recordChange(moveChangeItem);
			}
			catch (OperationCanceledByUser )
			{
			}
		}
		
		/// <summary>
		/// A null name returns quietly. A name that is empty after trimming throws
		/// RepositoryUserException. No transaction is opened here, unlike in copy and move.
		/// </summary>
		public static void renameFolder(Guid browserID, string folderReference, string newFolderName, IRepository repository, ChangeContext changeContext)
		{
			if (newFolderName == null)
			{
				return ;
			}

			UserContext user = ClientContext.getSingleton().getUserContext();
			newFolderName = StringImpl.trim(newFolderName);
			if (StringImpl.length(newFolderName) == 0)
			{
				throw new RepositoryUserException("DLG_DrawingCommandFactory_812", true);
			}

			ReferenceParser.isNameValid(newFolderName);
			ReferenceParser sourceReferenceParser = new ReferenceParser(folderReference);
			string folderName = sourceReferenceParser.getFolderName();
			// The texts use the current folder name parsed from the reference, not the new name.
			string undoString = LString.getLocalizedString("DLG_SharedRepositoryCommand_1321") + " " + folderName;
			string redoString = LString.getLocalizedString("DLG_SharedRepositoryCommand_1322") + " " + folderName;
			RenameFolderChangeItem renameFolderChangeItem = new RenameFolderChangeItem(browserID, undoString, redoString, user, folderReference, newFolderName, repository);
			changeContext.recordChange(renameFolderChangeItem);
		}
		
		/// <summary>
		/// Returns true only when a rename change was recorded. A null name returns false without
		/// throwing, but a blank name throws.
		/// </summary>
		public static bool renameItem(Guid browserID, ItemThumbnail item, string newItemName, IRepository repository, ChangeContext changeContext)
		{
			if (newItemName == null)
			{
				return false;
			}

			UserContext user = ClientContext.getSingleton().getUserContext();
			newItemName = StringImpl.trim(newItemName);
			if (StringImpl.length(newItemName) == 0)
			{
				throw new RepositoryUserException("DLG_DrawingCommandFactory_812", true);
			}

			string oldItemName = item.getName();
			// The name is compared after trimming and the comparison is case-sensitive. For
			// example, an old name "Plan" and a new name " Plan " trims to "Plan", so nothing is
			// recorded and the method returns false. A new name "plan" would be recorded as a
			// rename.
			if (!(oldItemName.Equals(newItemName)))
			{
				ReferenceParser.isNameValid(newItemName);
				string undoString = LString.getLocalizedString("DLG_SharedRepositoryCommand_1321") + " " + oldItemName;
				string redoString = LString.getLocalizedString("DLG_SharedRepositoryCommand_1322") + " " + oldItemName;
				RenameItemChangeItem renameItemChangeItem = new RenameItemChangeItem(browserID, undoString, redoString, user, item.getRepositoryReference(), oldItemName, newItemName, repository);
				changeContext.recordChange(renameItemChangeItem);
				return true;
			}

			return false;
		}
		public SharedRepositoryCommand()
		{
		}
		
		/// <summary>
		/// Calls ObjectImpl.clone on this object before returning the base class's memberwise copy.
		/// </summary>
		[JavaFlags(4227077)]
		public virtual System.Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		/// <summary>
		/// Builds the string form through ObjectImpl.jloToString instead of the default .NET
		/// ToString.
		/// </summary>
		[JavaFlags(4227073)]
		public override System.String ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
