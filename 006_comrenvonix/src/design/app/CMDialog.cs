/*
 * Edits a product's configuration-management data through a tree of nodes on the left and a set of
 * tabs on the right. buildProductTree fills the tree with a product node, one revision node per
 * product version, and a security node plus definition nodes under each revision. Each node
 * carries its model object. Selecting a node or changing tabs runs changePage. It uses the node
 * label to pick which show method fills the General, Ownership, History or Approval page for that
 * object. A context menu on product and revision nodes adds versions or definitions to both the
 * model and the tree. The General page writes edits back through small UnaryFunction objects bound
 * to the object being edited.
 */
using System;
using System.ComponentModel;
using com.renvonix.executive.locale;

namespace com.renvonix.design.app {
public class CMDialog : com.renvonix.ui.StandardPage
{
    /// <summary>
    /// These labels are both the visible text of the tree nodes and the keys that changePage tests
    /// to decide which kind of object a node holds.
    /// </summary>
    private static readonly String PRODUCT  = "product";
    private static readonly String REVISION = "revision";
    private static readonly String SECURITY = "security";
    private static readonly String DEFINITION = "definition";
    /// <summary>
    /// The context menu item shows this text, and onMenuItemClicked reads it back to decide whether
    /// to add a version or a definition.
    /// </summary>
    private static readonly String ADD_REVISION = "add_revision";
    private static readonly String ADD_DEFINITION = "add_definition";

    // Tab indices
    private const int GENERAL_TAB = 0;
    /// <summary>
    /// Each index must match the position at which InitForm passes the tab page to
    /// tabControl1.setNewControls (general, ownership, history, approval), because getTabSelection
    /// compares these values with the control's selected index.
    /// </summary>
    private const int OWNERSHIP_TAB = 1;
    private const int HISTORY_TAB = 2;
    private const int APPROVAL_TAB = 3;

    /// <summary>
    /// Passed into the constructor of every page so they share the same editor.
    /// </summary>
    private DesignEditor parent;
    private com.renvonix.ui.StandardDialog dialog;
    /// <summary>
    /// productGeneralPage and generalPage share the General tab; the show methods hide one and show
    /// the other, depending on whether the product or one of its parts is selected.
    /// </summary>
    private CMProductGeneralPage productGeneralPage;
    private CMGeneralPage generalPage;
    private CMOwnerPage ownerPage;
    private CMHistoryPage historyPage;
    private CMApprovalPage approvalPage;
    /// <summary>
    /// The root model object; showProductPage reads it from this field instead of from the selected
    /// node's client data.
    /// </summary>
    private com.renvonix.design.StepPDM.Product product;

    /// <summary>
    /// Tree node that keeps a reference to the model object it stands for; changePage and
    /// onMenuItemClicked cast getClientData to the type implied by the node text.
    /// </summary>
    private class ProductTreeNode : com.ms.wfc.ui.TreeNode
    {
        private Object clientData;

        public ProductTreeNode(String text, Object clientData) : 
                base(text)
        {
            this.clientData = clientData;
        }

        public virtual Object getClientData()
        {
            return clientData;
        }
    } // end class ProductTreeNode

    /// <summary>
    /// Write-back callback handed to generalPage for the revision ID field; execute casts the
    /// incoming value to String, stores it on the captured version, and returns null.
    /// </summary>
    public class SetVersionID : com.fenvovio.jgl.UnaryFunction
    {
        public readonly com.renvonix.design.StepPDM.ProductVersion productVersion;

        public SetVersionID(com.renvonix.design.StepPDM.ProductVersion productVersion)
        {
            this.productVersion = productVersion;
        }

        public virtual Object execute(Object value)
        {
            productVersion.setID((String) value);
            return null;
        }
    } // end class SetVersionID

    /// <summary>
    /// Callback for the revision's make-or-buy choice; the value is expected to be one of the
    /// strings offered in showRevisionPage.
    /// </summary>
    public class SetVersionMakeOrBuy : com.fenvovio.jgl.UnaryFunction
    {
        public readonly com.renvonix.design.StepPDM.ProductVersion productVersion;

