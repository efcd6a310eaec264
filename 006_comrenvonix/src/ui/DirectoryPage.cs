/*
 * Provides a folder picker built from a read-only path box, a directory tree, a drive combo box
 * and a browse button. The combo box holds the logical drives, plus at most one placeholder item
 * for a remote reference or a UNC share, and choosing an item rebuilds the tree. The tree loads
 * lazily: folders off the target path get one blank child so they show an expand button, and a
 * user expansion replaces the children with a fresh disk listing. The path setters split a path
 * into a stack of folder names that addSubdirectories pops while it descends, and the shared flags
 * internalChange and disableNodeSelection stop reloads and outside select notifications during
 * these programmatic changes. The browse button calls shell32's folder dialog through wrapper
 * classes that copy their public fields into a sequential-layout helper before each native call
 * and copy them back afterwards.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;
using com.ms.win32;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.ms.wfc.util;
using com.fenvovio.jgl;
using com.renvonix.repository;
using com.ms.com;
using com.ms.wfc.io;
using com.renvonix.utils;
using com.renvonix.executive.locale;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
using com.ms.vjsharp.@struct;
using ComponentModel = System.ComponentModel;
using EventHandler = com.ms.wfc.core.EventHandler;
using AnchorStyles = com.ms.wfc.ui.ControlAnchor;

namespace com.renvonix.ui
{
	/// <summary>
	/// The child controls are laid out twice: initForm places them at fixed positions during
	/// construction, and customizePage moves and resizes them from a measured text size once the
	/// window handle exists.
	/// </summary>
	public class DirectoryPage : ResourceControl
	{
		public static readonly Font NORMAL_FONT = StandardPage.NORMAL_FONT;
		public static readonly Font BOLD_FONT = StandardPage.BOLD_FONT;
		[JavaFlags(0xc)]
		public static Color DIALOG_BACKGROUND = StyleSheet.getSingleton().getDialogBackgroundColor();
		public static readonly System.String ALL_FILES_WILDCARD = "*.*";
		/// <summary>
		/// addSubdirectories skips listing entries equal to this or to PARENT_DIRECTORY, so the
		/// tree never gets nodes for the folder itself or for its parent.
		/// </summary>
		public static readonly System.String CURRENT_DIRECTORY = ".";
		public static readonly System.String PARENT_DIRECTORY = "..";
		/// <summary>
		/// Cleared at the start of every drive change and set to true only when the chosen combo
		/// item is a RemoteReferenceHolder.
		/// </summary>
		public bool remoteDriveSelected = false;
		/// <summary>
		/// Set by setRemotePath and read by getRemoteReference. No method here clears it, so it
		/// keeps the last remote holder after another drive is chosen.
		/// </summary>
		private DirectoryPage.RemoteReferenceHolder remoteHolder;
		/// <summary>
		/// Set to true by loadDriveList. setPath and setInitialFolderPath load the list first when
		/// it is still false, which is the case after construction with loadDriveListOnCreation
		/// false.
		/// </summary>
		private bool driveListLoaded = false;
		/// <summary>
		/// Written only through updatePath, together with the path box. getPath returns it, and
		/// setUNCPath compares against it to skip rebuilding for the share that is already shown.
		/// </summary>
		private System.String path;
		
		/// <summary>
		/// Set to true in the before-label-edit handler and back to false at the end of the
		/// after-label-edit handler.
		/// </summary>
		private bool editing = false;
		/// <summary>
		/// Holds two images: index 0 is the closed folder and index 1 the open folder, in the order
		/// the constructor adds them.
		/// </summary>
		private ImageList images = new ImageList();
		
		/// <summary>
		/// Attribute mask. A directory whose attributes share any bit with it is left out of the
		/// tree, except on the drive that VaultManager reports.
		/// </summary>
		private int excludeFlags = 0;
		private int openImage;
		private int closedImage;
		
		/// <summary>
		/// Built by method name in the constructor and handed out by the getters, so that other
		/// controls can run onDeleteFolder and onNewFolder against the current selection.
		/// </summary>
		private EventHandler folderDeleteEventHandler;
		private EventHandler folderNewEventHandler;
		/// <summary>
		/// Holds a single handler, replaced on each call to addOnDriveChangedEventHandler, and
		/// invoked at the end of every onDriveSelectionChanged.
		/// </summary>
		private EventHandler onDriveChangeEventHandler;
		/// <summary>
		/// onPathChanged compares the path box text with this value, ignoring case, so the same
		/// text is checked and reported only once until it changes.
		/// </summary>
		private System.String lastCheckedPath = "";
		
		/// <summary>
		/// Flag bits for SHBrowseForFolder's BROWSEINFO. onBrowseButtonClicked ORs BIF_USENEWUI and
		/// BIF_SHAREABLE into the dialog flags.
		/// </summary>
		public const int BIF_RETURNONLYFSDIRS = 0x0001;
		public const int BIF_DONTGOBELOWDOMAIN = 0x0002;
		public const int BIF_STATUSTEXT = 0x0004;
		public const int BIF_RETURNFSANCESTORS = 0x0008;
		public const int BIF_EDITBOX = 0x0010;
		public const int BIF_VALIDATE = 0x0020;
		public const int BIF_NEWDIALOGSTYLE = 0x0040;
		/// <summary>
		/// 0x40 + 0x10 = 0x50. The two bits do not overlap, so the sum is the same as OR-ing them.
		/// </summary>
		public const int BIF_USENEWUI = (BIF_NEWDIALOGSTYLE + BIF_EDITBOX);
		public const int BIF_BROWSEINCLUDEURLS = 0x0080;
		public const int BIF_BROWSEFORCOMPUTER = 0x1000;
		public const int BIF_BROWSEFORPRINTER = 0x2000;
		public const int BIF_BROWSEINCLUDEFILES = 0x4000;
		public const int BIF_SHAREABLE = 0x8000;
		[JavaFlags(0)]
		public bool disableNodeSelection = false;
		[JavaFlags(0)]
		public bool internalChange = false;
		[JavaFlags(0)]
		public com.ms.wfc.core.Container components = new com.ms.wfc.core.Container();
		[JavaFlags(4)]
		public FlatLabel pathLabel = new FlatLabel();
		[JavaFlags(4)]
		public FlatEdit pathEdit = new FlatEdit();
		[JavaFlags(4)]
		public FlatComboBox driveList = new FlatComboBox();
		[JavaFlags(4)]
		public FlatLabel drivesLabel = new FlatLabel();
		[JavaFlags(4)]
		public com.fenvovio.jgl.Sequence externalOnAfterSelectHandlers = new com.fenvovio.jgl.Array();
		[JavaFlags(4)]
		public FlatTreeView directoryTree = new FlatTreeView();
		[JavaFlags(4)]
		public FlatButton browseButton = new FlatButton();
		
		/// <summary>
		/// The three native shell32 entry points take and return the sequential helper classes. The
		/// public static wrappers further down convert to and from the wrapper classes.
		/// </summary>
		[DllImport("shell32", EntryPoint="SHBrowseForFolder", CharSet=CharSet.Auto)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[JavaFlags(0x810a)]
		private extern static DirectoryPage.ITEMIDLIST.ITEMIDLISTHelper nativeSHBrowseForFolder([In, Out] DirectoryPage.BROWSEINFO.BROWSEINFOHelper flagState);
		[DllImport("shell32", EntryPoint="SHGetPathFromIDList", CharSet=CharSet.Auto)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[JavaFlags(0x810a)]
		private extern static System.Boolean nativeSHGetPathFromIDList([In, Out] DirectoryPage.ITEMIDLIST.ITEMIDLISTHelper pidl, StringBuilder pszPath);
		[DllImport("shell32", EntryPoint="SHGetSpecialFolderLocation", CharSet=CharSet.Auto)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[JavaFlags(0x810a)]
		private extern static System.Boolean nativeSHGetSpecialFolderLocation(System.Int32 hwndOwner, System.Int32 nFolder, [In, Out] DirectoryPage.ITEMIDLIST.ITEMIDLISTHelper ppidl);
		/// <summary>
		/// Uses an exclude mask of 4 and loads the drive list at once through the two-argument
		/// constructor.
		/// </summary>
		public DirectoryPage() : this(4)
		{
		}
		public DirectoryPage(System.Int32 excludeFlags) : this(excludeFlags, true)
		{
		}
		/// <summary>
		/// The order matters: initForm creates the controls and wires their events before the image
		/// list is attached, and the drive list is loaded last, after the tree and its images
		/// exist.
		/// </summary>
		public DirectoryPage(System.Int32 excludeFlags, bool loadDriveListOnCreation)
		{
			// Sets localization mode 1 on the ResourceControl base before any localized strings or
			// images are loaded.
			setLocalizationMode(1);
			System.Diagnostics.Debug.WriteLine("Constructing DirectoryPage...");
			this.excludeFlags = excludeFlags;
			
			initUIScheme();
			initForm();
			images.setColorDepth(BIF_VALIDATE);
			images.addImage(LImage.getLocalizedImage("FOLDER_CLOSED_ICON"));
			// Index 0 because the closed icon was the first image added to the empty list.
			closedImage = 0;
			images.addImage(LImage.getLocalizedImage("FOLDER_OPEN_ICON"));
			openImage = 1;
			// Gives the icons the tree's background color so they blend with the tree rows.
			Color uiBackColor = directoryTree.getBackColor();
			images.setBackColor(uiBackColor);
			
			directoryTree.setImageList(images);
			// These handlers refer to the methods by name string, so onDeleteFolder and
			// onNewFolder must keep their names and their (Object, Event) signatures.
			folderDeleteEventHandler = new EventHandler(this, "onDeleteFolder");
			folderNewEventHandler = new EventHandler(this, "onNewFolder");

			// When the caller passes false, the first setPath or setInitialFolderPath loads the
			// list instead.
			if (loadDriveListOnCreation)
				loadDriveList();
		}
		public virtual void  addOnAfterTreeLabelEdit(NodeLabelEditEventHandler eventHandler)
		{
			directoryTree.addOnAfterLabelEdit(eventHandler);
		}
		/// <summary>
		/// Handlers are kept in this page's own list rather than attached to the tree, so they run
		/// only through the page's dispatch. That dispatch honours disableNodeSelection and also
		/// fires for remote drive and browse selections.
		/// </summary>
		public virtual void  addOnAfterTreeSelect(TreeViewEventHandler eventHandler)
		{
			externalOnAfterSelectHandlers.add(eventHandler);
		}
		public virtual void  addOnBeforeTreeLabelEdit(NodeLabelEditEventHandler eventHandler)
		{
			directoryTree.addOnBeforeLabelEdit(eventHandler);
		}
		public virtual void  addOnPathTextChanged(EventHandler eventHandler)
		{
			pathEdit.addOnTextChanged(eventHandler);
		}
		/// <summary>
		/// Replaces any earlier handler instead of adding to it.
		/// </summary>
		public virtual void  addOnDriveChangedEventHandler(EventHandler newEventHandler)
		{
			onDriveChangeEventHandler = newEventHandler;
		}
		/// <summary>
		/// Returns null until updatePath has run, and an empty string after a selection was
		/// cleared.
		/// </summary>
		public virtual System.String getPath()
		{
			return path;
		}
		public virtual EventHandler getDeleteFolderEventHandler()
		{
			return folderDeleteEventHandler;
		}
		public virtual bool isRemoteDriveSelected()
		{
			return remoteDriveSelected;
		}
		public virtual EventHandler getNewFolderEventHandler()
		{
			return folderNewEventHandler;
		}
		public virtual FlatEdit getPathEdit()
		{
			return pathEdit;
		}
		/// <summary>
		/// Returns the combo text (such as "C:") for a local drive. For a holder it returns the
		/// archivable string of its repository reference, and when nothing is selected or the item
		/// is of another type it returns null.
		/// </summary>
		public virtual System.String getSelectedDrive()
		{
			try 
			{
				System.Object selectedObj = driveList.getSelectedItem();
				if (selectedObj is System.String)
					return (System.String) selectedObj;
				else if (selectedObj is RemoteReferenceHolder)
					return ((RemoteReferenceHolder) selectedObj).remoteReference.toArchivableString();
				else if (selectedObj is UNCPathHolder)
					return ((UNCPathHolder) selectedObj).uncReference.toArchivableString();
			}
			catch (System.Exception ex)
			{
				// this should never happen, so report it in case it does
				com.renvonix.utils.ApplicationContext.report(ex);
			}
			return null;
		}
		public virtual FlatTreeView getDirectoryTreeView()
		{
			return directoryTree;
		}
		public virtual System.Int32 getExcludeFlags()
		{
			return excludeFlags;
		}
		/// <summary>
		/// Only setRemotePath assigns the holder, so this stays null until a remote path has been
		/// set.
		/// </summary>
		public virtual RepositoryReference getRemoteReference()
		{
			if (remoteHolder != null)
				return remoteHolder.remoteReference;
			else
				return null;
		}
		public virtual bool isDriveListLoaded()
		{
			return driveListLoaded;
		}
		public virtual void  loadDriveList()
		{
			loadDriveList(false, false, null);
		}
		/// <summary>
		/// Rebuilds the combo from scratch. Each logical drive adds its two-character name, and an
		/// optional holder is appended after the drives and selected. Without a holder, C: is
		/// selected when present; otherwise the selection is left as removeAll leaves it.
		/// </summary>
		public virtual void  loadDriveList(bool addRemoteOrUNCPlaceHolder, bool isRemoteNew, System.Object remoteOrUNCHolder)
		{
			int cIndex = - 1;
			driveList.removeAll();
			System.String[] roots = File.getLogicalDrives();
			
			for (int i = 0; i < roots.Length; i++)
			{
				// Keeps the letter and colon of each root, for example "D:\" becomes "D:", which
				// is the form setSelectedDrive and setPath compare against.
				System.String driveLetter = roots[i].Substring(0, (2) - (0));
                driveList.addItem(driveLetter);
                if (driveLetter.Equals("c:", StringComparison.OrdinalIgnoreCase))
				{
					// The combo was just emptied and drives are appended in order, so combo index
					// i is the same as the index into roots.
					cIndex = i;
				}
			}
			
			if (addRemoteOrUNCPlaceHolder)
			{
				// The holder's ToString decides its text in the combo: driveName for remote
				// holders and machineName for UNC holders.
				int holderIndex = driveList.addItem(remoteOrUNCHolder);
				driveList.setSelectedIndex(holderIndex);
				// For an existing remote or UNC target the combo is disabled, which keeps the user
				// on the holder item. Only new targets leave it selectable.
				driveList.setEnabled(isRemoteNew);
			}
			else
			{
				driveList.setEnabled(true);
				if (cIndex >= 0)
					driveList.setSelectedIndex(cIndex);
			}
			driveListLoaded = true;
		}
		/// <summary>
		/// rvrPathPair.first must be the path string and second a RepositoryReference. The tree is
		/// emptied and not reloaded, and both flags are reset to false in the finally block
		/// whatever they were before.
		/// </summary>
		public virtual void  setRemotePath(System.String userName, Pair rvrPathPair, bool isRemoteNew)
		{
			try 
			{
				disableNodeSelection = true;
				internalChange = true;
				directoryTree.removeAll();
				driveList.removeAll();
				System.String tempPath = (System.String) rvrPathPair.first;
				RepositoryReference ref_Renamed = (RepositoryReference) rvrPathPair.second;
				int colonPos = tempPath.IndexOf(":");
				System.String driveName = null;
				// With a drive colon the label is the user name in parentheses plus the letter and
				// colon. For "X:\docs" colonPos is 1, Substring(0, 2) gives "X:", and the label
				// becomes "(user) X:". Without a colon the whole path is the label.
				if (colonPos != -1)
					driveName = "(" + userName + ") " + tempPath.Substring(colonPos - 1, (colonPos + 1) - (colonPos - 1));
				else
					driveName = tempPath;
				DirectoryPage.RemoteReferenceHolder holder = new DirectoryPage.RemoteReferenceHolder(this, driveName, ref_Renamed, userName);
				remoteHolder = holder;
				// The holder is selected while internalChange is true, so a combo change event at
				// this point does not try to load a local tree.
				loadDriveList(true, isRemoteNew, holder);
				// Only the path box shows the remote path; the path field that getPath returns is
				// left unchanged.
				pathEdit.setText("(" + userName + ") " + tempPath);
				return ;
			}
			catch (System.Exception ex)
			{
				// shouldn't happen, so report immediately.
				com.renvonix.utils.ApplicationContext.report(ex);
				System.Diagnostics.Debug.WriteLine(ex);
				System.Diagnostics.Debug.WriteLine(ex.StackTrace);
			}
			finally
			{
				internalChange = false;
				disableNodeSelection = false;
			}
		}
		/// <summary>
		/// Rebuilds the page for a UNC share unless the share is already shown. The combo is
		/// rebuilt with a UNCPathHolder (enabled), and setInitialFolderPath then loads the tree for
		/// the share's path.
		/// </summary>
		public virtual void  setUNCPath(RepositoryReference uncRef)
		{
			try 
			{
				disableNodeSelection = true;
				internalChange = true;
				System.String certifiedFilePath = uncRef.toDisplayString();
				certifiedFilePath = certifiedFilePath.Replace('/', '\\');
				// Only paths starting with two backslashes go on; any other reference leaves the
				// page as it is.
				if (certifiedFilePath == null || !certifiedFilePath.StartsWith("\\\\"))
					return ;
				System.String curFilePath = getPath();
				// A trailing backslash is added to the current path only when the new path has
				// one, so "\\srv\share" and "\\srv\share\" count as equal and cause no reload.
				if (curFilePath != null && curFilePath.Length > 0)
				{
					if (!curFilePath.EndsWith("\\") && certifiedFilePath.EndsWith("\\"))
						curFilePath = curFilePath + "\\";
					if (curFilePath.Equals(certifiedFilePath, StringComparison.OrdinalIgnoreCase))
						return ;
				}
				directoryTree.removeAll();
				driveList.removeAll();
				
				// Finds the first backslash after the leading pair. For "\\srv\share\dir" index is
				// 5, so machineName is "\\srv" and relativePath is "\share\dir". With no further
				// backslash, index is -1, Substring throws, and the catch only writes debug
				// output.
				int index = certifiedFilePath.IndexOf("\\", 2);
				System.String machineName = certifiedFilePath.Substring(0, (index) - (0));
				System.String relativePath = certifiedFilePath.Substring(index);
                DirectoryPage.UNCPathHolder holder = new DirectoryPage.UNCPathHolder(this, uncRef, machineName, relativePath);
				loadDriveList(true, true, holder);
				// internalChange is already true, and setInitialFolderPath sets it again and then
				// clears it in its own finally block before this method's finally runs.
				setInitialFolderPath(certifiedFilePath);
			}
			catch (System.Exception ex)
			{
				System.Diagnostics.Debug.WriteLine(ex);
				System.Diagnostics.Debug.WriteLine(ex.StackTrace);
			}
			finally
			{
				internalChange = false;
				disableNodeSelection = false;
			}
		}
		/// <summary>
		/// Moves through the tree that is already loaded to the node for tempPath, expanding each
		/// level on the way. It stops at the first name with no matching child and selects the
		/// deepest node it reached. The path box is set to the path, but the path field is not.
		/// </summary>
		public virtual void  setPath(System.String tempPath)
		{
			try 
			{
				disableNodeSelection = true;
				if (!driveListLoaded)
					loadDriveList();
				if (tempPath == null && directoryTree != null)
					directoryTree.setSelectedNode(null);
				System.Diagnostics.Debug.WriteLine("setPath: " + tempPath);
				if (directoryTree != null && tempPath.StartsWith("\\\\"))
				{
					directoryTree.removeAll();
				}
				
				System.String filePath;
				// Strips the leading pair of backslashes from a UNC path, so its first token is
				// the machine name, which matches the UNC holder's ToString.
				if (tempPath.StartsWith("\\\\"))
					filePath = tempPath.Substring(2);
				else
					filePath = tempPath;
				// Splits on the platform separator, a backslash on Windows: "C:\a\b" yields "C:",
				// "a" and "b", and empty segments from doubled separators are dropped.
				java.util.StringTokenizer tokenizer = new java.util.StringTokenizer(filePath, java.io.File.separator);
                System.Diagnostics.Debug.WriteLine("file separatiion mark:************" + java.io.File.separator);
				if (tokenizer.hasMoreTokens())
				{
					System.String drive = tokenizer.nextToken();
					System.Object[] drives = driveList.getItems();
					for (int i = 0; i < drives.Length; i++)
					{
						if (drives[i].ToString().Equals(drive, StringComparison.OrdinalIgnoreCase))
						{
							// Selects the matching combo item only when it is not already
							// selected, so choosing the drive that is already shown does not
							// repeat the drive change handling.
							if (driveList.getSelectedItem() != drives[i])
								driveList.setSelectedItem(drives[i]);
							break;
						}
					}
					
					// Starts from the tree's first root node, which loadDirectoryTree creates as
					// the only root.
					TreeNode curNode = directoryTree.getNode(0);
					while (tokenizer.hasMoreTokens())
					{
						// Expanding first replaces the blank placeholder with the real subfolders.
						// internalChange is not set here, so the expand handler relists the
						// children from disk.
						if (!curNode.isExpanded())
							curNode.expand();
						System.String nextToken = tokenizer.nextToken();
						TreeNode nodeToMove = null;
						TreeNode[] nodes = curNode.getNodes();
						for (int i = 0; i < nodes.Length; i++)
						{
							System.String nodeString = nodes[i].getText();
							if (nodeString.Equals(nextToken, StringComparison.OrdinalIgnoreCase))
							{
								nodeToMove = nodes[i];
								break;
							}
						}
						// A missing segment ends the walk. "C:\a\missing" selects the node for a.
						if (nodeToMove == null)
							break;
						curNode = nodeToMove;
					}
					// disableNodeSelection is true here, so the after-select handler updates the
					// path but does not notify outside listeners.
					directoryTree.setSelectedNode(curNode);
				}
				
				pathEdit.setText(filePath);
				return ;
			}
			catch (System.Exception ex)
			{
				// shouldn't happen, so report immediately.
				com.renvonix.utils.ApplicationContext.report(ex);
				System.Diagnostics.Debug.WriteLine(ex);
				System.Diagnostics.Debug.WriteLine(ex.StackTrace);
			}
			finally
			{
				// Only disableNodeSelection is restored. This method never changes internalChange.
				disableNodeSelection = false;
			}
		}
		public virtual bool isEditing()
		{
			return editing;
		}
		/// <summary>
		/// Always rebuilds the tree through loadDirectoryTree, with the folder names after the
		/// drive as a stack, so the target folder ends up selected and visible. A null path returns
		/// at once and leaves internalChange as it was.
		/// </summary>
		public virtual void  setInitialFolderPath(System.String inputFolderPath)
		{
			try 
			{
				if (inputFolderPath == null)
					return ;
				internalChange = true;
				if (!driveListLoaded)
					loadDriveList();
				System.Diagnostics.Debug.WriteLine("setInitialFolderPath: " + inputFolderPath);
				
				System.String drive;
				System.String relativePath;
				// For UNC input, backslashes are normalised and the path is recorded at once,
				// listeners are told with null arguments unless selection is disabled, and the
				// combo item named by the machine part is selected.
				if (inputFolderPath.StartsWith("\\\\"))
				{
				    System.String certifiedFilePath = inputFolderPath;
					certifiedFilePath = certifiedFilePath.Replace('/', '\\');
					updatePath(certifiedFilePath);
					int index = certifiedFilePath.IndexOf("\\", 2);
					System.String machineName = certifiedFilePath.Substring(0, (index) - (0));
					relativePath = certifiedFilePath.Substring(index);
					if (!disableNodeSelection)
						notifyDirectorySelectListeners(null, null);
					drive = machineName;
					setSelectedDrive(drive);
				}
				else
				{
					// The drive is the text up to and including the first colon, so "D:/x/y" gives
					// "D:". Without a colon IndexOf returns -1, the length becomes 0, the drive is
					// "", and setSelectedDrive falls back to index 0.
					drive = inputFolderPath.Substring(0, (inputFolderPath.IndexOf(":") + 1) - (0));
					setSelectedDrive(drive);
                    relativePath = inputFolderPath.Replace('/', '\\');
					// Continuing "D:/x/y": the slashes become backslashes, the text after the
					// colon is "\x\y", and makeStack turns it into a stack with "x" on top.
					relativePath = relativePath.Substring(relativePath.IndexOf(":") + 1);
				}
				System.String tempString = System.String.Copy(relativePath);
				java.util.Stack stack = makeStack(tempString);
				// For a bare root such as "C:\", makeStack returns null, so the tree is built for
				// the drive alone and no subfolder is selected.
				loadDirectoryTree(drive, stack);
				return ;
			}
			catch (System.Exception ex)
			{
				System.Diagnostics.Debug.WriteLine(ex);
				System.Diagnostics.Debug.WriteLine(ex.StackTrace);
			}
			finally
			{
				internalChange = false;
			}
		}
		/// <summary>
		/// Parses the reference's string form into a displayable folder path and passes it to
		/// setInitialFolderPath. That method clears internalChange in its own finally block before
		/// this method's finally runs again.
		/// </summary>
		public virtual void  setInitialFolderReference(RepositoryReference initialFolderReference)
		{
			try 
			{
				internalChange = true;
				RepositoryIdentifier ri = initialFolderReference.getRepositoryIdentifier();
				com.renvonix.repository.ReferenceParser sizeExpParser;
				sizeExpParser = new com.renvonix.repository.ReferenceParser(initialFolderReference.ToString());
				System.String path = sizeExpParser.getFolderReferenceForDisplay();
				setInitialFolderPath(path);
			}
			catch (System.Exception ex)
			{
				System.Diagnostics.Debug.WriteLine(ex);
				System.Diagnostics.Debug.WriteLine(ex.StackTrace);
			}
			finally
			{
				internalChange = false;
			}
		}
		/// <summary>
		/// Picks the combo index to select in two passes and falls back to index 0. The second pass
		/// compares the untrimmed driveLetter with each combo item's text and overrides the first,
		/// so "\\srv" finds a UNC holder whose ToString is "\\srv".
		/// </summary>
		public virtual void  setSelectedDrive(System.String driveLetter)
		{
			int defDriveIndex = 0;
			System.String[] drives = File.getLogicalDrives();
			// The first pass matches the trimmed letter against the logical drives and keeps the
			// last match, because the loop has no break. The index is taken as a combo index,
			// which lines up while the combo holds only the drives in the same order.
			for (int i = 0; i < drives.Length; i++)
			{
				System.String driveStr = drives[i].Substring(0, (2) - (0));
				if (driveStr.Equals(driveLetter.Trim(), StringComparison.OrdinalIgnoreCase))
				{
					defDriveIndex = i;
				}
			}
			
			System.Object[] items = driveList.getItems();
			for (int i = 0; i < items.Length; i++)
			{
				System.String item = items[i].ToString();
				if (driveLetter.Equals(item, StringComparison.OrdinalIgnoreCase))
				{
					defDriveIndex = i;
					break;
				}
			}
			
			driveList.setSelectedIndex(defDriveIndex);
			return ;
		}
		/// <summary>
		/// New folders can go under any selected node, including a drive root.
		/// </summary>
		public virtual bool shouldEnableNewFolderButton()
		{
			TreeNode treeNode = directoryTree.getSelectedNode();
			if (treeNode == null)
				return false;
			else
				return true;
		}
		/// <summary>
		/// Deletion also needs the selected node to have a parent, because root nodes stand for
		/// drives or shares.
		/// </summary>
		public virtual bool shouldEnableDeleteFolderButton()
		{
			TreeNode treeNode = directoryTree.getSelectedNode();
			if (treeNode == null)
				return false;
			else if (treeNode.getParent() == null)
				return false;
			else
				return true;
		}
		
		/// <summary>
		/// Adds a child node under parentNode for each subdirectory on disk, sorted by name. When
		/// folderPath is given, it pops the next target name and recurses into the matching child
		/// until the stack is empty. It then selects the last match and lists that folder's
		/// children.
		/// </summary>
		[JavaFlags(0x4)]
		public virtual void  addSubdirectories(TreeNode parentNode, java.util.Stack folderPath)
		{
			// A null or empty stack gives a null target, so no name matches and every subfolder
			// gets only a placeholder child.
			System.String parentStr = (folderPath == null || folderPath.isEmpty())?null:(System.String) folderPath.pop();
			Cursor originalCursor = this.getCursor();
			this.setCursor(Cursor.WAIT);
			try 
			{
				System.String filePath = parentNode.getFullPath();
				// The listing pattern is the node's full path plus "*". A drive root reads "C:\"
				// because DirectoryTreeNode adds the separator, so the pattern becomes "C:\*".
				System.String searchPattern = File.combine(filePath, "*");
				try 
				{
					System.String[] contents = File.getFiles(searchPattern);
					if (contents != null)
						com.ms.wfc.util.StringSorter.sort(contents);
					
					for (int i = 0; i < contents.Length; i++)
					{
						System.String curFileOrFolderName = contents[i];
						if (curFileOrFolderName.Equals(CURRENT_DIRECTORY) || curFileOrFolderName.Equals(PARENT_DIRECTORY))
							continue;
						System.String fullFilePath = File.combine(filePath, curFileOrFolderName);
						// The VaultManager drive letter is read again for each entry and given a
						// colon, so it can be compared with the combo text such as "M:".
						System.String remoteDriveCharacter = VaultManager.getSingleton().getMFilesDriveLetter();
						if (remoteDriveCharacter != null)
							remoteDriveCharacter = remoteDriveCharacter + ":";
						if (File.isDirectory(fullFilePath))
						{
							// On that drive every directory is shown. Elsewhere a folder is hidden
							// when its attributes share any bit with excludeFlags; an excludeFlags
							// of 0 shows everything.
							if (getSelectedDrive().Equals(remoteDriveCharacter, StringComparison.OrdinalIgnoreCase) || 
								(File.getAttributes(fullFilePath) & excludeFlags) == 0)
							{
								TreeNode node = new DirectoryPage.DirectoryTreeNode(this, curFileOrFolderName);
								parentNode.addNode(node);
								// New folders start with the closed image, and the expand and
								// collapse handlers switch it.
								node.setImageIndex(closedImage);
								if (curFileOrFolderName.Equals(parentStr, StringComparison.OrdinalIgnoreCase))
								{
									// ensureVisible can expand the ancestors. With internalChange
									// true, the expand handler does not clear and relist
									// parentNode while this loop is still adding nodes to it. The
									// previous value is put back afterwards.
									bool wasInternalChange = internalChange;
									internalChange = true; // avoids datastructure corruption
									node.ensureVisible();
									internalChange = wasInternalChange;
									// folderPath cannot be null here, because a non-null target
									// name was popped from it.
									if (folderPath.size() > 0)
										addSubdirectories(node, folderPath);
									else
									{
										// The last target name: the node is selected, which runs
										// the after-select handler and updates the path, and its
										// own subfolders are listed with placeholders.
										directoryTree.setSelectedNode(node);
										addSubdirectories(node, null);
									}
								}
								else
								{
									// An empty-text child makes the node show an expand button
									// without reading the folder yet. A user expansion replaces it
									// with the real listing.
									DirectoryPage.DirectoryTreeNode tempNode = new DirectoryPage.DirectoryTreeNode(this, "");
									node.addNode(tempNode);
								}
							}
						}
					}
				}
				catch (WinIOException)
				{
				}
			}
			finally
			{
				// The cursor captured before the wait cursor is restored even when an unexpected
				// exception leaves the method.
				this.setCursor(originalCursor);
			}
		}
		
		
		/// <summary>
		/// Replaces the whole tree with one root node for drive and fills it through
		/// addSubdirectories. For a UNC machine name the first stack entry is the share, joined
		/// onto the root, so "\\srv" and stack ["share","dir"] give the root "\\srv\share" and
		/// select "dir".
		/// </summary>
		[JavaFlags(0x4)]
		public virtual void loadDirectoryTree(System.String drive, java.util.Stack folderPath)
		{
			directoryTree.removeAll();
			
			System.String topOfStackStr;
			// A drive starting with the separator is a UNC machine name. folderPath must be
			// non-null and hold the share name here, or pop throws.
			if (drive.StartsWith(java.io.File.separator))
			{
				topOfStackStr = (System.String) folderPath.pop();
				drive = File.combine(drive, topOfStackStr);
			}
			
			// Worked out after any share was popped: "\\srv\share" with no deeper folder leaves an
			// empty stack and counts as root, while a null stack from a plain drive change does
			// not.
			bool root = (folderPath != null && folderPath.size() == 0)?true:false;
			
			TreeNode node = new DirectoryPage.DirectoryTreeNode(this, drive);
			directoryTree.addNode(node);
			addSubdirectories(node, folderPath);
			
			if (root)
			{
				// For a root target, making the first child visible expands the root.
				TreeNode rootNode = node.getNode(0);
				if (rootNode != null)
				{
					rootNode.ensureVisible();
				}
				else
				{
					try 
					{
						// With no first child, a blank child is added, made visible to expand the
						// root, and removed again. Any exception in this step is ignored.
						TreeNode temp = node.addNode("");
						temp.ensureVisible();
						node.removeNode(0);
					}
					catch (System.Exception np)
					{}
				}
				// Selecting the root runs the after-select handler, which records the root's full
				// path.
				directoryTree.setSelectedNode(node);
			}
		}
		/// <summary>
		/// Calls every non-null handler from addOnAfterTreeSelect in list order. Unlike the
		/// after-select handler, it does not check disableNodeSelection itself, so callers check
		/// it.
		/// </summary>
		[JavaFlags(0x4)]
		public virtual void  notifyDirectorySelectListeners(System.Object source, TreeViewEvent e)
		{
			com.fenvovio.jgl.ForwardIterator iterator = externalOnAfterSelectHandlers.start();
			while (!iterator.atEnd())
			{
				TreeViewEventHandler el = (TreeViewEventHandler) iterator.nextElement();
				if (el != null)
					el.invoke(source, e);
			}
		}
		[JavaFlags(0x4)]
		public override void  onCreateControl()
		{
			base.onCreateControl();
		}
		/// <summary>
		/// customizePage runs after the base handling, once the window handle exists, and it
		/// measures text against this control.
		/// </summary>
		[JavaFlags(0x4)]
		public override void  onCreateHandle(Event event_Renamed)
		{
			base.onCreateHandle(event_Renamed);
			customizePage();
		}
		/// <summary>
		/// Shows the shell folder dialog owned by this page and moves the page to the chosen
		/// folder. UNC choices are checked to have a share part and go to setUNCPath. Local choices
		/// go to updatePath and setPath. Listeners are then notified unless selection is disabled.
		/// </summary>
		[JavaFlags(0x4)]
		public virtual void  onBrowseButtonClicked(System.Object source, Event e)
		{
			// called when the browse button is clicked
			DirectoryPage.BROWSEINFO bi = new DirectoryPage.BROWSEINFO();
			System.Int32 handle = this.getHandle();
			bi.ownerHandle = handle;
			// The flags start at 0 from the BROWSEINFO constructor, so the dialog gets exactly
			// these two flag sets.
			bi.ulFlags = (bi.ulFlags | BIF_USENEWUI | BIF_SHAREABLE);
			DirectoryPage.ITEMIDLIST ppidl = SHBrowseForFolder(bi);
			// A null item list means the dialog returned nothing, which happens when it is
			// cancelled, so nothing changes.
			if (ppidl == null)
				return ;
			Cursor orig = this.getCursor();
			java.lang.StringBuffer sb = new java.lang.StringBuffer(1024);
			// Writes the file-system path of the chosen item into a 1024-character buffer. The
			// boolean result is ignored, and an empty path falls through to the invalid-pick
			// message below.
			SHGetPathFromIDList(ppidl, sb);
			try 
			{
				this.setCursor(Cursor.WAIT);
				System.String pickedItemPath = sb.ToString();
				if (pickedItemPath.StartsWith("\\\\"))
				{
					// A separator must follow the machine name: "\\srv" has none and "\\srv\" ends
					// with it, so both are rejected, while "\\srv\share" is accepted.
					int modulePrefixPos = pickedItemPath.IndexOf(java.io.File.separator, 2);
					if (modulePrefixPos == - 1)
					{
						showMessageBoxForInvalidPick();
						return ;
					}
					if (modulePrefixPos != - 1 && modulePrefixPos == pickedItemPath.Length - 1)
					{
						showMessageBoxForInvalidPick();
						return ;
					}
					
					RepositoryReference refParser = RepositoryReference.createReferenceFromFilePath(pickedItemPath);
                    setUNCPath(refParser);
				}
				else if (pickedItemPath != null && pickedItemPath.Length > 0)
				{
					// updatePath runs first because setPath sets only the path box and not the
					// path field that getPath returns.
					updatePath(pickedItemPath);
					setPath(pickedItemPath);
				}
				else
				{
					showMessageBoxForInvalidPick();
				}
				
				// This runs after every branch that did not return early, including the empty-path
				// message branch. The source is passed on and the event is null.
				if (!disableNodeSelection)
					notifyDirectorySelectListeners(source, null);
			}
			catch (System.Exception e2)
			{
				com.renvonix.utils.ApplicationContext.report(e2);
				System.Diagnostics.Debug.WriteLine(e2);
				System.Diagnostics.Debug.WriteLine(e2.StackTrace);
			}
			finally
			{
				this.setCursor(orig);
			}
		}
		/// <summary>
		/// Handles all three kinds of combo item. A string drive reloads its tree unless
		/// internalChange is set. A remote holder clears the tree, marks remote, shows its name and
		/// tells listeners. A UNC holder clears the tree, shows machine plus relative path and
		/// reloads unless internalChange is set. The outside drive change handler runs last in
		/// every case.
		/// </summary>
		[JavaFlags(0x4)]
		public virtual void  onDriveSelectionChanged(System.Object source, Event e)
		{
			remoteDriveSelected = false;
			System.Object selectedObj = driveList.getSelectedItem();
			if (selectedObj is System.String)
			{
				System.String selectedDrive = (System.String) selectedObj;
				// The tree is loaded with a null stack, so the drive's folders are listed but no
				// folder is selected.
				if (!internalChange)
					loadDirectoryTree(selectedDrive, null);
			}
			else if (selectedObj is RemoteReferenceHolder)
			{
				directoryTree.removeAll();
				remoteDriveSelected = true;
				DirectoryPage.RemoteReferenceHolder holder = (DirectoryPage.RemoteReferenceHolder) selectedObj;
				pathEdit.setText(holder.driveName);
				if (!disableNodeSelection)
				{
					// Remote listeners get the tree as source and a null event, because there is
					// no node to pass.
					com.fenvovio.jgl.ForwardIterator iterator = externalOnAfterSelectHandlers.start();
					while (!iterator.atEnd())
					{
						TreeViewEventHandler el = (TreeViewEventHandler) iterator.nextElement();
						if (el != null)
							el.invoke(directoryTree, null);
					}
				}
			}
			else if (selectedObj is UNCPathHolder)
			{
				directoryTree.removeAll();
				DirectoryPage.UNCPathHolder holder = (DirectoryPage.UNCPathHolder) selectedObj;
				pathEdit.setText(holder.getDisplayString());
				if (!internalChange)
				{
					// For machine "\\srv" and relative "\share\dir" the stack pops "share" then
					// "dir". loadDirectoryTree joins the share onto the machine name and selects
					// dir.
					java.util.Stack stack = makeStack(System.String.Copy(holder.relativePath));
					loadDirectoryTree(holder.machineName, stack);
				}
			}
			if (onDriveChangeEventHandler != null)
				onDriveChangeEventHandler.invoke(source, e);
		}
		/// <summary>
		/// Deletes the selected folder after checks and a confirmation. Roots are refused, a folder
		/// whose attributes have the lowest bit set gets the read-only message, and any answer
		/// other than 6 cancels. The node is removed only after the folder was removed on disk.
		/// </summary>
		[JavaFlags(0x4)]
		public virtual void  onDeleteFolder(System.Object source, Event event_Renamed)
		{
			TreeNode selectedNode = directoryTree.getSelectedNode();
			if (selectedNode == null)
				return ;
			else if (selectedNode.getParent() == null)
			{
                FlatMessageBox.show(this, LString.getLocalizedString("DLG_DirectoryDialog_CannotDeleteRoot"), LString.getLocalizedString("Cannot_Delete_Folder"), BIF_EDITBOX);
				return ;
			}
			System.String folderName = selectedNode.getText();
			System.String folderPath = selectedNode.getFullPath();
			// Only bit value 1 of the attributes is tested, and the message shown is the one for a
			// read-only folder.
			if ((File.getAttributes(folderPath) & 1) != 0)
			{
				System.String errStr = LString.getLocalizedString("DLG_DirectoryDialog_CannotDeleteReadOnly", folderName);
                FlatMessageBox.show(this, errStr, LString.getLocalizedString("Cannot_Delete_Folder"), BIF_EDITBOX);
				return ;
			}
			System.String messageStr = LString.getLocalizedString("DLG_DirectoryDialog_ConfirmDeleteFolder", folderName);
			// Style argument 36 is passed to the message box and its answer is compared with 6
			// below.
			int ans = FlatMessageBox.show(this, messageStr, LString.getLocalizedString("Confirm_Folder_Delete"), 36);
			if (ans != 6)
				return ;
			Cursor orig = this.getCursor();
			this.setCursor(Cursor.WAIT);
			try 
			{
				File.removeDirectory(folderPath);
				selectedNode.remove();
				return ;
			}
			catch (System.Exception ex)
			{
				System.Diagnostics.Debug.WriteLine(ex);
				System.Diagnostics.Debug.WriteLine(ex.StackTrace);
				// If removal fails, the node stays in the tree and the exception message is put
				// into the localized error text.
				messageStr = LString.getLocalizedString("DLG_DirectoryDialog_DeleteFolderError", folderName, ex.Message);
                FlatMessageBox.show(this, messageStr, LString.getLocalizedString("Cannot_Delete_Folder"), BIF_EDITBOX);
				return ;
			}
			finally
			{
				this.setCursor(orig);
			}
		}
		/// <summary>
		/// The closed image is set for both the normal and the selected state, so a collapsed
		/// folder never shows the open icon while it is selected.
		/// </summary>
		[JavaFlags(0x4)]
		public virtual void  onDirectoryTreeAfterCollapse(System.Object source, TreeViewEvent event_Renamed)
		{
			
			event_Renamed.node.setImageIndex(closedImage);
			event_Renamed.node.setSelectedImageIndex(closedImage);
		}
		/// <summary>
		/// Programmatic expansions are skipped entirely, so the children that addSubdirectories
		/// built are kept. A user expansion switches to the open icon and replaces every child,
		/// placeholder or real, with a fresh disk listing.
		/// </summary>
		[JavaFlags(0x4)]
		public virtual void  onDirectoryTreeAfterExpand(System.Object source, TreeViewEvent event_Renamed)
		{
			if (internalChange)
				return ;
			event_Renamed.node.setImageIndex(openImage);
			event_Renamed.node.setSelectedImageIndex(openImage);
			
			TreeNode node = event_Renamed.node;
			node.removeAll();
			addSubdirectories(node, null);
		}
		/// <summary>
		/// Marks an edit in progress and cancels renaming of root nodes, which stand for drives or
		/// shares.
		/// </summary>
		[JavaFlags(0x4)]
		public virtual void  onDirectoryTreeBeforeLabelEdit(System.Object source, NodeLabelEditEvent event_Renamed)
		{
			editing = true;
			if (event_Renamed.node.getParent() == null)
			{
				event_Renamed.cancelEdit = true;
				return ;
			}
		}
		
		/// <summary>
		/// Renames the folder on disk to the new label and then updates the node. A null label ends
		/// the edit with no change. An invalid name or an existing target shows a message, cancels
		/// the label and reopens the editor on the same node.
		/// </summary>
		[JavaFlags(0x4)]
		public virtual void  onDirectoryTreeAfterLabelEdit(System.Object source, NodeLabelEditEvent event_Renamed)
		{
			if (event_Renamed.label != null)
			{
				// we need validation and possibly an error message.
				TreeNode parent = event_Renamed.node.getParent();
				if (parent == null)
				{
					event_Renamed.cancelEdit = true;
					return ;
				}
				else
				{
					try 
					{
						// A name that fails the check throws InvalidFileNameException, and the
						// message lists the characters that cannot be used.
						com.renvonix.utils.FileHelper.validateFileName(event_Renamed.label);
					}
					catch (com.renvonix.utils.InvalidFileNameException e)
					{
						System.String messageStr = LString.getLocalizedString("ERR_INVALID_FILENAME_CHARACTERS",
							"\\ / : * ? \" < > |");
						System.String title = LString.getLocalizedString("Cannot_Rename_Folder");
						FlatMessageBox.show(this, messageStr, title, BIF_EDITBOX);
                        event_Renamed.cancelEdit = true;
                        event_Renamed.node.beginEdit();
						return ;
					}
					
					System.String parentPath = parent.getFullPath();
					System.String resultPath = File.combine(parentPath, event_Renamed.label);
					if (File.exists(resultPath))
					{
						FlatMessageBox.show(this, LString.getLocalizedString("DLG_DirectoryDialog_RenameFolderExists"), LString.getLocalizedString("Cannot_Rename_Folder"), BIF_EDITBOX);
						event_Renamed.cancelEdit = true;
						event_Renamed.node.beginEdit();
						return ;
					}
					
					System.String originalNodeText = event_Renamed.node.getText();
					System.String oldPath = File.combine(parentPath, originalNodeText);
					// The disk rename is skipped when old and new paths match ignoring case. When
					// they differ and the rename fails, the label is cancelled without reopening
					// the editor.
					if (!oldPath.Equals(resultPath, StringComparison.OrdinalIgnoreCase))
					{
						try 
						{
							File.rename(oldPath, resultPath);
						}
						catch (System.Exception ex)
						{
							System.Diagnostics.Debug.WriteLine(ex);
							System.Diagnostics.Debug.WriteLine(ex.StackTrace);
							System.String errStr = LString.getLocalizedString("DLG_DirectoryDialog_RenameFolderError", originalNodeText, ex.Message);
                            FlatMessageBox.show(this, errStr, LString.getLocalizedString("Cannot_Rename_Folder"), BIF_EDITBOX);
							event_Renamed.cancelEdit = true;
							return ;
						}
					}
					
					// The node text and path are updated while both flags are set, and the parent
					// is selected with listeners kept out. Once the flags are restored, selecting
					// the renamed node is a real change of selection, so listeners hear about it
					// with the new name.
					bool tempInternal = internalChange;
					bool tempDisable = disableNodeSelection;
					internalChange = true;
					disableNodeSelection = true;
					event_Renamed.node.setText(event_Renamed.label);
					updatePath(resultPath);
					directoryTree.setSelectedNode(event_Renamed.node.getParent());
					internalChange = tempInternal;
					disableNodeSelection = tempDisable;
					directoryTree.setSelectedNode(event_Renamed.node);
				}
			}
			editing = false;
		}
		
		/// <summary>
		/// Records the selected node's full path, or an empty string when there is none, in the
		/// path box and field, then calls the outside handlers with the wait cursor shown. The path
		/// is updated even while disableNodeSelection keeps the handlers from running.
		/// </summary>
		[JavaFlags(0x4)]
		public virtual void  onDirectoryTreeAfterSelect(System.Object source, TreeViewEvent event_Renamed)
		{
            Cursor orig = this.getCursor();
			try 
			{
				// DirectoryTreeNode adds a separator only at the root, so a drive root gives "C:\"
				// and its children give paths under it.
				if (event_Renamed != null && event_Renamed.node != null)
					updatePath(event_Renamed.node.getFullPath());
				else
					updatePath("");
				this.setCursor(Cursor.WAIT);
				if (!disableNodeSelection)
				{
					com.fenvovio.jgl.ForwardIterator iterator = externalOnAfterSelectHandlers.start();
					while (!iterator.atEnd())
					{
						TreeViewEventHandler el = (TreeViewEventHandler) iterator.nextElement();
						if (el != null)
							el.invoke(source, event_Renamed);
					}
				}
			}
			finally
			{
				this.setCursor(orig);
			}
		}
		/// <summary>
		/// Makes the path box and field match the current selection, or sets them to an empty
		/// string when nothing is selected.
		/// </summary>
		[JavaFlags(0x4)]
		public virtual void  updatePath()
		{
			TreeNode treeNode = directoryTree.getSelectedNode();
			if (treeNode == null)
				updatePath("");
			else
				updatePath(treeNode.getFullPath());
		}
		
		/// <summary>
		/// Creates the first free localized new-folder name under the selected node, then adds and
		/// selects a node for it and starts label editing so the user can rename it. Nothing
		/// happens when no node is selected.
		/// </summary>
		[JavaFlags(0x4)]
		public virtual void  onNewFolder(System.Object source, Event event_Renamed)
		{
			TreeNode selectedNode = directoryTree.getSelectedNode();
			if (selectedNode == null)
				return ;
			Cursor orig = this.getCursor();
			this.setCursor(Cursor.WAIT);
			// Expanding first loads the real children, so the new node is added next to the listed
			// folders and not next to the placeholder.
			selectedNode.expand();
			System.String nodePathStr = selectedNode.getFullPath();
			
			// i is 1 for the plain name and 2, 3 and so on for the numbered name, tried in turn
			// until a name is not found on disk. The loop ends only through one of the returns
			// below.
			for (int i = 1; ; ++i)
			{
				System.String newNodeText;
				if (i == 1)
					newNodeText = LString.getLocalizedString("DLG_DirectoryDialog_NewFolder");
				else
					newNodeText = LString.getLocalizedString("DLG_DirectoryDialog_NewFolderNumbered", new java.lang.Integer(i));
				
				System.String newNodePath = File.combine(nodePathStr, newNodeText);
                if (File.exists(newNodePath))
                {
                    continue;
                }
                else
                {
                    bool tempInternal = internalChange;
                    try
                    {
                        // internalChange is set for the create, add and select steps, then set
                        // back to its earlier value in the finally block, along with the cursor.
                        internalChange = true;
                        File.createDirectories(newNodePath);
                        // Added by text rather than as a DirectoryTreeNode, and without a blank
                        // child. A node added this way has no extra root separator in its full
                        // path, but it is never a root here.
                        TreeNode newNode = selectedNode.addNode(newNodeText);
                        directoryTree.setSelectedNode(newNode);
                        // Starting the edit hands the new name to the label edit handlers, which
                        // rename the folder on disk when the label is changed.
                        newNode.beginEdit();
                        return;
                    }
                    catch (System.Exception ex)
                    {
                        System.Diagnostics.Debug.WriteLine(ex);
                        System.Diagnostics.Debug.WriteLine(ex.StackTrace);
                        System.String errStr = LString.getLocalizedString("DLG_DirectoryDialog_CreateFolderError", newNodeText, ex.Message);
                        FlatMessageBox.show(this, errStr, LString.getLocalizedString("Cannot_Create_Folder"), BIF_EDITBOX);
                        return;
                    }
                    finally
                    {
                        this.setCursor(orig);
                        internalChange = tempInternal;
                    }
                }
            }
		}
		/// <summary>
		/// Keeps the path box and the path field the same. Every path change in this class that
		/// getPath should see goes through here.
		/// </summary>
		[JavaFlags(0x4)]
		public virtual void  updatePath(System.String newPath)
		{
			pathEdit.setText(newPath);
			path = newPath;
		}
		[JavaFlags(0x4)]
		public virtual void  initUIScheme()
		{
			setBackColor(com.renvonix.ui.DirectoryPage.DIALOG_BACKGROUND);
		}
		/// <summary>
		/// Fixes the width at 240 and sets the height to four text lines plus the tree height plus
		/// 60. With a text height of 13 and a tree of 165 that is 52 + 165 = 217, so the page
		/// becomes 240 by 277. The controls are then stacked top to bottom: label, box, tree,
		/// drives label, then the combo and button on one row.
		/// </summary>
		private void customizePage()
		{
			Point strSize = GraphicsHelper.getTextSize(this, "DLG_DirectoryDialog_PathLabel");
			System.Diagnostics.Debug.WriteLine("dp strSize.x:" + strSize.x);
			int width = 0;
			width = 240;
			int height = (4 * strSize.y) + directoryTree.getHeight() ;
			this.setSize(width, height+ 60);
			
			// location
			pathLabel.setSize(System.Math.Max(strSize.x + 20, width), strSize.y + 8);
			// Each control starts where the one above it ends. The tree gets an extra 8-pixel gap
			// and the drives label a 4-pixel gap.
			pathEdit.setLocation(1, pathLabel.getLocation().y + pathLabel.getHeight());
			pathEdit.setSize(238, strSize.y + 8);
			
			directoryTree.setLocation(1, pathEdit.getLocation().y + pathEdit.getHeight() + 8);
			directoryTree.setWidth(width - 2);
			
			drivesLabel.setLocation(1, directoryTree.getLocation().y + directoryTree.getHeight() + 4);
			drivesLabel.setSize(width - 2, strSize.y + 8);
			driveList.setLocation(1, drivesLabel.getLocation().y + drivesLabel.getHeight());
			driveList.setSize(strSize.x / 2, strSize.y + 8);
			
			// The button ends near the right edge: with a text width of 120 it starts at 240 - 60
			// + 10 = 190 and is 50 wide, next to a combo 60 wide.
			int browseButtonX = this.getSize().x - (strSize.x / 2) + 10;
			browseButton.setSize(strSize.x / 2 - 10, strSize.y + 8);
			browseButton.setLocation(new Point(browseButtonX, drivesLabel.getLocation().y + drivesLabel.getHeight()));
		}
		/// <summary>
		/// Splits a backslash path into a stack with the last folder pushed first, so pop yields
		/// the folders from the root down. "\a\b\" drops its trailing separator, pushes "b" and
		/// then "a", and pops "a" first. Blank input gives null, not an empty stack.
		/// </summary>
		private java.util.Stack makeStack(System.String stackString)
		{
			java.util.Stack stack_ = null;
			if (stackString.EndsWith("\\"))
				stackString = stackString.Substring(0, (stackString.LastIndexOf("\\")) - (0));
			if ((stackString.Trim()).Length > 0)
				stack_ = new java.util.Stack();
			while ((stackString.Trim()).Length > 0)
			{
				// With no separator left, LastIndexOf gives -1, so the whole remainder becomes the
				// segment. The remainder is then emptied, so the loop ends after that segment.
				int filePos = stackString.LastIndexOf("\\");
				System.String tStr = stackString.Substring(filePos + 1);
				if (filePos != - 1)
					stackString = stackString.Substring(0, (filePos) - (0));
				else
					stackString = "";
				stack_.push(tStr);
				if (stackString.EndsWith("\\"))
					stackString = stackString.Substring(0, (stackString.LastIndexOf("\\") - 1) - (0));
			}
			return stack_;
		}
		/// <summary>
		/// Treats the Enter key in the path box as a request to go to the typed path.
		/// </summary>
		private void  onPathKeyUp(System.Object sender, KeyEvent event_Renamed)
		{
			if (event_Renamed.keyData == Keys.RETURN)
			{
				onPathChanged(sender, event_Renamed);
			}
		}
		/// <summary>
		/// Goes to the typed path when its text differs, ignoring case, from the last one checked.
		/// A file goes to its containing folder and a folder to itself. A missing path shows a
		/// fixed English message.
		/// </summary>
		private void  onPathChanged(System.Object sender, Event event_Renamed)
		{
			System.String path = pathEdit.getText();
			if (!path.Equals(lastCheckedPath, StringComparison.OrdinalIgnoreCase))
			{
				// Recorded before the check, so a path that is not found is reported once until
				// the text changes.
				lastCheckedPath = path;
				if (File.exists(path))
				{
					System.String tempString = "";
					if (File.isDirectory(path))
						tempString = path;
					else
						tempString = File.getDirectory(path);
					setInitialFolderPath(tempString);
				}
				else
				{
					FlatMessageBox.show(this, "Windows cannot find '" + path + "'. Check the spelling and try again.", "Cannot find location", BIF_EDITBOX);
				}
			}
		}
		private void  showMessageBoxForInvalidPick()
		{
            // Shown for a UNC pick with no share part and for a pick with no file-system path.
            FlatMessageBox.show(this, LString.getLocalizedString("DLG_SELECT_FOLDER"), LString.getLocalizedString("DLG_Invalid_Selection"), BIF_NEWDIALOGSTYLE);
			return ;
		}
		/// <summary>
		/// The base control is disposed before the components container.
		/// </summary>
		public override void dispose()
		{
            base.dispose();
			components.dispose();
		}
		
		/// <summary>
		/// Moves the wrapper's public fields into its helper, calls the native dialog, copies the
		/// helper back into the wrapper, and wraps the returned helper as an ITEMIDLIST.
		/// toJavaStruct turns a null result into null, which the browse handler treats as no
		/// choice.
		/// </summary>
		[com.ms.vjsharp.cor.PInvokeHelperNameAttribute("SHBrowseForFolder<PInvokeHelper>shell32")]
		[System.Diagnostics.DebuggerHidden()]
		[JavaFlags(0x109)]
		public static DirectoryPage.ITEMIDLIST SHBrowseForFolder(DirectoryPage.BROWSEINFO flagState)
		{
			DirectoryPage.BROWSEINFO.BROWSEINFOHelper helper = (flagState == null) ? null : (DirectoryPage.BROWSEINFO.BROWSEINFOHelper) flagState.getUrtStruct();
			DirectoryPage.ITEMIDLIST.ITEMIDLISTHelper result = nativeSHBrowseForFolder(helper);
			if (flagState != null)
				flagState.copyToJavaStruct(helper);
			return (DirectoryPage.ITEMIDLIST) DirectoryPage.ITEMIDLIST.toJavaStruct(result);
		}
		/// <summary>
		/// Follows the same copy-in, call and copy-back pattern as SHBrowseForFolder, with the item
		/// list's helper passed to the native call. The path buffer is handed over through
		/// JavaStructMarshalHelper as a StringBuilder.
		/// </summary>
		[com.ms.vjsharp.cor.PInvokeHelperNameAttribute("SHGetPathFromIDList<PInvokeHelper>shell32")]
		[System.Diagnostics.DebuggerHidden()]
		[JavaFlags(0x109)]
		public static System.Boolean SHGetPathFromIDList(DirectoryPage.ITEMIDLIST pidl, java.lang.StringBuffer pszPath)
		{
			DirectoryPage.ITEMIDLIST.ITEMIDLISTHelper helper = (pidl == null) ? null : (DirectoryPage.ITEMIDLIST.ITEMIDLISTHelper) pidl.getUrtStruct();
			System.Boolean result = nativeSHGetPathFromIDList(helper, com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemStringBuilder(pszPath));
			if (pidl != null)
				pidl.copyToJavaStruct(helper);
			return result;
		}
		/// <summary>
		/// Follows the same pattern: the helper from ppidl is passed in, and the wrapper is
		/// refreshed from it after the call when ppidl is not null.
		/// </summary>
		[com.ms.vjsharp.cor.PInvokeHelperNameAttribute("SHGetSpecialFolderLocation<PInvokeHelper>shell32")]
		[System.Diagnostics.DebuggerHidden()]
		[JavaFlags(0x109)]
		public static System.Boolean SHGetSpecialFolderLocation(System.Int32 hwndOwner, System.Int32 nFolder, DirectoryPage.ITEMIDLIST ppidl)
		{
			DirectoryPage.ITEMIDLIST.ITEMIDLISTHelper helper = (ppidl == null) ? null : (DirectoryPage.ITEMIDLIST.ITEMIDLISTHelper) ppidl.getUrtStruct();
			System.Boolean result = nativeSHGetSpecialFolderLocation(hwndOwner, nFolder, helper);
			if (ppidl != null)
				ppidl.copyToJavaStruct(helper);
			return result;
		}
		/// <summary>
		/// Sets the starting layout, anchors, tab order and event wiring. The path box is read-only
		/// and only shows the path, the tree allows label editing and keeps its selection visible
		/// without focus, and the combo is a drop-down list.
		/// </summary>
		private void  initForm()
		{
			this.setSize(new Point(100, 275));
			pathLabel.setLocation(new Point(1, 8));
			pathLabel.setSize(new Point(48, 16));
			pathLabel.setTabStop(false);
			pathLabel.setAnchor(AnchorStyles.TOP | AnchorStyles.LEFT | AnchorStyles.RIGHT);
			pathLabel.setText(LString.getLocalizedString("DLG_DirectoryDialog_PathLabel"));
			pathEdit.setLocation(new Point(1, 24));
			pathEdit.setSize(98, 21);
			pathEdit.setTabIndex(0);
			pathEdit.setText("");
			pathEdit.setEnabled(true);
			pathEdit.setCaptionLabel(pathLabel);
			pathEdit.setAnchor(AnchorStyles.TOP | AnchorStyles.LEFT | AnchorStyles.RIGHT);
			pathEdit.setReadOnly(true);
			directoryTree.setLocation(new Point(1, 60));
			directoryTree.setSize(98, 165);
			directoryTree.setTabIndex(1);
			directoryTree.setText("");
			directoryTree.setBorderStyle(BorderStyle.FIXED_SINGLE);
			directoryTree.setIndent(19);
			directoryTree.setLabelEdit(true);
			directoryTree.setHideSelection(false);
			// The tree's collapse, expand, select and label-edit events go to this class's
			// handlers by method name, so those methods must keep their names and signatures.
			directoryTree.addOnAfterCollapse(new TreeViewEventHandler(this, "onDirectoryTreeAfterCollapse"));
			directoryTree.addOnAfterExpand(new TreeViewEventHandler(this, "onDirectoryTreeAfterExpand"));
			directoryTree.addOnAfterSelect(new TreeViewEventHandler(this, "onDirectoryTreeAfterSelect"));
			directoryTree.addOnAfterLabelEdit(new NodeLabelEditEventHandler(this, "onDirectoryTreeAfterLabelEdit"));
			directoryTree.addOnBeforeLabelEdit(new NodeLabelEditEventHandler(this, "onDirectoryTreeBeforeLabelEdit"));
			directoryTree.setAnchor(AnchorStyles.TOP | AnchorStyles.LEFT | AnchorStyles.RIGHT | AnchorStyles.BOTTOM);
			drivesLabel.setLocation(new Point(1, 235));
			drivesLabel.setSize(200, 13);
			drivesLabel.setTabStop(false);
			drivesLabel.setText(LString.getLocalizedString("DLG_DirectoryDialog_DrivesLabel"));
			drivesLabel.setTextAlign(ContentAlignment.MIDDLE_LEFT);
			drivesLabel.setAnchor(AnchorStyles.BOTTOM | AnchorStyles.LEFT | AnchorStyles.RIGHT);
			driveList.setLocation(new Point(1, 252));
			driveList.setSize(55, 21);
			driveList.setTabIndex(2);
			driveList.setText("");
			driveList.setStyle(ComboBoxStyle.DROPDOWNLIST);
			// Selection changes in the drive combo go to onDriveSelectionChanged, by name like the
			// tree handlers.
			driveList.addOnSelectedIndexChanged(new EventHandler(this, "onDriveSelectionChanged"));
			driveList.setCaptionLabel(drivesLabel);
			driveList.setAnchor(AnchorStyles.BOTTOM | AnchorStyles.LEFT);
			// Placed 60 pixels from the right edge of the 100-pixel-wide starting page, which is x
			// = 40. customizePage moves it later.
			int browseButtonX = this.getSize().x - 60;
			browseButton.setLocation(new Point(browseButtonX, 252));
			browseButton.setSize(new Point(58, 21));
			browseButton.setText(LString.getLocalizedString("RENVONIX_BROWSE"));
			browseButton.setAnchor(AnchorStyles.BOTTOM | AnchorStyles.RIGHT);
			browseButton.addOnClick(new EventHandler(this, "onBrowseButtonClicked"));
			Control[] newControls = new Control[]{browseButton, driveList, pathEdit, pathLabel, directoryTree, drivesLabel};
			this.setNewControls(newControls);
		}
		/// <summary>
		/// A tree node whose full path ends with a separator when the node is a root. "C:" becomes
		/// "C:\" and "\\srv\share" becomes "\\srv\share\", so combining and listing give rooted
		/// paths. Child nodes use the base full path unchanged.
		/// </summary>
		[JavaFlags(0x24), InnerAttribute()]
		public class DirectoryTreeNode : TreeNode
		{
			
			public DirectoryTreeNode(DirectoryPage enclosingInstance, System.String text) : base(text)
			{
				InitBlock(enclosingInstance);
			}
			
			public override System.String getFullPath()
			{
				System.String str = base.getFullPath();
				if (getParent() == null)
					return str + java.io.File.separator;
				else
					return str;
			}

			private void  InitBlock(DirectoryPage enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}

			[JavaFlags(0x8002), ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never)]
			private DirectoryPage enclosingInstance;
		}

		/// <summary>
		/// Wraps the shell's SHITEMID layout: the public fields mirror the helper that is
		/// marshalled. _status_field is 1 only while a copy is running, and then getUrtStruct
		/// returns the helper as it is and copyToJavaStruct does nothing. getAddr pins the helper
		/// on its first call and marshals the current helper into that address on every call.
		/// </summary>
		[JavaFlags(0x29), System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.LinkDemand, Name="FullTrust"), JavaInterfaces("1;com/ms/vjsharp/struct/IJavaStruct;"), JavaStruct("com.renvonix.ui.DirectoryPage+SHITEMID+SHITEMIDHelper")]
		public class SHITEMID : IJavaStruct
		{
			/// <summary>
			/// The sequential, Pack=8 layout of this helper is the memory layout the native side
			/// reads and writes.
			/// </summary>
			[StructLayout(LayoutKind.Sequential, Pack=8), JavaFlags(0x8029), ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never)]
			public class SHITEMIDHelper
			{
				[MarshalAs(UnmanagedType.I2), JavaFlags(0x8001), ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never)]
				public System.Int16 cb;
				/// <summary>
				/// A one-element array stored inline in the structure.
				/// </summary>
				[MarshalAs(UnmanagedType.ByValArray, SizeConst=1), JavaFlags(0x8001), ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never)]
				public System.SByte[] abID;

				/// <summary>
				/// Runs ObjectImpl.clone on the instance before the shallow copy from the base
				/// MemberwiseClone; the other wrapper classes use the same pair of calls.
				/// </summary>
				[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(0x408005)]
				public virtual System.Object MemberwiseClone()
				{
					com.ms.vjsharp.lang.ObjectImpl.clone(this);
					return base.MemberwiseClone();
				}

				[JavaFlags(0x408001)]
				public override System.String ToString()
				{
					return ObjectImpl.jloToString(this);
				}

				public SHITEMIDHelper()
				{
				}
			}

			public System.Int16 cb;
			public System.SByte[] abID;
			[JavaFlags(0x8082), NonSerialized, ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never)]
			private DirectoryPage.SHITEMID.SHITEMIDHelper _helper_struct;
			[JavaFlags(0x8082), NonSerialized, ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never)]
			private System.Int32 _status_field;
			[JavaFlags(0x8082), NonSerialized, ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never)]
			private System.IntPtr _addr_of_struct_fld;
			[JavaFlags(0x8082), NonSerialized, ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never)]
			private System.Runtime.InteropServices.GCHandle _gc_handle_fld;

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(0x408005)]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(0x408001)]
			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			}

			[JavaFlags(0x8001), ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never)]
			public virtual void copyToJavaStruct(System.Object _new_data)
			{
				// Copies the given helper into this wrapper's own helper and then into the public
				// fields. Any argument of another type throws IllegalArgumentException.
				if (_new_data is DirectoryPage.SHITEMID.SHITEMIDHelper)
				{
					if (0 != _status_field)
                        return;
					_status_field = 1;
					DirectoryPage.SHITEMID.SHITEMIDHelper _structHelper = (DirectoryPage.SHITEMID.SHITEMIDHelper) _new_data;
					_helper_struct.abID = _structHelper.abID;
					_helper_struct.cb = _structHelper.cb;
                    this.abID = _helper_struct.abID;
                    this.cb = _helper_struct.cb;
					_status_field = 0;
				}
				else
                    throw new java.lang.IllegalArgumentException("_new_data doesn't match with com.renvonix.ui.DirectoryPage+SHITEMID+SHITEMIDHelper");
			}

			[JavaFlags(0x8001), ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never)]
			public virtual System.IntPtr getAddr()
			{
				if (this._addr_of_struct_fld.Equals(System.IntPtr.Zero))
				{
					// The pinned handle and its address are made only once and reused by later
					// calls.
					this._gc_handle_fld = System.Runtime.InteropServices.GCHandle.Alloc(this._helper_struct, System.Runtime.InteropServices.GCHandleType.Pinned);
					this._addr_of_struct_fld = this._gc_handle_fld.AddrOfPinnedObject();
				}
				// Passes false for the delete-old flag, so the pinned memory is overwritten
				// without freeing anything held by its earlier contents.
				System.Runtime.InteropServices.Marshal.StructureToPtr(this._helper_struct, this._addr_of_struct_fld, false);
				return this._addr_of_struct_fld;
			}

			[JavaFlags(0x8001), ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never)]
			public virtual System.Object getUrtStruct()
			{
				System.Object retVal;
				if (_status_field != 0)
					retVal = _helper_struct;
				else
				{
					_status_field = 1;
					_helper_struct.abID = this.abID;
					_helper_struct.cb = this.cb;
					retVal = _helper_struct;
					_status_field = 0;
				}
				return retVal;
			}

			[JavaFlags(0x8004), ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never)]
			public virtual void initStructHelper(System.Object _struct_helper)
			{
				this._helper_struct = (DirectoryPage.SHITEMID.SHITEMIDHelper) _struct_helper;
			}

			[JavaFlags(0x8009), ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never)]
			public static System.Object toJavaStruct(System.Object _obj)
			{
				System.Object retVal;
				if (_obj == null)
					retVal = null;
				else
				{
					// Accepts a helper instance or an IntPtr. A pointer is first read into a new
					// helper with ptrToStruct, and the wrapper then copies that helper into its
					// public fields.
					DirectoryPage.SHITEMID jss = new DirectoryPage.SHITEMID(!(_obj is System.IntPtr) ? (DirectoryPage.SHITEMID.SHITEMIDHelper) _obj : (DirectoryPage.SHITEMID.SHITEMIDHelper) com.ms.vjsharp.@struct.JavaStructMarshalHelper.ptrToStruct(java.lang.Class.FromType(typeof(DirectoryPage.SHITEMID)), (System.IntPtr) _obj));
					jss.copyToJavaStruct(jss._helper_struct);
					retVal = jss;
				}
				return retVal;
			}

			/// <summary> Initializes all elements in the struct to default values.</summary>
			public SHITEMID()
			{
				this._helper_struct = new DirectoryPage.SHITEMID.SHITEMIDHelper();
				this._status_field = 0;
				initStructHelper(this._helper_struct);
			}

			/// <summary> Initializes class fields with the passed SHITEMIDHelper instance.</summary>
			[JavaFlags(0x8004), ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never)]
			public SHITEMID(DirectoryPage.SHITEMID.SHITEMIDHelper _obj)
			{
				// Unlike the default constructor, this one only stores the helper. toJavaStruct
				// fills the public fields afterwards through copyToJavaStruct.
				this._helper_struct = _obj;
			}
		}

		/// <summary>
		/// Wraps the shell's SHFILEINFO with the same mirror, status flag and pinning pattern as
		/// SHITEMID. The two string fields are converted with JavaStructMarshalHelper in each
		/// direction.
		/// </summary>
		[JavaFlags(0x29), System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.LinkDemand, Name="FullTrust"), JavaInterfaces("1;com/ms/vjsharp/struct/IJavaStruct;"), JavaStruct("com.renvonix.ui.DirectoryPage+SHFILEINFO+SHFILEINFOHelper")]
		public class SHFILEINFO : IJavaStruct
		{
			[StructLayout(LayoutKind.Sequential, Pack=8), JavaFlags(0x8029), ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never)]
			public class SHFILEINFOHelper
			{
				[MarshalAs(UnmanagedType.I4), JavaFlags(0x8001), ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never)]
				public System.Int32 hIcon;
				[MarshalAs(UnmanagedType.I4), JavaFlags(0x8001), ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never)]
				public System.Int32 iIcon;
				[MarshalAs(UnmanagedType.I4), JavaFlags(0x8001), ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never)]
				public System.Int32 dwAttributes;
				[MarshalAs(UnmanagedType.LPStr), JavaFlags(0x8001), ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never)]
				public System.String szDisplayName;
				[MarshalAs(UnmanagedType.LPStr), JavaFlags(0x8001), ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never)]
				public System.String szTypeName;

				[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(0x408005)]
				public virtual System.Object MemberwiseClone()
				{
					com.ms.vjsharp.lang.ObjectImpl.clone(this);
					return base.MemberwiseClone();
				}

				[JavaFlags(0x408001)]
				public override System.String ToString()
				{
					return ObjectImpl.jloToString(this);
				}

				public SHFILEINFOHelper()
				{
				}
			}

			[JavaFlags(0x0)]
			public System.Int32 hIcon;
			[JavaFlags(0x0)]
			public System.Int32 iIcon;
			[JavaFlags(0x0)]
			public System.Int32 dwAttributes;
			[JavaFlags(0x0)]
			public System.String szDisplayName;
			[JavaFlags(0x0)]
			public System.String szTypeName;
			[JavaFlags(0x8082), NonSerialized, ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never)]
			private DirectoryPage.SHFILEINFO.SHFILEINFOHelper _helper_struct;
			[JavaFlags(0x8082), NonSerialized, ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never)]
			private System.Int32 _status_field;
			[JavaFlags(0x8082), NonSerialized, ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never)]
			private System.IntPtr _addr_of_struct_fld;
			[JavaFlags(0x8082), NonSerialized, ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never)]
			private System.Runtime.InteropServices.GCHandle _gc_handle_fld;

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(0x408005)]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(0x408001)]
			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			}

			[JavaFlags(0x8001), ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never)]
			public virtual void copyToJavaStruct(System.Object _new_data)
			{
				// Numbers are copied straight across, and the display and type names are converted
				// back to the wrapper's string form.
				if (_new_data is DirectoryPage.SHFILEINFO.SHFILEINFOHelper)
				{
					if (0 != _status_field)
                        return;
					_status_field = 1;
					DirectoryPage.SHFILEINFO.SHFILEINFOHelper _structHelper = (DirectoryPage.SHFILEINFO.SHFILEINFOHelper) _new_data;
					_helper_struct.dwAttributes = _structHelper.dwAttributes;
					_helper_struct.hIcon = _structHelper.hIcon;
					_helper_struct.iIcon = _structHelper.iIcon;
					_helper_struct.szDisplayName = _structHelper.szDisplayName;
					_helper_struct.szTypeName = _structHelper.szTypeName;
					this.dwAttributes = _helper_struct.dwAttributes;
					this.hIcon = _helper_struct.hIcon;
					this.iIcon = _helper_struct.iIcon;
					this.szDisplayName = com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToJavaString(_helper_struct.szDisplayName);
					this.szTypeName = com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToJavaString(_helper_struct.szTypeName);
					_status_field = 0;
				}
				else
                    throw new java.lang.IllegalArgumentException("_new_data doesn't match with com.renvonix.ui.DirectoryPage+SHFILEINFO+SHFILEINFOHelper");
			}

			[JavaFlags(0x8001), ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never)]
			public virtual System.IntPtr getAddr()
			{
				if (this._addr_of_struct_fld.Equals(System.IntPtr.Zero))
				{
					this._gc_handle_fld = System.Runtime.InteropServices.GCHandle.Alloc(this._helper_struct, System.Runtime.InteropServices.GCHandleType.Pinned);
					this._addr_of_struct_fld = this._gc_handle_fld.AddrOfPinnedObject();
				}
				System.Runtime.InteropServices.Marshal.StructureToPtr(this._helper_struct, this._addr_of_struct_fld, false);
				return this._addr_of_struct_fld;
			}

			[JavaFlags(0x8001), ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never)]
			public virtual System.Object getUrtStruct()
			{
				System.Object retVal;
				if (_status_field != 0)
					retVal = _helper_struct;
				else
				{
					_status_field = 1;
					// The strings are converted to system strings before they are stored in the
					// helper that native code reads.
					_helper_struct.dwAttributes = this.dwAttributes;
					_helper_struct.hIcon = this.hIcon;
					_helper_struct.iIcon = this.iIcon;
					_helper_struct.szDisplayName = com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemString(this.szDisplayName);
					_helper_struct.szTypeName = com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemString(this.szTypeName);
					retVal = _helper_struct;
					_status_field = 0;
				}
				return retVal;
			}

			[JavaFlags(0x8004), ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never)]
			public virtual void initStructHelper(System.Object _struct_helper)
			{
				this._helper_struct = (DirectoryPage.SHFILEINFO.SHFILEINFOHelper) _struct_helper;
			}

			[JavaFlags(0x8009), ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never)]
			public static System.Object toJavaStruct(System.Object _obj)
			{
				System.Object retVal;
				if (_obj == null)
					retVal = null;
				else
				{
					DirectoryPage.SHFILEINFO jss = new DirectoryPage.SHFILEINFO(!(_obj is System.IntPtr) ? (DirectoryPage.SHFILEINFO.SHFILEINFOHelper) _obj : (DirectoryPage.SHFILEINFO.SHFILEINFOHelper) com.ms.vjsharp.@struct.JavaStructMarshalHelper.ptrToStruct(java.lang.Class.FromType(typeof(DirectoryPage.SHFILEINFO)), (System.IntPtr) _obj));
					jss.copyToJavaStruct(jss._helper_struct);
					retVal = jss;
				}
				return retVal;
			}

			/// <summary> Initializes all elements in the struct to default values.</summary>
			public SHFILEINFO()
			{
				this._helper_struct = new DirectoryPage.SHFILEINFO.SHFILEINFOHelper();
				this._status_field = 0;
				initStructHelper(this._helper_struct);
			}

			/// <summary> Initializes class fields with the passed SHFILEINFOHelper instance.</summary>
			[JavaFlags(0x8004), ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never)]
			public SHFILEINFO(DirectoryPage.SHFILEINFO.SHFILEINFOHelper _obj)
			{
				this._helper_struct = _obj;
			}
		}
		/// <summary>
		/// Wraps the item list that the shell dialog returns, as a single 32-bit mkid value. That
		/// same wrapper is later handed to SHGetPathFromIDList to get the chosen folder's path.
		/// </summary>
		[JavaFlags(0x29), System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.LinkDemand, Name="FullTrust"), JavaInterfaces("1;com/ms/vjsharp/struct/IJavaStruct;"), JavaStruct("com.renvonix.ui.DirectoryPage+ITEMIDLIST+ITEMIDLISTHelper")]
		public class ITEMIDLIST : IJavaStruct
		{
			[StructLayout(LayoutKind.Sequential, Pack=8), JavaFlags(0x8029), ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never)]
			public class ITEMIDLISTHelper
			{
				[MarshalAs(UnmanagedType.I4), JavaFlags(0x8001), ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never)]
				public System.Int32 mkid;

				[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(0x408005)]
				public virtual System.Object MemberwiseClone()
				{
					com.ms.vjsharp.lang.ObjectImpl.clone(this);
					return base.MemberwiseClone();
				}

				[JavaFlags(0x408001)]
				public override System.String ToString()
				{
					return ObjectImpl.jloToString(this);
				}

				public ITEMIDLISTHelper()
				{
				}
			}
			public int mkid;
			[NonSerialized, JavaFlags(0x8082), ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never)]
			private ITEMIDLIST.ITEMIDLISTHelper _helper_struct;
			[NonSerialized, JavaFlags(0x8082), ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never)]
			private System.Int32 _status_field;
			[NonSerialized, JavaFlags(0x8082), ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never)]
			private System.IntPtr _addr_of_struct_fld;
			[NonSerialized, JavaFlags(0x8082), ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never)]
			private System.Runtime.InteropServices.GCHandle _gc_handle_fld;

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(0x408005)]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(0x408001)]
			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			}

			[JavaFlags(0x8001), ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never)]
			public virtual void copyToJavaStruct(System.Object _new_data)
			{
				// Only the single mkid value is copied, first into the helper and then into the
				// public field.
				if (_new_data is DirectoryPage.ITEMIDLIST.ITEMIDLISTHelper)
				{
					if (0 != _status_field)
                        return;
					_status_field = 1;
					DirectoryPage.ITEMIDLIST.ITEMIDLISTHelper _structHelper = (DirectoryPage.ITEMIDLIST.ITEMIDLISTHelper) _new_data;
					_helper_struct.mkid = _structHelper.mkid;
					this.mkid = _helper_struct.mkid;
					_status_field = 0;
				}
				else
                    throw new java.lang.IllegalArgumentException("_new_data doesn't match with com.renvonix.ui.DirectoryPage+ITEMIDLIST+ITEMIDLISTHelper");
			}

			[JavaFlags(0x8001), ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never)]
			public virtual System.IntPtr getAddr()
			{
				if (this._addr_of_struct_fld.Equals(System.IntPtr.Zero))
				{
					this._gc_handle_fld = System.Runtime.InteropServices.GCHandle.Alloc(this._helper_struct, System.Runtime.InteropServices.GCHandleType.Pinned);
					this._addr_of_struct_fld = this._gc_handle_fld.AddrOfPinnedObject();
				}
				System.Runtime.InteropServices.Marshal.StructureToPtr(this._helper_struct, this._addr_of_struct_fld, false);
				return this._addr_of_struct_fld;
			}

			[JavaFlags(0x8001), ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never)]
			public virtual System.Object getUrtStruct()
			{
				System.Object retVal;
				if (_status_field != 0)
					retVal = _helper_struct;
				else
				{
					_status_field = 1;
					_helper_struct.mkid = this.mkid;
					retVal = _helper_struct;
					_status_field = 0;
				}
				return retVal;
			}

			[JavaFlags(0x8004), ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never)]
			public virtual void initStructHelper(System.Object _struct_helper)
			{
				this._helper_struct = (ITEMIDLIST.ITEMIDLISTHelper) _struct_helper;
			}

			[JavaFlags(0x8009), ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never)]
			public static System.Object toJavaStruct(System.Object _obj)
			{
				System.Object retVal;
				if (_obj == null)
					retVal = null;
				else
				{
					// Wraps the helper returned by the native dialog, or one read from a pointer,
					// and copies its mkid into the public field.
					ITEMIDLIST jss = new ITEMIDLIST(!(_obj is System.IntPtr) ? (ITEMIDLIST.ITEMIDLISTHelper) _obj : (ITEMIDLIST.ITEMIDLISTHelper) com.ms.vjsharp.@struct.JavaStructMarshalHelper.ptrToStruct(java.lang.Class.FromType(typeof(DirectoryPage.ITEMIDLIST)), (System.IntPtr) _obj));
					jss.copyToJavaStruct(jss._helper_struct);
					retVal = jss;
				}
				return retVal;
			}

			/// <summary> Initializes all elements in the struct to default values.</summary>
			public ITEMIDLIST()
			{
				this._helper_struct = new ITEMIDLIST.ITEMIDLISTHelper();
				this._status_field = 0;
				initStructHelper(this._helper_struct);
			}

			/// <summary> Initializes class fields with the passed ITEMIDLISTHelper instance.</summary>
			[JavaFlags(0x8004), ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never)]
			public ITEMIDLIST(ITEMIDLIST.ITEMIDLISTHelper _obj)
			{
				this._helper_struct = _obj;
			}
		}

		/// <summary>
		/// Wraps BROWSEINFO for the folder dialog. onBrowseButtonClicked sets only ownerHandle and
		/// ulFlags, so every other field keeps the zero or null value from the default constructor.
		/// </summary>
		[JavaStruct("com.renvonix.ui.DirectoryPage+BROWSEINFO+BROWSEINFOHelper"), JavaFlags(0x29), System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.LinkDemand, Name="FullTrust"), JavaInterfaces("1;com/ms/vjsharp/struct/IJavaStruct;")]
		public class BROWSEINFO : IJavaStruct
		{
			[StructLayout(LayoutKind.Sequential, Pack=8), JavaFlags(0x8029), ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never)]
			public class BROWSEINFOHelper
			{
				[MarshalAs(UnmanagedType.I4), ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never), JavaFlags(0x8001)]
				public System.Int32 ownerHandle;
				[MarshalAs(UnmanagedType.Struct), ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never), JavaFlags(0x8001)]
				public DirectoryPage.ITEMIDLIST.ITEMIDLISTHelper pidlRoot;
				[MarshalAs(UnmanagedType.LPStr), ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never), JavaFlags(0x8001)]
				public System.String displayName;
				[MarshalAs(UnmanagedType.LPStr), ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never), JavaFlags(0x8001)]
				public System.String title;
				[MarshalAs(UnmanagedType.I4), ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never), JavaFlags(0x8001)]
				public System.Int32 ulFlags;
				[ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never), JavaFlags(0x8001)]
				public com.ms.dll.Callback lpfnCallBack;
				[MarshalAs(UnmanagedType.I4), ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never), JavaFlags(0x8001)]
				public System.Int32 lParam;
				[MarshalAs(UnmanagedType.I4), ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never), JavaFlags(0x8001)]
				public System.Int32 iImage;

				[JavaFlags(0x408005), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
				public virtual System.Object MemberwiseClone()
				{
					com.ms.vjsharp.lang.ObjectImpl.clone(this);
					return base.MemberwiseClone();
				}

				[JavaFlags(0x408001)]
				public override System.String ToString()
				{
					return ObjectImpl.jloToString(this);
				}

				public BROWSEINFOHelper()
				{
				}
			}

			public System.Int32 ownerHandle;
			public DirectoryPage.ITEMIDLIST pidlRoot;
			public System.String displayName;
			public System.String title;
			public System.Int32 ulFlags;
			public com.ms.dll.Callback lpfnCallBack;
			public System.Int32 lParam;
			public System.Int32 iImage;
			[JavaFlags(0x8082), NonSerialized, ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never)]
			private DirectoryPage.BROWSEINFO.BROWSEINFOHelper _helper_struct;
			[JavaFlags(0x8082), NonSerialized, ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never)]
			private System.Int32 _status_field;
			[JavaFlags(0x8082), NonSerialized, ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never)]
			private System.IntPtr _addr_of_struct_fld;
			[JavaFlags(0x8082), NonSerialized, ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never)]
			private System.Runtime.InteropServices.GCHandle _gc_handle_fld;

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(0x408005)]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(0x408001)]
			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			}

			[JavaFlags(0x8001), ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never)]
			public virtual void copyToJavaStruct(System.Object _new_data)
			{
				// Copies every field back from the helper. pidlRoot is refreshed in place when a
				// wrapper exists; otherwise it is built from the helper's value, which stays null
				// when the helper has none.
				if (_new_data is DirectoryPage.BROWSEINFO.BROWSEINFOHelper)
				{
					if (0 != _status_field)
                        return;
					_status_field = 1;
					DirectoryPage.BROWSEINFO.BROWSEINFOHelper _structHelper = (DirectoryPage.BROWSEINFO.BROWSEINFOHelper) _new_data;
					_helper_struct.displayName = _structHelper.displayName;
					_helper_struct.iImage = _structHelper.iImage;
					_helper_struct.lParam = _structHelper.lParam;
					_helper_struct.lpfnCallBack = _structHelper.lpfnCallBack;
					_helper_struct.ownerHandle = _structHelper.ownerHandle;
					_helper_struct.pidlRoot = _structHelper.pidlRoot;
					_helper_struct.title = _structHelper.title;
					_helper_struct.ulFlags = _structHelper.ulFlags;
					this.displayName = com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToJavaString(_helper_struct.displayName);
					this.iImage = _helper_struct.iImage;
					this.lParam = _helper_struct.lParam;
					this.lpfnCallBack = _helper_struct.lpfnCallBack;
					this.ownerHandle = _helper_struct.ownerHandle;
					if (this.pidlRoot != null)
						this.pidlRoot.copyToJavaStruct(_helper_struct.pidlRoot);
					else
						this.pidlRoot = (DirectoryPage.ITEMIDLIST) DirectoryPage.ITEMIDLIST.toJavaStruct(_helper_struct.pidlRoot);
					this.title = com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToJavaString(_helper_struct.title);
					this.ulFlags = _helper_struct.ulFlags;
					_status_field = 0;
				}
				else
                    throw new java.lang.IllegalArgumentException("_new_data doesn't match with com.renvonix.ui.DirectoryPage+BROWSEINFO+BROWSEINFOHelper");
			}

			[JavaFlags(0x8001), ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never)]
			public virtual System.IntPtr getAddr()
			{
				if (this._addr_of_struct_fld.Equals(System.IntPtr.Zero))
				{
					this._gc_handle_fld = System.Runtime.InteropServices.GCHandle.Alloc(this._helper_struct, System.Runtime.InteropServices.GCHandleType.Pinned);
					this._addr_of_struct_fld = this._gc_handle_fld.AddrOfPinnedObject();
				}
				System.Runtime.InteropServices.Marshal.StructureToPtr(this._helper_struct, this._addr_of_struct_fld, false);
				return this._addr_of_struct_fld;
			}

			[JavaFlags(0x8001), ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never)]
			public virtual System.Object getUrtStruct()
			{
				System.Object retVal;
				if (_status_field != 0)
					retVal = _helper_struct;
				else
				{
					_status_field = 1;
					_helper_struct.displayName = com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemString(this.displayName);
					_helper_struct.iImage = this.iImage;
					_helper_struct.lParam = this.lParam;
					_helper_struct.lpfnCallBack = this.lpfnCallBack;
					_helper_struct.ownerHandle = this.ownerHandle;
					// With no root wrapper the helper's pidlRoot is left as it was, which is null
					// for a fresh helper, so the dialog starts at its default root.
					if (this.pidlRoot != null)
						_helper_struct.pidlRoot = (DirectoryPage.ITEMIDLIST.ITEMIDLISTHelper) this.pidlRoot.getUrtStruct();
					_helper_struct.title = com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemString(this.title);
					_helper_struct.ulFlags = this.ulFlags;
					retVal = _helper_struct;
					_status_field = 0;
				}
				return retVal;
			}

			[JavaFlags(0x8004), ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never)]
			public virtual void initStructHelper(System.Object _struct_helper)
			{
				this._helper_struct = (DirectoryPage.BROWSEINFO.BROWSEINFOHelper) _struct_helper;
			}

			[JavaFlags(0x8009), ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never)]
			public static System.Object toJavaStruct(System.Object _obj)
			{
				System.Object retVal;
				if (_obj == null)
					retVal = null;
				else
				{
					DirectoryPage.BROWSEINFO jss = new DirectoryPage.BROWSEINFO(!(_obj is System.IntPtr) ? (DirectoryPage.BROWSEINFO.BROWSEINFOHelper) _obj : (DirectoryPage.BROWSEINFO.BROWSEINFOHelper) com.ms.vjsharp.@struct.JavaStructMarshalHelper.ptrToStruct(java.lang.Class.FromType(typeof(DirectoryPage.BROWSEINFO)), (System.IntPtr) _obj));
					jss.copyToJavaStruct(jss._helper_struct);
					retVal = jss;
				}
				return retVal;
			}

			/// <summary> Initializes all elements in the struct to default values.</summary>
			public BROWSEINFO()
			{
				this.ownerHandle = 0;
				this.pidlRoot = null;
				this.displayName = null;
				this.title = null;
				this.ulFlags = 0;
				this.lpfnCallBack = null;
				this.lParam = 0;
				this.iImage = 0;
				this._helper_struct = new DirectoryPage.BROWSEINFO.BROWSEINFOHelper();
				this._status_field = 0;
				initStructHelper(this._helper_struct);
			}

			/// <summary> Initializes class fields with the passed BROWSEINFOHelper instance.</summary>
			[JavaFlags(0x8004), ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never)]
			public BROWSEINFO(DirectoryPage.BROWSEINFO.BROWSEINFOHelper _obj)
			{
				this._helper_struct = _obj;
			}
		}

		/// <summary>
		/// A combo box item standing for a remote drive. ToString supplies the combo text, and
		/// getSelectedDrive and getRemoteReference read remoteReference.
		/// </summary>
		[JavaFlags(0x22), InnerAttribute()]
		private class RemoteReferenceHolder
		{

			[JavaFlags(0x0)]
			public RemoteReferenceHolder(DirectoryPage enclosingInstance, System.String driveName, RepositoryReference remoteRef, System.String inputUserName)
			{
				InitBlock(enclosingInstance);
				// The fields are nulled and then assigned from the arguments straight away.
				this.remoteReference = null;
				this.driveName = null;
				this.userName = null;
				remoteReference = remoteRef;
				this.driveName = driveName;
				this.userName = inputUserName;
			}

			public override System.String ToString()
			{
				return driveName;
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(0x408005)]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			public RepositoryReference remoteReference;
			public System.String driveName;
			public System.String userName;

			private void  InitBlock(DirectoryPage enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}

			[JavaFlags(0x8002), ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never)]
			private DirectoryPage enclosingInstance;
		}

		/// <summary>
		/// A combo box item standing for a UNC share. ToString gives the machine name, which is
		/// what setSelectedDrive and setPath compare against. machineName and relativePath are the
		/// two halves split by setUNCPath, such as "\\srv" and "\share\dir".
		/// </summary>
		[JavaFlags(0x22), InnerAttribute()]
		private class UNCPathHolder
		{
			public RepositoryReference uncReference;
			public System.String machineName;
			public System.String relativePath;

			private void  InitBlock(DirectoryPage enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}

			[JavaFlags(0x0)]
			public UNCPathHolder(DirectoryPage enclosingInstance, RepositoryReference uncReference, System.String machineName, System.String relativePath)
			{
				InitBlock(enclosingInstance);
				this.uncReference = uncReference;
				this.machineName = machineName;
				this.relativePath = relativePath;
			}

			/// <summary>
			/// Rejoins the two halves into the full UNC path shown in the path box, for example
			/// "\\srv\share\dir".
			/// </summary>
			public virtual System.String getDisplayString()
			{
				return machineName + relativePath;
			}

			public override System.String ToString()
			{
				return machineName;
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(0x408005)]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(0x8002), ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never)]
			private DirectoryPage enclosingInstance;
		}
	}
}
