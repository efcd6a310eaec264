using System;
using com.renvonix.engineering.client;
using com.renvonix.executive.locale;
using com.renvonix.ui;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.data;
using com.ms.wfc.ui;
using com.fenvovio.jgl;
using java.io;
using Container = com.ms.wfc.core.Container;

namespace com.renvonix.repository.app
{
	[JavaInterfaces("1;com/renvonix/ui/IDialogObserver;")]
	public class SaveAsFilePage : StandardPage, IDialogObserver
	{
		/// <summary>
		/// Builds the file-system variant of the save-as page. When a mediator is given it is
		/// pushed into the properties page before initForm runs, so the name field is already
		/// filled from the current save data. With a null mediator, folder changes are never
		/// written back.
		/// </summary>
		public SaveAsFilePage(SaveAsFilePropertiesPage properties, SaveWorkspaceMediator inputMediator) : base()
		{
			ignoreNodeSelection = false;
			components = new Container();
			bottomPanel = new FlatPanel();
			setLocalizationMode(2);
			setHelpID("Save_As");
			if (inputMediator != null)
			{
				properties.setSaveWorkspaceDataMediator(inputMediator);
			}
			mediator = inputMediator;
			this.properties = properties;

			// initForm must run before any initial folder is set, because both setInitial methods
			// work on directoryPage and fileListView, which only exist after it.
			this.initForm();
			initUIScheme();

			if(!hasBeenResized)
			{
				resize();
			}


			// A null or whitespace-only last-saved reference falls back to the My Documents path;
			// otherwise the saved repository reference is restored.
			string reference = inputMediator!=null?inputMediator.getLastSavedFileFolderReference():null;
			if( (reference == null) || (reference.Trim().Length == 0))
			{
				// last saved null
				// set to root of my documents
				String pathHome = ApplicationContext.getMyDocumentsDirectoryPath();
				setInitialFileFolderPath(pathHome);
			} 
			else 
			{
				setInitialFileFolderReference(reference);
			}

			if (inputMediator != null)
			{
				mediatorObserver = new SaveAsFileMediatorObserver(this, inputMediator);
			}
		}


		[JavaFlags(0x22)]
		[InnerAttribute]
		private class SaveAsFileMediatorObserver : MediatorObserver
		{
			public SaveAsFileMediatorObserver(SaveAsFilePage page, Mediator mediator) : base(mediator)
			{
				this.page = page;
				isInside = false;
			}
			private bool isInside;
			private readonly SaveAsFilePage page;

			/// <summary>
			/// When another save item becomes current, the page shows its file folder.
			/// </summary>
			public override void updateMediatorObserver(Mediator target, object argument)
			{
				SaveWorkspaceData data = page.mediator.getCurrentSaveData();
				if (isInside || data == null || !data.isFileReference())
				{
					return;
				}
				isInside = true;
				try
				{
					page.setDirectoryPath(data.getFolderReference());
				}
				finally
				{
					isInside = false;
				}
			}
		}


		#region IDialogObserver Interface

		/// <summary>
		/// determine if the ok button can be enabled
		/// </summary>
		public virtual bool canEnableOk(com.renvonix.ui.StandardDialog dialog)
		{
			return true;
		}


		/// <summary>
		/// Handle OK processing
		/// </summary>
		public virtual bool processOk(com.renvonix.ui.StandardDialog dialog)
		{
			// Only a missing folder or an invalid name stops the dialog. Any RepositoryException
			// is reported to the user and false keeps the dialog open.
			try 
			{
				// get the path from drop down box
				String path = getSelectedFolderReference();
				if(path == null) 
				{
					throw new RepositoryUserException("RENVONIX_NO_FOLDER_SELECTED", true);
				} 

				// Assumes the properties page is never null here. getName is trimmed before
				// validation, so surrounding spaces do not fail the check.
				String fileName = getPropertiesPage().getName();

				// check the name for validity
				ReferenceParser.isNameValid(fileName.Trim());

			} 
			catch (RepositoryException re) 
			{
				ApplicationContext.getSingleton().getProblemReporter().report(re);
				return false;
			}

			return true;
		}