        public SetVersionMakeOrBuy(com.renvonix.design.StepPDM.ProductVersion productVersion)
        {
            this.productVersion = productVersion;
        }

        public virtual Object execute(Object value)
        {
            productVersion.setMakeOrBuy((String) value);
            return null;
        }
    } // end class SetVersionMakeOrBuy

    public class SetVersionDescription : com.fenvovio.jgl.UnaryFunction
    {
        public readonly com.renvonix.design.StepPDM.ProductVersion productVersion;

        public SetVersionDescription(com.renvonix.design.StepPDM.ProductVersion productVersion)
        {
            this.productVersion = productVersion;
        }

        public virtual Object execute(Object value)
        {
            productVersion.setDescription((String) value);
            return null;
        }
    } // end class SetVersionDescription

    /// <summary>
    /// The three security callbacks bind the General page's ID, choice and description slots to the
    /// classification's name, level and purpose.
    /// </summary>
    public class SetSecurityName : com.fenvovio.jgl.UnaryFunction
    {
        public readonly com.renvonix.design.StepPDM.SecurityClassification securityClassification;

        public SetSecurityName(com.renvonix.design.StepPDM.SecurityClassification securityClassification)
        {
            this.securityClassification = securityClassification;
        }

        public virtual Object execute(Object value)
        {
            securityClassification.setName((String) value);
            return null;
        }
    } // end class SetSecurityName

    public class SetSecurityLevel : com.fenvovio.jgl.UnaryFunction
    {
        public readonly com.renvonix.design.StepPDM.SecurityClassification securityClassification;

        public SetSecurityLevel(com.renvonix.design.StepPDM.SecurityClassification securityClassification)
        {
            this.securityClassification = securityClassification;
        }

        public virtual Object execute(Object value)
        {
            securityClassification.setLevel((String) value);
            return null;
        }
    } // end class SetSecurityLevel

    public class SetSecurityPurpose : com.fenvovio.jgl.UnaryFunction
    {
        public readonly com.renvonix.design.StepPDM.SecurityClassification securityClassification;

        public SetSecurityPurpose(com.renvonix.design.StepPDM.SecurityClassification securityClassification)
        {
            this.securityClassification = securityClassification;
        }

        public virtual Object execute(Object value)
        {
            securityClassification.setPurpose((String) value);
            return null;
        }
    } // end class SetSecurityPurpose

    /// <summary>
    /// Callback for the definition ID field; showDefinitionPage pairs it with IgnoreMakeOrBuy and
    /// SetDefinitionDescription.
    /// </summary>
    public class SetDefinitionID : com.fenvovio.jgl.UnaryFunction
    {
        public readonly com.renvonix.design.StepPDM.ProductDefinition productDefinition;

        public SetDefinitionID(com.renvonix.design.StepPDM.ProductDefinition productDefinition)
        {
            this.productDefinition = productDefinition;
        }

        public virtual Object execute(Object value)
        {
            productDefinition.setID((String) value);
            return null;
        }
    } // end class SetDefinitionID

    /// <summary>
    /// Fills the choice-callback slot for definitions, whose only offered choice is the fixed value
    /// "Design"; whatever value arrives is discarded.
    /// </summary>
    public class IgnoreMakeOrBuy : com.fenvovio.jgl.UnaryFunction
    {
        public virtual Object execute(Object value)
        {
            return null;
        }
    } // end class IgnoreMakeOrBuy

    public class SetDefinitionDescription : com.fenvovio.jgl.UnaryFunction
    {
        public readonly com.renvonix.design.StepPDM.ProductDefinition productDefinition;

        public SetDefinitionDescription(com.renvonix.design.StepPDM.ProductDefinition productDefinition)
        {
            this.productDefinition = productDefinition;
        }

        public virtual Object execute(Object value)
        {
            productDefinition.setDescription((String) value);
            return null;
        }
    } // end class SetDefinitionDescription

