/*
 * Shows an import advisor page that pairs an HTML advice pane with a read-only grid comparing the
 * import options in use against those suggested by the import report, both read through the
 * mediator given to the constructor. The constructor builds the controls, binds a presenter that
 * supplies each grid cell on demand, loads the advice document, then creates a helper that reloads
 * it when the mediator reports a changed file report. The advice comes from a help file chosen by
 * the report's advisor key, or else from a temporary HTML file holding a localized fallback
 * message, created once per page and deleted on dispose.
 */
using System;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.renvonix.ui;
using com.renvonix.ui.grid;
using com.renvonix.executive;
using com.renvonix.executive.locale;
using com.renvonix.design.client;
using com.renvonix.utils;
using com.ms.vjsharp.util;
using java.io;

namespace com.renvonix.design.app
{
	public class ImportFileAdvisorPage : StandardPage
	{
		/// <summary>
		/// The order matters: mediator must be set before InitResources, whose
		/// UpdateAdvisorDescription call reads it, and InitForm must run first because it sets the
		/// grid's row count to 1, which the presenter's bind then raises to 7; reversed, the grid
		/// would keep a single row.
		/// </summary>
		public ImportFileAdvisorPage(ImportFileReportMediator importReportMediator)
		{
			this.setLocalizationMode(2);
			mediator = importReportMediator;
			InitForm();
			InitResources();
			this.setLayout(0);
			InitMediator();
		}

		private void InitResources()
		{
			// The presenter keeps a reference to this page so getCell can read the options and
			// report through the page's mediator.
			optionsGridPresenter = new OptionsGridPresenter(this);
			this.optionsGrid.setPresenter(optionsGridPresenter);
			optionsGridPresenter.bind(this.optionsGrid);

			// Row 1 is the first option row; row 0 is left blank by the presenter.
			this.optionsGrid.setSelRow(1, false);
			this.optionsGrid.resetBackColor();

			// set any items as required: 
			UpdateAdvisorDescription();
		}

		private void InitMediator()
		{
			helper = new ImportFileAdvisorPage.ImportFileAdvisorPageHelper(this, this, mediator);
		}

		/// <summary>
		/// Both the page constructor and the helper's updatePageHelper call this to refresh the
		/// advice pane and grid.
		/// </summary>
		private void UpdateAdvisorDescription()
		{
			String advisorURL;

			// if we're not going to show the Advisor flag, just get out now...
			if (!mediator.getImportFileOptions().getShowImportAdvisor() )
			{
				return;
			}

			advisorURL = GetAdviceURL();
			this.adviceHTMLControl.setURL(advisorURL);
			// Invalidating makes the grid fetch its cells again, so the icons pick up the current
			// options and suggestions.
			this.optionsGrid.invalidate();
		}

		/// <summary>
		/// Builds helpDir\ImportAdvisor\key.htm, e.g. help directory H and key K give
		/// H\ImportAdvisor\K.htm, and returns its absolute path via LocalizableFile if that file
		/// exists; if there is no help directory or no such file, it returns the fallback file's
		/// name, and on an IOException it returns null.
		/// </summary>
		private String GetAdviceURL()
		{
			LocalizableFile localizableFile;
			try
			{
				String htmlPath = ApplicationContext.getHelpDirectoryPath();
				if (htmlPath != null)
				{
					htmlPath =  htmlPath + @"\" + IMPORT_ADVISOR_SUBPATH + @"\" + mediator.getImportFileReport().getImportAdvisorKey() + ".htm";
					localizableFile = new LocalizableFile(htmlPath);
					java.io.File htmlFile = new java.io.File(localizableFile.getAbsolutePath());

					if (htmlFile.exists())
					{
						return localizableFile.getAbsolutePath();
					}
				}
			

				// if (not localized), create a simple html file and use it...
				if (noAdviceJavaFile == null)
				{
					// The name and file are kept in fields so later calls reuse the same temporary
					// file rather than writing a new one, and dispose can delete it.
					fullNoAdviceFileName = TemporaryFile.getTemporaryFileName();
					noAdviceJavaFile = new java.io.File(fullNoAdviceFileName);
					PrintWriter writer = new PrintWriter(new FileWriter(noAdviceJavaFile));
					writer.print(LString.getLocalizedString("DLG_No_Advicer"));
					writer.close();
				}

				return fullNoAdviceFileName;
			} 
			catch (java.io.IOException e) 
			{
				return null;
			}
		}

