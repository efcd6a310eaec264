/*
 * Shows an imported assembly file's analysis report in a dialog, with a grid of imported parts
 * beside a tab control that holds four report pages. The static show method builds one mediator
 * and shares it with the four report pages. It then constructs this page, which wraps each report
 * page in a tab, grows to fit the pages and enables each tab from the import options. Tab
 * selection and grid row entry are forwarded to the mediator as the current interest area and the
 * current part index. A page helper closes the dialog when an update finds the mediator inactive.
 */
namespace com.renvonix.design.app
{
	using com.renvonix.executive.locale;
	using com.renvonix.design.client;

	public class ImportAssemblyFileReportPage : com.renvonix.ui.StandardPage
	{
		
		private com.renvonix.ui.StandardPage[] standardPages;
		private com.renvonix.ui.StandardTabPage[] standardTabPages;
		private com.renvonix.design.client.ImportAssemblyFileReportMediator mediator;
		private PartGridPresenter partGridPresenter;
		private com.renvonix.ui.PageHelper helper;
		private com.renvonix.ui.StandardDialog helperDialog;

		/// <summary>
		/// Sizes the tab page array, and the four index constants below give each report page's
		/// slot in both arrays, so reordering them changes which import option enables which tab.
		/// </summary>
		public const int NUM_IMPORT_REPORT_PAGES = 4;

		public const int IMPORT_ADVISOR_TAB_INDEX = 0;
		public const int CHECK_BODY_TAB_INDEX = 1;
		public const int HEAL_ANALYSIS_TAB_INDEX = 2;
		public const int CONVERSION_LOG_TAB_INDEX = 3;

		// Required designer variable.
		public com.ms.wfc.core.Container components;

		public com.renvonix.ui.FlatTabControl tabControl1;
		private com.renvonix.ui.FlatLabel labelImportedParts;
		private com.renvonix.ui.FlatGrid partsGrid;
		private com.renvonix.ui.grid.Column partNameColumn;
		private com.renvonix.ui.grid.Column errorsDetectedColumn;
		private com.renvonix.ui.grid.Column partIconColumn;

		/// <summary>
		/// Expects standardPages ordered by the tab index constants and no longer than
		/// NUM_IMPORT_REPORT_PAGES, because each page is stored at the same index in the fixed-size
		/// standardTabPages array.
		/// </summary>
		private ImportAssemblyFileReportPage(ImportAssemblyFileReportMediator importAssemblyFileMediator, com.renvonix.ui.StandardPage[] standardPages)
		{
			// Required for Win Form Designer support
			components = new com.ms.wfc.core.Container();
			tabControl1 = new com.renvonix.ui.FlatTabControl();
			labelImportedParts = new com.renvonix.ui.FlatLabel();
			partsGrid = new com.renvonix.ui.FlatGrid();
			partNameColumn = new com.renvonix.ui.grid.Column();
			errorsDetectedColumn = new com.renvonix.ui.grid.Column();
			partIconColumn = new com.renvonix.ui.grid.Column();
	
			setLocalizationMode(1);

			mediator = importAssemblyFileMediator;
			this.standardPages = standardPages;

			// Required for Win Form Designer support
			InitializeComponent();
			// The page only ever grows: it becomes as tall as the tallest report page plus the tab
			// strip, and as wide as the widest page; with tab height 25, a 210-high page raises a
			// 200-high page to 235.
			int tabHeight = com.renvonix.ui.FlatTabControl.getTabHeight();
			standardTabPages = new com.renvonix.ui.StandardTabPage[NUM_IMPORT_REPORT_PAGES];
			for (int pageIter = 0; pageIter < standardPages.Length; pageIter++)
			{
				com.ms.wfc.ui.Control currentPage = standardPages[pageIter];
				com.renvonix.ui.StandardTabPage tabPage = new com.renvonix.ui.StandardTabPage(currentPage.getText());
				standardTabPages[pageIter] = tabPage;

				tabPage.setHelpID(((com.renvonix.ui.StandardPage) currentPage).getHelpID());
				if ((currentPage.getHeight() + tabHeight) > getHeight())
				{
					setHeight(currentPage.getHeight() + tabHeight);
				}
				if (currentPage.getWidth() > getWidth())
				{
					setWidth(currentPage.getWidth());
				}
				tabPage.add(currentPage);
				tabPage.setDock(com.ms.wfc.ui.ControlDock.FILL);

				// A tab whose report was not requested in the import options stays visible but
				// disabled, and cancelTabChange then refuses to switch to it.
				if (pageIter == CHECK_BODY_TAB_INDEX)
				{
					standardTabPages[CHECK_BODY_TAB_INDEX].setEnabled(importAssemblyFileMediator.getImportFileOptions().getCreateCheckBodyReport());
				} 
				else if (pageIter == HEAL_ANALYSIS_TAB_INDEX) 
				{
					standardTabPages[HEAL_ANALYSIS_TAB_INDEX].setEnabled(importAssemblyFileMediator.getImportFileOptions().getCreateHealingReport());
				}   
				else if (pageIter == CONVERSION_LOG_TAB_INDEX)
				{
					standardTabPages[CONVERSION_LOG_TAB_INDEX].setEnabled(importAssemblyFileMediator.getImportFileOptions().getCreateConversionLog());
				}
				else if (pageIter == IMPORT_ADVISOR_TAB_INDEX)
				{
					standardTabPages[IMPORT_ADVISOR_TAB_INDEX].setEnabled(importAssemblyFileMediator.getImportFileOptions().getShowImportAdvisor());
				}
				tabControl1.add(tabPage);
			}		
			// initMediator must create the helper before show reads it, and initResources must run
			// after all tabs exist, since it scans their enabled flags.
			initMediator();
			initResources();
		
		}