    private com.ms.wfc.core.Container components = new com.ms.wfc.core.Container();
    private com.renvonix.ui.FlatTreeView productIdentity = new com.renvonix.ui.FlatTreeView();
    private com.renvonix.ui.FlatTabControl tabControl1 = new com.renvonix.ui.FlatTabControl();
    private com.renvonix.ui.StandardTabPage generalTab = new com.renvonix.ui.StandardTabPage();
    private com.renvonix.ui.StandardTabPage ownershipTab = new com.renvonix.ui.StandardTabPage();
    private com.renvonix.ui.StandardTabPage historyTab = new com.renvonix.ui.StandardTabPage();
    private com.renvonix.ui.StandardTabPage approvalTab = new com.renvonix.ui.StandardTabPage();

    /// <summary>
    /// The order matters here: the tree is built before the pages exist, and the pages are created
    /// and placed on their tabs before the product node is selected. That selection goes through
    /// changePage, which shows and fills those pages.
    /// </summary>
    public CMDialog(DesignEditor parent, com.renvonix.design.StepPDM.Product product) : 
            base()
    {
        setLocalizationMode(2);
        InitForm();

        // Give esoteric first page help IDs
        this.setHelpID("Product_Management");
        this.generalTab.setHelpID("General");
        this.ownershipTab.setHelpID("Ownership");
        this.historyTab.setHelpID("History");
        this.approvalTab.setHelpID("Approval");

        this.parent = parent;
        this.product = product;
        this.buildProductTree();
        // This walks from the product node to its first revision and then to that revision's first
        // child, the security node. addRevisionTreeNode adds it before any definitions. The chain
        // expects the product to have at least one version.
        productIdentity.getNode(0).getNode(0).getNode(0).ensureVisible();

        // Create all common Revision Standard Pages.
        productGeneralPage = new CMProductGeneralPage(parent);
        generalPage = new CMGeneralPage(parent);
        ownerPage = new CMOwnerPage(parent);
        historyPage = new CMHistoryPage(parent);
        approvalPage = new CMApprovalPage(parent);

        // The General tab holds two pages at once; only one is visible at a time.
        generalTab.add(productGeneralPage);
        generalTab.add(generalPage);
        ownershipTab.add(ownerPage);
        approvalTab.add(approvalPage);
        historyTab.add(historyPage);

        // Selecting the top node, the product, routes through onProductIdentitySelected, so the
        // pages start out showing product data.
        productIdentity.setSelectedNode(productIdentity.getTopNode());
        // Approval applies only to revisions, security classifications and definitions, so the tab
        // starts disabled while the product is selected; showProductPage disables it again, and
        // the other show methods enable it.
        this.approvalTab.setEnabled(false);
        this.approvalPage.hide();
        this.tabControl1.setTabIndex(GENERAL_TAB);
        this.setLayout(0);
    } // end constructor

    /// <summary>
    /// The help text needs the selected tab, so it is refreshed as soon as the hosting dialog is
    /// attached.
    /// </summary>
    public virtual void  setDialog(com.renvonix.ui.StandardDialog dialog)
    {
        this.dialog = dialog;
        this.updateHelpText();
    } // end setDialog
    

    /// <summary>
    /// Adds a revision node for the version under the given product node. Beneath it go the
    /// version's security classification node and then one node per existing product definition, in
    /// iterator order. The constructor relies on the security node always being the first child.
    /// </summary>
    private void  addRevisionTreeNode(ProductTreeNode productNode, com.renvonix.design.StepPDM.ProductVersion productVersion)
    {
        ProductTreeNode revisionNode = new ProductTreeNode(REVISION, productVersion);
        productNode.addNode(revisionNode);

        ProductTreeNode securityNode = new ProductTreeNode(SECURITY, 
                                                          productVersion.getSecurityClassification());
        revisionNode.addNode(securityNode);

        // nextElement both returns the current element and advances the iterator, which is why the
        // for header has no step part.
        for (com.fenvovio.jgl.ForwardIterator i = productVersion.getProductDefinitions().start(); 
                !i.atEnd(); )
        {
            com.renvonix.design.StepPDM.ProductDefinition productDefinition = 
            (com.renvonix.design.StepPDM.ProductDefinition)i.nextElement();
            ProductTreeNode definitionNode = new ProductTreeNode(DEFINITION, productDefinition);
            revisionNode.addNode(definitionNode);
        } // end for
    } // end addRevisionTreeNode