		/// <summary>
		/// Deletes the fallback advice file if one was created, before the base page releases its
		/// resources.
		/// </summary>
		public override void dispose()
		{
		  	if (noAdviceJavaFile != null)
			{
				fullNoAdviceFileName = null;
				noAdviceJavaFile.delete();
			}
			
			base.dispose();
		}

		public Container components = new Container();
		private FlatHTMLControl adviceHTMLControl = new FlatHTMLControl();
		private FlatLabel labelRecommended = new FlatLabel();
		private FlatLabel labelAnalysis = new FlatLabel();
		private FlatGrid optionsGrid = new FlatGrid();
		private Column optionNameColumn = new Column();
		private Column optionUsedColumn = new Column();
		private Column optionRecommendedColumn = new Column();		

		/// <summary>
		/// Sizes and places the advice label and pane on the left and the recommendation label and
		/// options grid on the right, then registers all four controls with the page.
		/// </summary>
		private void InitForm()
		{
			this.Size = new Point(600, 180);
            this.Text = LString.getLocalizedString("DLG_INTEROPERABILITY_IMPORT_ADVISOR");

			this.labelAnalysis.ControlID = "labelAnalysis";
			this.labelAnalysis.Location = new Point(8, 8);
			this.labelAnalysis.Size = new Point(200, 16);
			this.labelAnalysis.TabIndex = 0;
			this.labelAnalysis.TabStop = false;
			this.labelAnalysis.Text = LString.getLocalizedString("DLG_INTEROPERABILITY_ANALYSIS");
            this.labelAnalysis.Font = StandardPage.BOLD_FONT;
			
			this.adviceHTMLControl.ControlID = "adviceHTMLControl";
			this.adviceHTMLControl.Dock = ControlDock.NONE;
			this.adviceHTMLControl.Location = new Point(8, 24);
			this.adviceHTMLControl.Size = new Point(370, 150);
			this.adviceHTMLControl.TabIndex = 0;
			this.adviceHTMLControl.setContainingForm(this.getForm());
			this.adviceHTMLControl.show();

			this.labelRecommended.ControlID = "labelRecommended";
			this.labelRecommended.Location = new Point(383, 0);
			this.labelRecommended.Size = new Point(200, 16);
			this.labelRecommended.TabIndex = 0;
			this.labelRecommended.TabStop = false;
			this.labelRecommended.Text = LString.getLocalizedString("DLG_INTEROPERABILITY_RECOMMEND_SETTING");
            this.labelRecommended.Font = StandardPage.BOLD_FONT;

			// Column widths are given in logical units and scaled by Strip.LOGICAL_SIZE_X, then
			// rounded to whole pixels by Utilities.doubleToInt.
			this.optionNameColumn.setSize(Utilities.doubleToInt(82 * Strip.LOGICAL_SIZE_X));
			this.optionNameColumn.setTextAlignment(17);
            this.optionNameColumn.setImageAlignment(1);
            this.optionNameColumn.setName_text(LString.getLocalizedString("DLG_INTEROPERABILITY_IMPORT_OPTION"));
			this.optionNameColumn.setAllowResizing(false);

			this.optionUsedColumn.setSize(Utilities.doubleToInt(45 * Strip.LOGICAL_SIZE_X));
			this.optionUsedColumn.setImageAlignment(18);
            this.optionUsedColumn.setName_text(LString.getLocalizedString("DLG_INTEROPERABILITY_CURRENT"));
			this.optionUsedColumn.setAllowResizing(false);

			this.optionRecommendedColumn.setSize(Utilities.doubleToInt(59 * Strip.LOGICAL_SIZE_X));
			this.optionRecommendedColumn.setImageAlignment(18);
            this.optionRecommendedColumn.setName_text(LString.getLocalizedString("DLG_INTEROPERABILITY_SUGGESTED"));
			this.optionRecommendedColumn.setAllowResizing(false);

			this.optionsGrid.ControlID = "optionsGrid";
			this.optionsGrid.Location = new Point(383, 17);
			this.optionsGrid.Size = new Point(205, 157);
			this.optionsGrid.TabIndex = 1;
			this.optionsGrid.TabStop = true;
			this.optionsGrid.Text = "";
			// This single row is only a starting value; the presenter's bind sets the real count.
			this.optionsGrid.setRowCount(1);
			this.optionsGrid.setAllowColMoving(false);
			this.optionsGrid.setAllowColResizing(false);
			this.optionsGrid.setAllowSorting(false);
			this.optionsGrid.setCanEdit(false);
			this.optionsGrid.setColCount(3);
			this.optionsGrid.setColSize(Utilities.doubleToInt(70 * Strip.LOGICAL_SIZE_X));
			this.optionsGrid.setDeadBackColor(Color.WHITE);
			this.optionsGrid.setColLineSize(0);
			this.optionsGrid.setRowLineSize(0);
			this.optionsGrid.setColumns(new Column[] {
																																											 this.optionNameColumn,
																																											 this.optionUsedColumn,
																																											 this.optionRecommendedColumn});
			this.optionsGrid.setFixedCols(0);
			this.optionsGrid.setScrollBars(6);
			this.optionsGrid.setHighlightStyle(5);
			this.optionsGrid.setLostFocusStyle(1);
			this.optionsGrid.setRowSize(Utilities.doubleToInt(19 * Strip.LOGICAL_SIZE_Y));
			this.optionsGrid.setWrapText(true);
			// These two calls replace the zero line sizes set a few lines earlier with one scaled
			// logical unit each.
			this.optionsGrid.setRowLineSize(Utilities.doubleToInt(1 * Strip.LOGICAL_SIZE_Y ));
			this.optionsGrid.setColLineSize(Utilities.doubleToInt(1 * Strip.LOGICAL_SIZE_X ));

			this.setNewControls(new Control[] {
												 this.labelAnalysis,
												 this.adviceHTMLControl,
												 this.labelRecommended,
												 this.optionsGrid
											 });
		}