		public static void show(DesignEditor owner, com.fenvovio.jgl.HashMap subSessionPartInstanceMap,
			com.fenvovio.jgl.Array subSessionSolidBodies, java.lang.StringBuffer conversionLogBuffer)
		{
			ImportFileReportListener importFileReportListener;
			ImportAssemblyFileReportMediator importAssemblyFileMediator;
			ImportAssemblyFileReportPage importFileReportPage;
			com.renvonix.ui.StandardDialog standardDialog;
		
			// The mediator is built from the sub-session part map, solid bodies and conversion log
			// buffer, and every report page receives the same instance.
			importAssemblyFileMediator = new ImportAssemblyFileReportMediator(owner.getContext(), subSessionPartInstanceMap,
				subSessionSolidBodies, conversionLogBuffer);
			importFileReportListener = new ImportFileReportListener(owner.getActiveSceneViewer(), importAssemblyFileMediator);

			com.renvonix.ui.StandardPage[] reportPages = new com.renvonix.ui.StandardPage[NUM_IMPORT_REPORT_PAGES];
			reportPages[IMPORT_ADVISOR_TAB_INDEX] = new ImportFileAdvisorPage(importAssemblyFileMediator);
			reportPages[CHECK_BODY_TAB_INDEX] = new ImportFileCheckBodyReportPage(owner, importAssemblyFileMediator);
			reportPages[HEAL_ANALYSIS_TAB_INDEX] = new ImportFileHealAnalysisReportPage(importAssemblyFileMediator);
			reportPages[CONVERSION_LOG_TAB_INDEX] = new ImportFileConversionLogPage(importAssemblyFileMediator);

			importFileReportPage = new ImportAssemblyFileReportPage(importAssemblyFileMediator, reportPages);

			// The helper made in the constructor is handed to the dialog, and the resulting dialog
			// is passed back so the check-body page can reach it too.
			standardDialog = com.renvonix.ui.PageHelper.showPageInDialog(owner,
				importFileReportPage, importFileReportPage.helper,
				8);
			importFileReportPage.setHelperDialog(standardDialog);
		}

		/// <summary>
		/// Cancels the tab change when the tab the control reports as selected is disabled; it does
		/// nothing for a null event or before standardTabPages has been built.
		/// </summary>
		private void cancelTabChange(object source, com.ms.wfc.core.CancelEvent e)
		{
			if (e != null && standardTabPages != null)
			{
				int selectedIndex = tabControl1.getSelectedIndex();
				if (selectedIndex >= 0 && selectedIndex <= standardTabPages.Length)
				{
					com.ms.wfc.ui.TabPage selectedTab = tabControl1.getSelectedTab();
					if (selectedTab != null)
					{
						e.cancel = (selectedTab.getEnabled() == false);
					}
				} 
			}
		}

