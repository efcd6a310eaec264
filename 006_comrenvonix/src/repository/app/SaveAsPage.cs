/*
 * Builds the repository Save As page: a folder tree and an item list side by side in a split
 * viewer, with a properties page for the name in a panel docked below. The private constructor
 * creates and lays out the bottom panel, and the public one then creates the viewers, links the
 * item viewer and properties page to the folder tree, and sizes everything. Clicking an item
 * copies its name into the mediator's current save data and the name box, and processOk checks
 * that a folder is chosen and the name is valid.
 */
using System;
using com.renvonix.engineering.client;
using com.renvonix.executive.locale;
using com.renvonix.repository.ui;
using com.renvonix.ui;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using java.io;

namespace com.renvonix.repository.app
{
	[JavaInterfaces("1;com/renvonix/ui/IDialogObserver;")]
	public class SaveAsPage : StandardPage, IDialogObserver
	{
		/// <summary>
		/// Creates bottomPanel before initForm, which docks and sizes it; the public constructor
		/// chains here so that this runs first.
		/// </summary>
		private SaveAsPage() : base()
		{
			components = new Container();
			bottomPanel = new FlatPanel();
			setLocalizationMode(2);
			this.initForm();
		}
		

		public SaveAsPage(CommonSavePropertiesPage properties) : this()
		{
			setHelpID("Save_As");
			this.properties = properties;

			this.folderViewer = new ModifiedRepositoryFolderViewer(this);
			itemViewer = new RepositoryItemViewer();
			splitViewer = new SplitViewer(folderViewer, itemViewer, -35, 0);
			splitViewer.setDock(DockStyle.TOP);
			this.folderViewer.setBorderStyle(BorderStyle.FIXED_SINGLE);
			this.folderViewer.setTabIndex(1);
			this.itemViewer.setBorderStyle(BorderStyle.FIXED_SINGLE);
			this.itemViewer.setTabIndex(2);
			splitViewer.setTabIndex(0);
			properties.setTabIndex(1);
			
			folderViewer.setLabelEdit(false);
			// Read-only repositories are hidden from the tree, so they are not offered as places
			// to save.
			folderViewer.showReadOnlyRepositories(false);

			itemViewer.setLabelEdit(false);
      itemViewer.showProperties(false);
			itemViewer.setMultiSelect(false);
			itemViewer.addOnClick(new com.ms.wfc.core.EventHandler(this, "onItemClick"));

			try
			{
				itemViewer.showVersionHistory(false);
			}
			catch(RepositoryException rec)
			{
			}
			
			folderViewer.refresh();
			itemViewer.setFolderViewer(folderViewer);
			properties.setFolderViewer(folderViewer);

			// The bottom panel takes the properties page's own height, replacing the 130 set in
			// initForm, and resize later subtracts that height from the client height.
			propertiesHeight = properties.getHeight();

			bottomPanel.setHeight(propertiesHeight);
			bottomPanel.add(properties);
			this.add(splitViewer);

			initUIScheme();

			if(!hasBeenResized)
			{
				resize();
			}
		}


		/// <summary>
		/// determine if the ok button can be enabled
		/// </summary>
		public virtual bool canEnableOk(StandardDialog dialog)
		{
			return true;
		}