    /// <summary>
    /// Creates the single product node and one revision subtree per version; it is called once from
    /// the constructor before any page exists.
    /// </summary>
    private void  buildProductTree()
    {
        ProductTreeNode productNode = new ProductTreeNode(PRODUCT, product);
        productIdentity.addNode(productNode);

        for (com.fenvovio.jgl.ForwardIterator i = product.getVersions().start(); !i.atEnd(); )
        {
            com.renvonix.design.StepPDM.ProductVersion productVersion = 
            (com.renvonix.design.StepPDM.ProductVersion)i.nextElement();
            this.addRevisionTreeNode(productNode, productVersion);            
        } // end for
    } // end buildProductTree
	
    /// <summary>
    /// Called after every node selection and tab change. A fresh context menu is built each time,
    /// starting with the add-revision item. The selected node's label then picks the branch: a
    /// product keeps that item and shows product data. A revision relabels it to add a definition.
    /// Security and definition nodes clear the menu. Anything not matching the first three labels
    /// falls to the last branch and is treated as a definition.
    /// </summary>
    private void  changePage()
    {
        com.ms.wfc.ui.MenuItem[] menuItems = new com.ms.wfc.ui.MenuItem[] {new com.ms.wfc.ui.MenuItem(CMDialog.ADD_REVISION)
									  };
        menuItems[0].addOnClick(new com.ms.wfc.core.EventHandler(this, "onMenuItemClicked"));

        // This context menu is shared between productNode and revisionNode
        com.ms.wfc.ui.ContextMenu contextMenu = new com.ms.wfc.ui.ContextMenu(menuItems);
        // Nothing is shown or changed when no node is selected, for example after a click on empty
        // tree space.
        ProductTreeNode selectedNode = (ProductTreeNode) productIdentity.getSelectedNode();
        if (selectedNode == null)
            return ;
        String textValue = selectedNode.getText();
        if (textValue == (Object) CMDialog.PRODUCT)
        {
            productIdentity.setContextMenu(contextMenu);
            this.showProductPage();
        } // end if
        else if (textValue == (Object) CMDialog.REVISION)
        {
            // The same menu item is reused; only its text changes, and onMenuItemClicked tells the
            // two actions apart by that text.
            menuItems[0].setText(CMDialog.ADD_DEFINITION);
            productIdentity.setContextMenu(contextMenu);
            this.showRevisionPage((com.renvonix.design.StepPDM.ProductVersion) 
                                                               selectedNode.getClientData());
        } // end else if
        else if (textValue == (Object) CMDialog.SECURITY)
        {
            productIdentity.setContextMenu(null);
            this.showSecurityPage((com.renvonix.design.StepPDM.SecurityClassification) 
                                                               selectedNode.getClientData());
        } // end else if
        else
        {
            // Definition nodes reach this branch because their label matches none of the earlier
            // tests.
            productIdentity.setContextMenu(null);
            this.showDefinitionPage((com.renvonix.design.StepPDM.ProductDefinition) 
                                                               selectedNode.getClientData());
        } // end else
    } // end changePage
    
    
    // this method is shared by both Revision page or Definition page, depending on where
    // context menu was invoked from.
    private void  onMenuItemClicked(Object source, com.ms.wfc.core.Event e)
    {
        // The menu is attached only while a product or revision node is selected, so the selected
        // node's client data is assumed to be a Product for the first branch and a ProductVersion
        // for the second.
        String itemText = ((com.ms.wfc.ui.MenuItem) source).getText();
        if (itemText == (Object) CMDialog.ADD_REVISION)
        {
            // onMouseDown has already moved the selection to the node under the pointer, so this
            // is the node the menu was opened on.
            ProductTreeNode productNode = (ProductTreeNode) productIdentity.getSelectedNode();
            if (productNode != null)
            {
                // The new version goes into the product first; addRevisionTreeNode then mirrors it
                // and its security classification and definitions in the tree.
                com.renvonix.design.StepPDM.ProductVersion productVersion = 
                                        com.renvonix.design.StepPDM.ProductVersion.newProductVersion();
                com.renvonix.design.StepPDM.Product product = (com.renvonix.design.StepPDM.Product) 
                                                                  productNode.getClientData();
                product.addProductVersion(productVersion);
                this.addRevisionTreeNode(productNode, productVersion);
            } // end if
        } // end if
        else if (itemText == (Object) CMDialog.ADD_DEFINITION)
        {
            // Unlike the revision case, only a single definition node is added here, since a new
            // definition has no children.
            ProductTreeNode revisionNode = (ProductTreeNode) productIdentity.getSelectedNode();
            if (revisionNode != null)
            {
                com.renvonix.design.StepPDM.ProductDefinition productDefinition = 
                                        com.renvonix.design.StepPDM.ProductDefinition.newProductDefinition();
                com.renvonix.design.StepPDM.ProductVersion productVersion = 
                                        (com.renvonix.design.StepPDM.ProductVersion) 
                                                               revisionNode.getClientData();
                productVersion.addProductDefinition(productDefinition);
                ProductTreeNode definitionNode = new ProductTreeNode(DEFINITION, productDefinition);
                revisionNode.addNode(definitionNode);
            } // end if
        } // end if
    } // end onMenuItemClicked

