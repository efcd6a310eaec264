/*
 * Shows a product's categories as a tree under one fixed root, and lets the user rename them, edit
 * their descriptions and add subcategories. Every change is written straight into the category
 * objects. setGeneralInfo rebuilds the tree from a sequence of categories by walking each one's
 * parent chain, and it keeps that sequence so that adding a subcategory can update it. Selecting a
 * node copies its description into the edit box; typing there, or finishing a label edit, writes
 * back to the category of the selected or edited node. The context menu adds a subcategory under
 * the node picked by the last mouse press.
 */
using System;
using com.renvonix.ui;
using com.renvonix.design.StepPDM;
using com.renvonix.executive.locale;
using com.fenvovio.jgl;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using EventHandler = com.ms.wfc.core.EventHandler;

namespace com.renvonix.design.app
{
	/// <summary>
	/// Summary description for CMProductGeneralPage.
	/// </summary>
	public class CMProductGeneralPage : StandardPage
	{
		/// <summary>
		/// Set by setGeneralInfo; onMenuItemClicked adds new subcategories to it and removes a
		/// related category it replaces, so it must be set before the menu is used.
		/// </summary>
		private Sequence productCategories;
		private DesignEditor parent;
		public com.ms.wfc.core.Container components;
		private FlatTreeView categories;
		private FlatEdit categoryDescription;
		private FlatLabel flatLabel1;

		public CMProductGeneralPage(DesignEditor parent)
		{
            // The controls are created before InitForm, which configures them and hands them to
            // setNewControls.
            components = new com.ms.wfc.core.Container();
            categories = new FlatTreeView();
            categoryDescription = new FlatEdit();
            flatLabel1 = new FlatLabel();

            this.setLocalizationMode(2);
			this.parent = parent;
			
			InitForm();

            // The root node holds a NullProductCategory and is the tree's first node.
            // setGeneralInfo empties it rather than removing it, and adding a subcategory to it
            // creates no parent link.
            CategoryNode node = new CategoryNode(new NullProductCategory());

            this.categories.addNode(node);
            MenuItem[] itemArray = new MenuItem[1];

            // The single menu item is handled by onMenuItemClicked, which acts on whichever node
            // is selected.
            itemArray[0] = new MenuItem(LString.getLocalizedString("DLG_CMProductGeneralPage_393"));
            itemArray[0].addOnClick(new EventHandler(this, "onMenuItemClicked"));

            ContextMenu menu = new ContextMenu(itemArray);

            categories.setContextMenu(menu);

            this.setLayout(0);
		}

		/// <summary>
		/// Rebuilds the tree from the given categories. The root's old children are dropped first,
		/// and nodes are made afresh on each call because the lookup table is local.
		/// </summary>
		public virtual void setGeneralInfo(Sequence productCategories)
		{
			this.productCategories = productCategories;

            this.categories.getNode(0).removeAll();

			com.fenvovio.jgl.Array tempNodes = new com.fenvovio.jgl.Array();

			// Maps each category object that has already been given a node during this call to
			// that node, so a category reached both directly and as an ancestor gets only one
			// node.
			System.Collections.Hashtable categoryNodes = new System.Collections.Hashtable();

			ForwardIterator categoriesIterator = productCategories.start();

			while ( ! categoriesIterator.atEnd())
			{
				com.renvonix.design.StepPDM.ProductCategory category = (ProductCategory)categoriesIterator.nextElement();

				com.renvonix.design.StepPDM.ProductCategory currentCategory = category;

				com.renvonix.design.StepPDM.ProductCategory currentParent = category.getParent();

                // Each category gets one node; its chain is built up towards its topmost ancestor
                // until it meets a node already in the tree, so a shared ancestor appears once.
                CategoryNode currentPanel = null,
                             prevPanel   = (CategoryNode)categoryNodes[currentCategory];

                // If the category already has a node, it was added as an ancestor of an earlier
                // entry and is already in the tree, so the parent walk is skipped.
                bool placed = prevPanel != null;

                if (!placed)
                {
                    prevPanel = new CategoryNode(currentCategory);
                    categoryNodes[currentCategory] = prevPanel;
                }

                // Every category from the sequence is listed, even one whose node is reused, so
                // the final pass can reveal it.
                tempNodes.pushBack(prevPanel);

				// Example: categories A and B both have parent P, and P has no parent. A makes
				// nodes A and P and puts A under P; since P is new, the loop ends at the top with
				// placed false, so P goes under the root. B then finds P in the table, is put
				// under it and stops.
				while (!placed && currentParent != null)
				{
                    currentPanel = (CategoryNode)categoryNodes[currentParent];
                    placed = currentPanel != null;
                    if (!placed)
                    {
                        currentPanel = new CategoryNode(currentParent);
                        categoryNodes[currentParent] = currentPanel;
                    }
                    // The child is attached before looking further up, so the chain is joined as
                    // it is built; once an existing node is found the chain hangs off it and the
                    // walk ends.
                    currentPanel.addNode(prevPanel);

					currentCategory = currentParent;

					currentParent = currentParent.getParent();

                    prevPanel = currentPanel;

				}

				// Handle the root
                if (!placed)
                    categories.getNode(0).addNode(prevPanel);
			}

            // ensureVisible expands the ancestors of each listed node, so every category from the
            // sequence is shown, not just the top level.
            ForwardIterator iterator1 = tempNodes.begin();

            while (!iterator1.atEnd())
            {
                CategoryNode treeNode = (CategoryNode)iterator1.nextElement();

                treeNode.ensureVisible();
            }
		}

