/*
 * Shows an import file's analysis as a dialog with four tabs: import advisor, check-body report,
 * heal analysis and conversion log. Each tab wraps one StandardPage that show builds around a
 * shared ImportFileReportMediator. The constructor wraps the pages, grows the control to fit the
 * largest one, and enables each tab from the import options. It then selects the first enabled tab
 * and passes that tab's interest area to the mediator. Tab events keep the mediator's interest
 * area in step with the selection and refuse moves onto disabled tabs, and the helper closes the
 * dialog once the mediator stops being active.
 */
using System;

using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.ms.wfc.util;
using com.renvonix.addon;
using com.renvonix.design.client;
using com.renvonix.design.ui;
using com.renvonix.executive;
using com.renvonix.executive.locale;
using com.renvonix.engineering;
using com.renvonix.engineering.client;
using com.renvonix.ui;
using com.renvonix.ui.directX;
using com.renvonix.geometry;
using com.renvonix.utils;

namespace com.renvonix.design.app
{
    /// <summary>
    /// Built only through show, because the constructor is private and the dialog is handed to the
    /// check-body page only after construction.
    /// </summary>
    public class ImportFileReportPage : StandardPage
    {
        /// <summary>
        /// Child pages in tab order, indexed by the *_TAB_INDEX constants; its length must not
        /// exceed NUM_IMPORT_REPORT_PAGES, the fixed size of standardTabPages.
        /// </summary>
        private StandardPage[] standardPages;
        /// <summary>
        /// One tab page per child page at the same index; filled in the constructor and read by
        /// initResources and cancelTabChange.
        /// </summary>
        private StandardTabPage[] standardTabPages = new StandardTabPage[NUM_IMPORT_REPORT_PAGES];
        
        private ImportFileReportMediator mediator;
        private PageHelper helper;
        private StandardDialog helperDialog;
        
        /// <summary>
        /// Each index below is both a slot in standardPages and a tab position, because tabs are
        /// added to tabControl1 in index order.
        /// </summary>
        public const int NUM_IMPORT_REPORT_PAGES = 4;
        public const int IMPORT_ADVISOR_TAB_INDEX = 0;
        public const int CHECK_BODY_TAB_INDEX = 1;
        public const int HEAL_ANALYSIS_TAB_INDEX = 2;
        public const int CONVERSION_LOG_TAB_INDEX = 3;

        /// <summary>Required designer variable.</summary>
        public Container components = new Container();
        public FlatTabControl tabControl1 = new FlatTabControl();
        
        /// <summary>
        /// initForm runs first because it sets the 600 by 180 starting size that the sizing loop
        /// compares against, and it registers the tab event handlers.
        /// </summary>
        private ImportFileReportPage(ImportFileReportMediator importFileMediator, StandardPage[] standardPages)
        {
            this.mediator = importFileMediator;
            this.standardPages = standardPages;
            
            setLocalizationMode(1);
            
            initForm();

            int tabHeight = FlatTabControl.getTabHeight();

            System.Int32 nIndex;
            for (nIndex = 0; nIndex < standardPages.Length; nIndex++)
            {
                StandardPage page = standardPages[nIndex];
                StandardTabPage tabPage = new StandardTabPage(page.getText());

                standardTabPages[nIndex] = tabPage;
                tabPage.setHelpID(page.getHelpID());

                // Grows the control so the tallest page plus the tab strip fits. A 200 high page
                // with a 24 high strip gives 224, above the 180 start, so the height becomes 224;
                // a 550 wide page leaves the 600 width unchanged.
                if (page.getHeight() + tabHeight > this.getHeight())
                {
                    this.setHeight(page.getHeight() + tabHeight);
                }

                if (page.getWidth() > this.getWidth())
                {
                    this.setWidth(page.getWidth());
                }

                tabPage.add(page);
                tabPage.setDock(DockStyle.FILL);

                // Each tab is enabled only if the import options asked for that report, so a
                // report that was not produced cannot be opened.
                if (nIndex == CHECK_BODY_TAB_INDEX)
                {
                    standardTabPages[CHECK_BODY_TAB_INDEX].setEnabled(importFileMediator.getImportFileOptions().getCreateCheckBodyReport());
                }
                else if (nIndex == HEAL_ANALYSIS_TAB_INDEX)
                {
                    standardTabPages[HEAL_ANALYSIS_TAB_INDEX].setEnabled(importFileMediator.getImportFileOptions().getCreateHealingReport());
                }
                else if (nIndex == CONVERSION_LOG_TAB_INDEX)
                {
                    standardTabPages[CONVERSION_LOG_TAB_INDEX].setEnabled(importFileMediator.getImportFileOptions().getCreateConversionLog());
                }
                else if (nIndex == IMPORT_ADVISOR_TAB_INDEX)
                {
                    standardTabPages[IMPORT_ADVISOR_TAB_INDEX].setEnabled(importFileMediator.getImportFileOptions().getShowImportAdvisor());
                }
                tabControl1.add(tabPage);
            }
            // Runs after the loop so initResources sees the final enabled states; the helper must
            // exist before show passes page.helper to the dialog.
            initMediator();
            initResources();
        }
        