		private void initMediator()
		{
			// The helper is given this page and the mediator, so its update callback can check the
			// mediator and close the owning dialog.
			helper = new AnonymousClassUpdatePageHelper(this, this, mediator);
		}

		private void initResources()
		{
			// Selects the first enabled tab and sets its interest area. For example, with the
			// advisor disabled and the check body enabled, index 1 is chosen with
			// SELECT_CHECK_BODY_TAB; if no tab is enabled, neither the selection nor the area is
			// set here.
			for (int pageIter = 0; pageIter < standardTabPages.Length; pageIter++)
			{
				if (standardTabPages[pageIter].getEnabled() == true)
				{
					tabControl1.setSelectedIndex(pageIter);
					if (pageIter == IMPORT_ADVISOR_TAB_INDEX)
					{
						mediator.setCurrentInterestArea(ImportFileReportMediator.SELECT_IMPORT_ADVISOR_TAB);
					}
					else if (pageIter == CHECK_BODY_TAB_INDEX)
					{
						mediator.setCurrentInterestArea(ImportFileReportMediator.SELECT_CHECK_BODY_TAB);
					}
					else if (pageIter == HEAL_ANALYSIS_TAB_INDEX)
					{
						mediator.setCurrentInterestArea(ImportFileReportMediator.SELECT_HEAL_ANALYSIS_TAB);
					}
					else if (pageIter == CONVERSION_LOG_TAB_INDEX)
					{
						mediator.setCurrentInterestArea(ImportFileReportMediator.SELECT_CONVERSION_TAB);
					}
					break;
				}
			}
			// The presenter is bound only after the mediator is assigned, because bind reads the
			// part list from it.
			partGridPresenter = new PartGridPresenter(this);
			partsGrid.setPresenter(partGridPresenter);
			partGridPresenter.bind(partsGrid);
		}

		private void tabChanged(object source, com.ms.wfc.core.Event e)
		{
			// Each tab switch clears the mediator's report-changed flag before setting the new
			// interest area; an index outside the four constants leaves the area unchanged.
			mediator.setFileReportChanged(false);
			int selectedIndex = tabControl1.getSelectedIndex();
			if (selectedIndex == CHECK_BODY_TAB_INDEX)
			{
				mediator.setCurrentInterestArea(ImportFileReportMediator.SELECT_CHECK_BODY_TAB);
			} 
			else if (selectedIndex == HEAL_ANALYSIS_TAB_INDEX)
			{
				mediator.setCurrentInterestArea(ImportFileReportMediator.SELECT_HEAL_ANALYSIS_TAB);
			}
			else if (selectedIndex == CONVERSION_LOG_TAB_INDEX)
			{
				mediator.setCurrentInterestArea(ImportFileReportMediator.SELECT_CONVERSION_TAB);
			}
			else if (selectedIndex == IMPORT_ADVISOR_TAB_INDEX)
			{
				mediator.setCurrentInterestArea(ImportFileReportMediator.SELECT_IMPORT_ADVISOR_TAB);
			}
		}

		private void onSelectedPartChanged(object sender, com.renvonix.ui.grid.EnterCellEvent enterCellEvent)
		{

			// Grid row 0 is the title row, so row 3 selects part 2, while entering the title row
			// itself passes -1.
			int partIndex = enterCellEvent.row;
			partIndex--; // Offset the title row
			mediator.setCurrentPartIndex(partIndex);
		} 

		private void setHelperDialog(com.renvonix.ui.StandardDialog dialog)
		{
			helperDialog = dialog;
			// Only the check-body page receives the dialog, and only after the type check.
			if (standardPages[CHECK_BODY_TAB_INDEX] is ImportFileCheckBodyReportPage)
			{
				ImportFileCheckBodyReportPage checkBodyPage = (ImportFileCheckBodyReportPage) standardPages[CHECK_BODY_TAB_INDEX];
				checkBodyPage.setHelperDialog(dialog);
			}

		}


