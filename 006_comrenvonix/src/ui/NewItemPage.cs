/*
 * A modal dialog that asks for an item name and hands it back through getName. OK closes the
 * dialog only when ReferenceParser.isNameValid raises nothing for the typed text. Otherwise the
 * error goes to the application's problem reporter and the dialog stays open.
 */
namespace com.renvonix.ui
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using com.renvonix.utils;
	using com.renvonix.repository;
	using com.renvonix.client;

	public	class NewItemPage : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public NewItemPage()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		public virtual void  setName(System.String name)
		{
			txtName.Text = name;
		}

		public virtual System.String getName()
		{
			return txtName.Text;
		}

		private  void  btnOK_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				// The return value is ignored, so only a thrown exception keeps the next line from
				// running and the dialog from closing.
				ReferenceParser.isNameValid(txtName.Text);
				DialogResult = DialogResult.OK;
			}
			catch (System.Exception ex)
			{
				System.Exception tmpException = ex;
				// The .NET exception is wrapped as a Throwable before it goes to the problem
				// reporter. DialogResult is left unset, so the form stays shown for another try.
				java.lang.Throwable erx = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(tmpException);
				com.renvonix.utils.ApplicationContext.getSingleton().getProblemReporter().report(erx);
			}
		}

		private	void btnCancel_Click(System.Object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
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

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewItemPage));
			this.lblName = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblName
			// 
			this.lblName.AutoSize = true;
			this.lblName.Location = new System.Drawing.Point(21, 22);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(35, 13);
			this.lblName.TabIndex = 0;
			this.lblName.Text = com.renvonix.executive.locale.LString.getLocalizedString("NEWITEM_NAME");
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(76, 22);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(162, 20);
			this.txtName.TabIndex = 1;
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(76, 64);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = com.renvonix.executive.locale.LString.getLocalizedString("NEWITEM_OK");
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(163, 64);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = com.renvonix.executive.locale.LString.getLocalizedString("NEWITEM_NAMELATER");
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// NewItemPage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(272, 108);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.lblName);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "NewItemPage";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = com.renvonix.executive.locale.LString.getLocalizedString("NEWITEM_CAPTION");
			this.AcceptButton = this.btnOK;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MinimizeBox = false;
			this.MaximizeBox = false;
			this.ControlBox = false;
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