    /// <summary>
    /// Maps the tab control's selected index to one of the four tab constants. Any index other than
    /// 0, 1 or 2 is reported as APPROVAL_TAB. For example, index 2 gives HISTORY_TAB, while -1,
    /// meaning no selection, gives APPROVAL_TAB.
    /// </summary>
    private int  getTabSelection()
    {
        int selectedTab;
        if (this.tabControl1.getSelectedIndex() == GENERAL_TAB)
            selectedTab = GENERAL_TAB;
        else if (this.tabControl1.getSelectedIndex() == OWNERSHIP_TAB)
            selectedTab = OWNERSHIP_TAB;
        else if (this.tabControl1.getSelectedIndex() == HISTORY_TAB)
            selectedTab = HISTORY_TAB;
        else
            selectedTab = APPROVAL_TAB;

        return selectedTab;
    }

    /// <summary>
    /// After the tree selection changes, the pages are refilled for the new node and the tab
    /// control is repainted.
    /// </summary>
    private void  onProductIdentitySelected(Object source, com.ms.wfc.ui.TreeViewEvent e)
    {
        this.changePage();
        tabControl1.invalidate();
    } // end onProductIdentitySelected

    /// <summary>
    /// Moves the selection to the node under the pointer on any mouse press, so the context menu
    /// and onMenuItemClicked act on the clicked node rather than on a previously selected one;
    /// getNodeAt can yield null on empty space.
    /// </summary>
    private void  onMouseDown(Object source, com.ms.wfc.ui.MouseEvent mouseEvent)
    {
        com.ms.wfc.ui.TreeNode node = this.productIdentity.getNodeAt(mouseEvent.x, mouseEvent.y);
        this.productIdentity.setSelectedNode(node);
    } // end onMouseDown
  
    
    /// <summary>
    /// The help ID depends on the newly selected tab, and the page for that tab must be filled for
    /// the currently selected node, so both are redone here.
    /// </summary>
    private void  onTabChanged(Object source, com.ms.wfc.core.Event e)
    {
        this.updateHelpText();
        this.changePage();
        this.tabControl1.invalidate();
    } // end onTabChanged

