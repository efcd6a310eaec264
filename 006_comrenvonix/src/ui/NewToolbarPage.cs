/*
 * A dialog for creating a custom toolbar: the user gives a name, may pick an existing toolbar to
 * copy from, and chooses to dock it top or right. The constructor builds the controls, sets the
 * icon, then fills the copy-from list and allToolbarNames from the owner browser's toolbars. While
 * the user types, OK is enabled only for a non-empty name that matches no collected name, ignoring
 * case. Clicking OK checks again against the keys of the owner's toolbar map and shows a message
 * instead of closing on a match. After OK, callers read getName, getToolbarToCopy and isDockRight.
 */
namespace com.renvonix.ui
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using com.fenvovio.jgl;
	using com.renvonix.utils;
	using com.renvonix.executive.locale;

	public	class NewToolbarPage : Form
	{
		private Label lblName;
		private Label lblCopyFrom;
		private TextBox txtName;
		private Button btnOK;
		private Button btnCancel;
		private ComboBox cboCopyFrom;

		private Label lblDock;
		private GroupBox grpDock;
		private RadioButton radTop;
		private RadioButton radRight;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public NewToolbarPage(StandardBrowser owner)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			initializeResouces();
			// owner must be assigned before populateToolbars, which reads owner.getToolbars().
			this.owner = owner;
			populateToolbars();
		}

		private void  initializeResouces()
		{
			// The localized WFC image is turned into a System.Drawing icon through a copied native
			// handle.
			com.ms.wfc.ui.Icon ico = (com.ms.wfc.ui.Icon) LImage.getLocalizedImage("RENVONIX_ICON_SMALL");
			int hIcon = ico.copyHandle();
			this.Icon = new com.ms.wfc.ui.Icon(hIcon).toSystemIcon();
		}

		// the owner is passed in so the toolbars can be copied from there...
		private StandardBrowser owner;
		/// <summary>
		/// Display texts of the existing toolbars, filled once by populateToolbars and matched by
		/// txtName_TextChanged while the user types.
		/// </summary>
		private HashSet allToolbarNames = new HashSet();

		private void  populateToolbars()
		{
			LinearMap allToolbars = owner.getToolbars();
			cboCopyFrom.Items.Clear();
			InputIterator itr = allToolbars.start();
			while (!itr.atEnd())
			{
				Pair aPair = (Pair)itr.nextElement();
				System.String aName = (System.String) aPair.first;
				Toolbar tb = (Toolbar) aPair.second;
				// Entries with a null toolbar are skipped, so they neither appear in the list nor
				// block a name.
				if (tb != null)
				{
					System.String tbName = tb.getText();
					allToolbarNames.add(tbName);
					cboCopyFrom.Items.Add(tbName);
				}
			}
			// OK starts disabled because the name box is empty; txtName_TextChanged is what
			// enables it.
			btnOK.Enabled = false;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		public virtual void  setName(System.String name)
		{
			txtName.Text = name;
		}

		public virtual System.String getName()
		{
			return txtName.Text;
		}

		public virtual bool isDockRight()
		{
			bool res;
			if (radRight.Checked)
				res = true;
			else
				res = false;
			return res;
		}

		public virtual System.String getToolbarToCopy()
		{
			// Returns null when nothing is picked; the DropDownList style means any value returned
			// is one of the listed toolbar texts.
			return cboCopyFrom.SelectedItem!=null?cboCopyFrom.SelectedItem.ToString():null;
		}

		private void InitializeComponent()
		{
			this.lblName = new System.Windows.Forms.Label();
			this.lblCopyFrom = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.cboCopyFrom = new System.Windows.Forms.ComboBox();
			this.lblDock = new System.Windows.Forms.Label();
			this.grpDock = new System.Windows.Forms.GroupBox();
			this.radTop = new System.Windows.Forms.RadioButton();
			this.radRight = new System.Windows.Forms.RadioButton();
			this.grpDock.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblName
			// 
			this.lblName.AutoSize = true;
			this.lblName.Location = new System.Drawing.Point(23, 29);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(38, 13);
			this.lblName.TabIndex = 0;
			this.lblName.Text = LString.getLocalizedString("NEW_CUSTOM_TOOLBAR_NAME");
			// 
			// lblCopyFrom
			// 
			this.lblCopyFrom.AutoSize = true;
			this.lblCopyFrom.Location = new System.Drawing.Point(23, 66);
			this.lblCopyFrom.Name = "lblCopyFrom";
			this.lblCopyFrom.Size = new System.Drawing.Size(60, 13);
			this.lblCopyFrom.TabIndex = 1;
			this.lblCopyFrom.Text = LString.getLocalizedString("NEW_CUSTOM_TOOLBAR_COPYFROM");
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(104, 22);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(194, 20);
			this.txtName.TabIndex = 2;
			this.txtName.TextChanged += new System.EventHandler(this.txtName_TextChanged);
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(129, 134);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 4;
			this.btnOK.Text = LString.getLocalizedString("NEW_CUSTOM_TOOLBAR_OK");
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(223, 134);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = LString.getLocalizedString("NEW_CUSTOM_TOOLBAR_CANCEL");
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// cboCopyFrom
			// 
			this.cboCopyFrom.FormattingEnabled = true;
			this.cboCopyFrom.Location = new System.Drawing.Point(104, 58);
			this.cboCopyFrom.Name = "cboCopyFrom";
			this.cboCopyFrom.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cboCopyFrom.Size = new System.Drawing.Size(194, 21);
			this.cboCopyFrom.TabIndex = 6;
			// 
			// lblDock
			// 
			this.lblDock.AutoSize = true;
			this.lblDock.Location = new System.Drawing.Point(26, 106);
			this.lblDock.Name = "lblDock";
			this.lblDock.Size = new System.Drawing.Size(36, 13);
			this.lblDock.TabIndex = 7;
			this.lblDock.Text = LString.getLocalizedString("NEW_CUSTOM_TOOLBAR_DOCK");
			// 
			// grpDock
			// 
			this.grpDock.Controls.Add(this.radTop);
			this.grpDock.Controls.Add(this.radRight);
			this.grpDock.Location = new System.Drawing.Point(104, 94);
			this.grpDock.Name = "grpDock";
			this.grpDock.Size = new System.Drawing.Size(194, 34);
			this.grpDock.TabIndex = 8;
			this.grpDock.TabStop = false;
			// 
			// radTop
			// 
			this.radTop.AutoSize = true;
			this.radTop.Location = new System.Drawing.Point(12, 11);
			this.radTop.Name = "radTop";
			this.radTop.Size = new System.Drawing.Size(85, 17);
			this.radTop.TabIndex = 9;
			this.radTop.TabStop = true;
			this.radTop.Text = LString.getLocalizedString("NEW_CUSTOM_TOOLBAR_DOCKTOP");
			this.radTop.Checked = true;
			this.radTop.UseVisualStyleBackColor = true;
			// 
			// radRight
			// 
			this.radRight.AutoSize = true;
			this.radRight.Location = new System.Drawing.Point(103, 12);
			this.radRight.Name = "radRight";
			this.radRight.Size = new System.Drawing.Size(85, 17);
			this.radRight.TabIndex = 10;
			this.radRight.TabStop = true;
			this.radRight.Text = LString.getLocalizedString("NEW_CUSTOM_TOOLBAR_DOCKRIGHT");
			this.radRight.UseVisualStyleBackColor = true;
			// 
			// NewToolbarPage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(329, 169);
			this.Controls.Add(this.grpDock);
			this.Controls.Add(this.lblDock);
			this.Controls.Add(this.cboCopyFrom);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.lblCopyFrom);
			this.Controls.Add(this.lblName);
			this.Name = "NewToolbarPage";
			this.Text = LString.getLocalizedString("NEW_CUSTOM_TOOLBAR_TITLE");
			this.grpDock.ResumeLayout(false);
			this.grpDock.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		// have to make sure a unique name...
		private void  btnOK_Click(System.Object sender, System.EventArgs e)
		{
			System.String aName = txtName.Text;
			LinearMap allToolbars = owner.getToolbars();
			bool dupFound = false;
			InputIterator itr = allToolbars.start();
			while (!itr.atEnd())
			{
				Pair aPair = (Pair)itr.nextElement();
				// This check uses the map keys, while typing is checked against getText values, so
				// a name can pass one test and fail the other. Non-Toolbar values are ignored.
				if (aPair.second is Toolbar && System.String.Compare(aPair.first.ToString(), aName, System.StringComparison.OrdinalIgnoreCase) == 0)
				{
					FlatMessageBox.show(LString.getLocalizedString("NEW_CUSTOM_TOOLBAR_MESSAGE"), LString.getLocalizedString("NEW_CUSTOM_TOOLBAR_TITLE"));
					dupFound = true;
				}
			}
			if (!dupFound)
				DialogResult = DialogResult.OK;
		}

		private	void btnCancel_Click(System.Object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		private void  txtName_TextChanged(System.Object sender, System.EventArgs e)
		{
			System.String aName = txtName.Text;
			// Example: with an existing "Standard", typing "standard" disables OK and "Standard2"
			// enables it.
			if (aName.Length > 0)
			{
				java.util.Enumeration existingNames = allToolbarNames.elements();
				while (existingNames.hasMoreElements())
				{
					System.String name = (System.String) existingNames.nextElement();
					if (System.String.Equals(aName, name, System.StringComparison.OrdinalIgnoreCase))
					{
						btnOK.Enabled = false;
						return;
					}
				}
				btnOK.Enabled = true;
			}
			else
			{
				btnOK.Enabled = false;
			}
		}
	}
}
