/*
 * Asks whether to reproject only newly added design dimensions or all available ones, using two
 * radio buttons in a modal OK/Cancel dialog. showModal builds, shows and closes the dialog and
 * returns its result. After that, addOnlyNew reports the choice. The new-only button is checked
 * from the start.
 */
#pragma warning disable 108


using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.fenvovio.jgl;

using com.renvonix.executive.locale;
using com.renvonix.ui;
using com.renvonix.engineering.ui;
using Container = com.ms.wfc.core.Container;

namespace com.renvonix.drawing.app
{
	/// <summary>
	/// Summary description for ReprojectDimensionsPage.
	/// </summary>
	public class ReprojectDimensionsPage : com.renvonix.ui.StandardPage
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		public Container components = new Container();
		public FlatRadioButton radioButtonNew = new FlatRadioButton();
		public FlatRadioButton radioButtonAll = new FlatRadioButton();
		public FlatLabel labelSelect = new FlatLabel();
		
		
		public ReprojectDimensionsPage()
		{
			this.setLocalizationMode(2);
			// Sets the layout first, then applies the dialog background color from the shared
			// StyleSheet singleton.
			this.InitForm();
			this.InitUIScheme();
			
			this.setHelpID("Reproject_Dimensions");
			this.setLayout(0);
		}
		
		public virtual int showModal()
		{
			// Created with no owner form, shown in the taskbar and kept on top; it is closed
			// explicitly once showDialog returns.
			StandardDialog dlg = new StandardDialog(null, this, StandardDialog.OKCANCEL);
			dlg.setShowInTaskbar(true);
			dlg.setTopMost(true);

			int result = dlg.showDialog();
			dlg.close();
			
			return result;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		public override void dispose()
		{
			base.dispose();
			components.dispose();
		}
		
		public override void childGotFocus(Control child)
		{
			base.childGotFocus(child);
			
			// The caption is bold only while it holds focus; focus moving to any other child
			// resets it to the normal font.
			this.labelSelect.setFont((child == this.labelSelect) ? BOLD_FONT : NORMAL_FONT);
		}
		
		protected internal virtual bool addOnlyNew()
		{
			// Reads only the new-only button, which InitForm checks by default.
			return this.radioButtonNew.getChecked();
		}

		private void InitUIScheme()
		{
			this.setBackColor(com.renvonix.ui.StyleSheet.getSingleton().getDialogBackgroundColor());
		}

		/// <summary>
		/// NOTE: The following code is required by the Visual J++ form
		/// designer.  It can be modified using the form editor.  Do not
		/// modify it using the code editor.
		/// </summary>
		private void InitForm()
		{
		    this.setText(LString.getLocalizedString("REPROJECT_DESIGN_DIMENSIONS"));
			this.setAutoScaleBaseSize(new Point(5, 13));
			this.setClientSize(new Point(258, 111));
			this.radioButtonNew.setControlID("radioButtonNew");
			this.radioButtonNew.setLocation(new Point(12, 40));
			this.radioButtonNew.setSize(new Point(242, 23));
			this.radioButtonNew.setTabIndex(0);
			this.radioButtonNew.setText(LString.getLocalizedString("RENVONIX_NEWLY_ADDED_DESIGN"));
			this.radioButtonNew.setChecked(true);
			this.radioButtonAll.setControlID("radioButtonAll");
			this.radioButtonAll.setLocation(new Point(12, 72));
			this.radioButtonAll.setSize(new Point(242, 23));
			this.radioButtonAll.setTabIndex(1);
			this.radioButtonAll.setText(LString.getLocalizedString("RENVONIX_ALL_AVAILABLE_DESIGN"));
			this.labelSelect.setControlID("labelSelect");
			this.labelSelect.setLocation(new Point(12, 16));
			this.labelSelect.setSize(new Point(242, 16));
			this.labelSelect.setTabIndex(2);
			this.labelSelect.setTabStop(false);
			this.labelSelect.setText(LString.getLocalizedString("SELECT_DIMENSIONS_TO_REPROJECT"));
			
			this.setNewControls(new Control[] {
				this.labelSelect,
				this.radioButtonAll,
				this.radioButtonNew});
		}
		
	}
}