    /// <summary>
    /// The product has no approval, so the approval page is hidden and its tab disabled whatever
    /// tab is current. The General tab swaps in the product-level general page and fills it with
    /// the product's categories. Ownership lists the product's person and organization assignments
    /// under the four roles given.
    /// </summary>
    private void  showProductPage()
    {
        approvalTab.setEnabled(false);
        approvalPage.hide();
        int selectedTab = this.getTabSelection();
        switch (selectedTab)
        {

        case GENERAL_TAB: 
            generalPage.hide();
            productGeneralPage.show();
            productGeneralPage.setGeneralInfo(product.getCategories());
            break;

        case OWNERSHIP_TAB: 
            ownerPage.show();
            ownerPage.setOwnershipInfo(product.getPersonOrgAssignments(), new String[]{"part_supplier", "design_supplier", "creator", "design_owner"});
            break;

        case APPROVAL_TAB: 
            break;

        default: 

            // getTabSelection returns only the four constants, so this branch is reached only for
            // HISTORY_TAB; products show no history page.
            if (selectedTab == HISTORY_TAB)
                historyPage.hide();
            break;

        } // end switch
    } // end showProductPage

    /// <summary>
    /// Fills the current tab from a product version. The General page gets localized labels, the
    /// version's ID, a make/bought/not_known choice and its description, plus callbacks that write
    /// edits back to this version. Approval shows the version's approval. History is hidden as for
    /// products.
    /// </summary>
    private void  showRevisionPage(com.renvonix.design.StepPDM.ProductVersion productVersion)
    {
        approvalTab.setEnabled(true);
        int selectedTab = this.getTabSelection();
        switch (selectedTab)
        {

        case GENERAL_TAB: 
            productGeneralPage.hide();
            generalPage.show();
            // New callback objects are made on every call, so each one is bound to the version
            // selected at that moment.
            com.fenvovio.jgl.UnaryFunction setID = new CMDialog.SetVersionID(productVersion);
            com.fenvovio.jgl.UnaryFunction setMakeOrBuy = new CMDialog.SetVersionMakeOrBuy(productVersion);
            com.fenvovio.jgl.UnaryFunction setDescription = new CMDialog.SetVersionDescription(productVersion);
            generalPage.setGeneralInfo(LString.getLocalizedString("DLG_CMDialog_362"), 
                              productVersion.getID(), 
                              LString.getLocalizedString("DLG_CMDialog_363"), 
                               new String [] {"made", "bought", "not_known"}, 
                              productVersion.getMakeOrBuy(), 
                              LString.getLocalizedString("DLG_CMDialog_364"), 
                              productVersion.getDescription(), 
                              setID, setMakeOrBuy, setDescription);
            generalPage.show();
            break;

        case OWNERSHIP_TAB: 
            ownerPage.show();
            ownerPage.setOwnershipInfo(productVersion.getPersonOrgAssignments(), 
                                        new String[]{"part_supplier", "design_supplier", "creator", "design_owner"});
            break;

        case APPROVAL_TAB: 
            approvalPage.show();
            approvalPage.setApprovalInfo(productVersion.getApproval());
            break;

        default: 

            if (selectedTab == HISTORY_TAB)
                historyPage.hide();
            break;

        } // end switch
    } // end showRevisionPage

    /// <summary>
    /// Same layout as showRevisionPage, but the General page edits the classification's name, level
    /// (from six fixed levels) and purpose. Ownership offers only the classification officer role.
    /// History shows classification and declassification dates.
    /// </summary>
    private void  showSecurityPage(com.renvonix.design.StepPDM.SecurityClassification securityClassification)
    {
        approvalTab.setEnabled(true);
        int selectedTab = this.getTabSelection();
        switch (selectedTab)
        {

        case GENERAL_TAB: 
            productGeneralPage.hide();
            generalPage.show();
            com.fenvovio.jgl.UnaryFunction setName = new CMDialog.SetSecurityName(securityClassification);
            com.fenvovio.jgl.UnaryFunction setLevel = new CMDialog.SetSecurityLevel(securityClassification);
            com.fenvovio.jgl.UnaryFunction setPurpose = new CMDialog.SetSecurityPurpose(securityClassification);
            generalPage.setGeneralInfo(LString.getLocalizedString("DLG_CMDialog_365"), 
                              securityClassification.getName(), 
                              LString.getLocalizedString("DLG_CMDialog_366"), 
                              new String [] {"unclassified", "classified", "proprietary", "confidential", "secret", "top_secret"}, 
                              securityClassification.getLevel(), 
                              LString.getLocalizedString("DLG_CMApprovalPage_357"), 
                              securityClassification.getPurpose(), 
                              setName, setLevel, setPurpose);
            generalPage.show();
            break;

        case OWNERSHIP_TAB: 
            ownerPage.show();
            ownerPage.setOwnershipInfo(securityClassification.getPersonOrgAssignments(), 
                                        new String[]{"classification_officer"});
            break;

        case APPROVAL_TAB: 
            approvalPage.show();
            approvalPage.setApprovalInfo(securityClassification.getApproval());
            break;

        default: 

            // Reached only for HISTORY_TAB, as getTabSelection returns nothing else; unlike
            // products and revisions, security classifications do have a history page.
            if (selectedTab == HISTORY_TAB)
            {
                historyPage.show();
                historyPage.setHistoryInfo(securityClassification.getDateTimeAssignments(), 
                                           new String [] {"classification_date", "declassification_date"});
            } // end if
            break;

        } // end switch
    } // end showSecurityPage