        public static void show(DesignEditor owner, ImportFileOperationOptions importFileOptions, ImportFileOperationReport importFileReport, java.lang.StringBuffer conversionLogBuffer)
        {
            // One mediator is shared by the listener, all four pages and this page, so a tab
            // selection made here reaches the pages through the interest area.
            ImportFileReportMediator importFileMediator = new ImportFileReportMediator(owner.getContext(), importFileOptions, importFileReport, conversionLogBuffer);
            ImportFileReportListener listener = new ImportFileReportListener(owner.getActiveSceneViewer(), importFileMediator);
            
            StandardPage[] standardPages = new StandardPage[NUM_IMPORT_REPORT_PAGES];
            standardPages[IMPORT_ADVISOR_TAB_INDEX] = new ImportFileAdvisorPage(importFileMediator);
            standardPages[CHECK_BODY_TAB_INDEX] = new ImportFileCheckBodyReportPage(owner, importFileMediator);
            standardPages[HEAL_ANALYSIS_TAB_INDEX] = new ImportFileHealAnalysisReportPage(importFileMediator);
            standardPages[CONVERSION_LOG_TAB_INDEX] = new ImportFileConversionLogPage(importFileMediator);
            
            ImportFileReportPage page = new ImportFileReportPage(importFileMediator, standardPages);
            
            // The dialog exists only once showPageInDialog returns, so it reaches the check-body
            // page afterwards through setHelperDialog.
            StandardDialog dialog = PageHelper.showPageInDialog(owner, page, page.helper, 72);
            page.setHelperDialog(dialog);
        }
        
        /// <summary>
        /// Vetoes a tab change when the tab now reported as selected is disabled; a null event or
        /// no selected tab leaves the change allowed.
        /// </summary>
        private void cancelTabChange(System.Object source, CancelEvent e)
        {
            if (null != e)
            {
                if (null != standardTabPages)
                {
                    int selectedIndex = tabControl1.getSelectedIndex();
                    if (selectedIndex >= 0 && selectedIndex <= tabControl1.getTabCount())
                    {
                        TabPage selectedTab = tabControl1.getSelectedTab();
                        if (null != selectedTab)
                        {
                            e.cancel = !selectedTab.getEnabled();
                        }
                    }
                }
            }
        }

        private void initMediator()
        {
            helper = new PageHelperImpl(this, this, mediator);
        }
        
        /// <summary>
        /// Dialog helper that closes its dialog on any update once the mediator reports it is no
        /// longer active.
        /// </summary>
        public class PageHelperImpl : PageHelper
        {
            private ImportFileReportPage enclosing_Renamed;
            public override void updatePageHelper(System.Object argument)
            {
                if (!enclosing_Renamed.mediator.isActive())
                {
                    getDialog().close();
                }
            }
            public PageHelperImpl(ImportFileReportPage enclosingInstance, UserControl dummy0, Mediator dummy1): base(dummy0, dummy1)
            {
                this.enclosing_Renamed = enclosingInstance;
            }
        }