		/// <summary>
		/// Lays out the parts label and grid on the left and the tab control from x = 160. The grid
		/// starts with a single title row until the presenter sets the real row count, and column
		/// sizes are scaled by the grid's logical size factors.
		/// </summary>
		private void InitializeComponent()
		{	
			this.setSize(new com.ms.wfc.ui.Point(790, 233));
			this.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_IMPORT_FILE_IMP_FILE_ANAL_REPORT"));
			//
			// tabControl1
			//
			this.tabControl1.setControlID("tabControl1");
			this.tabControl1.setSize(new com.ms.wfc.ui.Point(610, 225));
			this.tabControl1.setLocation(160, 8);
			this.tabControl1.setTabIndex(0);
			this.tabControl1.setText("");
			this.tabControl1.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this.tabChanged));
			this.tabControl1.addOnTabChanged(new com.ms.wfc.core.CancelEventHandler(this.cancelTabChange));
			//
			// labelImportedParts
			//
			this.labelImportedParts.setControlID("labelImportedParts");
			this.labelImportedParts.setLocation(new com.ms.wfc.ui.Point(8, 15));
			this.labelImportedParts.setSize(new com.ms.wfc.ui.Point(200, 16));
			this.labelImportedParts.setTabIndex(0);
			this.labelImportedParts.setTabStop(false);
			this.labelImportedParts.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_IMPORT_FILE_IMPORTED_PARTS"));
			//
			// partIconColumn
			//
			this.partIconColumn.setSize((int) System.Math.Floor(17 * com.renvonix.ui.grid.Strip.LOGICAL_SIZE_X ));
			this.partIconColumn.setTextAlignment(17);
			this.partIconColumn.setImageAlignment(1);
			this.partIconColumn.setAllowResizing(false);
			//
			// partNameColumn
			//
			this.partNameColumn.setSize((int) System.Math.Floor( 87 * com.renvonix.ui.grid.Strip.LOGICAL_SIZE_X ));
			this.partNameColumn.setTextAlignment(17);
			this.partNameColumn.setName_text(com.renvonix.executive.locale.LString.getLocalizedString("DLG_IMPORT_FILE_PART_NAME"));
			this.partNameColumn.setAllowResizing(true);
			//
			// errorsDetectedColumn
			//
			this.errorsDetectedColumn.setSize((int) System.Math.Floor( 38 * com.renvonix.ui.grid.Strip.LOGICAL_SIZE_X ));
			this.errorsDetectedColumn.setTextAlignment(2);
			this.errorsDetectedColumn.setName_text(com.renvonix.executive.locale.LString.getLocalizedString("DLG_IMPORT_FILE_ERRORS"));
			this.errorsDetectedColumn.setAllowResizing(false);
			//
			// partsGrid
			//
			this.partsGrid.setControlID("partsGrid");
			this.partsGrid.setLocation(new com.ms.wfc.ui.Point(8, 33));
			this.partsGrid.setSize(new com.ms.wfc.ui.Point(140, 197));
			this.partsGrid.setTabIndex(2);
			this.partsGrid.setTabStop(true);
			this.partsGrid.setText("");
			this.partsGrid.setRowCount(1);
			this.partsGrid.setAllowColMoving(false);
			this.partsGrid.setAllowColResizing(false);
			this.partsGrid.setAllowSorting(false);
			this.partsGrid.setCanEdit(false);
			this.partsGrid.setColCount(2);
			this.partsGrid.setColSize((int) System.Math.Floor(70 * com.renvonix.ui.grid.Strip.LOGICAL_SIZE_X ));
			this.partsGrid.setDeadBackColor(com.ms.wfc.ui.Color.WHITE);
			this.partsGrid.setColLineSize(0);
			this.partsGrid.setRowLineSize(0);
			this.partsGrid.setColumns(new com.renvonix.ui.grid.Column[] {
						this.partIconColumn,
						this.partNameColumn,
						this.errorsDetectedColumn
					});
			this.partsGrid.setFixedCols(0);
			this.partsGrid.setHighlightStyle(5);
			this.partsGrid.setLostFocusStyle(1);
			this.partsGrid.setRowSize((int) System.Math.Floor(17 * com.renvonix.ui.grid.Strip.LOGICAL_SIZE_Y ));

			this.partsGrid.addOnEnterCell(new com.renvonix.ui.grid.EnterCellEventHandler(this.onSelectedPartChanged));