    /// <summary>
    /// Fills the current tab from a product definition. The choice field is fixed to the single
    /// value "Design", with IgnoreMakeOrBuy as its callback, so it changes nothing. Ownership
    /// offers configuration manager and creator roles, and History shows creation, release and
    /// start dates.
    /// </summary>
    private void  showDefinitionPage(com.renvonix.design.StepPDM.ProductDefinition productDefinition)
    {
        approvalTab.setEnabled(true);
        int selectedTab = this.getTabSelection();
        switch (selectedTab)
        {

        case GENERAL_TAB: 
            productGeneralPage.hide();
            generalPage.show();
            com.fenvovio.jgl.UnaryFunction setID = new CMDialog.SetDefinitionID(productDefinition);
            // Definitions have no make-or-buy value, so the choice slot gets a callback that drops
            // its input.
            com.fenvovio.jgl.UnaryFunction setMakeOrBuy = new CMDialog.IgnoreMakeOrBuy();
            com.fenvovio.jgl.UnaryFunction setDescription = new CMDialog.SetDefinitionDescription(productDefinition);
            generalPage.setGeneralInfo(LString.getLocalizedString("DLG_CMDialog_362"), 
                              productDefinition.getID(), 
                              LString.getLocalizedString("DLG_CMDialog_367"), 
                              new String [] {"Design"}, 
                              "Design", 
                              LString.getLocalizedString("DLG_CMDialog_364"), 
                              productDefinition.getDescription(), 
                              setID, setMakeOrBuy, setDescription);
            generalPage.show();
            break;

        case OWNERSHIP_TAB: 
            ownerPage.show();
            ownerPage.setOwnershipInfo(productDefinition.getPersonOrgAssignments(), 
                                        new String[]{"configuration_manager", "creator"});
            break;

        case APPROVAL_TAB: 
            approvalPage.show();
            approvalPage.setApprovalInfo(productDefinition.getApproval());
            break;

        default: 

            if (selectedTab == HISTORY_TAB)
            {
                historyPage.show();
                historyPage.setHistoryInfo(productDefinition.getDateTimeAssignments(), 
                                            new String [] {"creation_date", "release_date", "start_date"});
            } // end if
            break;

        } // end switch
    } // end showDefinitionPage

    /// <summary>
    /// Builds the dialog's help ID from "Product_Management" plus a localized string formatted with
    /// the selected tab's own help ID. Tabs that are not StandardTabPage leave the help ID
    /// unchanged.
    /// </summary>
    private void  updateHelpText()
    {
        com.ms.wfc.ui.TabPage selectedTab = tabControl1.getSelectedTab();
        if (selectedTab is com.renvonix.ui.StandardTabPage)
        {
            com.renvonix.ui.StandardTabPage tab = (com.renvonix.ui.StandardTabPage) selectedTab;
            this.setHelpID("Product_Management" + LString.getLocalizedString("RENVONIX___0", tab.getHelpID()));
        }
    }

    /// <summary>
    /// The base form is disposed first, then the component container created with the form's
    /// fields.
    /// </summary>
    public override void  dispose()
    {
        base.dispose();
        components.dispose();
    } // end dispose

