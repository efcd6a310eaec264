/*
 * Dialog page where the user picks the destination language. The combo box lists every locale
 * code, and each selection change stores the chosen code, which callers read through
 * getLocaleCode. As a dialog observer it always allows OK and does nothing on cancel.
 */
using System;
using java.lang;
using com.ms.wfc.ui;
using com.ms.wfc.core;
using com.ms.wfc.util;
using com.ms.wfc.html;
using com.ms.wfc.data;
using com.renvonix.ui;
using com.renvonix.client;
using com.renvonix.executive.locale;

namespace com.renvonix.resources.editor
{
	public class SelectLocalePage:StandardPage, IDialogObserver
	{
		/// <summary>
		/// Written only by onSelectionChanged, so it stays null until the combo box reports a
		/// selection change.
		/// </summary>
		private LocaleCode selectedLocale;
		private FlatLabel installedLocaleLabel;
		private FlatComboBox installedLocaleCombo;
		
		public SelectLocalePage():base()
		{
			this.installedLocaleLabel = new FlatLabel();
			this.installedLocaleCombo = new FlatComboBox();
			this.initForm();
			// The languages to translate into: every language the locale table knows.
			LocaleCode[] localeCodes = LocaleCode.getLocaleCodes();
			for (int i = 0; i < localeCodes.Length; i++)
			{
				// Each entry shows the language name and carries its locale code as the helper
				// object that onSelectionChanged reads back.
				this.installedLocaleCombo.addHelperEntry(localeCodes[i].getLanguage(), localeCodes[i], null);
			}
		}
		
		/// <summary>
		/// Returns true unconditionally, so OK is enabled even when no language has been chosen.
		/// </summary>
		public virtual bool canEnableOk(StandardDialog dialog)
		{
			return true != false;
		}
		
		public virtual bool processOk(StandardDialog dialog)
		{
			return true != false;
		}
		
		public virtual void  processCancel(StandardDialog dialog)
		{
		}
		
		public virtual LocaleCode getLocaleCode()
		{
			return this.selectedLocale;
		}
		
		private void  onSelectionChanged(System.Object source, Event e)
		{
			this.selectedLocale = (LocaleCode)this.installedLocaleCombo.getSelectedHelperObject();
		}
		
		private void  initForm()
		{
			((Control) this).setText("Select Destination Language");
			((Control) this).setClientSize(new Point(295, 48));
			((Control) this.installedLocaleLabel).setLocation(new Point(8, 11));
			((Control) this.installedLocaleLabel).setSize(new Point(135, 23));
			((Control) this.installedLocaleLabel).setTabIndex(0);
			((Control) this.installedLocaleLabel).setText("Destination Language:");
			((Control) this.installedLocaleCombo).setLocation(new Point(145, 8));
			((Control) this.installedLocaleCombo).setSize(new Point(150, 21));
			((Control) this.installedLocaleCombo).setTabIndex(1);
			((Control) this.installedLocaleCombo).setText("");
			((ComboBox) this.installedLocaleCombo).setStyle(ComboBoxStyle.DROPDOWNLIST);
			((ComboBox) this.installedLocaleCombo).setSelectedIndex(0);
			this.installedLocaleCombo.setVariableListWidth(true);
			this.installedLocaleCombo.setCaptionLabel(this.installedLocaleLabel);
			((ComboBox) this.installedLocaleCombo).addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "onSelectionChanged"));
			StandardPage generatedAux = this;
			Control[] generatedAux_1 = new Control[2];
			generatedAux_1[0] = this.installedLocaleLabel;
			generatedAux_1[1] = this.installedLocaleCombo;
			// Registers the label and combo box as the page's controls, in the same order as their
			// tab indexes.
			generatedAux.setNewControls(generatedAux_1);
		}
	}
}