		/// <summary>
		/// Handle cancel processing
		/// </summary>
		public virtual void processCancel(StandardDialog dialog)
		{
		}

		#endregion

		/// <summary>
		/// return the currently selected repository
		/// </summary>
		[JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public virtual IRepository getCurrentRepository()
		{
			return null;
		}
		
		/// <summary>
		/// Gets the DirectoryPage.
		/// </summary>
		public virtual DirectoryPage getDirectoryPage()
		{
			return directoryPage;
		}

		/// <summary>
		/// Gets the SaveAsFilePropertiesPage.
		/// </summary>
		public virtual SaveAsFilePropertiesPage getPropertiesPage()
		{
			return properties;
		}


		/// <summary>
		/// Gets the reference to the currently selected folder.
		/// </summary>
		public virtual string getSelectedFolderReference()
		{
			return directoryPage.getPath();
		}

		/// <summary>
		/// set the file mask, a mask specifies the items to be displayed in a repository item viewer
		/// </summary>
		/// <param name="mask"></param>
		public virtual void setFilterMask(int mask) 
		{
			fileListView.setFilterMask(mask);
		}


		
		/// <summary>
		/// iterates the parent tree to locate the drive which is the parent
		/// select all the sub nodes and select the particular file / directory requested
		/// </summary>
		/// <param name="inputFolderPath"></param>
		public virtual void setInitialFileFolderPath(String inputFolderPath)
		{
			// Errors while restoring the folder are swallowed, so a stale or unreachable path
			// leaves the page usable rather than breaking construction.
			try 
			{
				if(directoryPage != null  && inputFolderPath != null) 
				{
					directoryPage.setInitialFolderPath(inputFolderPath);
				} 
				else 
				{
					directoryPage.loadDriveList();
				}
			}
			catch(System.Exception t) 
			{
			}
		}

		/// <summary>
		/// iterates the parent tree to locate the drive which is the parent
		/// select all the sub nodes and select the particular file / directory requested
		/// </summary>
		/// <param name="inputFolderReference"></param>
		public virtual void setInitialFileFolderReference(String inputFolderReference)
		{
			
			try
			{
				// Suppresses the tree-select handler while the folder is set in code, so restoring
				// a folder does not overwrite the folder reference in the save data. finally
				// always clears the flag, even on an exception.
				ignoreNodeSelection = true;

				if(directoryPage != null && inputFolderReference != null) 
				{
					ReferenceParser referenceParser = new ReferenceParser(inputFolderReference);
					RepositoryReference reference = new RepositoryReference(referenceParser.getRepositoryIdentifier(), referenceParser.getFolderPath(), null);
					// Only file references are restored; any other kind of reference is silently
					// ignored.
					if(reference != null && reference.isFileReference())
					{
						directoryPage.setInitialFolderReference(reference);
					}
				}
			}
			catch(System.Exception t) 
			{
			}
			finally
			{
				ignoreNodeSelection = false;
			}
		}

		/// <summary>
		/// iterates the parent tree to locate the drive which is the parent
		/// select all the sub nodes and select the particular file / directory requested
		/// </summary>
		/// <param name="inputFolderReference"></param>
		public virtual void setDirectoryPath(String inputFolderReference)
		{
			setDirectoryPath(inputFolderReference, false);
		}


		/// <summary>
		/// iterates the parent tree to locate the drive which is the parent
		/// select all the sub nodes and select the particular file / directory requested
		/// </summary>
		/// <param name="inputFolderReference"></param>
		public virtual void setDirectoryPath(String inputFolderReference, bool isRemoteNew)
		{
			
			// Same guard as setInitialFileFolderReference: programmatic navigation must not be
			// written back into the save data.
			try
			{
				ignoreNodeSelection = true;

				if(directoryPage != null && inputFolderReference != null) 
				{
					ReferenceParser referenceParser = new ReferenceParser(inputFolderReference);
					RepositoryReference reference = new RepositoryReference(referenceParser.getRepositoryIdentifier(), referenceParser.getFolderPath(), null);
					if(reference != null && reference.isFileReference())
					{
						String folderPath = reference.toDisplayString();
						// Files always use backslash separator.
						folderPath = folderPath.Replace('/', '\\');
						com.renvonix.utils.Guid fileSystemGuid = RepositoryProviderManager.getSingleton().getGuidForFileSytem();
						// References from the local file-system provider go through the directory
						// tree. A leading backslash, as in "\\server\share", means a UNC path and
						// is handed over as the whole reference.
						if(reference.getRepositoryIdentifier().guid.Equals(fileSystemGuid))
						{
							if(folderPath.StartsWith("\\"))
							{
								directoryPage.setUNCPath(reference);
							}
							else
							{
								directoryPage.setPath(folderPath);
							}
							fileListView.loadFilesInPath(directoryPage.getPath(), directoryPage.getExcludeFlags());
						}
						else
						{
							// Remote folders have no local listing, so the file list is emptied
							// and the tree is given the owner name with a pair of the display path
							// and the reference.
							String repName = mediator.getFileRepositoryOwnerName(reference.getRepositoryIdentifier());
							Pair pair = new Pair(folderPath, reference);
							directoryPage.setRemotePath(repName, pair, isRemoteNew);
							fileListView.clear();
						}
					}
				}
				else if(inputFolderReference == null && directoryPage != null && fileListView != null)
				{
					directoryPage.setPath(null);
					fileListView.clear();
				}
			}
			catch(System.Exception t) 
			{
			}
			finally
			{
				ignoreNodeSelection = false;
			}
		}

				
		/// <summary>
		/// set the subtype mask, a mask specifies the items to be displayed in a repository item viewer
		/// </summary>
		/// <param name="mask"></param>
		public virtual void setSubtypeFilterMask(int mask) 
		{
			fileListView.setFilterMask(mask);
		}

		[JavaFlags(4)]
		public override void onCreateHandle(com.ms.wfc.core.Event event_Renamed)
		{
			base.onCreateHandle(event_Renamed);
			this.setActiveControl(this.properties);

			properties.selectNameControl();
		}

		[JavaFlags(4)]
		public virtual void onListClick(object source, Event e)
		{
			// copy the current selection from file item list to name of the properties page
			copySelectedNameToProperties();
		}

		[JavaFlags(4)]
		public virtual void onListKeyPress(object source, KeyPressEvent e)
		{
			this.copySelectedNameToProperties();
		}

		[JavaFlags(4)]
		public override void onResize(Event event_Renamed)
		{
			base.onResize(event_Renamed);
			if(properties != null  && directoryPage != null) 
			{
				resize();
			}
		}
		
		/// <summary>
		/// Copies the first selected item's name without its last extension into the name box. For
		/// example, "plan.v2.dwg" becomes "plan.v2", and a name with no dot is copied as it is.
		/// </summary>
		private void copySelectedNameToProperties()
		{
			ListItem[] items = this.fileListView.getSelectedListItems();
			if(items != null  && items.Length > 0) 
			{
				String name = items[0].getText();
				int index = name.LastIndexOf('.');
				if(index != -1) 
				{
					name  = name.Substring(0, index);
				}
				((SaveAsPropertiesPage)this.properties).setName(name);
			}
		}

		/// <summary>
		/// The file list is refreshed even during programmatic selection. Only the write-back to
		/// the save data is skipped while ignoreNodeSelection is set.
		/// </summary>
		private void onDirectoryTreeNodeSelect(object source, TreeViewEvent e)
		{
			String path = this.getSelectedFolderReference();
			// An empty or blank path is ignored, which leaves both the list and the save data
			// untouched.
			if(path == null || path.Trim().Length == 0) 
			{
				return;
			}

			RepositoryReference reference = null;

			if(!directoryPage.isRemoteDriveSelected())
			{
				reference = RepositoryReference.createReferenceFromFilePath(path);
				this.fileListView.loadFilesInPath(directoryPage.getPath(), directoryPage.getExcludeFlags());
			}
			else
			{
				this.fileListView.clear();
				reference = this.directoryPage.getRemoteReference();
			}

			if(this.ignoreNodeSelection)
				return;


			if (mediator != null && mediator.getCurrentSaveData() != null)
			{
				SaveWorkspaceData data = mediator.getCurrentSaveData();
				data.setFolderReference(reference.ToString());
			}
		}

		private void onDriveChanged(object source, com.ms.wfc.core.Event e)
		{
			String path = directoryPage.getSelectedDrive();
		}

		
		private void initUIScheme()
		{
			this.setBackColor(StyleSheet.getSingleton().getControlBackgroundColor());
		}

		private void resize()
		{
			int bottomMargin = 4;
			Point size = this.getClientSize();

			bottomPanel.setWidth(size.x);

			hasBeenResized = true;
		}

		public override void dispose()
		{
			base.dispose();
			components.dispose();
			properties = null;
			splitViewer = null;
			fileListView = null;
			splitViewer = null;
			directoryPage = null;
			bottomPanel = null;
		}


		/// <summary>
		/// The properties page is docked inside bottomPanel and sized from its own height. The
		/// split viewer gets -35 as its split setting, and the same value is used in SaveAsPage.
		/// </summary>
		private void initForm() {
			this.setSize(new Point(556, 353));
			this.setDock(DockStyle.FILL);
			
			// create the file list view
			fileListView = new FileListPage();
			fileListView.addOnListViewClick(new com.ms.wfc.core.EventHandler(this, "onListClick"));
			fileListView.addOnListViewKeyPress(new KeyPressEventHandler(this, "onListKeyPress"));
			fileListView.setMultiSelect(false);


			// create the directory page
			directoryPage = new DirectoryPage();
			directoryPage.setDock(DockStyle.FILL);
			directoryPage.addOnAfterTreeSelect(new TreeViewEventHandler(this, "onDirectoryTreeNodeSelect"));
			directoryPage.addOnDriveChangedEventHandler(new com.ms.wfc.core.EventHandler(this, "onDriveChanged"));

			properties.setTabIndex(1);
			this.propertiesHeight = properties.getHeight();

			// The properties page's New Folder button is wired to the directory page's handler, so
			// folders are created in the currently browsed tree.
			properties.setNewFolderEventHandler(directoryPage.getNewFolderEventHandler());

			bottomPanel.setControlID("bottomPanel");
			bottomPanel.add(properties);
			bottomPanel.setHeight(propertiesHeight);
			bottomPanel.setDock(DockStyle.BOTTOM);
			bottomPanel.setSize(new Point(546, 90));
			bottomPanel.setTabIndex(3);
			bottomPanel.setText("");

			splitViewer = new SplitViewer(directoryPage, fileListView, -35);

			this.setText(LString.getLocalizedString("Save_As"));
			this.setNewControls(new com.ms.wfc.ui.Control[]
				{
					splitViewer,
					bottomPanel
				});
		}
		private com.renvonix.ui.FlatPanel bottomPanel;
		private Container components;
		private int propertiesHeight;
		private bool hasBeenResized = false;
		private SaveAsFileMediatorObserver mediatorObserver;
		private bool ignoreNodeSelection;
		private SaveWorkspaceMediator mediator;
		private SaveAsFilePropertiesPage properties;
		private SplitViewer splitViewer;
		private DirectoryPage directoryPage;
		private com.renvonix.ui.FileListPage fileListView;
	}
}
