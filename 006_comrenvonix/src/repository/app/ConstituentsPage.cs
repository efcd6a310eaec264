/*
 * Builds a dialog page that shows the constituents of one repository item version as a tree, with
 * a status icon and total size beneath it. A public constructor resolves the version, asks its
 * repository for a ConstituentMap, and turns any status code the map returns for the root into a
 * RepositoryUserException before any node is built. Otherwise addNodes walks the map depth-first.
 * Each reference whose map entry is a Sequence becomes a node with children, and any other entry
 * becomes a red "not applicable" leaf. A node's icon is green only when all its children are
 * green, and yellow otherwise. showPage wraps the finished page in an OK dialog.
 */
namespace com.renvonix.repository.app
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Resources;
    using System.Windows.Forms;
    using com.renvonix.admin;
    using com.renvonix.client;
    using com.renvonix.executive.locale;
    using com.renvonix.repository;
    using com.renvonix.ui;
    using com.renvonix.utils;
    using com.fenvovio.jgl;
    using com.ms.vjsharp;
    using com.ms.vjsharp.cor;
    
    public class ConstituentsPage : StandardPage
    {
        /// <summary>
        /// Shows the item's current version: the item's repository reference is paired with its
        /// current version ID to form the version reference.
        /// </summary>
        [JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
        public ConstituentsPage(UserContext userContext, ItemThumbnail item)
            : this()
        {
            RepositoryReference repoRef = item.getRepositoryReference();
            this.initializeTree(userContext, new RepositoryVersionReference(repoRef, item.getCurrentVersionID()));
        }
        
        /// <summary>
        /// A history thumbnail already names a specific version, so its reference is passed through
        /// unchanged.
        /// </summary>
        [JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
        public ConstituentsPage(UserContext userContext, HistoryThumbnail thumbnail)
            : this()
        {
            this.initializeTree(userContext, thumbnail.getRepositoryReference());
        }
        
        /// <summary>
        /// Shared by both public constructors. The controls must exist before initForm positions
        /// them, and initUIScheme runs last because it colours those controls and attaches the
        /// image list to the tree. Tree content is filled afterwards by the calling constructor, so
        /// imageList is already loaded when icons are chosen.
        /// </summary>
        private ConstituentsPage()
            : base()
        {
            this.imageList = LImageList.getLocalizedImageList("CONSTITUENT_ICONS");
            this.components = new com.ms.wfc.core.Container();
            this.tree = new com.renvonix.ui.FlatTreeView();
            this.totalSizeLabel = new com.renvonix.ui.FlatLabel();
            this.totalSizeEdit = new com.renvonix.ui.FlatEdit();
            this.pictureBox = new com.renvonix.ui.FlatPictureBox();
            this.setLocalizationMode(2);
            this.initForm();
            this.setLayout(0);
            this.initUIScheme();
        }
        
        /// <summary>
        /// The dialog cannot be resized below 176 by 172.
        /// </summary>
        public override com.ms.wfc.ui.Point getMinTrackSize()
        {
            return new com.ms.wfc.ui.Point(176, 172);
        }
        
        /// <summary>
        /// Shows this page inside a modal dialog with only an OK button and a fixed 3D border;
        /// showDialog returns once the dialog closes.
        /// </summary>
        public virtual void showPage(StandardBrowser editor)
        {
            StandardDialog dialog = new StandardDialog(editor, this, com.renvonix.ui.StandardDialog.OK);
            dialog.setBorderStyle(com.ms.wfc.ui.FormBorderStyle.FIXED_3D);
            dialog.showDialog();
        }

        /// <summary>
        /// Expansion waits until the tree control has been created. The null check skips expansion
        /// if initializeTree never set a root.
        /// </summary>
        public override void onCreateControl()
        {
            base.onCreateControl();
            if (this.rootNode != null)
            {
                this.rootNode.expand();
            }
        }
        
        /// <summary>
        /// Recursively builds one level of child nodes. Each child is completed first, including
        /// its whole subtree and icon, and only then added to parentNode. This order lets
        /// determineImageIndex on the parent see its children's final icons. Example: a child whose
        /// Sequence holds one readable reference and one reference with no Sequence gets a green
        /// grandchild and a red grandchild, so the child becomes yellow and so does every ancestor.
        /// </summary>
        [JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
        private void addNodes(com.ms.wfc.ui.TreeNode parentNode, Sequence constituents)
        {
            com.ms.wfc.ui.TreeNode childNode;
            string nodeText;
            ForwardIterator i = constituents.start();
            while (!i.atEnd())
            {
                RepositoryVersionReference constRepoRef = (RepositoryVersionReference)i.nextElement();
                childNode = null;
                // The map entry for a reference decides its branch: a Sequence means its
                // constituents could be listed. Any other value, such as an Integer status, takes
                // the not-applicable branch.
                object constituentAttachmentInfo = constituentMap.getConstituents(constRepoRef);
                if (constituentAttachmentInfo is Sequence)
                {
                    // The localized template receives the display name, version number and
                    // item-type name.
                    nodeText = LString.getLocalizedString("Node_Text", getStringToDisplay(constRepoRef), new java.lang.Integer(constRepoRef.getVersionNumber()), getStringRepofItemType(constRepoRef.getItemType()));
                    Sequence constituentsOfConstituent = (Sequence)constituentAttachmentInfo;
                    childNode = new com.renvonix.repository.ui.GenericTreeNode(null, nodeText);
                    // An empty Sequence adds no children, so determineImageIndex returns green for
                    // this node.
                    if (constituentsOfConstituent.size() > 0)
                    {
                        this.addNodes(childNode, constituentsOfConstituent);
                    }
                    int imageIndex = this.determineImageIndex(childNode);
                    childNode.setImageIndex(imageIndex);
                    childNode.setSelectedImageIndex(imageIndex);
                }
                else
                {
                    nodeText = LString.getLocalizedString("Node_Text_Not_Applicable", getStringToDisplay(constRepoRef), new java.lang.Integer(constRepoRef.getVersionNumber()), getStringRepofItemType(constRepoRef.getItemType()));
                    childNode = new com.renvonix.repository.ui.GenericTreeNode(null, nodeText);
                    // Unlistable constituents are always red leaves; no recursion happens for
                    // them.
                    int imageIndex = LInteger.getLocalizedInteger("REPO_CONST_RED_ICON");
                    childNode.setImageIndex(imageIndex);
                    childNode.setSelectedImageIndex(imageIndex);
                }
                if (childNode != null)
                {
                    parentNode.addNode(childNode);
                }
            }
            return;
        }
        
        /// <summary>
        /// Starts at green and switches to yellow at the first child whose icon is not green, then
        /// stops scanning. Red and yellow children both give yellow, and a node with no children is
        /// green. Example: children green, red, green give yellow after the second child.
        /// </summary>
        private int determineImageIndex(com.ms.wfc.ui.TreeNode node)
        {
            int retValue = LInteger.getLocalizedInteger("REPO_CONST_GREEN_ICON");
            com.ms.wfc.ui.TreeNode[] nodes = node.getNodes();
            for (int i = 0; i < nodes.Length; i++)
            {
                int imgIdx = nodes[i].getImageIndex();
                if (imgIdx != retValue)
                {
                    retValue = LInteger.getLocalizedInteger("REPO_CONST_YELLOW_ICON");
                    break;
                }
            }
            return retValue;
        }
        
        /// <summary>
        /// Maps a repository item-type constant to its localized display name. Any value not listed
        /// falls back to TYPE_NOT_AVAILABLE.
        /// </summary>
        private string getStringRepofItemType(int type)
        {
            if (type == com.renvonix.repository.RepositoryReference.TYPE_PART)
            {
                return LString.getLocalizedString("TYPE_PART");
            }
            else if (type == com.renvonix.repository.RepositoryReference.TYPE_SHEET_METAL)
            {
                return LString.getLocalizedString("TYPE_SHEET_METAL");
            }
            else if (type == com.renvonix.repository.RepositoryReference.TYPE_ASSEMBLY)
            {
                return LString.getLocalizedString("TYPE_ASSEMBLY");
            }
            else if (type == com.renvonix.repository.RepositoryReference.TYPE_DRAWING)
            {
                return LString.getLocalizedString("TYPE_DRAWING");
            }
            else if (type == com.renvonix.repository.RepositoryReference.TYPE_SYMBOL)
            {
                return LString.getLocalizedString("TYPE_SYMBOL");
            }
            else if (type == com.renvonix.repository.RepositoryReference.TYPE_EXTERNAL)
            {
                return LString.getLocalizedString("TYPE_EXTERNAL");
            }
            else if (type == com.renvonix.repository.RepositoryReference.TYPE_BOM)
            {
                return LString.getLocalizedString("TYPE_BOM");
            }
            else if (type == com.renvonix.repository.RepositoryReference.TYPE_CATALOG_FEATURE)
            {
                return LString.getLocalizedString("TYPE_CATALOG_FEATURE");
            }
            else if (type == com.renvonix.repository.RepositoryReference.TYPE_SHEET_METAL_CATALOG_FEATURE)
            {
                return LString.getLocalizedString("TYPE_SHEET_METAL_CATALOG_FEATURE");
            }
            else
            {
                return LString.getLocalizedString("TYPE_NOT_AVAILABLE");
            }
        }
        
        /// <summary>
        /// Looks up the repository by the version's repository identifier and keeps its constituent
        /// map for addNodes and the size query. An Integer entry for the root is a failure status.
        /// Four known statuses map to specific error keys, and any other Integer gives the generic
        /// RENVONIX_UNABLE_TO_VIEW. Every one is thrown, so the tree is left empty.
        /// </summary>
        [JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
        private void initializeTree(UserContext userContext, RepositoryVersionReference repoVersionRef)
        {
            IRepository repository = com.renvonix.repository.RepositoryProviderManager.getSingleton().getRepository(userContext, repoVersionRef.getRepositoryIdentifier());
            this.constituentMap = repository.getConstituentMap(userContext, repoVersionRef);
            object constituentAttachmentInfo1 = this.constituentMap.getConstituents(repoVersionRef);
            if (constituentAttachmentInfo1 is java.lang.Integer)
            {
                java.lang.Integer statusObject = (java.lang.Integer)constituentAttachmentInfo1;
                if (statusObject.Equals(com.renvonix.repository.ConstituentMap.STATUS_NO_READ_ACCESS))
                {
                    throw new RepositoryUserException("ERR_REPO_VIEW_CONSTITUENTS_NO_READ_PERMISSION", true);
                }
                else
                {
                    if (statusObject.Equals(com.renvonix.repository.ConstituentMap.STATUS_ITEM_DOES_NOT_EXIST))
                    {
                        throw new RepositoryUserException("ERR_REPO_VIEW_CONSTITUENTS_ITEM_DOES_NOT_EXIST", true);
                    }
                    else
                    {
                        if (statusObject.Equals(com.renvonix.repository.ConstituentMap.STATUS_REPO_NOT_AVAILABLE))
                        {
                            throw new RepositoryUserException("ERR_REPO_VIEW_CONSTITUENTS_REPO_NOT_AVAILABLE", true);
                        }
                        else
                        {
                            if (statusObject.Equals(com.renvonix.repository.ConstituentMap.STATUS_VERSION_DOES_NOT_EXIST))
                            {
                                throw new RepositoryUserException("ERR_REPO_VIEW_CONSTITUENTS_VERSION_DOES_NOT_EXIST", true);
                            }
                            else
                            {
                                throw new RepositoryUserException("RENVONIX_UNABLE_TO_VIEW", true);
                            }
                        }
                    }
                }
            }
            {
                // Reached only when the root entry was not an Integer; it is then treated as the
                // root's Sequence of constituents.
                Sequence constituentAttachmentInfo = (Sequence)constituentAttachmentInfo1;
                // The root text is assembled directly rather than from the localized template, as
                // name, then [version], then [type], for example "name [3] [type name]".
                string nodeText = new java.lang.StringBuffer().append(this.getStringToDisplay(repoVersionRef)).append(" [").append(repoVersionRef.getVersionNumber()).append("]").append(" [").append(this.getStringRepofItemType(repoVersionRef.getItemType())).append("]").ToString();
                this.rootNode = new com.renvonix.repository.ui.GenericTreeNode(null, nodeText);
                this.tree.addNode(this.rootNode);
                // The root is attached to the tree before its children are added beneath it.
                this.addNodes(this.rootNode, constituentAttachmentInfo);
                int imageIndex = this.determineImageIndex(this.rootNode);
                this.rootNode.setImageIndex(imageIndex);
                this.rootNode.setSelectedImageIndex(imageIndex);
                // The picture box shows only green or red: a yellow root is shown as red there,
                // while the root node itself keeps its yellow icon.
                if (imageIndex == LInteger.getLocalizedInteger("REPO_CONST_YELLOW_ICON"))
                {
                    imageIndex = LInteger.getLocalizedInteger("REPO_CONST_RED_ICON");
                }
                this.pictureBox.setImage(this.imageList.getImage(imageIndex));
                // Total size comes from the same constituent map and is shown as a KB string,
                // replacing the text set in initForm.
                this.totalSizeEdit.setText(ControlTextFormatter.getKBStringFromBytes(this.constituentMap.getTotalSizeInBytes(userContext)));
            }
        }
        
        /// <summary>
        /// Runs after initForm, so its window text replaces the one set there. Giving the edit the
        /// label's back colour, together with its zero border style and read-only flag, makes the
        /// size field look like plain text.
        /// </summary>
        private void initUIScheme()
        {
            this.setIcon((com.ms.wfc.ui.Icon)LImage.getLocalizedImage("RENVONIX_ICON_SMALL"));
            this.setText(LString.getLocalizedString("Constituents"));
            this.tree.setBackColor(BACK_COLOR);
            this.tree.setForeColor(FORE_COLOR);
            this.imageList.setBackColor(BACK_COLOR);
            this.tree.setImageList(this.imageList);
            this.totalSizeEdit.setBackColor(this.totalSizeLabel.getBackColor());
        }
        
        /// <summary>
        /// Null input gives null. For file references, every forward slash in the display string
        /// becomes a backslash, so "a/b/c" is shown as "a\b\c".
        /// </summary>
        private string getStringToDisplay(RepositoryVersionReference rvr)
        {
            string displayString;
            if (rvr == null)
            {
                displayString = null;
            }
            else
            {
                {
                    displayString = rvr.toDisplayString();
                    if (rvr.isFileReference())
                    {
                        displayString = com.ms.vjsharp.lang.StringImpl.replace(displayString, FORWARDSLASH, BACKSLASH);
                    }
                }
            }
            return displayString;
        }
        
        /// <summary>
        /// Fixed layout for a 351 by 376 client area. The tree is anchored on all four sides, so it
        /// grows with the dialog. The icon, label and size field are anchored bottom-left, so they
        /// stay in a row under the tree.
        /// </summary>
        private void initForm()
        {

            this.setText(LString.getLocalizedString("RENVONIX_CONSTITUEN"));
            this.setAutoScaleBaseSize(new com.ms.wfc.ui.Point(5, 13));
            this.setClientSize(new com.ms.wfc.ui.Point(351, 376));
            this.setMinimizeBox(false);
            this.setMaximizeBox(false);
            this.setControlBox(false);
            this.setShowInTaskbar(false);
            this.tree.setControlID("tree");
            this.tree.setAnchor(com.ms.wfc.ui.ControlAnchor.TOP | com.ms.wfc.ui.ControlAnchor.BOTTOM | com.ms.wfc.ui.ControlAnchor.LEFT | com.ms.wfc.ui.ControlAnchor.RIGHT);
            this.tree.setLocation(new com.ms.wfc.ui.Point(10, 8));
            this.tree.setSize(new com.ms.wfc.ui.Point(331, 304));
            this.tree.setTabIndex(0);
            this.tree.setText("");
            this.tree.setBorderStyle(1);
            this.tree.setHideSelection(false);
            this.tree.setIndent(19);
            this.tree.setShowRootLines(true);
            this.totalSizeLabel.setControlID("totalSizeLabel");
            this.totalSizeLabel.setAnchor(com.ms.wfc.ui.ControlAnchor.BOTTOM | com.ms.wfc.ui.ControlAnchor.LEFT);
            this.totalSizeLabel.setLocation(new com.ms.wfc.ui.Point(43, 318));
            this.totalSizeLabel.setSize(new com.ms.wfc.ui.Point(68, 12));
            this.totalSizeLabel.setTabIndex(1);
            this.totalSizeLabel.setTabStop(false);
            this.totalSizeLabel.setText(LString.getLocalizedString("RENVONIX_TOTAL_SIZE"));
            this.totalSizeEdit.setControlID("totalSizeEdit");
            this.totalSizeEdit.setAnchor(com.ms.wfc.ui.ControlAnchor.BOTTOM | com.ms.wfc.ui.ControlAnchor.LEFT);
            this.totalSizeEdit.setLocation(new com.ms.wfc.ui.Point(111, 318));
            this.totalSizeEdit.setSize(new com.ms.wfc.ui.Point(228, 20));
            this.totalSizeEdit.setTabIndex(3);
            this.totalSizeEdit.setText("asdfasdfasdfasdfasdf");
            this.totalSizeEdit.setBorderStyle(0);
            this.totalSizeEdit.setReadOnly(true);
            this.pictureBox.setControlID("pictureBox");
            this.pictureBox.setAnchor(com.ms.wfc.ui.ControlAnchor.BOTTOM | com.ms.wfc.ui.ControlAnchor.LEFT);
            this.pictureBox.setLocation(new com.ms.wfc.ui.Point(15, 316));
            this.pictureBox.setSize(new com.ms.wfc.ui.Point(16, 17));
            this.pictureBox.setTabIndex(2);
            this.pictureBox.setTabStop(false);
            this.pictureBox.setText("");
            // Registers the four controls with the form.
            this.setNewControls(new com.ms.wfc.ui.Control[] { this.pictureBox, this.totalSizeEdit, this.totalSizeLabel, this.tree });
        }
        
        /// <summary>
        /// Localized icon set. The REPO_CONST_* localized integers are indexes into it, both for
        /// tree nodes and for the picture box.
        /// </summary>
        private com.ms.wfc.ui.ImageList imageList;
        
        /// <summary>
        /// Set only by initializeTree and read by onCreateControl.
        /// </summary>
        private com.ms.wfc.ui.TreeNode rootNode;
        
        /// <summary>
        /// Kept as a field so the recursive addNodes can look up every reference's entry.
        /// </summary>
        private ConstituentMap constituentMap;
        
        private static com.ms.wfc.ui.Color BACK_COLOR = new com.ms.wfc.ui.Color(0xFF, 0xFF, 0xFF);
        
        private static com.ms.wfc.ui.Color FORE_COLOR = new com.ms.wfc.ui.Color(0x00, 0x31, 0x31);
        
        /// <summary>
        /// Used with FORWARDSLASH by getStringToDisplay when rewriting file references.
        /// </summary>
        private static char BACKSLASH = '\\';
        
        private static char FORWARDSLASH = '/';
        
        private com.ms.wfc.core.Container components;
        
        private com.renvonix.ui.FlatTreeView tree;
        
        private com.renvonix.ui.FlatLabel totalSizeLabel;
        
        private com.renvonix.ui.FlatEdit totalSizeEdit;
        
        private com.renvonix.ui.FlatPictureBox pictureBox;
    }
}