		public override void childGotFocus(Control child)
		{
            // The caption label is bold only while the description box has focus.
            flatLabel1.setFont(child != categoryDescription ? NORMAL_FONT : BOLD_FONT);
		}

		private void onCategoryDescriptionChanged(Object source, Event e)
        {
            TreeNode selectedNode = categories.getSelectedNode();

            // The root node is a CategoryNode too, so text typed while it is selected goes into
            // its NullProductCategory.
            if (selectedNode is CategoryNode) {
                CategoryNode currentNode = (CategoryNode)selectedNode;

                currentNode.getCategory().setDescription(categoryDescription.getText());
            }
        }

        private void onMenuItemClicked(Object source, Event e)
        {
            string menuItem = ((MenuItem)source).getText();

            // The cast relies on every node being a CategoryNode, which holds for all nodes this
            // page creates; null means nothing is selected.
            CategoryNode node = (CategoryNode)categories.getSelectedNode();

            if (node == null)
                return;

            // The new subcategory gets a localized default name and an empty description.
            com.renvonix.design.StepPDM.ProductRelatedCategory subcategory = new com.renvonix.design.StepPDM.ProductRelatedCategory(LString.getLocalizedString("RENVONIX_SUBCATEGORY"), "");

            com.renvonix.design.StepPDM.ProductCategory currentCategory = node.getCategory();

            // A related category cannot take subcategories, so it is swapped for a plain
            // ProductCategory with the same name and description; the parent and the tree node are
            // repointed to the new object. The sequence holds the product's related categories
            // only, so the old one leaves it and the new subcategory takes its place.
            if (currentCategory is ProductRelatedCategory)
            {
                ProductCategory newCategory = new ProductCategory(currentCategory.getName(), currentCategory.getDescription());

                newCategory.addLinkToSubcategory(new com.renvonix.design.StepPDM.ProductCategoryRelationship("", "", subcategory));

                if (currentCategory.getParent() != null)
                {
                    currentCategory.getParent().replaceChild(currentCategory, newCategory);
                }

                node.setCategory(newCategory);

                productCategories.remove(currentCategory);
            }
            else if (currentCategory is ProductCategory)
            {
                // For the root this call does nothing, because NullProductCategory ignores it, so
                // the new entry gets no parent link and sits at the top level.
                currentCategory.addLinkToSubcategory(new com.renvonix.design.StepPDM.ProductCategoryRelationship("", "", subcategory));
            }

            // Added in both branches, so the sequence lists the new subcategory.
            productCategories.add(subcategory);

            CategoryNode newNode = new CategoryNode(subcategory);

            // The node is added directly rather than by rebuilding the tree from the sequence.
            node.addNode(newNode);
        }

        private void onMouseDown(Object source, MouseEvent mouseEvent)
        {
            // Any mouse press selects the node under the pointer, so the context menu and the
            // handlers that read getSelectedNode act on the clicked node rather than on the
            // previous selection.
            TreeNode selectedNode = categories.getNodeAt(mouseEvent.x, mouseEvent.y);

            categories.setSelectedNode(selectedNode);
        }

