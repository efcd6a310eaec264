/*
 * Shows a confirmation list with one row for the workspace's root item and then one for each
 * sub-session: the original name, the full display name and a localized status, with an icon
 * chosen by item type. The constructor stores the mediator, builds the three-column list in
 * initForm, then fills it in initUIScheme, which reads save data from that mediator. As a dialog
 * observer it enables OK only while the mediator can commit, always accepts OK and does nothing on
 * Cancel.
 */
namespace com.renvonix.engineering.app {
    using com.ms.wfc.app;
    using com.ms.wfc.ui;
    using java.lang;
    using com.renvonix.engineering.client;
    using com.renvonix.ui;
    using com.renvonix.executive.locale;
    using com.ms.wfc.core;
    using com.renvonix.executive;

    [com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/ui/IDialogObserver;")]
    public class ConfirmSaveAsPage : com.renvonix.ui.StandardPage, com.renvonix.ui.IDialogObserver {
        
        /// <summary>
        /// Loaded once when the class initializes and shared by every page; initForm gives this
        /// same list to statusList as both its small and its large image list, so the icon indexes
        /// below must point into it.
        /// </summary>
        private static com.ms.wfc.ui.ImageList imageList = LImageList.getLocalizedImageList("REPOSITORY_ICONS");
        
        /// <summary>
        /// Icon indexes come from localized integer resources rather than constants, so the icons
        /// getImageIndex picks change only with those resources.
        /// </summary>
        private static readonly int PART_ICON_INDEX = LInteger.getLocalizedInteger("REPO_UI_PART_ICON");
        
        private static readonly int ASSEMBLY_ICON_INDEX = LInteger.getLocalizedInteger("REPO_UI_ASSEMBLY_ICON");
        
        private static readonly int DRAWING_ICON_INDEX = LInteger.getLocalizedInteger("REPO_UI_DRAWING_ICON");
        
        private static readonly int UNKNOWN_ICON_INDEX = LInteger.getLocalizedInteger("REPO_UI_UNKNOWN_ICON");
        
        private static readonly int BOM_ICON_INDEX = LInteger.getLocalizedInteger("REPO_UI_BOM_ICON");
        
        private static readonly int SHEET_METAL_ICON_INDEX = LInteger.getLocalizedInteger("REPO_UI_SHEET_METAL_ICON");
        
        private static readonly int CF_SHEET_METAL_ICON_INDEX = LInteger.getLocalizedInteger("REPO_UI_CF_SHEET_METAL_ICON");
        
        private static readonly int CF_PART_ICON_INDEX = LInteger.getLocalizedInteger("REPO_UI_CF_PART_ICON");
        
        private SaveWorkspaceMediator mediator;
        
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public com.ms.wfc.core.Container components = new com.ms.wfc.core.Container();
        
        private com.renvonix.ui.FlatListView statusList = new com.renvonix.ui.FlatListView();
        
        private com.ms.wfc.ui.ColumnHeader columnHeader2 = new com.ms.wfc.ui.ColumnHeader();
        
        private com.ms.wfc.ui.ColumnHeader columnHeader1 = new com.ms.wfc.ui.ColumnHeader();
        
        private com.ms.wfc.ui.ColumnHeader columnHeader3 = new com.ms.wfc.ui.ColumnHeader();
        
        /// <summary>
        /// The mediator is stored before initUIScheme runs because that method reads root and
        /// sub-session save data from it; initForm runs first so statusList has its columns and
        /// image list before rows are added.
        /// </summary>
        public ConfirmSaveAsPage(SaveWorkspaceMediator mediator) {
            this.setLocalizationMode(2);
            this.mediator = mediator;
            this.initForm();
            this.initUIScheme();
            this.setHelpID("Confirm");
            this.setLayout(0);
        }
        
        /// <summary>
        /// OK is enabled only while mediator.canCommit() returns true; once dispose has cleared
        /// mediator, this call would throw a NullPointerException.
        /// </summary>
        public virtual bool canEnableOk(com.renvonix.ui.StandardDialog dialog) {
            bool retval = mediator.canCommit();
            
            return retval;
        }
        
        /// <summary>
        /// Always returns true, so this page never blocks OK once it is enabled.
        /// </summary>
        public virtual bool processOk(com.renvonix.ui.StandardDialog dialog) {
            bool retval = true;
            
            return retval;
        }
        
        /// <summary>
        /// The page only displays data, so there is nothing to undo on cancel.
        /// </summary>
        public virtual void processCancel(com.renvonix.ui.StandardDialog dialog) {
        }
        
        /// <summary>
        /// Maps the item type to an icon index: the values 2, 1, 7, 3, 6, 8 and 9 each pick their
        /// own entry, and any other value, for example 5, falls to UNKNOWN_ICON_INDEX. The
        /// ASSEMBLY_ICON_INDEX start value is always overwritten by one of the branches.
        /// </summary>
        private int getImageIndex(SaveWorkspaceData saveData) {
            int itemType = saveData.getItemType();
            int returnValue = ConfirmSaveAsPage.ASSEMBLY_ICON_INDEX;
            
            if (itemType == 2) {
                returnValue = ConfirmSaveAsPage.ASSEMBLY_ICON_INDEX;
            }
             else if (itemType == 1) {
                returnValue = ConfirmSaveAsPage.PART_ICON_INDEX;
            }
             else if (itemType == 7) {
                returnValue = ConfirmSaveAsPage.SHEET_METAL_ICON_INDEX;
            }
             else if (itemType == 3) {
                returnValue = ConfirmSaveAsPage.DRAWING_ICON_INDEX;
            }
             else if (itemType == 6) {
                returnValue = ConfirmSaveAsPage.BOM_ICON_INDEX;
            }
             else if (itemType == 8) {
                returnValue = ConfirmSaveAsPage.CF_PART_ICON_INDEX;
            }
             else if (itemType == 9) {
                returnValue = ConfirmSaveAsPage.CF_SHEET_METAL_ICON_INDEX;
            }
             else {
                returnValue = ConfirmSaveAsPage.UNKNOWN_ICON_INDEX;
            }
            
            return returnValue;
        }
        
        /// <summary>
        /// Adds the root row first, then one row per sub-session in the order the mediator's
        /// iterator yields them. Each row's text is the original name, and its subitems are the
        /// full display name and a status string.
        /// </summary>
        private void initUIScheme() {
            SaveWorkspaceData AppWorkspaceData = mediator.getRootSaveData();
            
            {
                // The status checks run in a fixed order, so data that reports both isDuplicate
                // and isNew shows the duplicate text. Only data that matches none of the three
                // checks gets DLG_ConfirmSaveAsPage_1012.
                string newValue = null;
                
                if (AppWorkspaceData.isDuplicate()) {
                    newValue = LString.getLocalizedString("DLG_ConfirmSaveAsPage_1010");
                }
                 else if (AppWorkspaceData.isNew()) {
                    newValue = LString.getLocalizedString("DLG_ConfirmSaveAsPage_1011");
                }
                 else if (AppWorkspaceData.isFileReference()) {
                    newValue = LString.getLocalizedString("DLG_ConfirmSaveAsPage_Overwrite");
                }
                 else {
                    newValue = LString.getLocalizedString("DLG_ConfirmSaveAsPage_1012");
                }
                
                string originalName = AppWorkspaceData.getOriginalName();
                
                {
                    string[] subItems = {AppWorkspaceData.getFullNameForDisplay(),newValue};
                    // The image index 0 given here is replaced by the type-based index on the next
                    // line.
                    ListItem item = new ListItem(originalName, 0, subItems);
                    item.setImageIndex(this.getImageIndex(AppWorkspaceData));
                    this.statusList.addItem(item);
                }
            }
            
            {
                // Sub-session rows repeat the root logic. getSaveData must return non-null data
                // for each session, because its methods are called without a check.
                com.fenvovio.jgl.ForwardIterator iter = this.mediator.getSubSessions().start();
                
                while (!iter.atEnd()) {
                    // The cast assumes every element of the sub-session collection is an
                    // IEngineeringSession; any other element throws an InvalidCastException.
                    IEngineeringSession session = (IEngineeringSession)iter.nextElement();
                    SaveWorkspaceData SubSaveData = this.mediator.getSaveData(session);
                    string newValue = null;
                    
                    if (SubSaveData.isDuplicate()) {
                        newValue = LString.getLocalizedString("DLG_ConfirmSaveAsPage_1010");
                    }
                     else if (SubSaveData.isNew()) {
                        newValue = LString.getLocalizedString("DLG_ConfirmSaveAsPage_1011");
                    }
                     else if (SubSaveData.isFileReference()) {
                        newValue = LString.getLocalizedString("DLG_ConfirmSaveAsPage_Overwrite");
                    }
                     else {
                        newValue = LString.getLocalizedString("DLG_ConfirmSaveAsPage_1012");
                    }
                    
                    string originalName = SubSaveData.getOriginalName();
                    
                    {
                        string[] subItems = {SubSaveData.getFullNameForDisplay(),newValue};
                        ListItem item = new ListItem(originalName, 0, subItems);
                        item.setImageIndex(this.getImageIndex(SubSaveData));
                        this.statusList.addItem(item);
                    }
                }
            }
        }
        
        /// <summary>
        /// Disposes the base page, then the components container, and drops the mediator reference;
        /// canEnableOk must not be called after this.
        /// </summary>
        public override void dispose() {
            base.dispose();
            this.components.dispose();
            this.mediator = null;
        }
        
        private void initForm() {
            this.setSize(new com.ms.wfc.ui.Point(487, 214));
            this.setText(com.renvonix.executive.locale.LString.getLocalizedString("Confirm"));
            this.columnHeader2.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_ConfirmSaveAsPage_1014"));
            this.columnHeader2.setWidth(226);
            this.columnHeader1.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_ConfirmSaveAsPage_1015"));
            this.columnHeader1.setWidth(148);
            this.columnHeader3.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_ConfirmSaveAsPage_1016"));
            this.columnHeader3.setWidth(98);
            this.statusList.setControlID("statusList");
            this.statusList.setLocation(new com.ms.wfc.ui.Point(8, 8));
            this.statusList.setSize(new com.ms.wfc.ui.Point(471, 200));
            this.statusList.setTabIndex(0);
            this.statusList.setText("");
            this.statusList.setAutoArrange(true);
            this.statusList.setBorderStyle(1);
            this.statusList.setMultiSelect(false);
            this.statusList.setView(1);
            // The layout follows this array's order, not the field names: columnHeader1
            // (DLG_ConfirmSaveAsPage_1015) comes first and holds each item's original name, and
            // columnHeader2 and columnHeader3 hold the two subitems.
            this.statusList.setColumns(new com.ms.wfc.ui.ColumnHeader[] {
                        this.columnHeader1,
                        this.columnHeader2,
                        this.columnHeader3});
            this.statusList.setSmallImageList(imageList);
            this.statusList.setLargeImageList(imageList);
            this.setNewControls(new com.ms.wfc.ui.Control[] {
                        this.statusList});
        }
    }
}
