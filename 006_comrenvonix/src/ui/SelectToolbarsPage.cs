/*
 * Lists the toolbars docked at the top and at the right in two checkable list views, and lets the
 * user move them between the two docks and switch their visibility. Each change goes to the
 * mediator first. The lists are then rebuilt from the mediator's top and right sequences of (id,
 * visible) pairs, either right after a move or when the helper receives a Profile update. ListItem
 * objects are cached per toolbar id, so one item object moves between lists and the rebuild code
 * can match items by reference. The isUpdating flag stops helper-triggered rebuilds while a move
 * is in progress.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;

using jgl = com.fenvovio.jgl;
using AppResources = com.renvonix.executive.locale.LString;

namespace com.renvonix.ui
{
    public class SelectToolbarsPage : StandardPage
    {
        private StandardBrowser owner;
        /// <summary>
        /// Maps a toolbar id to its display name and is taken from the owner at construction; ids
        /// missing from it are shown by their id.
        /// </summary>
        public jgl.HashMap toolbarIdToNameMap;
        private CustomToolbarsMediator mediator;
        private PageHelper helper;
        /// <summary>
        /// True only while onMoveToolbar is changing dock positions, so
        /// ToolbarsPageHelper.updatePageHelper skips repopulating partway through the loop.
        /// </summary>
        private bool isUpdating;
        /// <summary>
        /// One shared item-check handler; populateListBox detaches it from a list while it sets
        /// check marks, so marks set by code are not sent to the mediator as user changes.
        /// </summary>
        private com.ms.wfc.ui.ItemCheckEventHandler checkEventHandler;
        /// <summary>
        /// Maps a toolbar id to its cached ToolbarListItem and is filled by getListItem.
        /// </summary>
        private jgl.HashMap itemMap;
        private com.ms.wfc.core.Container components;
        private FlatLabel topLabel;
        private FlatListView topListBox;
        private FlatListView rightListBox;
        private FlatLabel rightLabel;
        private FlatButton moveRtButton;
        private FlatButton moveLtButton;
        private com.ms.wfc.ui.ColumnHeader columnHeader1;
        private com.ms.wfc.ui.ColumnHeader columnHeader2;

        public SelectToolbarsPage(StandardBrowser owner, CustomToolbarsMediator mediator)
        {
            checkEventHandler = new com.ms.wfc.ui.ItemCheckEventHandler(this, "onVisibleChanged");
            itemMap = new jgl.HashMap();
            components = new com.ms.wfc.core.Container();
            topLabel = new FlatLabel();
            topListBox = new FlatListView();
            rightListBox = new FlatListView();
            rightLabel = new FlatLabel();
            moveRtButton = new FlatButton();
            moveLtButton = new FlatButton();
            columnHeader1 = new com.ms.wfc.ui.ColumnHeader();
            columnHeader2 = new com.ms.wfc.ui.ColumnHeader();

            this.setLocalizationMode(2);
            this.mediator = mediator;
            this.owner = owner;
            // Must be set before populateDialog runs below, because getListItem reads it to name
            // new items.
            toolbarIdToNameMap = owner.getToolbarUniqueIdToNameMap();
            initForm();
            setHelpID("Toolbars");
            helper = new ToolbarsPageHelper(this, this, mediator);
            populateDialog();
            this.setLayout(0);
        }

        public override void showPage()
        {
            PageHelper.showPageInResizableDialog(owner, this, helper, 8);
        }

        private void onListClick(System.Object source, com.ms.wfc.core.Event e)
        {
            // Runs on click and on got-focus of both lists. The right-move button is enabled only
            // for a selection in the top list, and the left-move button only for a selection in
            // the right list.
            bool isRightList = source == rightListBox;
            bool hasSelection = ((FlatListView)source).getSelectedItems().Length > 0;

            moveRtButton.setEnabled(!isRightList && hasSelection);
            moveLtButton.setEnabled(isRightList && hasSelection);
        }

        private void onMoveToolbar(System.Object source, com.ms.wfc.core.Event e)
        {
            isUpdating = true;
            // The right-move button moves the selected items from the top list to the RIGHT dock;
            // any other source moves them from the right list to TOP.
            FlatListView listBox = source != moveRtButton ? rightListBox : topListBox;
            foreach (ToolbarListItem item in listBox.getSelectedItems())
            {
                mediator.setToolbarDockPosition(item.getID(), source != moveRtButton ? com.ms.wfc.ui.DockStyle.TOP : com.ms.wfc.ui.DockStyle.RIGHT);
                // The same cached object is later re-added to the other list by populateDialog,
                // because getListItem returns it again for the same id.
                item.remove();
            }
            isUpdating = false;
            // Rebuilds both lists once after all moves. Example: with top A, B, C and B moved, the
            // mediator reports 2 top and one more right toolbar. The top list already has 2 items
            // and is left alone, while the right list grows and B is added with its check mark.
            populateDialog();
        }

        private void onVisibleChanged(System.Object source, com.ms.wfc.ui.ItemCheckEvent e)
        {
            ToolbarListItem item = (ToolbarListItem)((FlatListView)source).getItem(e.index);
            // Visibility is set to the negation of the check state read here, so each check event
            // flips the toolbar relative to the item's current mark.
            mediator.setToolbarVisibility(item.getID(), !item.getChecked());
        }

        /// <summary>
        /// Synchronized locks this page instance, so two rebuilds of the lists cannot overlap.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private void populateDialog()
        {
            populateListBox(topListBox, mediator.getTopToolbars());
            populateListBox(rightListBox, mediator.getRightToolbars());
        }

        private void populateListBox(FlatListView listBox, jgl.Sequence toolbars)
        {
            // The list is reconciled only when its item count differs from the sequence size;
            // equal counts leave the items and check marks untouched.
            int count = toolbars.size();
            if (count != listBox.getItemCount())
            {
                listBox.removeOnItemCheck(checkEventHandler);
                listBox.beginUpdate();

                // Shrink branch: an existing item is kept only if some pair in the sequence maps
                // to the same cached object, and the others are removed. This branch only removes
                // items and does not refresh check marks.
                if (count < listBox.getItemCount())
                {
                    com.ms.wfc.ui.ListItem[] items = listBox.getItems();
                    for (int i = 0; i < items.Length; i++)
                    {
                        jgl.ForwardIterator iter = toolbars.start();
                        bool found = false;
                        while (!found && iter.hasMoreElements())
                        {
                            jgl.Pair toolbar = (jgl.Pair)iter.nextElement();
                            // A reference comparison is enough because getListItem returns one
                            // object per id. Calling it for a pair not yet cached creates and
                            // caches a new item as a side effect.
                            found = getListItem(toolbar) == items[i];
                        }
                        if (!found)
                        {
                            listBox.removeItem(items[i]);
                        }
                    }
                }
                else if (count > listBox.getItemCount())
                {
                    // Grow branch: items are compared against a snapshot taken before any adds.
                    // Each pair's cached item is added if it is absent, and then each pair's item
                    // gets its check mark from the pair's second value.
                    jgl.ForwardIterator iter = toolbars.start();
                    com.ms.wfc.ui.ListItem[] items = listBox.getItems();
                    while (iter.hasMoreElements())
                    {
                        jgl.Pair toolbar = (jgl.Pair)iter.nextElement();
                        com.ms.wfc.ui.ListItem item = getListItem(toolbar);
                        bool found = false;
                        for (int i = 0; !found && i < items.Length; i++)
                        {
                            found = items[i] == item;
                        }
                        if (!found)
                        {
                            listBox.addItem(getListItem(toolbar));
                        }
                        // Checked only when the second value equals java.lang.Boolean.TRUE.
                        // Example: list A, B and sequence A(true), B(false), C(true) gives 3 > 2,
                        // so C is added and the marks become A on, B off, C on.
                        item.setChecked(java.lang.Boolean.TRUE.Equals(toolbar.second));
                    }
                }

                com.ms.wfc.ui.ListItem[] selected = listBox.getSelectedItems();
                // If no item is selected after the change, the first item is selected.
                if (selected.Length == 0 && listBox.getItemCount() > 0)
                {
                    listBox.getItem(0).setSelected(true);
                }
                listBox.endUpdate();
                // The handler is reattached only after all programmatic check changes are done.
                listBox.addOnItemCheck(checkEventHandler);
            }
        }

        private com.ms.wfc.ui.ListItem getListItem(jgl.Pair toolbar)
        {
            // Looked up by pair.first, which is cast to string below, so pairs must carry string
            // ids.
            com.ms.wfc.ui.ListItem item = (com.ms.wfc.ui.ListItem)itemMap.get(toolbar.first);
            if (item == null)
            {
                string id = (string)toolbar.first;
                string name = (string)toolbarIdToNameMap.get(id);
                // Toolbars without an entry in the name map are listed under their raw id.
                if (name == null)
                {
                    name = id;
                }
                item = new ToolbarListItem(this, name, id);
                itemMap.put(id, item);
            }
            return item;
        }

        public override void dispose()
        {
            base.dispose();
            components.dispose();
            // Cleared after base disposal, which drops the cached items.
            itemMap.clear();
        }

        private void onResize(System.Object source, com.ms.wfc.core.Event e)
        {
            // Lays out two equal lists with the move buttons between them. The width is (width −
            // 106) / 2 with a floor of 128, and the height is height − 33 with a floor of 90. At
            // the design size 362×333 this gives 128×300, puts the right list at x 227 and the
            // buttons at x 144, which matches initForm. A width of 500 gives 197, with the right
            // list at x 296.
            int height = getHeight();
            int width = getWidth();

            int listWidth = (width - 106) / 2;
            if (listWidth < 128)
            {
                listWidth = 128;
            }
            int listHeight = height - 33;
            if (listHeight < 90)
            {
                listHeight = 90;
            }

            topListBox.setSize(new com.ms.wfc.ui.Point(listWidth, listHeight));
            rightListBox.setSize(new com.ms.wfc.ui.Point(listWidth, listHeight));
            rightListBox.setLocation(new com.ms.wfc.ui.Point(listWidth + 99, 24));
            rightLabel.setLocation(new com.ms.wfc.ui.Point(listWidth + 99, 8));
            moveRtButton.setLocation(new com.ms.wfc.ui.Point(listWidth + 16, 60));
            moveLtButton.setLocation(new com.ms.wfc.ui.Point(listWidth + 16, 88));
        }

        private void initForm()
        {
            setSize(new com.ms.wfc.ui.Point(362, 333));
            setText(AppResources.getLocalizedString("Toolbars"));
            addOnResize(new com.ms.wfc.core.EventHandler(this, "onResize"));

            columnHeader1.setWidth(150);
            columnHeader2.setWidth(150);

            topLabel.setControlID("topLabel");
            topLabel.setLocation(new com.ms.wfc.ui.Point(8, 8));
            topLabel.setSize(new com.ms.wfc.ui.Point(80, 16));
            topLabel.setTabIndex(0);
            topLabel.setTabStop(false);
            topLabel.setText(AppResources.getLocalizedString("DLG_CustomToolbarsPage_1405"));

            topListBox.setControlID("topListBox");
            topListBox.setLocation(new com.ms.wfc.ui.Point(8, 24));
            topListBox.setSize(new com.ms.wfc.ui.Point(128, 300));
            topListBox.setTabIndex(1);
            topListBox.setText("");
            topListBox.setCheckBoxes(true);
            topListBox.setHeaderStyle(0);
            topListBox.setView(1);
            topListBox.setColumns(new com.ms.wfc.ui.ColumnHeader[] { columnHeader1 });
            // Focus as well as click runs onListClick, so tabbing into a list updates the move
            // buttons too.
            topListBox.addOnClick(new com.ms.wfc.core.EventHandler(this, "onListClick"));
            topListBox.addOnGotFocus(new com.ms.wfc.core.EventHandler(this, "onListClick"));

            rightListBox.setControlID("rightListBox");
            rightListBox.setLocation(new com.ms.wfc.ui.Point(227, 24));
            rightListBox.setSize(new com.ms.wfc.ui.Point(128, 300));
            rightListBox.setTabIndex(5);
            rightListBox.setTabStop(true);
            rightListBox.setText("");
            rightListBox.setCheckBoxes(true);
            rightListBox.setHeaderStyle(0);
            rightListBox.setView(1);
            rightListBox.setColumns(new com.ms.wfc.ui.ColumnHeader[] { columnHeader2 });
            rightListBox.addOnClick(new com.ms.wfc.core.EventHandler(this, "onListClick"));
            rightListBox.addOnGotFocus(new com.ms.wfc.core.EventHandler(this, "onListClick"));

            rightLabel.setControlID("rightLabel");
            rightLabel.setLocation(new com.ms.wfc.ui.Point(227, 8));
            rightLabel.setSize(new com.ms.wfc.ui.Point(100, 16));
            rightLabel.setTabIndex(4);
            rightLabel.setTabStop(false);
            rightLabel.setText(AppResources.getLocalizedString("DLG_CustomToolbarsPage_1406"));

            moveRtButton.setControlID("moveRtButton");
            moveRtButton.setLocation(new com.ms.wfc.ui.Point(144, 60));
            moveRtButton.setSize(new com.ms.wfc.ui.Point(75, 23));
            moveRtButton.setTabIndex(2);
            moveRtButton.setText(AppResources.getLocalizedString("DLG_CustomToolbarsPage_1407"));
            // Both move buttons stay disabled until onListClick sees a selection.
            moveRtButton.setEnabled(false);
            moveRtButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onMoveToolbar"));

            moveLtButton.setControlID("moveLtButton");
            moveLtButton.setLocation(new com.ms.wfc.ui.Point(144, 88));
            moveLtButton.setSize(new com.ms.wfc.ui.Point(75, 23));
            moveLtButton.setTabIndex(3);
            moveLtButton.setText(AppResources.getLocalizedString("DLG_CustomToolbarsPage_1408"));
            moveLtButton.setEnabled(false);
            moveLtButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onMoveToolbar"));

            setNewControls(new com.ms.wfc.ui.Control[] { moveLtButton, moveRtButton, rightLabel, rightListBox, topListBox, topLabel });
        }

        private class ToolbarListItem : com.ms.wfc.ui.ListItem
        {
            /// <summary>
            /// The id the mediator uses for this toolbar; the list shows the name passed to the
            /// base as text.
            /// </summary>
            private string ID;
            private SelectToolbarsPage enclosing_instance;

            public ToolbarListItem(SelectToolbarsPage enclosingInstance, string text, string ID)
                : base(text)
            {
                InitBlock(enclosingInstance);
                this.ID = ID;
            }

            private void InitBlock(SelectToolbarsPage enclosingInstance)
            {
                this.enclosing_instance = enclosingInstance;
            }

            public virtual string getID()
            {
                return ID;
            }
        }

        public class ToolbarsPageHelper : PageHelper
        {
            private SelectToolbarsPage enclosing_instance;

            public override void updatePageHelper(System.Object argument)
            {
                // Repopulates only for Profile arguments, and not during a move, because
                // onMoveToolbar rebuilds once itself when the move ends.
                if (!enclosing_instance.isUpdating && argument is com.renvonix.utils.Profile)
                {
                    enclosing_instance.populateDialog();
                }
            }
            /// <summary>
            /// The page's constructor passes itself both as the enclosing instance and as the base
            /// UserControl, with its mediator as the base Mediator.
            /// </summary>
            public ToolbarsPageHelper(SelectToolbarsPage enclosingInstance, com.ms.wfc.ui.UserControl dummy0, com.renvonix.utils.Mediator dummy1)
                : base(dummy0, dummy1)
            {
                InitBlock(enclosingInstance);
            }

            private void InitBlock(SelectToolbarsPage enclosingInstance)
            {
                this.enclosing_instance = enclosingInstance;
            }
        }
    }
}