        /// <summary>
        /// Selects the first enabled tab, sets the mediator's matching interest area, then stops.
        /// With no tab enabled, nothing is selected and the interest area is left unchanged.
        /// </summary>
        private void initResources()
        {
            for (System.Int32 i = 0; i < standardTabPages.Length; i++)
            {
                if (standardTabPages[i].getEnabled())
                {
                    this.tabControl1.setSelectedIndex(i);
                    if (i == IMPORT_ADVISOR_TAB_INDEX)
                    {
                        this.mediator.setCurrentInterestArea(ImportFileReportMediator.SELECT_IMPORT_ADVISOR_TAB);
                    }
                    else if (i == CHECK_BODY_TAB_INDEX)
                    {
                        this.mediator.setCurrentInterestArea(ImportFileReportMediator.SELECT_CHECK_BODY_TAB);
                    }
                    else if (i == HEAL_ANALYSIS_TAB_INDEX)
                    {
                        this.mediator.setCurrentInterestArea(ImportFileReportMediator.SELECT_HEAL_ANALYSIS_TAB);
                    }
                    else if (i == CONVERSION_LOG_TAB_INDEX)
                    {
                        this.mediator.setCurrentInterestArea(ImportFileReportMediator.SELECT_CONVERSION_TAB);
                    }
                    break;
                }
            }
        }
        
        /// <summary>
        /// Maps the newly selected index to the mediator's interest area. An index outside 0 to 3,
        /// such as -1, changes nothing but still repaints the tab control.
        /// </summary>
        private void tabChanged(System.Object source, Event e)
        {
			int selectedIndex = tabControl1.getSelectedIndex();
            if (selectedIndex == CHECK_BODY_TAB_INDEX)
            {
                this.mediator.setCurrentInterestArea(ImportFileReportMediator.SELECT_CHECK_BODY_TAB);
            }
            else if (selectedIndex == HEAL_ANALYSIS_TAB_INDEX)
            {
                this.mediator.setCurrentInterestArea(ImportFileReportMediator.SELECT_HEAL_ANALYSIS_TAB);
            }
            else if (selectedIndex == CONVERSION_LOG_TAB_INDEX)
            {
                this.mediator.setCurrentInterestArea(ImportFileReportMediator.SELECT_CONVERSION_TAB);
            }
            else if (selectedIndex == IMPORT_ADVISOR_TAB_INDEX)
            {
                this.mediator.setCurrentInterestArea(ImportFileReportMediator.SELECT_IMPORT_ADVISOR_TAB);
            }
            tabControl1.invalidate();
        }
        
        /// <summary>
        /// Only the check-body page receives the dialog, and only when that slot really holds an
        /// ImportFileCheckBodyReportPage.
        /// </summary>
        private void setHelperDialog(StandardDialog dialog)
        {
            this.helperDialog = dialog;
            if (standardPages[CHECK_BODY_TAB_INDEX] is ImportFileCheckBodyReportPage)
            {
                ImportFileCheckBodyReportPage page = (ImportFileCheckBodyReportPage)standardPages[CHECK_BODY_TAB_INDEX];
                page.setHelperDialog(dialog);
            }
        }

        private void initForm()
        {
            // Set the size of the user control itself.
            this.setSize(new Point(600, 180));
            this.setText(LString.getLocalizedString("RENVONIX_IMPORT_FILE_ANALYSIS"));
            tabControl1.setControlID("tabControl1");
            tabControl1.setDock(DockStyle.FILL);
            tabControl1.setSize(new Point(500, 180));
            tabControl1.setTabIndex(0);
            tabControl1.setText("");
            // Selection changes drive tabChanged and the cancellable tab-change event drives
            // cancelTabChange; both are bound by method name.
            tabControl1.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "tabChanged"));
            tabControl1.addOnTabChanged(new CancelEventHandler(this, "cancelTabChange"));
            this.setNewControls(new Control[] {
                tabControl1
            });
        }
    }
}
