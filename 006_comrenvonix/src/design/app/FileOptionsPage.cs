/*
 * Hosts several file-format option pages inside one page and picks which is visible with a
 * drop-down whose items are the pages themselves. The constructor lays out the controls, then
 * initFilter adds an IGES page only when the client context allows 3D import and export, and
 * always adds an STL page. Changing the selection hides every page and shows the chosen one.
 * Commit and cancel are forwarded to every page as an IOptionsPage, so each page added must
 * implement that interface.
 */
using System;
using com.renvonix.executive.locale;
using com.renvonix.ui;
using com.renvonix.utils;
using com.renvonix.executive;
using com.renvonix.client;
using com.renvonix.engineering;
using com.renvonix.engineering.client;
using com.ms.win32;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.data;
using com.ms.wfc.ui;
using System.ComponentModel;
using com.ms.wfc.util;
using com.ms.vjsharp.cor;
using com.renvonix.topology.client;
using EventHandler = com.ms.wfc.core.EventHandler;

namespace com.renvonix.design.app
{
	/// <summary>
	///  * Summary description for FileOptionsPage.
	/// </summary>
	[JavaInterfaces("1;com/renvonix/ui/IOptionsPage;")]
	public class FileOptionsPage : StandardPage, IOptionsPage
	{
		private bool isDesign;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		[JavaFlags(0)]
		public com.ms.wfc.core.Container components = new com.ms.wfc.core.Container();
		[JavaFlags(0)]
		public FlatComboBox filterComboBox = new FlatComboBox();
		[JavaFlags(0)]
		public FlatLabel flatLabel1 = new FlatLabel();

		public FileOptionsPage(bool isDesign, EngineeringContext context) 
		{
			setLocalizationMode(2);
			this.isDesign = isDesign;

			// Required for Win Form Designer support
			initForm();

			initFilter(context);

			setHelpID("File_Types");

			setLayout(0);
		}

		/// <summary>
		/// Always true whatever the child pages hold; canCommit likewise always returns true.
		/// </summary>
		public virtual bool hasChanged()
		{
			return true;
		}

		public virtual void cancelChanges()
		{
			// Every combo item is cast to IOptionsPage, so a page that does not implement it
			// throws here and in commitChanges.
			foreach (Object item in filterComboBox.getItems())
			{
				((IOptionsPage) item).cancelChanges();
			}
		}

		public virtual void commitChanges()
		{
			foreach (Object item in filterComboBox.getItems())
			{
				((IOptionsPage) item).commitChanges();
			}
		}

		public virtual bool canCommit()
		{
			return true;
		}

		private void initFilter(EngineeringContext context)
		{
			// Order sets the default: with 3D import and export allowed the IGES page is index 0
			// and is the one selected, otherwise the STL page is.
			if( ClientContext.getSingleton().mayUse3DImportExport() )
			{
				addPage(new IGESOptionsPage(new IgesOptionsMediator(), isDesign, context));
            }

            addPage(new STLOptionsPage(isDesign));

			// Index 0 always exists because the STL page is added unconditionally.
			filterComboBox.setSelectedIndex(0);
		}

		private void addPage(StandardPage page)
		{
			filterComboBox.addItem(page);
            add(page); // Children must have Parent before being the parent, who has control (via add) over the child's visibility
            // Placed at y 28, below the filter row, and hidden until onFilterTypeIndexChanged
            // selects it.
            page.Location = new Point(0, 28);
			page.Visible = false;
		}

		private void  onFilterTypeIndexChanged(Object source, Event  e)
		{
			// Hiding all pages first leaves exactly one visible after each change.
			foreach (Object item in filterComboBox.getItems())
			{
				((Control) item).Visible = false;
			}

			StandardPage page = (StandardPage) filterComboBox.getSelectedItem();
			page.Visible = true; 
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// This method is required for Win Form Designer support.  
		/// Do not alter it with the code editor.
		/// </summary>
		private void  initForm()
		{
			this.Size = new Point(420, 386);
			this.Text = LString.getLocalizedString("File_Types");
			this.filterComboBox.ControlID = "filterComboBox";
			this.filterComboBox.Location = new Point(135, 8);
			this.filterComboBox.Size = new Point(121, 21);
			this.filterComboBox.TabIndex = 1;
			this.filterComboBox.Text = "";
			this.filterComboBox.setStyle(com.ms.wfc.ui.ComboBoxStyle.DROPDOWNLIST);
			this.filterComboBox.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "onFilterTypeIndexChanged"));
			this.filterComboBox.setCaptionLabel(this.flatLabel1);
			this.flatLabel1.ControlID = "flatLabel1";
			this.flatLabel1.Location = new Point(8, 8);
			this.flatLabel1.Size = new Point(125, 21);
			this.flatLabel1.TabIndex = 0;
			this.flatLabel1.TabStop = false;
			this.flatLabel1.Text = LString.getLocalizedString("DLG_FileOptionsPage_545");
			this.flatLabel1.TextAlign = ContentAlignment.MIDDLE_LEFT;
			this.setNewControls(new Control[] {
												  this.flatLabel1,
												  this.filterComboBox});
		}
		#endregion
	}
}
