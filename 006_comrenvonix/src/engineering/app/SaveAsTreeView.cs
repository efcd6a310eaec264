/*
 * Shows the save-as hierarchy of a workspace as a two-level tree. The mediator's root save data
 * becomes the top node, and the save data of each sub-session becomes a child beneath it. Every
 * node is also stored in saveDataMap, keyed by its save data, so icon refreshes can reach all
 * nodes without walking the tree. A node's icon depends on its item type and on whether it is
 * saved as a new version. Icons are recomputed for every node whenever the mediator notifies the
 * nested observer, and selecting a node hands its save data back to the mediator.
 */
using com.renvonix.ui;
using com.renvonix.repository.ui;
using com.renvonix.engineering.client;


namespace com.renvonix.engineering.app
{
    public class SaveAsTreeView : FlatTreeView
    {
        /// <summary>
        /// Maps each SaveWorkspaceData to the node built for it; iterating it yields pairs whose
        /// second element is the node.
        /// </summary>
        private com.fenvovio.jgl.HashMap saveDataMap = new com.fenvovio.jgl.HashMap();
        private SaveWorkspaceMediator mediator;
        private SaveAsTreeNode root;
        private RepositoryFolderViewer folderViewer;
        private com.renvonix.utils.MediatorObserver mediatorObserver;

        /// <summary>
        /// Shared by every instance; the icon index constants below are positions in this list, so
        /// its image order must follow them.
        /// </summary>
        private static ms.wfc.ui.ImageList imageList;

        private static readonly int ITEM = 0;
        private static readonly int VERSION = 1;


        /// <summary>
        /// Consecutive positions from 0 to 12: the seven enabled icons come first (0 to 6), then
        /// the five disabled ones (7 to 11), then the unknown icon at 12.
        /// </summary>
        private static readonly int PART_ICON_INDEX = 0;
        private static readonly int ASSEMBLY_ICON_INDEX = PART_ICON_INDEX + 1;
        private static readonly int DRAWING_ICON_INDEX = ASSEMBLY_ICON_INDEX + 1;
        private static readonly int BOM_ICON_INDEX = DRAWING_ICON_INDEX + 1;
        private static readonly int SHEET_METAL_ICON_INDEX = BOM_ICON_INDEX + 1;
        private static readonly int CF_SHEET_METAL_ICON_INDEX = SHEET_METAL_ICON_INDEX + 1;
        private static readonly int CF_PART_ICON_INDEX = CF_SHEET_METAL_ICON_INDEX + 1;
        private static readonly int PART_DISABLED_ICON_INDEX = CF_PART_ICON_INDEX + 1;
        private static readonly int ASSEMBLY_DISABLED_ICON_INDEX = PART_DISABLED_ICON_INDEX + 1;
        private static readonly int DRAWING_DISABLED_ICON_INDEX = ASSEMBLY_DISABLED_ICON_INDEX + 1;
        private static readonly int BOM_DISABLED_ICON_INDEX = DRAWING_DISABLED_ICON_INDEX + 1;
        private static readonly int SHEET_METAL_DISABLED_ICON_INDEX = BOM_DISABLED_ICON_INDEX + 1;
        private static readonly int UNKNOWN_ICON_INDEX = SHEET_METAL_DISABLED_ICON_INDEX + 1;


        public SaveAsTreeView(SaveWorkspaceMediator mediator) : base()
        {
            // The mediator must be stored before buildTreeStructure runs, because that method
            // reads the root and sub-session save data from it.
            this.mediator = mediator;   
            setHideSelection(false);
            buildTreeStructure();

            setBorderStyle(ms.wfc.ui.BorderStyle.FIXED_SINGLE);

            // The same mediator is passed twice: once as the plain Mediator the base observer
            // takes, once typed for the nested class's own field.
            mediatorObserver = new MediatorObserver(this, mediator, mediator);

            // Node 0 is the root added in buildTreeStructure, so expanding it shows every
            // sub-session node at once.
            getNode(0).ensureVisible();
            getNode(0).expand();
        }

        /// <summary>
        /// Names are collected in pre-order, parent before children, so a root named A with
        /// children B and C yields A, B, C.
        /// </summary>
        public virtual com.fenvovio.jgl.Sequence getFilenameList()
        {
            com.fenvovio.jgl.SList list = new com.fenvovio.jgl.SList();

            addFilenamesToList(list, root);

            com.fenvovio.jgl.Sequence filenameCollection = list;

            return filenameCollection;
        }

        public virtual SaveAsTreeNode getRoot()
        {
            SaveAsTreeNode treeRoot = root;

            return treeRoot;
        }
        public override void onAfterSelect(ms.wfc.ui.TreeViewEvent @event)
        {
            base.onAfterSelect(@event);

            // Every node added to this tree is a SaveAsTreeNode, so the cast holds for any
            // selection.
            SaveAsTreeNode node = (SaveAsTreeNode)getSelectedNode();

            // The selected-state icon follows the same rule as the node's normal icon, so
            // selecting a node does not change which picture it shows.
            if (node.getSaveData().isSavedAsNewVersion())
            {
                setSelectedImageIndex(
                    determineImageIndexForNewVersion(node.getSaveData()));
            }
            else
            {
                setSelectedImageIndex(
                    determineImageIndexForNewItem(node.getSaveData()));
            }

            getNode(0).ensureVisible();
            getNode(0).expand();

            mediator.setCurrentSaveData(node.getSaveData());
        }

        /// <summary>
        /// Recursive; its depth is bounded by the tree, which buildTreeStructure makes two levels
        /// deep.
        /// </summary>
        private void addFilenamesToList(com.fenvovio.jgl.SList list, SaveAsTreeNode parentNode)
        {
            list.add(parentNode.getSaveData().getName());

            ms.wfc.ui.TreeNode[] childNodes = parentNode.getNodes();

            for (int i=0; i < childNodes.Length; i++)
            {
                addFilenamesToList(list, (SaveAsTreeNode)childNodes[i]);
            }
        }

