/*
 * Runs a dialog that edits custom toolbars as two trees: the left tree lists the chosen feature's
 * buttons plus divider and split placeholders, and the right tree holds the chosen toolbar's
 * button order, with flyout buttons nested under split nodes. The constructor first fills one
 * shared ImageList and the imageListMap index from the owner's icons, then fills both combo boxes,
 * because every tree node takes its icon position from that map. Choosing a toolbar rebuilds the
 * right tree, and that rebuild then reruns the feature handler so buttons already placed drop out
 * of the left tree. Apply turns the right tree into an array of resource ids, nulls for dividers
 * and NameValuePair entries for flyouts, and writes it under the owner's toolbar prefix and under
 * "Custom Toolbar Definitions". Delete removes the toolbar id from both id lists, and Dispose
 * destroys the converted icon handles.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using java.lang;
using java.util;

using com.renvonix.os;
using com.renvonix.utils;
using com.renvonix.ui;
using com.renvonix.executive.locale;
using System.Collections.Generic;
using com.renvonix.client;

using ApplicationContext = com.renvonix.utils.ApplicationContext;
using Exception = System.Exception;

namespace com.renvonix.ui
{
	/// <summary>
	/// Dialog for creating, editing and deleting custom toolbars.
	/// </summary>
	public class CustomToolbarsPage : System.Windows.Forms.Form
	{
        /// <summary>
        /// User profile taken from the client context when the form is built; the toolbar id lists
        /// and per-toolbar parameter profiles are read from it and written back to it.
        /// </summary>
        private Profile userProfile;
		private System.Windows.Forms.Label lblToolbar;
		private System.Windows.Forms.ComboBox cboToolbars;
		private System.Windows.Forms.Button cmdNew;
		private System.Windows.Forms.Label lblCategories;
		private System.Windows.Forms.ComboBox cboFeature;
        private System.Windows.Forms.Label lblAvailable;
        private System.Windows.Forms.Label lblCurrent;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.Button btnMoveUp;
        private System.Windows.Forms.Button btnMoveDown;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TreeView treAvailable;
        private System.Windows.Forms.TreeView treCurrent;
        private Button btnAddToFlyout;
        private StandardBrowser owner;
		private com.fenvovio.jgl.Sequence currentButtonList = null;
        /// <summary>
        /// One ImageList shared by both trees; addIconImage appends each icon under its id key, so
        /// its count stays equal to the next index handed out.
        /// </summary>
        private System.Windows.Forms.ImageList images;
		/// <summary>
		/// Holds every System.Drawing.Icon that addIconImage makes, so that clearImageResources can
		/// destroy their handles later.
		/// </summary>
		private com.fenvovio.jgl.HashSet convertedIconsSet;
        /// <summary>
        /// Maps a resource or icon id to its position in images; callers get null for an id that
        /// was never added and turn that into -1 (no image) or leave the node's default.
        /// </summary>
        private com.fenvovio.jgl.HashMap imageListMap;

        /// <summary>
        /// Name returned by the new-toolbar dialog; it is added to the toolbar combo and is unknown
        /// to the owner until Apply saves it.
        /// </summary>
        private string newToolbarName;
        /// <summary>
        /// GUID string held for a toolbar that the owner does not know yet; Apply uses it as the
        /// toolbar id and then clears it so the next new toolbar gets a fresh one.
        /// </summary>
        private string newToolbarId;
        /// <summary>
        /// Dock value saved for a new toolbar: 4 when the dialog reports dock right, otherwise 1.
        /// </summary>
        private java.lang.Integer newToolbarDock;

        private Button btnDelete;

        /// <summary>
        /// Display text and node Name of the divider placeholder; handlers detect dividers by
        /// comparing against this text, and Apply saves them as null entries.
        /// </summary>
        private static string divider = "- DIVIDER -";
        /// <summary>
        /// Display text and node Name of the split (flyout) placeholder; the flyout's buttons are
        /// its child nodes, and checkFlyoutEnabled and btnAddToFlyout_Click recognise it by this
        /// text.
        /// </summary>
        private static string flyout = "- SPLIT -";

        /// <summary>
        /// Order matters here: the collections and owner must be set before buildImageList reads
        /// them, the controls must exist before icons are assigned to the trees, and
        /// populateFeatures must come last because its SelectedIndex change fires the feature
        /// handler, which looks up icon positions.
        /// </summary>
        public CustomToolbarsPage(StandardBrowser owner)
        {
            userProfile = ClientContext.getSingleton().getUserProfile();
            currentButtonList = new com.fenvovio.jgl.Array();
            images = new ImageList();
            convertedIconsSet = new com.fenvovio.jgl.HashSet();
            imageListMap = new com.fenvovio.jgl.HashMap();

            this.owner = owner;

            //
            // Required for Win Form Designer support.
            //
            InitializeComponent();
            // Fills images and imageListMap from the owner's icon set before any tree node is
            // created.
            buildImageList();
            // Reads the arrow icon positions that buildImageList just stored, so it cannot run
            // earlier.
            initializeResouces();

            // Loads names only; no toolbar is selected here, so the right tree stays empty until
            // the user picks one.
            populateToolbars();
            populateFeatures();
        }

        /// <summary>
        /// populateToolbars:
        /// </summary>
        public virtual void populateToolbars()
        {
            // Fills the toolbar combo from the owner's map of custom toolbars; any exception is
            // shown and logged, and the combo keeps whatever was added before it.
            try
            {
                cboToolbars.Items.Clear();

                LinearMap map = owner.getCustomToolbars();
                com.fenvovio.jgl.ForwardIterator enumeration;

                for (enumeration = map.start(); !enumeration.atEnd(); )
                {
                    com.fenvovio.jgl.Pair p;
                    com.fenvovio.jgl.Pair nextElement = (com.fenvovio.jgl.Pair)enumeration.nextElement();
                    p = nextElement;
                    string key = ((System.String)p.first);
                    Toolbar toolbar = (Toolbar)p.second;

                    // Entries with a null toolbar are skipped, so the combo can hold fewer names
                    // than the map holds entries.
                    if (toolbar != null)
                    {
                        string name = toolbar.getText();
                        // The combo holds display names, not ids; later handlers resolve a name
                        // back to a toolbar with owner.getToolbar and to an id with
                        // getUniqueIdForToolbarName.
                        cboToolbars.Items.Add(name);
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("Exception in CustomToolbarpage - " + e.Message);
                ApplicationContext.logException(e);
            }
        }

        /// <summary>
        /// populateFeatures:
        /// </summary>
        public virtual void populateFeatures()
        {
            // Copies the feature names (the map keys) into a sequence so they can be sorted before
            // they reach the combo.
            com.fenvovio.jgl.HashMap features = owner.getFeatures();

            Enumeration ename = features.keys();
            com.fenvovio.jgl.Sequence seq = new com.fenvovio.jgl.Array();
            while (ename.hasMoreElements())
            {
                seq.pushBack(ename.nextElement());
            }

            // The predicate orders by ordinal comparison, so for example "Zoom" sorts before
            // "annotate" because upper-case letters have lower code points.
            com.fenvovio.jgl.algorithms.Sorting.sort(seq, new FeatureNameSortPredicate(this));

            ename = seq.elements();

            cboFeature.Items.Clear();
            int n = 0;
            while (ename.hasMoreElements())
            {
                System.String key = (System.String)ename.nextElement();
                cboFeature.Items.Add(key);
                n++;
            }

            // Selecting index 0 fires cboFeature_SelectedIndexChanged, which builds the left tree;
            // this requires at least one feature in the owner's map.
            cboFeature.SelectedIndex = 0;     // puts the event cboFeature_SelectedIndexChanged() into play !!
        }

        /// <summary>
        /// cboFeature_SelectedIndexChanged:
        /// </summary>
        private void cboFeature_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Get the ids associated with the choosen feature
            com.fenvovio.jgl.HashMap features = owner.getFeatures();
            // Other methods call this handler directly with null arguments, so it reads only the
            // combo's current selection and never uses sender or e.
            String category = cboFeature.SelectedItem.ToString();
            // The feature map stores a string array of resource ids for each feature name.
            string[] list = (string[])features.get(category);

            // Clear the tree
            treAvailable.Nodes.Clear();

            // The divider and split placeholders are always the first two nodes, and btnAdd_Click
            // never removes them, so they can be added to a toolbar any number of times.
            TreeNode curNode = null;

            // Put divider on list
            curNode = new TreeNode(divider);
            curNode.Name = divider;
            java.lang.Integer buttonIconIndex = (java.lang.Integer)imageListMap.get("TOOLBAR_SEPARATOR_ICON");
            // A missing icon entry gives -1, which shows the node with no image.
            int iconPos = (buttonIconIndex != null) ? buttonIconIndex.intValue() : -1;
            curNode.ImageIndex = iconPos;
            curNode.SelectedImageIndex = iconPos;
            treAvailable.Nodes.Add(curNode);

            // Put flyout on list
            curNode = new TreeNode(flyout);
            curNode.Name = flyout;
            buttonIconIndex = (java.lang.Integer)imageListMap.get("TOOLBAR_FLYOUT_ICON");
            iconPos = (buttonIconIndex != null) ? buttonIconIndex.intValue() : -1;
            curNode.ImageIndex = iconPos;
            curNode.SelectedImageIndex = iconPos;
            treAvailable.Nodes.Add(curNode);

            // put all available buttons for this feature in the treeview unless they already exist in the current list
            for (int i = 0; i < list.Length; i++)
            {
                // The label comes from the localized resource text, while Name keeps the raw
                // resource id that searches and Apply rely on.
                curNode = new TreeNode(parseResourceString(list[i]));
                curNode.Name = list[i];

                // Set the image index for the node
                buttonIconIndex = (java.lang.Integer)imageListMap.get(list[i]);
                if (buttonIconIndex != null)
                {
                    curNode.ImageIndex = buttonIconIndex.intValue();
                    curNode.SelectedImageIndex = buttonIconIndex.intValue();
                }

                // nodeExistsInTree searches treCurrent by Name including flyout children, so a
                // button already on the toolbar or inside a flyout does not appear in the left
                // tree.
                if (!nodeExistsInTree(curNode, treCurrent)) treAvailable.Nodes.Add(curNode);
            }

            // If the list of available buttons is not empty set the first element selected 
            // so that the Add button becomes enabled
            treAvailable.SelectedNode = treAvailable.Nodes[0];
        }

        private void pageSizedChanged(object sender, EventArgs e)
        {
            // Relays out the controls from the outer form size so both trees share the spare width
            // equally.
            System.Drawing.Size formSize = this.Size;
            int page_height = formSize.Height;
            int page_width = formSize.Width;

            btnOK.Location = new System.Drawing.Point(page_width - 215, page_height - 62);
            btnCancel.Location = new System.Drawing.Point(page_width - 134, page_height - 62);

            int width_no_gaps = page_width - 174;
            // At the minimum size of 574 wide, width_no_gaps is 574 - 174 = 400 and each tree is
            // 200 wide, which puts treCurrent at 315 and the middle buttons at 221, matching the
            // designer layout.
            int tree_width = width_no_gaps / 2;

            // Tree height follows the form: at a height of 310 each tree is 310 - 173 = 137 pixels
            // tall.
            treAvailable.Size = new System.Drawing.Size(tree_width, page_height - 173);
            treCurrent.Size = new System.Drawing.Size(tree_width, page_height - 173);

            treCurrent.Location = new System.Drawing.Point(tree_width + 115, 102);
            lblCurrent.Location = new System.Drawing.Point(tree_width + 115, 86);
            btnAddToFlyout.Location = new System.Drawing.Point(tree_width + 21, 140);
            btnAdd.Location = new System.Drawing.Point(tree_width + 21, 169);
            btnRemove.Location = new System.Drawing.Point(tree_width + 21, 198);

            // The move buttons stay pinned 49 pixels from the right edge, to the right of
            // treCurrent.
            btnMoveUp.Location = new System.Drawing.Point(page_width - 49, 149);
            btnMoveDown.Location = new System.Drawing.Point(page_width - 49, 184);

        }

        /// <summary>
        /// cboToolbars_SelectedIndexChanged:
        /// </summary>
        private void cboToolbars_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // SelectedItem is null after a delete removes the selected name, which the empty-name
            // branch below handles.
            string toolbarName = (string)cboToolbars.SelectedItem;
            Toolbar toolbar = owner.getToolbar(toolbarName);
            // A name the owner does not know belongs to a toolbar added by cmdNew and not yet
            // saved; a GUID is made here only when none is pending, so the one made by cmdNew is
            // kept.
            if (toolbar == null && newToolbarId == null)
            {
                com.renvonix.utils.Guid id = com.renvonix.os.OSAdapter.getSingleton().createNewGuid();
                newToolbarId = id.ToString();
            }
            // For an unknown name this clears the right tree, and either way it refreshes the left
            // tree for the current feature.
            populateCurrentButtons(toolbarName);
            // With no toolbar selected, add, remove, apply and delete are all disabled; any
            // non-empty name enables all four.
            if (string.IsNullOrEmpty(toolbarName))
            {
                btnAdd.Enabled = false;
                btnRemove.Enabled = false;
                btnOK.Enabled = false;
                btnDelete.Enabled = false;
            }
            else
            {
                btnAdd.Enabled = true;
                btnRemove.Enabled = true;
                btnOK.Enabled = true;
                btnDelete.Enabled = true;
            }
        }

        /// <summary>
        /// nodeMoveUp: moves the selected node of the current tree up one position
        /// </summary>
        private void nodeMoveUp(System.Object sender, EventArgs e)
        {
            // Moves the selected node one place up within its own sibling collection, so a flyout
            // button moves only inside its split node and a top-level node only among the
            // top-level nodes.
            try
            {
                // Node to be moved
                TreeNode curNode = treCurrent.SelectedNode;

                // If current node is not null
                if (curNode != null)
                {
                    // position of current node in tree
                    int curIndex = curNode.Index;

                    // If node is not the first node
                    if (curNode.PrevNode != null)
                    {
                        // Get the position of the node above the current node
                        int prevIndex = treCurrent.SelectedNode.PrevNode.Index;

                        // Get the parent node (if exists)
                        TreeNode parentNode = curNode.Parent;
                        // The first node has no PrevNode, so nothing happens for it; a child node
                        // must be reinserted into its parent's collection, not the tree's root
                        // collection.
                        if (parentNode != null)
                        {
                            // Move the tree node up
                            parentNode.Nodes.Remove(curNode);
                            // Example: the node at index 2 with its previous node at 1 is removed
                            // and reinserted at 1, which swaps the two.
                            parentNode.Nodes.Insert(prevIndex, curNode);
                        }
                        else
                        {
                            // Move the tree node up
                            treCurrent.Nodes.Remove(curNode);
                            // Same swap for a top-level node, using the tree's root collection.
                            treCurrent.Nodes.Insert(prevIndex, curNode);
                        }

                        // Assign the moved node to the current tree entry
                        treCurrent.SelectedNode = curNode;
                    }
                }
            }
            catch (Exception e1)
            {
                // Errors are shown and logged; the tree may then be left with the node removed but
                // not reinserted.
                MessageBox.Show("Exception in CustomToolbarpage - " + e1.Message);
                ApplicationContext.logException(e1);
            }
        }

        /// <summary>
        /// Mirror of nodeMoveUp: moves the selected node one place down within its own sibling
        /// collection, and does nothing for the last node.
        /// </summary>
        private void nodeMoveDown(System.Object sender, EventArgs e)
        {
            try
            {
                // Node to be moved
                TreeNode curNode = treCurrent.SelectedNode;

                // If current node is not null
                if (curNode != null)
                {
                    // position of current node in tree
                    int curIndex = curNode.Index;

                    // If node is not the last node node
                    if (curNode.NextNode != null)
                    {
                        // Get the position of the node below the current node
                        int nextIndex = treCurrent.SelectedNode.NextNode.Index;

                        // Get the parent node (if exists)
                        TreeNode parentNode = curNode.Parent;
                        if (parentNode != null)
                        {
                            // Move the tree node down
                            parentNode.Nodes.Remove(curNode);
                            // Example: the node at 2 with its next node at 3 is removed, the next
                            // node shifts to 2, and inserting at 3 puts the moved node right after
                            // it.
                            parentNode.Nodes.Insert(nextIndex, curNode);
                        }
                        else
                        {
                            // Move the tree node down
                            treCurrent.Nodes.Remove(curNode);
                            // Same move for a top-level node in the tree's root collection.
                            treCurrent.Nodes.Insert(nextIndex, curNode);
                        }

                        // Assign the moved node to the current tree entry
                        treCurrent.SelectedNode = curNode;
                    }
                }
            }
            catch (Exception e1)
            {
                // As in nodeMoveUp, a failure is shown and logged and the tree may be left part
                // way through the move.
                MessageBox.Show("Exception in CustomToolbarpage - " + e1.Message);
                ApplicationContext.logException(e1);
            }
        }

        /// <summary>
        /// cmdNew_Click:
        /// </summary>
        private void cmdNew_Click(object sender, System.EventArgs evt)
        {
            // Asks for a new toolbar, then selects its name and fills the right tree from the
            // toolbar chosen to copy from; the toolbar is written to the profile only when Apply
            // is pressed.
            try
            {
                string toolbarToCopy = null;

                // bring up form for user choice of button collection - also handles name, docking, etcetera
                NewToolbarPage dlgNewToolbar = new NewToolbarPage(owner);
                // Everything below runs only when the dialog returns OK; any other result just
                // clears newToolbarName.
                if (dlgNewToolbar.ShowDialog().Equals(System.Windows.Forms.DialogResult.OK))
                {
                    newToolbarName = dlgNewToolbar.getName();
                    // A GUID is made here, so the selection-change handler that fires below sees a
                    // pending id and keeps it.
                    com.renvonix.utils.Guid id = com.renvonix.os.OSAdapter.getSingleton().createNewGuid();
                    newToolbarId = id.ToString();
                    toolbarToCopy = dlgNewToolbar.getToolbarToCopy();
                    if (dlgNewToolbar.isDockRight())
                    {
                        newToolbarDock = new java.lang.Integer(4);
                    }
                    else
                    {
                        newToolbarDock = new java.lang.Integer(1);
                    }

                    // Adding and selecting the name fires cboToolbars_SelectedIndexChanged, which
                    // finds no such toolbar, clears the right tree and enables the buttons.
                    cboToolbars.Items.Add(newToolbarName);
                    cboToolbars.SelectedItem = newToolbarName;

                    // Refills the right tree from the chosen template; a null or unknown template
                    // leaves it empty.
                    populateCurrentButtons(toolbarToCopy);
                }
                else
                {
                    // New button collection cancelled
                    newToolbarName = null;
                }

                if (dlgNewToolbar != null)
                {
                    // The dialog is disposed on both the OK and cancel paths.
                    dlgNewToolbar.Dispose();
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("Exception in CustomToolbarpage - " + e.Message);
                ApplicationContext.logException(e);
            }
        }

        /// <summary>
        /// btnAddClick
        /// adds the available button into the current list
        /// </summary>
        private void btnAdd_Click(System.Object sender, System.EventArgs evt)
        {
            // Copies the selected available button into the current tree, either at the end or
            // after the selected top-level node.
            try
            {
                TreeNode curNode = treAvailable.SelectedNode;
                curNode.ImageIndex = treAvailable.SelectedNode.ImageIndex;

                bool moved = false;
                if (curNode != null)
                {
                    // If there are no nodes in the current tree, then insert as the root
                    if (treCurrent.SelectedNode == null)
                    {
                        // When nothing is selected on the right, the copy is appended at the top
                        // level; a clone is used because the original may be removed from the left
                        // tree below.
                        treCurrent.Nodes.Add((TreeNode)curNode.Clone());
                        moved = true;
                    }
                    // If there is a current node selected in the current tree, and that node has no parent, then
                    // insert it after the current node
                    else
                    {
                        // When the right selection is a flyout child it has a parent, so nothing
                        // is inserted and moved stays false.
                        TreeNode curParentNode = treCurrent.SelectedNode.Parent;
                        if (curParentNode == null)
                        {
                            // Example: with the top-level node at index 1 selected, the copy goes
                            // in at index 2, right after it.
                            treCurrent.Nodes.Insert(treCurrent.SelectedNode.Index + 1, (TreeNode)curNode.Clone());
                            moved = true;
                        }
                    }

                    // if the text is not a divider, then remove previous node in Available tree
                    if (!(curNode.Text.CompareTo(divider) == 0) && !(curNode.Text.CompareTo(flyout) == 0))
                    {
                        if (moved) treAvailable.Nodes.Remove(curNode);
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are shown and logged instead of escaping the click handler.
                MessageBox.Show("Exception in CustomToolbarpage - " + e.Message);
                ApplicationContext.logException(e);
            }
        }

        private void treCurrent_AfterSelect(object sender, TreeViewEventArgs e)
        {
            checkFlyoutEnabled();
        }

        /// <summary>
        /// Enables "add to flyout" only when the right selection is a split node or a child node
        /// and the left selection is a real button; for example, a plain top-level button selected
        /// on the right keeps it disabled.
        /// </summary>
        private void checkFlyoutEnabled()
        {
            // If current node is a flyout, or has a parent
            bool curNodeIsNotFlyout = true;
            if (treCurrent.SelectedNode != null)
            {
                TreeNode parentNode = treCurrent.SelectedNode.Parent;
                // A top-level node that is not a split clears the flag; a split node, or any node
                // with a parent, keeps it set.
                if (!(treCurrent.SelectedNode.Text.CompareTo(flyout) == 0) && parentNode == null)
                {
                    curNodeIsNotFlyout = false;
                }
            }
            else curNodeIsNotFlyout = false;

            // If selected node on available is not a flyout and is not a divider
            bool availNodeIsNotFlyout = true;
            // A divider or split selected on the left cannot go inside a flyout, and neither can
            // an empty selection.
            if (treAvailable.SelectedNode != null)
            {
                if (treAvailable.SelectedNode.Text.CompareTo(flyout) == 0)
                {
                    availNodeIsNotFlyout = false;
                }
                else if (treAvailable.SelectedNode.Text.CompareTo(divider) == 0)
                {
                    availNodeIsNotFlyout = false;
                }
            }
            else availNodeIsNotFlyout = false;

            // Decide if the add to flyout button is enabled or not
            btnAddToFlyout.Enabled = (curNodeIsNotFlyout && availNodeIsNotFlyout);
        }

        /// <summary>
        /// addToolbarsToProfile ~ updates profile custom toolbar parameters
        /// </summary>
        private void addToolbarsToProfile(object sender, EventArgs evt)
        {
            // Saves the selected toolbar from the right tree; it does nothing unless the client
            // context reports that it is initialized.
            try
            {
                if (ClientContext.isClassInitialized())
                {
                    // loop through current toolbars, updating profile with new lists if needed
                    Profile toolbarParams = new Profile();

                    // The toolbar is identified by the display name selected in the combo.
                    string toolbarName = cboToolbars.SelectedItem.ToString();
                    string toolbarId = null;

                    // Is this a new toolbar or an existing one being modified
                    bool newToolbar = false;

                    // Get tree items and see if there is anything to add
                    object[] vals = new object[treCurrent.Nodes.Count];

                    // An empty right tree only shows a message and writes nothing.
                    if (vals.Length == 0)
                    {
                        FlatMessageBox.show(LString.getLocalizedString("CUSTOM_TOOLBARS_NOBUTTONS"), LString.getLocalizedString("CUSTOM_TOOLBARS_TITLE"));
                    }
                    else
                    {
                        // Get the existing Toolbar IDs from the user profile
                        String[] toolbarIDS = (String[])userProfile.getValue(owner.getToolbarProfilePrefix() + "toolbars");

                        // Check if this toolbar exists and if its new
                        if (owner.getToolbar(toolbarName) == null)
                        {
                            newToolbar = true;

                            // New toolbar, put in new toolbar list and update profile
                            String[] tempList = new String[toolbarIDS.Length + 1];
                            // Example: stored ids ["a","b"] become ["a","b",newId].
                            for (int m = 0; m < toolbarIDS.Length; m++)
                            {
                                tempList[m] = toolbarIDS[m];
                            }
                            tempList[tempList.Length - 1] = newToolbarId;

                            // Get the new ID for this toolbar
                            toolbarId = newToolbarId;
                            // Cleared so a later new toolbar, or the selection handler, makes a
                            // fresh GUID.
                            newToolbarId = null;

                            userProfile.setValue(owner.getToolbarProfilePrefix() + "toolbars", tempList);

                            // set the visible, dock and id profile for the new toolbar
                            toolbarParams.setValue("visible", java.lang.Boolean.TRUE);
                            toolbarParams.setValue("dock", newToolbarDock);
                            toolbarParams.setValue("Toolbar ID", toolbarId);
                            toolbarParams.setValue("Toolbar Name", toolbarName);

                            // Set the break to true
                            toolbarParams.setValue("bandbreak", java.lang.Boolean.TRUE);      // Must be this way for custom toolbars

                            // Set the band index to -1 (must be this way for custom toolbars)
                            toolbarParams.setValue("band index", new java.lang.Integer(StandardBrowser.TOOLBAR_INDEX_UNDEFINED));

                            // Customized
                            toolbarParams.setValue("width", new java.lang.Integer(350)); // default size

                            toolbarParams.setValue("Custom", new java.lang.Boolean(true));
                        }
                        else
                        {
                            // Get the user profile id for the toolbar
                            toolbarId = owner.getUniqueIdForToolbarName(toolbarName);

                            // this is an existing toolbar
                            toolbarParams = (Profile)userProfile.getValue(owner.getToolbarProfilePrefix() + toolbarId);
                        }

                        // Example: the right tree [Print, divider, split{Zoom, Pan}] becomes
                        // ["Print", null, NameValuePair("Zoom", ["Zoom","Pan"])].
                        for (int q = 0; q < treCurrent.Nodes.Count; q++)
                        {
                            // If this is a flyout node, create a list of flyout items
                            if (treCurrent.Nodes[q].Nodes.Count > 0)
                            {
                                // Create Flyout object
                                int numFlyoutItems = treCurrent.Nodes[q].Nodes.Count;
                                object[] flyoutItems = new object[numFlyoutItems];
                                TreeNodeCollection coll = treCurrent.Nodes[q].Nodes;
                                for (int r = 0; r < coll.Count; r++)
                                {
                                    TreeNode flyoutNode = coll[r];
                                    flyoutItems[r] = flyoutNode.Name;
                                }
                                vals[q] = new NameValuePair(flyoutItems[0].ToString(), flyoutItems);
                            }
                            // Otherwise, if this is a divider node, set it to null to support existing form of custom buttons
                            else if (treCurrent.Nodes[q].Name.ToString().CompareTo(divider) == 0)
                            {
                                vals[q] = null;
                            }
                            // Otherwise, this is just an individual node - not a flyout instance
                            else
                            {
                                // A plain button is saved as its resource id, taken from the node
                                // Name and not its display text.
                                vals[q] = treCurrent.Nodes[q].Name;
                            }
                        }

                        // Save the toolbar param profile
                        toolbarParams.setValue("buttons", vals);
                        // Stores the parameters under prefix plus toolbar id, which is the key
                        // btnDelete_Click later looks up.
                        userProfile.setValue(owner.getToolbarProfilePrefix() + toolbarId, toolbarParams);

                        // Save the modified toolbar settings to the Toolbar defination profile with "visible" set to false
                        Profile undefinedNewToolbarParams = (Profile)toolbarParams.MemberwiseClone();
                        undefinedNewToolbarParams.setValue("visible", java.lang.Boolean.FALSE);
                        userProfile.setValue("Custom Toolbar Definitions" + '\\' + toolbarId, undefinedNewToolbarParams);

                        // Get the current IDS from the toolbar profile
                        String[] currentUndefinedToolbarIDS = (String[])userProfile.getValue("Custom Toolbar Definitions" + '\\' + "Toolbar IDS");

                        // Example: three stored ids and a new toolbar give newCount 4, and the
                        // last slot gets the new id; an existing toolbar gives 3, copied
                        // unchanged; with no stored list the count is 1.
                        int newCount = (currentUndefinedToolbarIDS != null) ?
                            currentUndefinedToolbarIDS.Length + (newToolbar ? 1 : 0) : 1;
                        String[] tempList2 = new String[newCount];

                        if (currentUndefinedToolbarIDS != null)
                        {
                            for (int m = 0; m < currentUndefinedToolbarIDS.Length; m++)
                            {
                                tempList2[m] = currentUndefinedToolbarIDS[m];
                            }
                        }

                        // Only a new toolbar adds its id; if no list existed and the toolbar is
                        // not new, the single slot stays null, which buildImageList skips.
                        if (newToolbar)
                        {
                            tempList2[newCount - 1] = toolbarId;
                        }
                        userProfile.setValue("Custom Toolbar Definitions" + '\\' + "Toolbar IDS", tempList2);

                        // The confirmation is shown only after both profile areas have been
                        // written.
                        FlatMessageBox.show(LString.getLocalizedString("CUSTOM_TOOLBARS_CREATED_MESSAGE"), LString.getLocalizedString("CUSTOM_TOOLBARS_TITLE"));
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("Exception in CustomToolbarpage - " + e.Message);
                ApplicationContext.logException(e);
            }
        }
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                // Asks for confirmation and goes ahead only when the message box returns 1.
                int rtn = FlatMessageBox.show(LString.getLocalizedString("CUSTOM_TOOLBAR_DELETE_MESSAGE"), LString.getLocalizedString("CUSTOM_TOOLBARS_TITLE"), 49);
                if (rtn == 1)
                {
                    // Get the name of the toolbar to be removed
                    String name = cboToolbars.SelectedItem.ToString();

                    // Get the id of the toolbar to be removed
                    String id = owner.getUniqueIdForToolbarName(name);

                    if (id != null)
                    {
                        // Remove the id of the toolbar that has been deleted
                        String[] toolbarIDS = (String[])userProfile.getValue(owner.getToolbarProfilePrefix() + "toolbars");
                        // Copies every id except the deleted one, for example ["a","b","c"]
                        // without "b" becomes ["a","c"]; the new array is one shorter, so the id
                        // must appear exactly once.
                        String[] tmpIDS = new String[toolbarIDS.Length - 1];
                        int index = 0;
                        for (int i = 0; i < toolbarIDS.Length; i++)
                        {
                            if (id.CompareTo(toolbarIDS[i]) != 0)
                            {
                                tmpIDS[index] = toolbarIDS[i];
                                index++;
                            }
                        }
                        userProfile.setValue(owner.getToolbarProfilePrefix() + "toolbars", tmpIDS);

                        // Remove the toolbar from the profile
                        String tmp = owner.getToolbarProfilePrefix();
                        // Drops the last character of the prefix so the key names the parent
                        // profile that holds one entry per toolbar id; resetEntry is then called
                        // for this id on it.
                        tmp = tmp.Substring(0, (tmp.Length - 1));
                        Profile profile = (Profile)userProfile.getValue(tmp);
                        profile.resetEntry(id, false);

                        // Remove the id of the toolbar that has been deleted
                        String[] toolbarUndefinedIDS = (String[])userProfile.getValue("Custom Toolbar Definitions" + '\\' + "Toolbar IDS");
                        // Same one-shorter filtered copy for the id list kept under "Custom
                        // Toolbar Definitions".
                        tmpIDS = new String[toolbarUndefinedIDS.Length - 1];
                        index = 0;
                        for (int i = 0; i < toolbarUndefinedIDS.Length; i++)
                        {
                            if (id.CompareTo(toolbarUndefinedIDS[i]) != 0)
                            {
                                tmpIDS[index] = toolbarUndefinedIDS[i];
                                index++;
                            }
                        }

                        // Remove the new toolbar definition
                        Profile udfntlprofile = (Profile)userProfile.getValue("Custom Toolbar Definitions");
                        // The definition entry is reset first, and only then is the filtered id
                        // list written back.
                        udfntlprofile.resetEntry(id, false);
                        userProfile.setValue("Custom Toolbar Definitions" + '\\' + "Toolbar IDS", tmpIDS);
                    }

                    // Remove the toolbar from the list
                    cboToolbars.Items.Remove(name);

                    // Remove all the tree entries
                    treCurrent.Nodes.Clear();

                    // Initialize everything
                    cboFeature_SelectedIndexChanged(null, null);
                    // Called directly so the empty selection disables add, remove, apply and
                    // delete.
                    cboToolbars_SelectedIndexChanged(null, null);
                }
            }
            catch (Exception e1)
            {
                MessageBox.Show("Exception in CustomToolbarpage - " + e1.Message);
                ApplicationContext.logException(e1);
            }
        }

        /// <summary>
        /// formCancelClicked: simply close form without updating profile
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs evt)
        {
            // Setting DialogResult closes a modal form; nothing is written to the profile on this
            // path.
            DialogResult = DialogResult.Cancel;
        }

        private void btnRemove_Click(System.Object sender, System.EventArgs evt)
        {
            // Takes the selected node out of the right tree and returns its buttons to the left
            // tree when they belong to the selected feature.
            try
            {
                // Current selected node
                TreeNode curNode = treCurrent.SelectedNode;

                // If not null and is not a flyout
                if (curNode != null)
                {
                    // If this is a flyout, you must remove all the buttons in the flyout
                    if (treCurrent.SelectedNode.Text.CompareTo(flyout) == 0)
                    {
                        TreeNodeCollection coll = treCurrent.SelectedNode.Nodes;
                        for (int p = 0; p < coll.Count; p++)
                        {
                            TreeNode flyoutNode = coll[p];
                            string resourceID = flyoutNode.Name.ToString();
                            // Only ids in the feature shown now, and not already listed on the
                            // left, are returned; buttons of other features reappear when their
                            // feature is chosen.
                            if (commandIdExistsInFeatureList(resourceID) && !nodeExistsInTree(flyoutNode, treAvailable))
                            {
                                // This node is now available
                                if (treAvailable.SelectedNode != null)
                                {
                                    // The returned button is inserted just before the selected
                                    // available node, or appended when nothing is selected.
                                    treAvailable.Nodes.Insert(treAvailable.SelectedNode.Index, (TreeNode)flyoutNode.Clone());
                                }
                                else
                                {
                                    treAvailable.Nodes.Add((TreeNode)flyoutNode.Clone());
                                }
                            }
                        }
                    }
                    else
                    {
                        // A single button or divider; a divider's Name is not in any feature's id
                        // list, so it is not added back.
                        string resourceID = curNode.Name.ToString();
                        if (commandIdExistsInFeatureList(resourceID) && !nodeExistsInTree(curNode, treAvailable))
                        {
                            // This node is now available
                            if (treAvailable.SelectedNode != null)
                            {
                                treAvailable.Nodes.Insert(treAvailable.SelectedNode.Index, (TreeNode)curNode.Clone());
                            }
                            else
                            {
                                treAvailable.Nodes.Add((TreeNode)curNode.Clone());
                            }
                        }
                    }

                    // remove the selected node - drops it from the active node list
                    treCurrent.Nodes.Remove(curNode);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("Exception in CustomToolbarpage - " + e.Message);
                ApplicationContext.logException(e);
            }
        }

        private bool nodeExistsInTree(TreeNode node, TreeView treView)
        {
            // Finds nodes whose key equals the node's Name, searching all levels, so buttons
            // inside flyouts count as present.
            if (treView.Nodes.Find(node.Name, true).Length > 0)
            {
                return true;
            }
            return false;
        }

        private void populateCurrentButtons(string toolbarName)
        {
            try
            {
                // Rebuilds the right tree from the owner's toolbar; a null or unknown name leaves
                // the tree empty.
                Toolbar toolbar = owner.getToolbar(toolbarName);

                treCurrent.Nodes.Clear();

                if (toolbar != null)
                {
                    com.fenvovio.jgl.Sequence buttons = toolbar.getButtons();

                    for (java.util.Enumeration enumeration = buttons.elements(); enumeration.hasMoreElements(); )
                    {
                        ToolButton button = (ToolButton)enumeration.nextElement();
                        // A button with no adapter stands for a separator and becomes a divider
                        // node.
                        if (button.getAdapter() != null)
                        {
                            // Check to see if it is a flyout
                            if (button.getAdapter().getBuddyAdapter() != null)
                            {
                                ToolbarCommandAdapter[] subCommandAdapters = button.getBuddyButton().getAdapter().getSubAdapters();

                                // If the sub-adapter array is null, nothing is added for this
                                // button at all.
                                if (subCommandAdapters != null)
                                {
                                    TreeNode curNode = new TreeNode(flyout);
                                    curNode.Name = flyout;
                                    java.lang.Integer buttonIconIndex = (java.lang.Integer)imageListMap.get("TOOLBAR_FLYOUT_ICON");
                                    int iconPos = (buttonIconIndex != null) ? buttonIconIndex.intValue() : -1;
                                    curNode.ImageIndex = iconPos;
                                    curNode.SelectedImageIndex = iconPos;

                                    for (int i = 0; i < subCommandAdapters.Length; i++)
                                    {
                                        // Null sub-adapters are skipped, so a flyout node can have
                                        // fewer children than the array has slots.
                                        if (subCommandAdapters[i] != null)
                                        {
                                            // Flyout buttons
                                            ToolbarCommandAdapter button1 = subCommandAdapters[i];
                                            String resourceID = button1.getResourceID();
                                            // Nodes built from a toolbar are labelled with tooltip
                                            // text, while the left tree uses parseResourceString;
                                            // both use the resource id as Name.
                                            TreeNode curNode1 = new TreeNode(button1.getTooltipText());
                                            curNode1.Name = resourceID;

                                            // Set the image index for the node
                                            java.lang.Integer buttonIconIndex1 = (java.lang.Integer)imageListMap.get(resourceID);
                                            if (buttonIconIndex1 != null)
                                            {
                                                curNode1.ImageIndex = buttonIconIndex1.intValue();
                                                curNode1.SelectedImageIndex = buttonIconIndex1.intValue();
                                            }
                                            curNode.Nodes.Add(curNode1);
                                        }
                                    }
                                    treCurrent.Nodes.Add(curNode);
                                }
                            }
                            else
                            {
                                String resourceID = button.getAdapter().getResourceID();
                                // Plain button, labelled with its tooltip and keyed by its
                                // resource id so Apply saves the id.
                                TreeNode curNode = new TreeNode(button.getAdapter().getTooltipText());
                                curNode.Name = resourceID;
                                java.lang.Integer buttonIconIndex = (java.lang.Integer)imageListMap.get(resourceID);
                                if (buttonIconIndex != null)
                                {
                                    curNode.ImageIndex = buttonIconIndex.intValue();
                                    curNode.SelectedImageIndex = buttonIconIndex.intValue();
                                }
                                treCurrent.Nodes.Add(curNode);
                            }
                        }
                        else
                        {
                            TreeNode curNode = new TreeNode(divider);
                            curNode.Name = divider;
                            java.lang.Integer buttonIconIndex = (java.lang.Integer)imageListMap.get("TOOLBAR_SEPARATOR_ICON");
                            int iconPos = (buttonIconIndex != null) ? buttonIconIndex.intValue() : -1;
                            curNode.ImageIndex = iconPos;
                            curNode.SelectedImageIndex = iconPos;
                            treCurrent.Nodes.Add(curNode);
                        }
                    }
                }
                // Redraws the right tree before the left tree is rebuilt.
                treCurrent.Refresh();

                // reset available buttons for feature event to update visable list
                cboFeature_SelectedIndexChanged(null, null);

            }
            catch (Exception e)
            {
                MessageBox.Show("Exception in CustomToolbarpage - " + e.Message);
                ApplicationContext.logException(e);
            }
        }

        /// <summary>
        /// Returns the next free image index; an id already in images changes nothing and returns
        /// imageIndex unchanged, for example 5 stays 5, while a new id is stored at 5 and 6 is
        /// returned.
        /// </summary>
        private int addIconImage(string iconId, com.ms.wfc.ui.ImageList imageSet, int imageIndex)
        {
            if (!images.Images.ContainsKey(iconId))
            {
                // getImageIndex gives the icon's position in the owner's icon list, not its
                // position in images.
                int lst_idx = getImageIndex(iconId);
                com.ms.wfc.ui.Icon curIcon = imageSet.getIcon(lst_idx);
                // A zero handle is only reported to standard output; the icon is still built and
                // added.
                int hand = curIcon.copyHandle();
                if (hand == 0)
                {
                    java.lang.System.@out.print("... CustomToolbarsPage.addIconImage(): iconId = " + iconId +
				                        ", imageIndex = " + imageIndex + " ... ");
                    java.lang.System.@out.println(" !!!!!!!! com.ms.wfc.ui.Icon.copyHandle() returns 0 !!!!!!!!!!!");
                }
                System.Drawing.Icon toolbarButtonIcon = new com.ms.wfc.ui.Icon(hand).toSystemIcon();
                // Every converted icon is kept so its handle can be destroyed in
                // clearImageResources.
                convertedIconsSet.add(toolbarButtonIcon);

                images.Images.Add(iconId, toolbarButtonIcon);
                // The map value matches the new icon's position only while images and the index
                // advance together, so images must gain entries only through this method.
                imageListMap.add(iconId, new java.lang.Integer(imageIndex));
                // Advanced once per added icon, which keeps the map positions in step with the
                // ImageList.
                imageIndex++;
            }

            return imageIndex;
        }
        
        /// <summary>
        /// Releases the icon handles before the base class disposes the controls.
        /// </summary>
        protected override void Dispose(bool targetVal)
        {
            // Clears nodes and image lists first, so no control still refers to an icon when its
            // handle is destroyed.
            clearImageResources();
            base.Dispose(targetVal);
        }

        /// <summary>
        /// Detaches the image list from both trees and buttons, destroys each converted icon
        /// handle, then empties images and the set, so a second call has nothing left to destroy.
        /// </summary>
        public virtual void clearImageResources()
        {
            // get rid of the nodes first - disconnects the references to the image list
            treAvailable.Nodes.Clear();
            treCurrent.Nodes.Clear();
            // The ImageList is detached from both trees before its icons are destroyed.
            treAvailable.ImageList = null;
            treCurrent.ImageList = null;

            btnMoveUp.Image = null;
            btnMoveDown.Image = null;

            // get rid of the icons
            for (java.util.Enumeration enumeration = convertedIconsSet.elements(); enumeration.hasMoreElements(); )
            {
                System.Drawing.Icon ico = (System.Drawing.Icon)enumeration.nextElement();
                // The handle of each icon converted in addIconImage is passed to DestroyIcon.
                com.ms.win32.User32.DestroyIcon(ico.Handle.ToInt32());
            }

            // Clear the image list
            images.Images.Clear();
            // Emptying the set means a later call finds no handles to destroy again.
            convertedIconsSet.clear();
        }

        private void buildImageList()
        {
            try
            {

                // Iterate over the features and build the image list with the icons
                com.ms.wfc.ui.ImageList smallIcons = owner.getToolbarIcons();
                com.fenvovio.jgl.HashMap features = owner.getFeatures();
                Enumeration fnames = features.keys();
                int imgIdx = 0;
                int imgCount = 0;
                while (fnames.hasMoreElements())
                {
                    System.String feature = (System.String)fnames.nextElement();
                    string[] list = (string[])features.get(feature);
                    // Each id listed under a feature gets an icon entry, so left-tree nodes find
                    // their image.
                    foreach (string iconId in list)
                    {
                        imgIdx = addIconImage(iconId, smallIcons, imgIdx);
                    }
                    imgCount++;
                }

                // Iterate over the current toolbars and put them in the image list and image list map
                string[] toolbarIDS = (String[])userProfile.getValue("Custom Toolbar Definitions" + '\\' + "Toolbar IDS");
                // Without saved definitions only feature and fixed icons are loaded.
                if (toolbarIDS != null) 
                {
                    Profile definedtoolbar = (Profile)userProfile.getValue("Custom Toolbar Definitions");

                    for (int i = 0; i < toolbarIDS.Length; i++)
                    {
                        string custProf = toolbarIDS[i];
                        // Null ids in the list are skipped; Apply can leave such a slot.
                        if (custProf == null) continue;
                        Profile profile = (Profile)definedtoolbar.getValue(custProf);

                        // The buttons array holds strings for plain buttons, NameValuePair entries
                        // for flyouts and nulls for dividers.
                        Object[] buttons = (Object[])profile.getValue("buttons");
                        foreach (Object resourceID in buttons)
                        {
                            if (resourceID != null)
                            {
                                String id = null;
                                if (resourceID is System.String)
                                {
                                    // One button
                                    id = (System.String)resourceID;
                                    // Saved buttons get icons even when no feature lists them, so
                                    // populateCurrentButtons can show them.
                                    imgIdx = addIconImage(id, smallIcons, imgIdx);
                                }

                                // If this is a Flyout Button
                                else if (resourceID is com.renvonix.utils.NameValuePair)
                                {
                                    // Get the three buttons and put them in the cache
                                    NameValuePair flyoutParameters = (NameValuePair)resourceID;
                                    // For a flyout, every string in the value array is loaded,
                                    // including the first one that also names the pair.
                                    Object[] flyoutButtons = (Object[])flyoutParameters.getValue();

                                    foreach (Object flyID in flyoutButtons)
                                    {
                                        if (flyID is System.String)
                                        {
                                            id = (System.String)flyID;
                                            imgIdx = addIconImage(id, smallIcons, imgIdx);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // add the divider icon, flyout icon and arrow icons for the mix
                {
                    {
                        {
                            // Fixed icons come last: the divider and split placeholders and the
                            // two move-button arrows, which initializeResouces looks up.
                            string key = "TOOLBAR_SEPARATOR_ICON";
                            imgIdx = addIconImage(key, smallIcons, imgIdx);
                        }

                        {
                            string key = "TOOLBAR_FLYOUT_ICON";
                            imgIdx = addIconImage(key, smallIcons, imgIdx);
                        }

                        {
                            string key = "UP_ARROW_GREEN_ICON";
                            imgIdx = addIconImage(key, smallIcons, imgIdx);
                        }


                        {
                            string key = "DOWN_ARROW_GREEN_ICON";
                            imgIdx = addIconImage(key, smallIcons, imgIdx);
                        }

                        // Assign the image list to the two trees
                        treAvailable.ImageList = images;
                        treCurrent.ImageList = images;
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("Exception in CustomToolbarpage - " + e.Message);
                ApplicationContext.logException(e);
            }
        }

        private void initializeResouces()
        {
            // Assign the up and down buttons
            java.lang.Integer buttonIconIndex = (java.lang.Integer)imageListMap.get("UP_ARROW_GREEN_ICON");
            int iconPos = (buttonIconIndex != null) ? buttonIconIndex.intValue() : -1;
            Image upImage = images.Images[iconPos];
            btnMoveUp.Image = upImage;
            btnMoveUp.ImageAlign = ContentAlignment.MiddleCenter;

            buttonIconIndex = (java.lang.Integer)imageListMap.get("DOWN_ARROW_GREEN_ICON");
            iconPos = (buttonIconIndex != null) ? buttonIconIndex.intValue() : -1;
            Image downImage = images.Images[iconPos];
            btnMoveDown.Image = downImage;
            btnMoveDown.ImageAlign = ContentAlignment.MiddleCenter;

            // So the form can have an icon
            com.ms.wfc.ui.Icon smallIcon = (com.ms.wfc.ui.Icon)LImage.getLocalizedImage("RENVONIX_ICON_SMALL");
            int iinstance = smallIcon.copyHandle();
            System.Drawing.Icon tempIcon = new com.ms.wfc.ui.Icon(iinstance).toSystemIcon();
            this.Icon = tempIcon;
        }

        private bool commandIdExistsInFeatureList(string command)
        {
            // Looks only in the ids of the feature selected now, so a button from another feature
            // returns false.
            com.fenvovio.jgl.HashMap allIds = owner.getFeatures();
            String category = cboFeature.SelectedItem.ToString();
            string[] nextFeatureIds = (string[])allIds.get(category);

            foreach (string str in nextFeatureIds)
            {
                // Requires an exact string match with the command id.
                if (str.CompareTo(command) == 0)
                {
                    return true;
                }
            }
            return false;
        }

        private string parseResourceString(string resourceID)
        {
            // Builds the display label from the localized text: it splits on "~", prefers field 2,
            // then field 0, then 1, then 3, and falls back to the resource id.
            string resString = LString.getLocalizedString(resourceID);
            string[] delims = { "~" };
            string itemValue = null;

            if (!string.IsNullOrEmpty(resString))
            {
                resString = resString.Trim();
                string[] values = resString.Split(delims, StringSplitOptions.None);

                // Example: "Print~Prints the page~&Print Page" gives field 2, "&Print Page".
                if (values.Length >= 3 && !string.IsNullOrEmpty(values[2]))
                {
                    itemValue = values[2];
                }
                else if (values.Length >= 1 && !string.IsNullOrEmpty(values[0]))
                {
                    itemValue = values[0];
                }
                else if (values.Length >= 2 && !string.IsNullOrEmpty(values[1]))
                {
                    itemValue = values[1];
                }
                else if (values.Length >= 4 && !string.IsNullOrEmpty(values[3]))
                {
                    itemValue = values[3];
                }
            }

            // Empty text or all-empty fields give the raw resource id as the label.
            if (itemValue == null)
            {
                return resourceID;
            }

            // Get rid of the ampersands for the button name
            char[] delims2 = { '&' };
            // Every ampersand is removed, for example "&Print Page" becomes "Print Page" and
            // "A&&B" becomes "AB".
            string[] values2 = itemValue.Split(delims2);

            string val = "";
            for (int i = 0; i < values2.Length; i++)
            {
                itemValue = values2[i];
                if (!string.IsNullOrEmpty(itemValue))
                {
                    val = val + itemValue;
                }
            }

            return val;
        }

        /// <summary>
        /// Finds an icon's position in the owner's icon list through a localized integer, adding
        /// "_ICON" unless the id already ends with it, so "ZOOM_IN" looks up "ZOOM_IN_ICON".
        /// </summary>
        public virtual int getImageIndex(string resourceID)
        {
            string iconStr = "_ICON";
            int iconIndex = 0;
            try
            {
                if (resourceID.EndsWith(iconStr))
                {
                    // Ids already ending in "_ICON", such as the fixed placeholder icons, are
                    // looked up as they are.
                    iconIndex = LInteger.getLocalizedInteger(resourceID);
                }
                else
                {
                    iconIndex = LInteger.getLocalizedInteger(resourceID + iconStr);
                }
            }
            catch (System.Exception e)
            {
                // A failed lookup is logged and 0 is returned, so the icon at position 0 is used.
                ApplicationContext.log("Could not find " + resourceID + iconStr);
            }

            return iconIndex;
        }

        /// <summary>
        /// Copies the selected available button into a flyout, at the end of a selected split node
        /// or just after a selected flyout child.
        /// </summary>
        private void btnAddToFlyout_Click(object sender, System.EventArgs e)
        {
            // Get the current selected node
            TreeNode curNode = treAvailable.SelectedNode;
            // This line reads treAvailable.SelectedNode before the null check below, so a left
            // selection is needed here.
            curNode.ImageIndex = treAvailable.SelectedNode.ImageIndex;

            bool moved = false;
            if (curNode != null)
            {
                // Insert the new button at the current position if its not null
                if (treCurrent.SelectedNode != null)
                {
                    // If the selected node is a flyout, insert the element into the flyout list
                    if (treCurrent.SelectedNode.Text.CompareTo(flyout) == 0)
                    {
                        // A selected split node gets the copy as its last child.
                        treCurrent.SelectedNode.Nodes.Add((TreeNode)curNode.Clone());
                        moved = true;
                    }
                    else if (treCurrent.SelectedNode.Parent.Text.CompareTo(flyout) == 0)
                    {
                        // The selected node has a parent node - insert it on the parent node
                        treCurrent.SelectedNode.Parent.Nodes.Insert(treCurrent.SelectedNode.Index + 1, (TreeNode)curNode.Clone());
                        moved = true;
                    }
                }

                // If the text is not a divider, then remove previous node - its been Moved!
                if (!(curNode.Text.CompareTo(divider) == 0) || !(curNode.Text.CompareTo(flyout) == 0))
                {
                    if (moved) treAvailable.Nodes.Remove(curNode);
                }
            }
        }

        private void treAvailable_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // The button's state depends on the selection in both trees, so either tree's
            // selection change rechecks it.
            checkFlyoutEnabled();
        }

        #region Generated Code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            // 
            // CustomToolbarsPage
            // 
            this.lblToolbar = new System.Windows.Forms.Label();
            this.cboToolbars = new System.Windows.Forms.ComboBox();
            this.cmdNew = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.lblCategories = new System.Windows.Forms.Label();
            this.cboFeature = new System.Windows.Forms.ComboBox();
            this.lblAvailable = new System.Windows.Forms.Label();
            this.treAvailable = new System.Windows.Forms.TreeView();
            this.lblCurrent = new System.Windows.Forms.Label();
            this.treCurrent = new System.Windows.Forms.TreeView();
            this.btnAddToFlyout = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.btnMoveUp = new System.Windows.Forms.Button();
            this.btnMoveDown = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // CustomToolbarsPage
            //
            this.SizeChanged += new EventHandler(pageSizedChanged);
            // lblToolbar
            // 
            this.lblToolbar.Location = new System.Drawing.Point(40, 18);
            this.lblToolbar.Name = "lblToolbar";
            this.lblToolbar.Size = new System.Drawing.Size(120, 13);
            this.lblToolbar.TabIndex = 0;
            this.lblToolbar.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblToolbar.Text = LString.getLocalizedString("CUSTOM_TOOLBARS_LABEL");
            // 
            // cboToolbars
            // 
            this.cboToolbars.FormattingEnabled = true;
            this.cboToolbars.Location = new System.Drawing.Point(167, 14);
            this.cboToolbars.Name = "cboToolbars";
            this.cboToolbars.Size = new System.Drawing.Size(121, 21);
            this.cboToolbars.TabIndex = 1;
            this.cboToolbars.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboToolbars.SelectedIndexChanged += new System.EventHandler(this.cboToolbars_SelectedIndexChanged);
            // 
            // cmdNew
            // 
            this.cmdNew.Location = new System.Drawing.Point(294, 14);
            this.cmdNew.Name = "cmdNew";
            this.cmdNew.Size = new System.Drawing.Size(75, 23);
            this.cmdNew.TabIndex = 2;
            this.cmdNew.UseVisualStyleBackColor = true;
            this.cmdNew.Click += new System.EventHandler(this.cmdNew_Click);
            this.cmdNew.Text = LString.getLocalizedString("CUSTOM_TOOLBARS_NEW");
            // 
            // btnDelete
            //
            this.btnDelete.Location = new System.Drawing.Point(375, 14);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 3;
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            this.btnDelete.Text = LString.getLocalizedString("CUSTOM_TOOLBARS_DELETE");
            this.btnDelete.Enabled = false;
            // 
            // lblCategories
            // 
            this.lblCategories.Location = new System.Drawing.Point(7, 54);
            this.lblCategories.Name = "lblCategories";
            this.lblCategories.Size = new System.Drawing.Size(80, 13);
            this.lblCategories.TabIndex = 4;
            this.lblCategories.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblCategories.Text = LString.getLocalizedString("CUSTOM_TOOLBARS_CATEGORIES");
            // 
            // cboFeature
            // 
            this.cboFeature.FormattingEnabled = true;
            this.cboFeature.Location = new System.Drawing.Point(91, 51);
            this.cboFeature.Name = "cboFeature";
            this.cboFeature.Size = new System.Drawing.Size(124, 21);
            this.cboFeature.TabIndex = 5;
            this.cboFeature.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboFeature.SelectedIndexChanged += new System.EventHandler(this.cboFeature_SelectedIndexChanged);
            // 
            // lblAvailable
            // 
            this.lblAvailable.AutoSize = true;
            this.lblAvailable.Location = new System.Drawing.Point(15, 86);
            this.lblAvailable.Name = "lblAvailable";
            this.lblAvailable.Size = new System.Drawing.Size(0, 13);
            this.lblAvailable.TabIndex = 6;
            this.lblAvailable.Text = LString.getLocalizedString("CUSTOM_TOOLBARS_AVAILABLE_BTNS");
            // 
            // lblCurrent
            // 
            this.lblCurrent.AutoSize = true;
            this.lblCurrent.Location = new System.Drawing.Point(315, 86);
            this.lblCurrent.Name = "lblCurrent";
            this.lblCurrent.Size = new System.Drawing.Size(0, 13);
            this.lblCurrent.TabIndex = 7;
            this.lblCurrent.Text = LString.getLocalizedString("CUSTOM_TOOLBARS_CURRENT_BTNS");
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(221, 169);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(88, 23);
            this.btnAdd.TabIndex = 10;
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            this.btnAdd.Text = LString.getLocalizedString("CUSTOM_TOOLBARS_ADD");
            this.btnAdd.Enabled = false;
            // 
            // btnRemove
            // 
            this.btnRemove.Location = new System.Drawing.Point(221, 198);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(88, 23);
            this.btnRemove.TabIndex = 11;
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            this.btnRemove.Text = LString.getLocalizedString("CUSTOM_TOOLBARS_REMOVE");
            this.btnRemove.Enabled = false;
            // 
            // btnMoveUp
            // 
            this.btnMoveUp.Location = new System.Drawing.Point(525, 149);
            this.btnMoveUp.Name = "btnMoveUp";
            this.btnMoveUp.Size = new System.Drawing.Size(30, 30);
            this.btnMoveUp.TabIndex = 12;
            this.btnMoveUp.UseVisualStyleBackColor = true;
            this.btnMoveUp.Click += new System.EventHandler(this.nodeMoveUp);
            // 
            // btnMoveDown
            // 
            this.btnMoveDown.Location = new System.Drawing.Point(525, 184);
            this.btnMoveDown.Name = "btnMoveDown";
            this.btnMoveDown.Size = new System.Drawing.Size(30, 30);
            this.btnMoveDown.TabIndex = 13;
            this.btnMoveDown.UseVisualStyleBackColor = true;
            this.btnMoveDown.Click += new System.EventHandler(this.nodeMoveDown);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(359, 254);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 14;
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.addToolbarsToProfile);
            this.btnOK.Text = LString.getLocalizedString("CUSTOM_TOOLBARS_APPLY");
            this.btnOK.Enabled = false;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(440, 254);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 15;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.btnCancel.Text = LString.getLocalizedString("CUSTOM_TOOLBARS_CLOSE");
            // 
            // treAvailable
            // 
            this.treAvailable.HideSelection = false;
            this.treAvailable.Location = new System.Drawing.Point(15, 102);
            this.treAvailable.Name = "treAvailable";
            this.treAvailable.ShowLines = false;
            this.treAvailable.Size = new System.Drawing.Size(200, 137);
            this.treAvailable.TabIndex = 16;
            this.treAvailable.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treAvailable_AfterSelect);
            // 
            // treCurrent
            // 
            this.treCurrent.HideSelection = false;
            this.treCurrent.Location = new System.Drawing.Point(315, 102);
            this.treCurrent.Name = "treCurrent";
            this.treCurrent.Size = new System.Drawing.Size(200, 137);
            this.treCurrent.TabIndex = 17;
            this.treCurrent.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treCurrent_AfterSelect);
            // 
            // btnAddToFlyout
            // 
            this.btnAddToFlyout.Enabled = false;
            this.btnAddToFlyout.Location = new System.Drawing.Point(221, 140);
            this.btnAddToFlyout.Name = "btnAddToFlyout";
            this.btnAddToFlyout.Size = new System.Drawing.Size(88, 23);
            this.btnAddToFlyout.TabIndex = 18;
            this.btnAddToFlyout.UseVisualStyleBackColor = true;
            this.btnAddToFlyout.Click += new System.EventHandler(this.btnAddToFlyout_Click);
            this.btnAddToFlyout.Text = LString.getLocalizedString("CUSTOM_TOOLBARS_ADDTOFLYOUT");
            // 
            // CustomToolbarsPage
            // 
            this.ClientSize = new System.Drawing.Size(564, 288);
            this.MinimumSize = new System.Drawing.Size(574, 310);
            this.MaximumSize = new System.Drawing.Size(974, 1105);
            this.Controls.Add (btnAddToFlyout);
            this.Controls.Add(treCurrent);
            this.Controls.Add(treAvailable);
            this.Controls.Add(btnCancel);
            this.Controls.Add(btnOK);
            this.Controls.Add(btnMoveDown);
            this.Controls.Add(btnMoveUp);
            this.Controls.Add(btnRemove);
            this.Controls.Add(btnAdd);
            this.Controls.Add(lblCurrent);
            this.Controls.Add(lblAvailable);
            this.Controls.Add(cboFeature);
            this.Controls.Add(lblCategories);
            this.Controls.Add (btnDelete);
            this.Controls.Add(cmdNew);
            this.Controls.Add(cboToolbars);
            this.Controls.Add(lblToolbar);
            this.Name = "CustomToolbarsPage";
            this.Text = LString.getLocalizedString("CUSTOM_TOOLBARS_TITLE");
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Orders feature names alphabetically.
        /// </summary>
        public class FeatureNameSortPredicate : com.fenvovio.jgl.BinaryPredicate
        {
            /// <summary>
            /// Strict ordinal less-than: equal names return false, and upper-case letters sort
            /// before lower-case ones.
            /// </summary>
            public virtual bool execute(System.Object first, System.Object second)
            {
                return (string.CompareOrdinal((System.String)first, (System.String)second) < 0) ? true : false;
            }
            /// <summary>
            /// The constructor only stores the page instance passed to it.
            /// </summary>
            public FeatureNameSortPredicate(CustomToolbarsPage enclosingInstance)
            {
                InitBlock(enclosingInstance);
            }
            private void InitBlock(CustomToolbarsPage enclosingInstance)
            {
                this.enclosingInstance = enclosingInstance;
            }

            private CustomToolbarsPage enclosingInstance;
        }
    }
}