		/// <summary>
		/// Handle OK processing
		/// </summary>
		public virtual bool processOk(StandardDialog dialog)
		{
			try 
			{
				// get the path from folder view
				String path = getSelectedFolderReference();
				// A null folder reference raises a user exception carrying a message key for the
				// problem reporter; the catch below turns this, and any RepositoryException from
				// isNameValid, into a false return instead of true.
				if(path == null) 
				{
					throw new RepositoryUserException("DLG_SaveAsPage_1307", true);
				} 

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


		/// <summary>
		/// return the currently selected repository
		/// </summary>
		[JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
		public virtual IRepository getCurrentRepository()
		{
			IRepository repository = folderViewer.getCurrentRepository();
			
			return repository;
		}


		/// <summary>
		/// Gets the properties page.
		/// </summary>
		public virtual CommonSavePropertiesPage getPropertiesPage()
		{
			return properties;
		}


		/// <summary>
		/// Gets the RepositoryFolderViewer control.
		/// </summary>
		public virtual RepositoryFolderViewer getRepositoryFolderViewer()
		{
			return folderViewer;
		}


		/// <summary>
		/// Gets the RepositoryItemViewer control.
		/// </summary>
		public virtual RepositoryItemViewer getRepositoryItemViewer()
		{
			return itemViewer;
		}


		/// <summary>
		/// Gets the reference to the currently selected folder.
		/// </summary>
		public virtual string getSelectedFolderReference()
		{
			return folderViewer.getSelectedFolderReference();
		}
		
		private void onItemClick(object sender, Event e)
		{
			ItemThumbnail item = itemViewer.getSelectedItem();
			// Nothing changes unless a mediator with current save data exists; in that case the
			// clicked item's name is written to the save data first and to the name box second.
			if (item != null)
			{
				string name = itemViewer.getSelectedItem().getName();
				SaveWorkspaceMediator mediator = properties.getSaveWorkspaceMediator();
				if (mediator != null && mediator.getCurrentSaveData() != null)
				{
					mediator.getCurrentSaveData().setName(name);
					this.properties.setName(name);
				}
			}
		}

		/// <summary>
		/// set the file mask, a mask specifies the items to be displayed in a repository item viewer
		/// </summary>
		/// <param name="mask"></param>
		public virtual void setFilterMask(int mask) 
		{
			itemViewer.setFilterMask(mask);
		}

				
		/// <summary>
		/// set the subtype mask, a mask specifies the items to be displayed in a repository item viewer
		/// </summary>
		/// <param name="mask"></param>
		public virtual void setSubtypeFilterMask(int mask) 
		{
			itemViewer.setSubtypeFilterMask(mask);
		}


		[JavaFlags(0x4)]
		public override void onCreateHandle(com.ms.wfc.core.Event event_Renamed)
		{
			base.onCreateHandle(event_Renamed);
			TreeView tree = folderViewer.getTree();
			TreeNode[] nodes = tree.getNodes();
			// Focus moves to the properties page and its name control once the window handle
			// exists, so typing starts in the name box.
			this.setActiveControl(this.properties);

			properties.selectNameControl();
		}


		[JavaFlags(0x4)]
		public override void onResize(Event event_Renamed)
		{
			base.onResize(event_Renamed);
			// resize needs properties and splitViewer, which exist only after the public
			// constructor has run, so resize calls that arrive earlier are skipped.
			if(this.properties != null && this.splitViewer != null) 
			{
				resize();
			}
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

			this.splitViewer.setLocation(0, 0);
			// The split viewer fills the client area above the bottom panel, leaving a 4 pixel
			// gap: a 556 by 353 client area and a 90 pixel panel give a viewer 556 wide and 353 -
			// 4 - 90 = 259 high.
			this.splitViewer.setSize(size.x, size.y - bottomMargin - this.bottomPanel.getHeight());
			this.hasBeenResized = true;
		}

		public override void dispose()
		{
			base.dispose();
			components.dispose();
			properties = null;
			folderViewer = null;
			itemViewer = null;
			splitViewer = null;
		}


		private void initForm() {
			this.setSize(new com.ms.wfc.ui.Point(556, 353));
			this.setDock(DockStyle.FILL);
			this.bottomPanel.setControlID("bottomPanel");
			this.bottomPanel.setDock(DockStyle.BOTTOM);
			this.bottomPanel.setLocation(new com.ms.wfc.ui.Point(4, 188));
			this.bottomPanel.setSize(new com.ms.wfc.ui.Point(546, 130));
			this.bottomPanel.setTabIndex(3);
			this.bottomPanel.setText("");
			this.setText(LString.getLocalizedString("Save_As"));
			this.setNewControls(new com.ms.wfc.ui.Control[]
				{
					this.bottomPanel
				});
		}
		private com.renvonix.ui.FlatPanel bottomPanel;
		private Container components;
		private CommonSavePropertiesPage properties;
		private int propertiesHeight;
		/// <summary>
		/// Set by the first resize; the constructor forces a resize only when none has happened
		/// yet.
		/// </summary>
		private bool hasBeenResized = false;
		private RepositoryFolderViewer folderViewer;
		private RepositoryItemViewer itemViewer;
		private SplitViewer splitViewer;


		#region ModifiedRepositoryViewer inner class
		[JavaFlags(0x22)]
		[InnerAttribute]
		private class ModifiedRepositoryFolderViewer : RepositoryFolderViewer
		{
			public ModifiedRepositoryFolderViewer(SaveAsPage page) : base()
			{
			}
			[JavaFlags(0x4)]
			protected override void setFocus()
			{
				// The previous flag value is saved and restored around base.setFocus, so focusing
				// the tree runs with folder selection disabled without changing the setting
				// afterwards.
				bool disableFolderSelection = this.disableFolderSelection;
				this.disableFolderSelection = true;
				base.setFocus();
				this.disableFolderSelection = disableFolderSelection;
			}
		}
		#endregion

	}
}