        /// <summary>
        /// Runs once, from the constructor: it creates root, fills saveDataMap, and only then
        /// assigns icons, once every node exists and the image list is attached.
        /// </summary>
        private void buildTreeStructure()
        {
            SaveWorkspaceData saveData = mediator.getRootSaveData();

            root = new SaveAsTreeNode(saveData);
            saveDataMap.add(saveData, root);

            addNode(root);

            // Sub-sessions are added flat under the root in the iterator's order; no deeper levels
            // are built.
            com.fenvovio.jgl.ForwardIterator xiter = mediator.getSubSessions().start();
            while (!xiter.atEnd())
            {
                IEngineeringSession subSession = (IEngineeringSession)xiter.nextElement();

                saveData = mediator.getSaveData(subSession);

                SaveAsTreeNode node = new SaveAsTreeNode(saveData);
                root.addNode(node);
                saveDataMap.add(saveData, node);
            }

            setImageList(imageList);

            // Icons are assigned by looping over the map rather than the tree, which reaches the
            // same nodes.
            com.fenvovio.jgl.ForwardIterator iter = saveDataMap.start();
            while (!iter.atEnd())
            {
                SaveAsTreeNode node = (SaveAsTreeNode)((com.fenvovio.jgl.Pair)iter.nextElement()).second;

                setNodeImageIndex(node);
            }
        }

        /// <summary>
        /// Shared by construction and the observer refresh, so both apply the same new-version
        /// versus new-item rule.
        /// </summary>
        private void setNodeImageIndex(SaveAsTreeNode node)
        {
            if (node.getSaveData().isSavedAsNewVersion())
            {
                node.setImageIndex(determineImageIndexForNewVersion(node.getSaveData()));
            }
            else
            {
                node.setImageIndex(determineImageIndexForNewItem(node.getSaveData()));
            }
        }

        /// <summary>
        /// Maps the item type to an enabled icon: for example, type 8 (cf part) gives
        /// CF_PART_ICON_INDEX, which is 6, and any unlisted type gives 12.
        /// </summary>
        private static int determineImageIndexForNewItem(SaveWorkspaceData saveData)
        {
            int imageIndex = 0;
            int itemType = saveData.getItemType();

            if (itemType == 2)          // assembly
            {
                imageIndex = ASSEMBLY_ICON_INDEX;
            }
            else if (itemType == 1)     // part
            {
                imageIndex = PART_ICON_INDEX;
            }
            else if (itemType == 7)     // sheet metal
            {
                imageIndex = SHEET_METAL_ICON_INDEX;
            }
            else if (itemType == 3)     // drawing
            {
                imageIndex = DRAWING_ICON_INDEX;
            }
            else if (itemType == 6)     // bom
            {
                imageIndex = BOM_ICON_INDEX;
            }
            else if (itemType == 8)     // cf part
            {
                imageIndex = CF_PART_ICON_INDEX;
            }
            else if (itemType == 9)     // cf sheet metal
            {
                imageIndex = CF_SHEET_METAL_ICON_INDEX;
            }
            else
            {
                imageIndex = UNKNOWN_ICON_INDEX;
            }

            return imageIndex;
        }

        /// <summary>
        /// Only five types have a disabled icon, so cf part (8) and cf sheet metal (9) fall to
        /// UNKNOWN_ICON_INDEX here. A cf part saved as a new version therefore shows icon 12 rather
        /// than 6.
        /// </summary>
        private static int determineImageIndexForNewVersion(SaveWorkspaceData saveData)
        {
            int imageIndex = 0;
            int itemType = saveData.getItemType();

            if (itemType == 2)          // assembly
            {
                imageIndex = ASSEMBLY_DISABLED_ICON_INDEX;
            }
            else if (itemType == 1)     // part
            {
                imageIndex = PART_DISABLED_ICON_INDEX;
            }
            else if (itemType == 7)     // sheet metal
            {
                imageIndex = SHEET_METAL_DISABLED_ICON_INDEX;
            }
            else if (itemType == 3)     // drawing
            {
                imageIndex = DRAWING_DISABLED_ICON_INDEX;
            }
            else if (itemType == 6)     // bom
            {
                imageIndex = BOM_DISABLED_ICON_INDEX;
            }
            else
            {
                imageIndex = UNKNOWN_ICON_INDEX;
            }

            return imageIndex;
        }


        /// <summary>
        /// Carries the mediator typed as SaveWorkspaceMediator; on each change the tree's icons
        /// follow the save data again (new item or new version).
        /// </summary>
        public class MediatorObserver : com.renvonix.utils.MediatorObserver
        {
            public readonly SaveWorkspaceMediator mediator;

            private readonly SaveAsTreeView parent;

            public MediatorObserver(SaveAsTreeView parent, com.renvonix.utils.Mediator dummy0, SaveWorkspaceMediator mediator)
                : base (dummy0)
            {
                this.parent = parent;
                this.mediator = mediator;
            }

            /// <summary>
            /// Ignores target and argument and recomputes the icon of every mapped node, since a
            /// change may move an item between new item and new version.
            /// </summary>
            public override void updateMediatorObserver(com.renvonix.utils.Mediator target, object argument)
            {
                com.fenvovio.jgl.ForwardIterator iter = parent.saveDataMap.start();
                while (!iter.atEnd())
                {
                    parent.setNodeImageIndex((SaveAsTreeNode)((com.fenvovio.jgl.Pair)iter.nextElement()).second);
                }
            }
        }
    }

}
