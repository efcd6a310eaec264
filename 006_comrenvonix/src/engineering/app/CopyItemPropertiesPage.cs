/*
 * Dialog that copies chosen vault properties from one source save item onto other items listed in
 * the save page's grid. The constructor fills two checked lists, items from savePage and property
 * names from VaultManager; indices maps each item row back to its grid key, and properties maps
 * each shown name to the value passed to the copy. Apply copies the checked properties into every
 * checked item's vault properties, honouring the overwrite option, then unchecks everything. The
 * select-all boxes and the list handlers share updateApplyStatus, with itemClicked stopping an
 * automatic uncheck of a select-all box from clearing its whole list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using com.renvonix.engineering.client;
using com.renvonix.executive.locale;
using com.renvonix.repository;
using com.renvonix.ui;
using com.renvonix.utils;
using com.fenvovio.jgl;
using System.Drawing;

namespace com.renvonix.engineering.app
{
    /// <summary>
    /// CopyItemPropertiesPage
    /// </summary>
    public partial class CopyItemPropertiesPage : StdWindowsForm
    {
        #region WindowsForm Designer variables

        private System.Windows.Forms.GroupBox grpItem;
        private System.Windows.Forms.GroupBox grpProperties;
        private System.Windows.Forms.GroupBox grpItems;
        private System.Windows.Forms.GroupBox grpCopyOtions;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.CheckBox chkOverwrite;
        private System.Windows.Forms.CheckBox chkAllProperties;
        private System.Windows.Forms.CheckedListBox chkLstItems;
        private System.Windows.Forms.Label lblSourceItem;
        private System.Windows.Forms.Button btnViewProperties;
        private System.Windows.Forms.CheckedListBox chkLstProperties;
        private System.Windows.Forms.CheckBox chkAllItems;
        private System.Windows.Forms.Button btnApply;
        #region Private Variables

        private SaveFilePage savePage;
        private SaveWorkspaceMediator mediator;
        private SaveWorkspaceData sourceSaveData;
        /// <summary>
        /// Shown property name to the value handed to copySelectedProperties; rebuilt by
        /// populateProperties.
        /// </summary>
        private HashMap properties;
        /// <summary>
        /// Grid key (Integer) to file name, as returned by savePage.getGridItems().
        /// </summary>
        private HashMap items;
        /// <summary>
        /// Row position in chkLstItems to grid key, used by btnApply_Click to find the row's
        /// session in the save-data map.
        /// </summary>
        private java.lang.Integer[] indices;
        /// <summary>
        /// Compared with the row under the pointer in chkLstItems_MouseMove; starts at -1.
        /// </summary>
        int tIndex = -1;
        private ToolTip toolTip1 = new ToolTip();
        /// <summary>
        /// Mirrors chkOverwrite and is passed to every copy.
        /// </summary>
        bool overWriteValues = false;
        /// <summary>
        /// True only while a list's SelectedIndexChanged handler runs updateApplyStatus, so the
        /// select-all handlers can tell an automatic uncheck from the user's.
        /// </summary>
        bool itemClicked = false;

        #endregion

        #endregion

        #region Methods

        /// <summary>
        /// CopyItemPropertiesPage
        /// </summary>
        /// <param name="mediator"></param>
        /// <param name="saveData"></param>
        public CopyItemPropertiesPage(SaveWorkspaceMediator mediator, SaveFilePage savePage, SaveWorkspaceData saveData)
        {
            // Required for Windows Form Designer support
            InitializeComponent();

            this.mediator = mediator;
            this.savePage = savePage;
            this.sourceSaveData = saveData;
            // Appends the source item's name to the label's designer caption.
            this.lblSourceItem.Text = lblSourceItem.Text + " " + saveData.getName();

            // Both lists start with nothing checked, so Apply stays disabled as
            // InitializeComponent set it.
            populateItems();
            populateProperties();
        }

        /// <summary>
        /// populateItems
        /// </summary>
        private void populateItems()
        {
            items = savePage.getGridItems();
            chkLstItems.Items.Clear();
            chkAllItems.Checked = false;
            java.util.Enumeration keys = items.keys();
            indices = new java.lang.Integer[items.size()];
            for (int i = 0; i < items.size(); i++)
            {
                java.lang.Integer index = (java.lang.Integer)keys.nextElement();
                String fileName = items.get(index) as String;
                // Items.Add returns the new row's position, so indices lines up with the list rows
                // regardless of the order the keys arrive in.
                int ind = chkLstItems.Items.Add(fileName);
                indices[ind] = index;
            }
        }

        /// <summary>
        /// populateProperties
        /// </summary>
        private void populateProperties()
        {
            // Keys become the shown names and their values are looked up again when Apply runs.
            properties = VaultManager.getSingleton().getPropertyNames(sourceSaveData.getVaultProperties(), savePage.getDefaultvaultname()); 

            //Winforms List
            chkLstProperties.Items.Clear();
            chkAllProperties.Checked = false;
            java.util.Enumeration props = properties.keys();
            // A null enumeration leaves the property list empty.
            while (props != null && props.hasMoreElements())
            {
                chkLstProperties.Items.Add(props.nextElement());
            }
        }

        /// <summary>
        /// InitializeComponent
        /// </summary>
        private void InitializeComponent()
        {
            this.grpItem = new System.Windows.Forms.GroupBox();
            this.lblSourceItem = new System.Windows.Forms.Label();
            this.btnViewProperties = new System.Windows.Forms.Button();
            this.grpProperties = new System.Windows.Forms.GroupBox();
            this.chkAllProperties = new System.Windows.Forms.CheckBox();
            this.chkLstProperties = new System.Windows.Forms.CheckedListBox();
            this.chkOverwrite = new System.Windows.Forms.CheckBox();
            this.grpItems = new System.Windows.Forms.GroupBox();
            this.chkAllItems = new System.Windows.Forms.CheckBox();
            this.chkLstItems = new System.Windows.Forms.CheckedListBox();
            this.grpCopyOtions = new System.Windows.Forms.GroupBox();
            this.btnApply = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.grpItem.SuspendLayout();
            this.grpProperties.SuspendLayout();
            this.grpItems.SuspendLayout();
            this.grpCopyOtions.SuspendLayout();
            this.SuspendLayout();            
            // 
            // grpItem
            // 
            this.grpItem.Controls.Add(this.lblSourceItem);
            this.grpItem.Controls.Add(this.btnViewProperties);
            this.grpItem.Location = new System.Drawing.Point(6, 10);
            this.grpItem.Name = "grpItem";
            this.grpItem.Size = new System.Drawing.Size(269, 66);
            this.grpItem.TabIndex = 0;
            this.grpItem.TabStop = false;
            this.grpItem.Text = LString.getLocalizedString("COPYITEMPROPERTIES_SOURCEITEM_CAPTION");
            // 
            // lblSourceItem
            // 
            this.lblSourceItem.AutoSize = true;
            this.lblSourceItem.Location = new System.Drawing.Point(24, 16);
            this.lblSourceItem.Name = "lblSourceItem";
            this.lblSourceItem.Size = new System.Drawing.Size(66, 13);
            this.lblSourceItem.TabIndex = 2;
            this.lblSourceItem.Text = LString.getLocalizedString("COPYITEMPROPERTIES_SOURCEITEM");
            // 
            // btnViewProperties
            // 
            this.btnViewProperties.Location = new System.Drawing.Point(58, 37);
            this.btnViewProperties.Name = "btnViewProperties";
            this.btnViewProperties.Size = new System.Drawing.Size(127, 23);
            this.btnViewProperties.TabIndex = 1;
            this.btnViewProperties.Text = LString.getLocalizedString("COPYITEMPROPERTIES_SOURCE_PROPS");
            this.btnViewProperties.UseVisualStyleBackColor = true;
            this.btnViewProperties.Click += new System.EventHandler(this.btnViewProperties_Click);
            // 
            // grpProperties
            // 
            this.grpProperties.Controls.Add(this.chkAllProperties);
            this.grpProperties.Controls.Add(this.chkLstProperties);
            this.grpProperties.Location = new System.Drawing.Point(6, 86);
            this.grpProperties.Name = "grpProperties";
            this.grpProperties.Size = new System.Drawing.Size(269, 124);
            this.grpProperties.TabIndex = 0;
            this.grpProperties.TabStop = false;
            this.grpProperties.Text = LString.getLocalizedString("COPYITEMPROPERTIES_PROPLIST");
            // 
            // chkAllProperties
            // 
            this.chkAllProperties.AutoSize = true;
            this.chkAllProperties.Location = new System.Drawing.Point(6, 16);
            this.chkAllProperties.Name = "chkAllProperties";
            this.chkAllProperties.Size = new System.Drawing.Size(70, 17);
            this.chkAllProperties.TabIndex = 3;
            this.chkAllProperties.Text = LString.getLocalizedString("COPYITEMPROPERTIES_SELECTALL");
            this.chkAllProperties.UseVisualStyleBackColor = true;
            this.chkAllProperties.CheckedChanged += new System.EventHandler(this.chkAllProperties_CheckedChanged);
            // 
            // chkLstProperties
            // 
            this.chkLstProperties.CheckOnClick = true;
            this.chkLstProperties.FormattingEnabled = true;
            this.chkLstProperties.Location = new System.Drawing.Point(3, 39);
            this.chkLstProperties.Name = "chkLstProperties";
            this.chkLstProperties.Size = new System.Drawing.Size(260, 79);
            this.chkLstProperties.TabIndex = 0;
            this.chkLstProperties.SelectedIndexChanged += new System.EventHandler(this.chkLstProperties_SelectedIndexChanged);
            // 
            // chkOverwrite
            // 
            this.chkOverwrite.AutoSize = true;
            this.chkOverwrite.Location = new System.Drawing.Point(18, 19);
            this.chkOverwrite.Name = "chkOverwrite";
            this.chkOverwrite.Size = new System.Drawing.Size(145, 17);
            this.chkOverwrite.TabIndex = 2;
            this.chkOverwrite.Text = LString.getLocalizedString("COPYITEMPROPERTIES_OVERWRITE");
            this.chkOverwrite.UseVisualStyleBackColor = true;
            this.chkOverwrite.CheckedChanged += new System.EventHandler(this.chkOverwrite_CheckedChanged);
            // 
            // grpItems
            // 
            this.grpItems.Controls.Add(this.chkAllItems);
            this.grpItems.Controls.Add(this.chkLstItems);
            this.grpItems.Location = new System.Drawing.Point(6, 216);
            this.grpItems.Name = "grpItems";
            this.grpItems.Size = new System.Drawing.Size(269, 142);
            this.grpItems.TabIndex = 0;
            this.grpItems.TabStop = false;
            this.grpItems.Text = LString.getLocalizedString("COPYITEMPROPERTIES_ITEMSLIST");
            // 
            // chkAllItems
            // 
            this.chkAllItems.AutoSize = true;
            this.chkAllItems.Location = new System.Drawing.Point(6, 19);
            this.chkAllItems.Name = "chkAllItems";
            this.chkAllItems.Size = new System.Drawing.Size(70, 17);
            this.chkAllItems.TabIndex = 1;
            this.chkAllItems.Text = LString.getLocalizedString("COPYITEMPROPERTIES_SELECTALL");
            this.chkAllItems.UseVisualStyleBackColor = true;
            this.chkAllItems.CheckedChanged += new System.EventHandler(this.chkAllItems_CheckedChanged);
            // 
            // chkLstItems
            // 
            this.chkLstItems.CheckOnClick = true;
            this.chkLstItems.FormattingEnabled = true;
            this.chkLstItems.Location = new System.Drawing.Point(6, 42);
            this.chkLstItems.Name = "chkLstItems";
            this.chkLstItems.Size = new System.Drawing.Size(257, 94);
            this.chkLstItems.TabIndex = 0;
            this.chkLstItems.ThreeDCheckBoxes = true;
            this.chkLstItems.SelectedIndexChanged += new System.EventHandler(this.chkLstItems_SelectedIndexChanged);
            this.chkLstItems.MouseHover += new System.EventHandler(this.chkLstItems_MouseHover);
            this.chkLstItems.MouseMove += new System.Windows.Forms.MouseEventHandler(this.chkLstItems_MouseMove);
            // 
            // grpCopyOtions
            // 
            this.grpCopyOtions.Controls.Add(this.chkOverwrite);
            this.grpCopyOtions.Location = new System.Drawing.Point(6, 364);
            this.grpCopyOtions.Name = "grpCopyOtions";
            this.grpCopyOtions.Size = new System.Drawing.Size(269, 49);
            this.grpCopyOtions.TabIndex = 0;
            this.grpCopyOtions.TabStop = false;
            this.grpCopyOtions.Text = LString.getLocalizedString("COPYITEMPROPERTIES_COPYOPTIONS");
            // 
            // btnApply
            // 
            this.btnApply.Enabled = false;
            this.btnApply.Location = new System.Drawing.Point(116, 419);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(75, 23);
            this.btnApply.TabIndex = 1;
            this.btnApply.Text = LString.getLocalizedString("SaveFilePage_ApplyButton");
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(197, 419);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = LString.getLocalizedString("RENVONIX_CLOSE");
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // CopyItemPropertiesPage
            // 
            this.ClientSize = new System.Drawing.Size(281, 446);
            this.Controls.Add(this.grpItems);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.grpCopyOtions);
            this.Controls.Add(this.grpItem);
            this.Controls.Add(this.grpProperties);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "CopyItemPropertiesPage";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = LString.getLocalizedString("COPYITEMPROPERTIES");
            this.grpItem.ResumeLayout(false);
            this.grpItem.PerformLayout();
            this.grpProperties.ResumeLayout(false);
            this.grpProperties.PerformLayout();
            this.grpItems.ResumeLayout(false);
            this.grpItems.PerformLayout();
            this.grpCopyOtions.ResumeLayout(false);
            this.grpCopyOtions.PerformLayout();
            this.ResumeLayout(false);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Dispose closes the dialog and releases its controls.
            this.Dispose();
        }

        /// <summary>Shows the full text of the item under the mouse as the list's tooltip.</summary>
        private void getToolTip()
        {
            // Converts the screen cursor position to list coordinates; IndexFromPoint returns -1
            // off the rows, which the range check skips.
            int index = this.chkLstItems.IndexFromPoint(this.chkLstItems.PointToClient(System.Windows.Forms.Cursor.Position));
            if (index >= 0 && index < this.chkLstItems.Items.Count)
            {
                this.toolTip1.SetToolTip(this.chkLstItems, this.chkLstItems.Items[index].ToString());
            }
        }

        private void chkLstItems_MouseHover(object sender, EventArgs e)
        {
            CopyItemPropertiesPage this0 = this;
            this0.getToolTip();
        }

        private void chkLstItems_MouseMove(object sender, MouseEventArgs e)
        {
            CopyItemPropertiesPage this0 = this;
            int index = this.chkLstItems.IndexFromPoint(e.Location);
            // The tooltip is refreshed only when the row under the pointer differs from tIndex.
            if (tIndex != index)
            {
                this0.getToolTip();
            }
        }

        /// <summary>
        /// btnViewProperties_Click
        /// </summary>
        private void btnViewProperties_Click(object sender, EventArgs e)
        {
            // Compared with setNameProperty's result: the corrected properties are stored again
            // only when it returns true.
            bool isMandatory = true;
            CopyItemPropertiesPage this0 = this;
            try
            {
                if (sourceSaveData != null)
                {
                    // Asks VaultManager for new properties built from the source item's current
                    // ones, passing this form's window handle; a null result leaves the source
                    // untouched.
                    Object properties = VaultManager.getSingleton().createNewPropertiesWithInitialValues(this.Handle.ToInt32(), sourceSaveData.getVaultProperties(), savePage.getDefaultvaultname(), sourceSaveData.getName());
                    if (properties != null)
                    {
                        sourceSaveData.setVaultProperties(properties);
                        String name = VaultManager.getSingleton().getNameProperty(properties);
                        // The name property must stay the item's name: a changed name is reported
                        // and reset to the original, while an unchanged one is recorded as the
                        // name for the file in the vault.
                        if (!name.Equals(sourceSaveData.getName()))
                        {
                            MessageBox.Show(LString.getLocalizedString("SaveFilePage_CannotChange_File"), "", MessageBoxButtons.OK);
                            if (VaultManager.getSingleton().setNameProperty(properties, sourceSaveData.getName(), savePage.getDefaultvaultname()) == isMandatory)
                                sourceSaveData.setVaultProperties(properties);
                        }
                        else
                            sourceSaveData.setNameForFileToVault(name);

                        //Update the property list from the values set by the user
                        this0.populateProperties();
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are written to the console and logged, not shown to the user.
                System.Console.WriteLine("Exception in CopyItemProperties - " + ex.Message);
                com.renvonix.utils.ApplicationContext.logException(ex);
            }
        }

        /// <summary>
        /// Checking select-all checks every row; unchecking it clears every row only when the
        /// uncheck did not come from a list handler's updateApplyStatus call.
        /// </summary>
        private void chkAllItems_CheckedChanged(object sender, EventArgs e)
        {
            CopyItemPropertiesPage this0 = this;            
            if (this.chkAllItems.Checked)
            {
                for (int i = 0; i < this.chkLstItems.Items.Count; i++)
                    this.chkLstItems.SetItemChecked(i, true);
            }
            else
            {
                if (itemClicked == false)
                {
                    for (int i = 0; i < this.chkLstItems.Items.Count; i++)
                        this.chkLstItems.SetItemChecked(i, false);
                }
            }
            this0.updateApplyStatus();
        }

        /// <summary>
        /// Same rules as chkAllItems_CheckedChanged, for the property list.
        /// </summary>
        private void chkAllProperties_CheckedChanged(object sender, EventArgs e)
        {
            CopyItemPropertiesPage this0 = this;            
            if (chkAllProperties.Checked)
            {
                for (int i = 0; i < this.chkLstProperties.Items.Count; i++)
                    this.chkLstProperties.SetItemChecked(i, true);
            }
            else
            {
                if (itemClicked == false)
                {
                    for (int i = 0; i < this.chkLstProperties.Items.Count; i++)
                        this.chkLstProperties.SetItemChecked(i, false);
                }
            }
            this0.updateApplyStatus();
        }

        /// <summary>
        /// Apply needs at least one checked item and one checked property. Any unchecked row clears
        /// the matching select-all box; with 3 rows and 2 checked, 2 &lt; 3 unchecks it, and when
        /// this runs from a list handler the select-all handler leaves those 2 checked.
        /// </summary>
        private void updateApplyStatus()
        {
            if ((chkLstItems.CheckedItems.Count == 0) || (chkLstProperties.CheckedItems.Count == 0))
            {
                btnApply.Enabled = false;
            }
            else btnApply.Enabled = true;

            if (chkLstItems.CheckedItems.Count < chkLstItems.Items.Count)
                chkAllItems.Checked = false;

            if (chkLstProperties.CheckedItems.Count < chkLstProperties.Items.Count)
                chkAllProperties.Checked = false;          
        }

        #region btnApply_Click

        /// <summary>
        /// btnApply_Click
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            CopyItemPropertiesPage this0 = this;
            try
            {
                // Maps grid keys to engineering sessions; each checked row's key from indices
                // finds its session, and the mediator supplies that session's save data.
                Hashtable saveDataMap = savePage.getSaveDataMap();
                ArrayList keyItems = new ArrayList();
                
                // Resolves the checked names to the values stored in properties; the same list is
                // used for every destination.
                for (int j = 0; j < chkLstProperties.Items.Count; j++)
                {
                    if (chkLstProperties.GetItemChecked(j))
                    {
                        keyItems.Add(properties.get(chkLstProperties.Items[j]));
                    }
                }

                for (int i = 0; i < chkLstItems.Items.Count; i++)
                {
                    if (chkLstItems.GetItemChecked(i))
                    {
                        java.lang.Integer index = indices[i];
                        // Rows without a key are skipped.
                        if (index != null)
                        {
                            IEngineeringSession session = (IEngineeringSession)saveDataMap[index];
                            SaveWorkspaceData destSaveData = mediator.getSaveData(session);
                                                        
                              // Copies from the source item's vault properties into the
                              // destination's, using the destination's vault name and the
                              // overwrite flag.
                              bool success = VaultManager.getSingleton().copySelectedProperties(sourceSaveData.getVaultProperties(), 
                                  destSaveData.getVaultProperties(), keyItems, destSaveData.getVaultName(), overWriteValues);
                        }                          
                    }
                }


                // Every row is unchecked after copying, so updateApplyStatus disables Apply again.
                for (int i = 0; i < chkLstItems.Items.Count; i++)
                {
                    chkLstItems.SetItemChecked(i, false);
                }

                for (int j = 0; j < chkLstProperties.Items.Count; j++)
                {
                    chkLstProperties.SetItemChecked(j, false);
                }

                this0.updateApplyStatus();
            }
            catch (Exception ex)
            {
                // Failures are written to the console and logged; rows already copied stay copied.
                System.Console.WriteLine("Exception in CopyItemProperties - " + ex.Message);
                com.renvonix.utils.ApplicationContext.logException(ex);
            }
        }

        #endregion

        private void chkOverwrite_CheckedChanged(object sender, EventArgs e)
        {
            if (chkOverwrite.Checked)
                overWriteValues = true;
            else
                overWriteValues = false;
        }

        /// <summary>
        /// itemClicked is set around the call so that an uncheck of select-all triggered here
        /// leaves the other rows checked.
        /// </summary>
        private void chkLstItems_SelectedIndexChanged(object sender, EventArgs e)
        {
            CopyItemPropertiesPage this0 = this;
            itemClicked = true;
            this0.updateApplyStatus();
            itemClicked = false;
        }

        /// <summary>
        /// Same guard as chkLstItems_SelectedIndexChanged, for the property list.
        /// </summary>
        private void chkLstProperties_SelectedIndexChanged(object sender, EventArgs e)
        {
            CopyItemPropertiesPage this0 = this;
            itemClicked = true;
            this0.updateApplyStatus();
            itemClicked = false;
        }

        #endregion
    }
}
