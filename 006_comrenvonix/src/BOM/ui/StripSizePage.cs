/*
 * Builds a small dialog page for entering one row height or column width, plus a checkbox to apply
 * it to all. The distance editor gets the engineering context and is shown with a localized
 * placeholder until a size is set. A value-changed handler resets any negative entry to zero.
 * Callers read the size and checkbox state back through the getters.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using com.renvonix.ui;
using com.renvonix.executive.locale;
using com.renvonix.engineering.client;
using com.renvonix.engineering.ui;

namespace com.renvonix.BOM.ui
{
	public class StripSizePage : com.renvonix.ui.StandardPage
	{
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public bool showRowPage;

		public StripSizePage(bool showRowPage, com.renvonix.engineering.client.EngineeringContext context)
		{
			this.setLocalizationMode(2);
			// The flag must be stored before initForm runs, because the title, label and checkbox
			// texts are chosen from it there.
			this.showRowPage = showRowPage;
			this.sizeEdit.setContext(context);
			this.initForm();
			this.setLayout(0);
		}

		public virtual bool getApplyToAll()
		{
			return this.applyAllCheckBox.getChecked();
		}

		public virtual double getRowSize()
		{
			return this.sizeEdit.getDoubleValue();
		}

		public virtual void setRowSize(double rowSize)
		{
			// Any non-positive size, and NaN too since the negated comparison is true for it,
			// becomes 0; for example -3 gives 0 and 2.5 stays 2.5.
			this.sizeEdit.setValue(!(rowSize > 0d) ? 0d : rowSize);
		}

		private void onSizeChanged(System.Object sender, com.ms.wfc.core.Event event_Renamed)
		{
			double currentSize = this.sizeEdit.getDoubleValue();
			// Resetting to zero may raise the value-changed event again, but 0 is not below zero,
			// so the reset does not repeat.
			if (currentSize < 0d)
			{
				this.sizeEdit.setValue(0d);
			}
		}

		private void initForm()
		{
			this.setText(!this.showRowPage ? LString.getLocalizedString("DLG_COLUMN_WIDTH") : LString.getLocalizedString("DLG_ROW_HEIGHT"));
			this.setClientSize(new com.ms.wfc.ui.Point(220, 67));
			this.sizeLabel.setControlID("sizeLabel");
			this.sizeLabel.setLocation(new com.ms.wfc.ui.Point(8, 12));
			this.sizeLabel.setSize(new com.ms.wfc.ui.Point(61, 23));
			this.sizeLabel.setTabIndex(0);
			this.sizeLabel.setTabStop(false);
			this.sizeLabel.setText(!this.showRowPage ? LString.getLocalizedString("DLG_StripSizePage_3") : LString.getLocalizedString("DLG_StripSizePage_1"));
			this.sizeEdit.setControlID("sizeEdit");
			this.sizeEdit.setLocation(new com.ms.wfc.ui.Point(97, 8));
			this.sizeEdit.setSize(new com.ms.wfc.ui.Point(120, 20));
			this.sizeEdit.setTabIndex(1);
			this.sizeEdit.setText("");
			this.sizeEdit.setAcceptEquations(false);
			// Shows a localized string instead of a number until setRowSize supplies a value.
			this.sizeEdit.setValue(LString.getLocalizedString("RENVONIX_NA"));
			this.sizeEdit.addOnValueChanged(new com.ms.wfc.core.EventHandler(this, "onSizeChanged"));
			this.applyAllCheckBox.setControlID("applyAllCheckBox");
			this.applyAllCheckBox.setLocation(new com.ms.wfc.ui.Point(6, 33));
			this.applyAllCheckBox.setSize(new com.ms.wfc.ui.Point(215, 23));
			this.applyAllCheckBox.setTabIndex(2);
			this.applyAllCheckBox.setText(!this.showRowPage ? LString.getLocalizedString("DLG_StripSizePage_4") : LString.getLocalizedString("DLG_StripSizePage_2"));
			// Adds the three configured controls to the page in this tab order.
			this.setNewControls(new com.ms.wfc.ui.Control[]{this.sizeLabel, this.sizeEdit, this.applyAllCheckBox});
		}

		private FlatLabel sizeLabel = new FlatLabel();

		private DistanceEdit sizeEdit = new DistanceEdit();

		private FlatCheckBox applyAllCheckBox = new FlatCheckBox();
	}
}