        private void onNodeLabelEdit(object source, NodeLabelEditEvent e)
        {
            // A null label comes from a cancelled edit and leaves the category name unchanged.
            if (e.label == null) return;

            CategoryNode treeNode = (CategoryNode)e.node;

            if (treeNode == null)
            {
                return;
            }

            // Only the category is renamed; the node shows the new text through the edit itself.
            treeNode.getCategory().setName(e.label);
        }

        private void onCategoriesSelection(Object p1, TreeViewEvent e)
        {
            CategoryNode node = (CategoryNode)categories.getSelectedNode();

            if (node == null) return;

            // Showing the description here is what lets the text box edit the selected category.
            categoryDescription.setText(node.getCategory().getDescription());
		}

        public override void dispose()
        {
            // The page is disposed first, then the container of components.
            base.dispose();

            components.dispose();
        }

		/// <summary>
		/// This method loads the localized text for this dialog box
		/// </summary>
		private void InitForm()
        {
            this.setSize(new Point(289, 164));
            this.setText("");

            // Label editing lets users rename categories in place; the after-select, mouse-down
            // and after-label-edit handlers keep the text box, the selection and the names in step
            // with the tree.
            this.categories.setControlID("categories"); //$NON-NLS-1$
            this.categories.setAllowDrop(true);
            this.categories.setLocation(new Point(12, 12));
            this.categories.setSize(new Point(124, 140));
            this.categories.setTabIndex(0);
            this.categories.setText("");
            this.categories.setLabelEdit(true);
            this.categories.addOnAfterSelect(new TreeViewEventHandler(this, "onCategoriesSelection"));
            this.categories.addOnMouseDown(new MouseEventHandler(this, "onMouseDown"));
            this.categories.addOnAfterLabelEdit(new NodeLabelEditEventHandler(this, "onNodeLabelEdit"));

            this.categoryDescription.setControlID("categoryDescription"); //$NON-NLS-1$
            this.categoryDescription.setLocation(new Point(144, 32));
            this.categoryDescription.setSize(new Point(128, 64));
            this.categoryDescription.setTabIndex(1);
            this.categoryDescription.setText("");
            this.categoryDescription.setMultiline(true);
            // Each text change is written to the selected category at once, with no separate save
            // step.
            this.categoryDescription.addOnTextChanged(new EventHandler(this, "onCategoryDescriptionChanged"));
            // Linking the label lets the edit control treat it as its caption.
            this.categoryDescription.setCaptionLabel(this.flatLabel1);

            // flatLabel1
            //
            this.flatLabel1.setControlID("flatLabel1");
            this.flatLabel1.setLocation(new Point(144, 8));
            this.flatLabel1.setSize(new Point(124, 24));
            this.flatLabel1.setTabIndex(2);
            this.flatLabel1.setText(LString.getLocalizedString("DLG_CMProductGeneralPage_394"));
            this.flatLabel1.setTextAlign(17);

            // Only these three controls are placed on the page.
            this.setNewControls(new Control[] {this.flatLabel1, 
                                             this.categoryDescription, 
                                             this.categories});
		}

        /// <summary>
        /// A tree node tied to one category. Its text is taken from the category name when it is
        /// created, and setCategory swaps the object without changing that text.
        /// </summary>
        private class CategoryNode : TreeNode
        {

            private com.renvonix.design.StepPDM.ProductCategory category;

            public CategoryNode(com.renvonix.design.StepPDM.ProductCategory category)
                : base(category.getName())
            {
                this.category = category;
            }

            public virtual com.renvonix.design.StepPDM.ProductCategory getCategory()
            {
                return category;
            }

            public virtual void setCategory(com.renvonix.design.StepPDM.ProductCategory category)
            {
                this.category = category;
            }
        }

        /// <summary>
        /// Category behind the fixed root node; its name is localized, and its empty link method
        /// means subcategories added under the root gain no parent link.
        /// </summary>
        private class NullProductCategory : com.renvonix.design.StepPDM.ProductCategory
        {

            public NullProductCategory()
                : base(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_CATEGORIES"), "")
            {
            }
            public override void addLinkToSubcategory(com.renvonix.design.StepPDM.ProductCategoryRelationship linkToSubcategory)
            {
                return;
            }
        }
	}
}