		private ImportFileReportMediator mediator;
		private PageHelper helper = null;
		private OptionsGridPresenter optionsGridPresenter;
		/// <summary>
		/// Shared by GetAdviceURL, which creates the fallback file on first need, and dispose,
		/// which deletes it.
		/// </summary>
		private java.io.File noAdviceJavaFile = null;
		private String fullNoAdviceFileName = null;
		private readonly String NO_ADVICE_AVAILABLE_FILENAME = "NoAdvice.htm";
		private readonly String IMPORT_ADVISOR_SUBPATH = "ImportAdvisor";


		////////////////////////////////////////////////
		// helper classes and assorted meta-classes   //
		////////////////////////////////////////////////

		/// <summary>Presenter details for the options grid</summary>
		private class OptionsGridPresenter : IGridPresenter
		{
			public OptionsGridPresenter(ImportFileAdvisorPage page) : base()
			{
				this.page = page;
			}

			/// <summary>
			/// Sets 7 rows: row 0 blank, rows 1 to 5 one per import option, and row 6 blank since
			/// every column skips rows above NUM_IMPORT_OPTIONS.
			/// </summary>
			public virtual void bind(Grid grid)
			{
				this.grid = grid;
				grid.setRowCount(NUM_IMPORT_OPTIONS + 2);
			}