    /// <summary>
    /// Lays out the form, with the tree on the left and the tab control on the right, and wires its
    /// events. The tab pages are handed to the tab control in the order general, ownership,
    /// history, approval, which fixes the indices that the tab constants rely on.
    /// </summary>
    private void  InitForm()
    {
        // productIdentity
        // 
        this.setText(LString.getLocalizedString("Product_Management"));
        this.setAutoScaleBaseSize(new com.ms.wfc.ui.Point(5, 13));
        this.setBorderStyle(1);
        this.setClientSize(new com.ms.wfc.ui.Point(415, 260));
        this.productIdentity.setControlID("productIdentity");
        this.productIdentity.setLocation(new com.ms.wfc.ui.Point(16, 16));
        this.productIdentity.setSize(new com.ms.wfc.ui.Point(88, 238));
        this.productIdentity.setTabIndex(0);
        this.productIdentity.setText("");
        this.productIdentity.setHideSelection(false);
        // After-select drives changePage through onProductIdentitySelected; mouse-down moves the
        // selection before the context menu acts on it.
        productIdentity.addOnAfterSelect(new com.ms.wfc.ui.TreeViewEventHandler(this, "onProductIdentitySelected"));
        productIdentity.addOnMouseDown(new com.ms.wfc.ui.MouseEventHandler(this, "onMouseDown"));
        // 
        // tabControl1
        // 
        this.tabControl1.setControlID("tabControl1");
        this.tabControl1.setLocation(new com.ms.wfc.ui.Point(112, 16));
        this.tabControl1.setSize(new com.ms.wfc.ui.Point(292, 238));
        this.tabControl1.setTabIndex(1);
        this.tabControl1.setText("");
        this.tabControl1.setSelectedIndex(0);
        // Every tab switch runs onTabChanged, which refreshes the help text and refills the newly
        // visible page.
        this.tabControl1.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "onTabChanged"));
        // 
        // generalTab
        // 
        this.generalTab.setControlID("generalTab");
        this.generalTab.setLocation(new com.ms.wfc.ui.Point(4, 25));
        this.generalTab.setSize(new com.ms.wfc.ui.Point(284, 163));
        this.generalTab.setTabIndex(0);
        this.generalTab.setText(LString.getLocalizedString("General"));
        // 
        // ownershipTab
        // 
        this.ownershipTab.setControlID("ownershipTab");
        this.ownershipTab.setLocation(new com.ms.wfc.ui.Point(4, 25));
        this.ownershipTab.setSize(new com.ms.wfc.ui.Point(280, 163));
        this.ownershipTab.setTabIndex(1);
        this.ownershipTab.setText(LString.getLocalizedString("Ownership"));
        // 
        // historyTab
        // 
        this.historyTab.setControlID("historyTab");
        this.historyTab.setLocation(new com.ms.wfc.ui.Point(4, 25));
        this.historyTab.setSize(new com.ms.wfc.ui.Point(280, 163));
        this.historyTab.setTabIndex(2);
        this.historyTab.setText(LString.getLocalizedString("History"));
        // 
        // approvalTab
        // 
        this.approvalTab.setControlID("approvalTab");
        this.approvalTab.setLocation(new com.ms.wfc.ui.Point(4, 25));
        this.approvalTab.setSize(new com.ms.wfc.ui.Point(280, 163));
        this.approvalTab.setTabIndex(3);
        this.approvalTab.setText(LString.getLocalizedString("Approval"));
        this.setNewControls(new com.ms.wfc.ui.Control[]{
															   tabControl1,
																   productIdentity});
        // The order of this array sets each tab's index in the control and must stay aligned with
        // GENERAL_TAB through APPROVAL_TAB.
        this.tabControl1.setNewControls(new com.ms.wfc.ui.Control[]{
															   this.generalTab,
																   this.ownershipTab,
																   this.historyTab,
																   this.approvalTab});
    } //InitForm
} // end class CMDialog

} //namespace com.renvonix.design.app