			this.setNewControls(new com.ms.wfc.ui.Control[] {
						this.tabControl1,
						this.labelImportedParts,
						this.partsGrid 
					});

		} // End of InitializeComponent()

		/// <summary>
		/// Fills part grid cells on demand from the mediator's part information, a list of pairs
		/// holding a part name and an error count; only bind and getCell do any work.
		/// </summary>
		private class PartGridPresenter : com.renvonix.ui.grid.IGridPresenter
		{

			private com.renvonix.ui.grid.Grid grid;
			private com.fenvovio.jgl.Array partInformation;
			private ImportAssemblyFileReportPage enclosingInstance;

			public PartGridPresenter(ImportAssemblyFileReportPage enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}

			public virtual void bind(com.renvonix.ui.grid.Grid grid)
			{
				this.grid = grid;
				this.partInformation = enclosingInstance.mediator.getPartInformation();
				// One row per part plus the title row, so 5 parts give 6 rows; the part list is
				// read once at bind time.
				grid.setRowCount(partInformation.size() + 1);

			} //bind - End of method
		
			public virtual void getCell(com.renvonix.ui.grid.GetCellEvent e)
			{
				string str = "";
				if (e.cell.rowPos == 0) return;
				if (partInformation.size() > 0)
				{
					com.ms.wfc.ui.ImageList li;
					com.ms.wfc.ui.Image im;
					// Data row r shows list entry r - 1.
					com.fenvovio.jgl.Pair partEntry = (com.fenvovio.jgl.Pair) partInformation.at(e.cell.rowPos - 1);
					switch (e.cell.colPos)
					{
						case 0: //COL_ICON:			
							li = com.renvonix.executive.locale.LImageList.getLocalizedImageList("FEATURE_VIEWER_ICONS");
							im = li.getImage(com.renvonix.executive.locale.LInteger.getLocalizedInteger("FEATURE_ICON_PART"));
							e.cell.setImage(im);
							break;
						case 1: //COL_NAME:		
							str = (string) partEntry.first;
							break;
						case 2: //COL_STATUS:	
							// A negative count shows as not applicable, zero as NO and any
							// positive count as YES; a count of -1, for example, shows not
							// applicable.
							int errorCount = ((java.lang.Integer) partEntry.second).intValue();
							if (errorCount < 0) str = LString.getLocalizedString("DLG_IMPORT_FILE_NA");
							if (errorCount == 0) str = LString.getLocalizedString("NO");
							if (errorCount > 0) str = LString.getLocalizedString("YES");
							break;
					}
				}
				// The icon column keeps an empty text next to its image, and the title row
				// returned earlier without any text set.
				e.cell.setText(str);
			
			} //getCell - End of method

			/// <summary>
			/// The grid is built with editing and sorting turned off, and these presenter callbacks
			/// are left empty.
			/// </summary>
			public virtual void setField(string fieldName, com.renvonix.ui.grid.Column col, int colPos)
			{
			} //setField - End of method
		
			public virtual void afterEdit(com.renvonix.ui.grid.AfterEditEvent e)
			{
			} //afterEdit - End of method
		
			public virtual void beforeSort(com.renvonix.ui.grid.BeforeSortEvent e)
			{
			} //beforeSort - End of method
		
			public virtual void insertRow(com.renvonix.ui.grid.InsertStripEvent e)
			{
			} //insertRow - End of method
		
			public virtual void removeRow(com.renvonix.ui.grid.RemoveStripEvent e)
			{
			} //removeRow - End of method
		
			public virtual void unbind(com.renvonix.ui.grid.Grid grid)
			{
			} //unbind - End of method

		} //End of class

		/// <summary>
		/// Page helper whose update callback ties the dialog's lifetime to the mediator.
		/// </summary>
		public class AnonymousClassUpdatePageHelper : com.renvonix.ui.PageHelper
		{
			private ImportAssemblyFileReportPage enclosingInstance;

			public AnonymousClassUpdatePageHelper(ImportAssemblyFileReportPage enclosingInstance, com.ms.wfc.ui.UserControl dummy0, com.renvonix.utils.Mediator dummy1) : base(dummy0, dummy1)
			{
				this.enclosingInstance = enclosingInstance;
			}

			public override void updatePageHelper(object argument)
			{
				// Once the mediator reports inactive, the next update closes the dialog that hosts
				// the page.
				if (!enclosingInstance.mediator.isActive())
				{
					getDialog().close();
				}

			}
		}
	}
}