			/// <summary>
			/// Called per cell; column 0 gets the option's localized name, column 1 a checked or
			/// unchecked icon for the option in use, and column 2 the same icons for the report's
			/// suggestion. For example, row 3 column 2 shows a checked box when the report suggests
			/// discarding non-solid faces.
			/// </summary>
			public virtual void getCell(GetCellEvent e)
			{
				int col = e.cell.colPos;
				int row = e.cell.rowPos;
				int rowHeight;

				// ignore empty option short-cut row...
				if (row == 0)
				{
					return;
				}
  
				// Row 1 keeps the height set in InitForm while rows 2 and below get a taller
				// scaled height; resizing and invalidating only when the size differs stops each
				// repaint from forcing another one.
				if (row != 1)
				{
					rowHeight = Utilities.doubleToInt(29 * Strip.LOGICAL_SIZE_X);
					if (e.cell.row.getSize() != rowHeight)
					{
						e.cell.row.setSize(rowHeight);
						this.grid.invalidate();
					}
				}

				String stringValue = "";
				Boolean value = false;
				ImageList designIcons = null;
				Image icon = null;
			
				// for central rows...
				switch (col)
				{
					case 0:  //Column 0

						switch (row)
						{
							case 1: stringValue = LString.getLocalizedString("DLG_IMPORT_FILE_HEAL"); break;
							case 2: stringValue = LString.getLocalizedString("DLG_INTEROPERABILITY_MAKE_TOLERANT"); break;
							case 3: stringValue = LString.getLocalizedString("DLG_INTEROPERABILITY_DISCARD_FACES"); break;
							case 4: stringValue = LString.getLocalizedString("DLG_IMPORT_FILE_UNSTITCH"); break;
							case 5: stringValue = LString.getLocalizedString("DLG_IMPORT_FILE_STITCH"); break;
						}

						// Keeps row 6, which matches no case above, without text.
						if (e.cell.rowPos <= (NUM_IMPORT_OPTIONS))
						{
							e.cell.setText(stringValue);
						}
						break;

					case 1:  //Column 1

						switch (row)
						{
							case 1: value = page.mediator.getImportFileOptions().getHealOnImport(); break;
							case 2: value = page.mediator.getImportFileOptions().getMakeTolerantOnImport(); break;
							case 3: value = page.mediator.getImportFileOptions().getDiscardNonSolidFaces(); break;
							case 4: value = page.mediator.getImportFileOptions().getUnStitchOnImport(); break;
							case 5: value = page.mediator.getImportFileOptions().getStitchOnImport(); break;
						}

						if (row <= (NUM_IMPORT_OPTIONS))
						{
							designIcons = LImageList.getLocalizedImageList  ("DESIGN_ICONS");
							if (value == true)
							{
								icon = designIcons.getImage(LInteger.getLocalizedInteger  ("CHECKED_BOX_ICON"));
								e.cell.setImage(icon);
							}
							else
							{
								icon = designIcons.getImage(LInteger.getLocalizedInteger  ("UNCHECKED_BOX_ICON"));
								e.cell.setImage(icon);
							}
						}
						break;

					// Column 2 reads suggestions from the import report, while column 1 read
					// settings from the import options.
					case 2:  //Column 2

						switch (row)
						{
							case 1: value = page.mediator.getImportFileReport().getSuggestHeal(); break;
							case 2: value = page.mediator.getImportFileReport().getSuggestMakeTolerant(); break;
							case 3: value = page.mediator.getImportFileReport().getSuggestDiscardNonSolidFaces(); break;
							case 4: value = page.mediator.getImportFileReport().getSuggestUnstitch(); break;
							case 5: value = page.mediator.getImportFileReport().getSuggestStitch(); break;
						}
					
						if (row <= (NUM_IMPORT_OPTIONS))
						{
							designIcons = LImageList.getLocalizedImageList  ("DESIGN_ICONS");
							if (value == true)
							{
								icon = designIcons.getImage(LInteger.getLocalizedInteger  ("CHECKED_BOX_ICON"));
								e.cell.setImage(icon);
							}
							else
							{
								icon = designIcons.getImage(LInteger.getLocalizedInteger  ("UNCHECKED_BOX_ICON"));
								e.cell.setImage(icon);
							}
						}
						break;
				}
			}

			/// <summary>
			/// The remaining interface members do nothing because the grid is set up read-only,
			/// unsortable and with fixed columns.
			/// </summary>
			public virtual void setField(String fieldName, Column col, int colPos)
			{
			}

			public virtual void afterEdit(AfterEditEvent e)
			{
				return;
			}

			public virtual void beforeSort(BeforeSortEvent e)
			{
				return;
			}
		
		
			public virtual void insertRow(InsertStripEvent e)
			{
				return;
			}

			public virtual void removeRow(RemoveStripEvent e)
			{
				return;
			}

			public virtual void unbind(Grid grid)
			{
			}

			private Grid grid;
			private ImportFileAdvisorPage page;

			private readonly int NUM_IMPORT_OPTIONS = 5;
		};

		// this class wraps methods we may call to the page on reports, to avoid the brittle code
		// of looking only at one action as a cue to refresh the page.
		/// <summary>Mediator communication</summary>
		public class ImportFileAdvisorPageHelper : PageHelper
		{
			public override void updatePageHelper(Object argument)
			{
				// apparently we don't get told we're active...only when something changes do we know
				if (page.mediator.getFileReportChanged()   )
				{
					page.UpdateAdvisorDescription();
				}
			}

			/// <summary>
			/// The page is passed twice by InitMediator, once for its own fields and once as the
			/// UserControl the base helper is built with.
			/// </summary>
			public ImportFileAdvisorPageHelper(ImportFileAdvisorPage page, UserControl dummy0, Mediator dummy1) : base(dummy0, dummy1)
			{
				this.page = page;
			}

			private ImportFileAdvisorPage page;
		};
	}
}
